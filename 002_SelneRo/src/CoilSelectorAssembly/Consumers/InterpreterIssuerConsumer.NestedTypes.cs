/*
 * Helper types nested in InterpreterIssuerConsumer. CreatorMapping holds five counts plus two
 * extra slots and prints its positive counts as text, with a looked-up suffix after most of them.
 * ClientOrderException stores one int per WorkflowStepKind through an indexer that throws for any
 * other kind. GetterMapping turns a stored template into a message, either as plain text or
 * through string.Format with formatted values. SecurityContextDisableFlow names five numbered
 * steps.
 */
using System;
using System.Text;
using CoilSelectorAssembly.Configurations;
using CoilSelectorAssembly.Mocks;
using SelneRo.Select.General;
using SelneRo.Dispatcher;
using SelneRo.Listeners;
using SelneRo.Identifiers;
using SelneRo.Select.ProductItems;
using SelneRo.States;



namespace CoilSelectorAssembly.Consumers
{
	public partial class InterpreterIssuerConsumer : PrinterID, IProductItem
	{
		public struct CreatorMapping
		{
			public int m_GlobalMapping;
			public int _SerializerMapping;
			public int _AnnotationMapping;
			public int _FieldMapping;
			public int _ObjectMapping;
			public int containerMapping;
			public int _BaseMapping;

			/// <summary>
			/// The two trailing counts default to 0, and both extra slots always start at 0, so a
			/// new value has no free slot filled yet.
			/// </summary>
			public CreatorMapping(int lengthsetup, int no__cont, int remove_RESAt, int result2_counter = 0, int ident3_count = 0)
			{
				MockSerializerStatus.LoginTests();
				m_GlobalMapping=lengthsetup;
				_SerializerMapping=no__cont;
				_AnnotationMapping=remove_RESAt;
				_FieldMapping=result2_counter;
				_ObjectMapping=ident3_count;
				containerMapping=0;
				_BaseMapping=0;
			}

			/// <summary>
			/// Copies the five counts and puts the new value in the first free extra slot, where a
			/// slot counts as free if it is not positive. For example, copying a source whose
			/// containerMapping is 0 with 7 gives containerMapping 7 and _BaseMapping 0. Copying
			/// that result with 9 keeps 7 and sets _BaseMapping to 9, and a further copy replaces
			/// the 9.
			/// </summary>
			public CreatorMapping(InterpreterIssuerConsumer.CreatorMapping ident, int remove_IVKAt)
			{
				MockSerializerStatus.LoginTests();
				m_GlobalMapping=ident.m_GlobalMapping;
				_SerializerMapping=ident._SerializerMapping;
				_AnnotationMapping=ident._AnnotationMapping;
				_FieldMapping=ident._FieldMapping;
				_ObjectMapping=ident._ObjectMapping;
				if(ident.containerMapping>0)
				{
					containerMapping=ident.containerMapping;
					_BaseMapping=remove_IVKAt;
				}
				else
				{
					containerMapping=remove_IVKAt;
					_BaseMapping=0;
				}
			}

			/// <summary>
			/// Appends each positive count in a fixed order: Global, Serializer, Annotation,
			/// Object, then Field. Zero and negative counts are skipped, and the two extra slots
			/// are never printed. For counts 2,0,3,0,0 the result is "2", its suffix, "3" and its
			/// suffix; all zeros give an empty string.
			/// </summary>
			public override string ToString()
			{
				StringBuilder m_itemsMapping=new StringBuilder();
				if(this.m_GlobalMapping>0)
				{
					m_itemsMapping.Append(this.m_GlobalMapping.ToString());
					m_itemsMapping.Append(ImporterMessageConfig.InvokeGlobal(36570));
				}
				if(this._SerializerMapping>0)
				{
					m_itemsMapping.Append(this._SerializerMapping.ToString());
					m_itemsMapping.Append(ImporterMessageConfig.InvokeGlobal(36576));
				}
				if(this._AnnotationMapping>0)
				{
					m_itemsMapping.Append(this._AnnotationMapping.ToString());
					m_itemsMapping.Append(ImporterMessageConfig.InvokeGlobal(36582));
				}
				if(this._ObjectMapping>0)
				{
					m_itemsMapping.Append(this._ObjectMapping.ToString());
					m_itemsMapping.Append(ImporterMessageConfig.InvokeGlobal(36588));
				}
				// The Field count is appended last and gets no suffix.
				if(this._FieldMapping>0)
				{
					m_itemsMapping.Append(this._FieldMapping.ToString());
				}
				return m_itemsMapping.ToString();
			}
		}
		private struct ClientOrderException
		{
			public int m_AccountMapping;
			public int m_ItemMapping;
			public int m_StrategyMapping;
			public int m_ParamsMapping;
			public int m_ComposerMapping;
			public int propertyMapping;

			/// <summary>
			/// Only Properties, Products, Presentations and Summary map to storage. The getter and
			/// the setter both throw an Exception with a looked-up message for any other kind.
			/// </summary>
			public int this[InterpreterIssuerConsumer.WorkflowStepKind last]
			{
				get
				{
                    InterpreterIssuerConsumer.WorkflowStepKind ident= last;
                    switch (ident)
					{
						case InterpreterIssuerConsumer.WorkflowStepKind.Properties:
							return this.m_AccountMapping;
						case InterpreterIssuerConsumer.WorkflowStepKind.Products:
							return this.m_ParamsMapping;
						case InterpreterIssuerConsumer.WorkflowStepKind.Presentations:
							return this.m_ComposerMapping;
						case InterpreterIssuerConsumer.WorkflowStepKind.Summary:
							return this.propertyMapping;
					}
					// Reached only when no case returned a value.
					throw new Exception(ImporterMessageConfig.InvokeGlobal(36594));
				}
				set
				{
                    InterpreterIssuerConsumer.WorkflowStepKind info = last;
					switch (info)
					{
						case InterpreterIssuerConsumer.WorkflowStepKind.Properties:
							this.m_AccountMapping = value;
							break;
						case InterpreterIssuerConsumer.WorkflowStepKind.Products:
							this.m_ParamsMapping = value;
							break;
						case InterpreterIssuerConsumer.WorkflowStepKind.Presentations:
							this.m_ComposerMapping = value;
							break;
						case InterpreterIssuerConsumer.WorkflowStepKind.Summary:
							this.propertyMapping = value;
							break;
						default:
							throw new Exception(ImporterMessageConfig.InvokeGlobal(36594));
					}
				}
			}
		}
		protected class GetterMapping 
		{
			/// <summary>
			/// Template text. ReflectAttr appends consumerMapping to it, and TestAttr checks it.
			/// </summary>
			private string visitorMapping;
			/// <summary>
			/// When true, ReflectAttr fills placeholders, and RestartAttr copies the format
			/// arguments.
			/// </summary>
			private bool indexerMapping;
			private bool _ResolverMapping;
			
			public double _DecoratorMapping;
			public RulesTaskMock m_TestsMapping;
			public double m_RequestMapping;
			public string m_MerchantMapping;
			public CompareOp _ThreadMapping;
				

			public string consumerMapping;

			/// <summary>
			/// True whenever the template is not the empty string, and a null template also gives
			/// true.
			/// </summary>
			public bool TestAttr()
			{
				return (this.visitorMapping!="");
			}
			
			public bool ComputeAttr()
			{
				return this._ResolverMapping;
			}

			/// <summary>
			/// The format arguments are copied only when the source fills placeholders; otherwise
			/// this object keeps its current ones. _ResolverMapping is not copied.
			/// </summary>
			public void RestartAttr(InterpreterIssuerConsumer.GetterMapping info)
			{
				this.visitorMapping=info.visitorMapping;
				this.indexerMapping=info.indexerMapping;
				if(this.indexerMapping==true)
				{
					this._DecoratorMapping=info._DecoratorMapping;
					this.m_TestsMapping=info.m_TestsMapping;
					this.m_RequestMapping=info.m_RequestMapping;
					this.m_MerchantMapping=info.m_MerchantMapping;
					this._ThreadMapping=info._ThreadMapping;
				}
				this.consumerMapping=info.consumerMapping;
			}
			
			/// <summary>
			/// Replaces the template and both flags and clears the suffix text. The format argument
			/// fields are left as they were.
			/// </summary>
			public void PrintAttr(string task, bool nomap = false, bool ishelper = false)
			{
				this.visitorMapping=task;
				this.indexerMapping=nomap;
				this._ResolverMapping=ishelper;
				this.consumerMapping="";
			}

			/// <summary>
			/// With placeholders on, the joined text is used as a composite format string. {0} is
			/// the name, {1} and {4} are the two doubles formatted with rounding away from zero,
			/// {2} is m_MerchantMapping and {3} is the FillInfo text. This needs m_TestsMapping to
			/// be non-null and the braces in the text to be well formed, otherwise string.Format
			/// throws.
			/// </summary>
			public string ReflectAttr()
			{
				if(this.indexerMapping==false)
				{
                    return this.visitorMapping + this.consumerMapping;
				}
				else
				{
					return string.Format(this.visitorMapping+this.consumerMapping, 
						this.m_TestsMapping.Name, 
						this.m_TestsMapping.FormatForMessage(this._DecoratorMapping, RoundMethod.AwayFromZero), 
						this.m_MerchantMapping, 
						EventTestStatus.FillInfo(this._ThreadMapping), 
						this.m_TestsMapping.FormatForMessage(this.m_RequestMapping, RoundMethod.AwayFromZero));
				}
			}

			public GetterMapping()
			{
				MockSerializerStatus.LoginTests();
			}
		}
		private enum SecurityContextDisableFlow
		{
			BestSelection = 0,
			IncrementWaterCircuits = 1,
			DecrementFpi1 = 2,
			DecrementFpi2 = 3,
			DecrementRowAndMaximizeFpi = 4
		}
	}
}
