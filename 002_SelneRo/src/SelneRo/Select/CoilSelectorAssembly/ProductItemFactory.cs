using System;
using System.Reflection;
using System.Runtime.ExceptionServices;
using CoilSelectorAssembly.Consumers;
using CoilSelectorAssembly.Messages;
using CoilSelectorAssembly.Mocks;
using CoilSelectorAssembly.Rules;
using SelneRo.Filters;
using SelneRo.Identifiers;
using SelneRo.Roles;
using SelneRo.Select.General;
using SelneRo.Select.ProductItems;
using SelneRo.Serialization;
using SelneRo.Structs;

namespace SelneRo.Select.CoilSelectorAssembly
{
	/// <summary>
	/// Creates product items by their persistent tag and holds the process-wide unit system.
	/// </summary>
	public static class ProductItemFactory
	{
		/// <summary>
		/// Registers every persisted type that an item is created or loaded as, so that tags read
		/// from a caller or from a saved file find their class.
		/// </summary>
		static ProductItemFactory()
		{
			Type[] persisted = new Type[]
			{
				typeof(InterpreterIssuerConsumer), typeof(AdapterAttr), typeof(TestsException),
				typeof(PrinterID), typeof(DecoratorValue), typeof(ExpressionTest),
				typeof(ConfigMappingSerializer), typeof(UtilsAttrRole), typeof(WatcherSpecification),
				typeof(DescriptorInvocation), typeof(AlgoTest)
			};
			foreach (Type type in persisted)
			{
				ContextTaskMock.CheckWatcher(type);
			}
		}

		public static IProductItem CreateProductItem(string tagName)
		{
			Type type = ContextTaskMock.DefineWatcher(tagName);
			if (type == null)
			{
				throw new GetterExceptionStruct(1015, tagName);
			}
			try
			{
				return (IProductItem)Activator.CreateInstance(type);
			}
			catch (TargetInvocationException e)
			{
				// The constructor's own error (a refused licence, say) is the caller's answer.
				ExceptionDispatchInfo.Capture(e.InnerException).Throw();
				throw;
			}
		}

		public static IProductItems CreateProductItemList(IProductItem first = null)
		{
			ManagerIssuerRule list = new ManagerIssuerRule();
			if (first != null)
			{
				list.Add(first);
			}
			return list;
		}

		public static Measure.System MeasurementSystem
		{
			get { return Observer.InsertWrapper(); }
			set { Observer.IncludeWrapper(value); }
		}
	}
}
