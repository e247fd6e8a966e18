/*
 * Abstract COM-visible base for product items that own a value list (_Comparator), a child item
 * collection (state) and a rating cycle. Rate brackets rule validation, child rating,
 * calculated-value refresh and the debug output dump between ConnectObserver and ExcludeObserver
 * on the value list. DisableWrapper and CollectWrapper open and close a calculation loop counted
 * in `error`, and while it is open Rate only rates children. Choice enforcement repeats passes
 * until no value changes, then recurses into children and can record each replacement in a caller
 * dictionary. Static state is shared by every instance: weak references for measurement-system
 * broadcasts, the debug output path and its cached lines, and one cached instance used by
 * ComputeWatcher.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Runtime.InteropServices;
using System.Threading;
using System.Xml;
using SelneRo.Serialization;
using SelneRo.Select.ProductItems;
using SelneRo.Select.Values;
using SelneRo.Dispatcher;
using SelneRo.Database;
using SelneRo.Identifiers;
using SelneRo.Managers;
using SelneRo.States;
using SelneRo.Maps;
using SelneRo.Wrappers;

using CoilSelectorAssembly.Configurations;
using CoilSelectorAssembly.Exceptions;
using CoilSelectorAssembly.Messages;
using CoilSelectorAssembly.Mocks;
using CoilSelectorAssembly.Rules;
using CoilSelectorAssembly.Resolver;
using CoilSelectorAssembly.Consumers;
using PelmeBex.Select.General;
namespace SelneRo.Roles
{
	[ComSourceInterfaces(typeof(IProductItemEvents))]
	[Guid("91E6F876-8D7D-4CA0-8120-B6ED480DAC54")]
	[ClassInterface(ClassInterfaceType.None)]
	[ComDefaultInterface(typeof(IProductItem))]
	[StrategyValueDispatcher(-1)]
	public abstract partial class Observer : ContextTaskMock, IProductItem
	{
		/// <summary>
		/// Handshake run by the constructor and by each rating or loop start. It marks a request,
		/// lets the virtual RequestHashBCoef confirm it through ReflectWatcher, and throws if no
		/// confirmation arrived. The finally resets both fields so every call starts from Idle with
		/// customer 0.
		/// </summary>
		private void PrintWatcher()
		{
			try
			{
				this._Exporter = MsmqEncryptionAlgorithm.Requested;
				this.RequestHashBCoef();
				if (this._Exporter != MsmqEncryptionAlgorithm.Confirmed)
				{
					throw new Exception(ImporterMessageConfig.InvokeGlobal(586));
				}
				// Skipped when customer is 0 (the default RequestHashBCoef passes 0) or when the
				// seed is uint.MaxValue. Otherwise m_Factory must equal seed*customer+1 in uint
				// arithmetic; for example, seed 7 and customer 3 require m_Factory 22.
				if (this.customer != 0U && Observer.AwakeWrapper() != 4294967295U && Observer.m_Factory != Observer.AwakeWrapper() * this.customer + 1U)
				{
					throw new Exception(ImporterMessageConfig.InvokeGlobal(674));
				}
			}
			finally
			{
				this._Exporter = MsmqEncryptionAlgorithm.Idle;
				this.customer = 0U;
			}
		}

		/// <summary>
		/// Confirms only while a request is pending and only when the method calling ReflectWatcher
		/// lives in this same assembly; any other caller leaves the state at Requested, so
		/// PrintWatcher throws.
		/// </summary>
		protected void ReflectWatcher(uint no_reference)
		{
			System.Reflection.Assembly callingAssembly = System.Reflection.Assembly.GetCallingAssembly();
			System.Reflection.Assembly executingAssembly = System.Reflection.Assembly.GetExecutingAssembly();
			if (callingAssembly != null && callingAssembly.Equals(executingAssembly) && this._Exporter == MsmqEncryptionAlgorithm.Requested)
			{
				this.customer = no_reference;
				this._Exporter = MsmqEncryptionAlgorithm.Confirmed;
			}
		}

		/// <summary>
		/// Seeds the static value once. When LogoutException reports true, the seed becomes
		/// uint.MaxValue, which turns off the product check in PrintWatcher.
		/// </summary>
		private static void TestWatcher()
		{
			if (RuleOrderException.LogoutException())
			{
				Observer.config = uint.MaxValue;
				return;
			}
			Observer.config = (uint)Environment.TickCount;
			// 0 would mean "not seeded" to AwakeWrapper and MaxValue would disable the check, so a
			// tick count equal to either is replaced by a fixed value.
			if (Observer.config == 0U || Observer.config == 4294967295U)
			{
				Observer.config = 53281U;
			}
		}

		/// <summary>
		/// Returns the shared seed, creating it on first use; later calls return the same value
		/// until the process restarts.
		/// </summary>
		public static uint AwakeWrapper()
		{
			if (Observer.config == 0U)
			{
				Observer.TestWatcher();
			}
			return Observer.config;
		}

		/// <summary>
		/// The cast keeps only the low 32 bits of the long, so in an unchecked context 4294967297
		/// is stored as 1.
		/// </summary>
		public static void ManageWrapper(long length_first)
		{
			Observer.m_Factory = (uint)length_first;
		}

		/// <summary>
		/// The default confirms with 0, which makes PrintWatcher skip its product comparison;
		/// overrides must call ReflectWatcher from code in this assembly.
		/// </summary>
		protected virtual void RequestHashBCoef()
		{
			this.ReflectWatcher(0U);
		}

		public virtual bool DebugOutputFileEnabled
		{
			get
			{
				return false;
			}
		}

		/// <summary>
		/// Always throws; the out parameter is never assigned.
		/// </summary>
		public static bool SortWatcher(string v, out string token)
		{
			throw new Exception(ImporterMessageConfig.InvokeGlobal(756));
		}

		/// <summary>
		/// Creates and caches one instance of type v, replacing it when the type differs, then
		/// pushes the stored rule text into the InstanceValueDispatcher identifier and reports
		/// through third whether the date from ExcludeIdentifier is still in the future.
		/// </summary>
		protected static bool ComputeWatcher(Type v, string attr, out string third)
		{
			// m_Service is true only while Activator.CreateInstance runs below, so a reentrant
			// call during that construction returns true at once without touching the cache.
			if (Observer.m_Service)
			{
				third = ImporterMessageConfig.InvokeGlobal(848);
				return true;
			}
			// A blank attr keeps the rule stored by an earlier call; without any stored rule the
			// check below fails with message 938.
			if (!StrLib.IsBlank(attr))
			{
				Observer.rule = attr;
			}
			if (Observer._Setter == null || Observer._Setter.GetType() != v)
			{
				try
				{
					Observer.m_Service = true;
					Observer._Setter = (Observer)Activator.CreateInstance(v);
				}
				finally
				{
					Observer.m_Service = false;
				}
			}
			if (!InstanceValueDispatcher.ResetToken())
			{
				throw new Exception(ImporterMessageConfig.InvokeGlobal(860));
			}
			try
			{
				if (StrLib.IsBlank(Observer.rule))
				{
					throw new Exception(ImporterMessageConfig.InvokeGlobal(938));
				}
				InstanceValueDispatcher.RevertIdentifier().Code = Observer.rule;
			}
			catch (Exception ex)
			{
				third = ex.Message;
				return false;
			}
			// A date earlier than DateTime.Now fails; otherwise the message includes that date.
			if (InstanceValueDispatcher.RevertIdentifier().ExcludeIdentifier() < DateTime.Now)
			{
				third = ImporterMessageConfig.InvokeGlobal(1186);
				return false;
			}
			third = ImporterMessageConfig.InvokeGlobal(1314) + InstanceValueDispatcher.RevertIdentifier().ExcludeIdentifier().ToString();
			return true;
		}

		public static string PrepareWrapper()
		{
			return Observer._Event;
		}

		public static void CloneWrapper(string task)
		{
			Observer._Event = task;
		}

		/// <summary>
		/// GetVisibleIds returns a new list in the default implementation, so Union grows the
		/// Output list in place to hold the Input and NonInputXml ids too.
		/// </summary>
		protected virtual HelperTokenConfig GetVisibleIdsForDebugOutputDump()
		{
			HelperTokenConfig valueIdList = this.GetVisibleIds(SelneRo.Select.ProductItems.VisibilityContext.Output);
			valueIdList.Union(this.GetVisibleIds(SelneRo.Select.ProductItems.VisibilityContext.Input));
			valueIdList.Union(this.GetVisibleIds(SelneRo.Select.ProductItems.VisibilityContext.NonInputXml));
			return valueIdList;
		}

		/// <summary>
		/// Rewrites the debug output file only when DebugOutputFileEnabled is overridden to true
		/// and the file exists. Each line starts with a value id in XML form; matching visible
		/// values get tab-separated report columns.
		/// </summary>
		public void VisitWatcher()
		{
			if (!this.DebugOutputFileEnabled || !File.Exists(Observer._Event))
			{
				return;
			}
			// Lines are reloaded only when the path changed (case-insensitive) since the last
			// call; otherwise the static cached list from the previous dump is reused.
			if (!string.Equals(Observer.template, Observer._Event, StringComparison.OrdinalIgnoreCase))
			{
				Observer.authentication = StrLib.SplitToStringList(MappingSpecification.QueryInterpreter(Observer._Event, null), new char[0]);
				// A first line equal to marker 1366 makes the file a template: the marker is
				// dropped and one line per value id in this item's list is appended.
				if (Observer.authentication[0].Trim().Equals(ImporterMessageConfig.InvokeGlobal(1366)))
				{
					Observer.authentication.RemoveAt(0);
					foreach (VI vi in this.InstantiateWrapper().Ids)
					{
						Observer.authentication.Add(ValueId.ToXml(vi));
					}
				}
				Observer.template = Observer._Event;
			}
			IValueIdList visibleIdsForDebugOutputDump = this.GetVisibleIdsForDebugOutputDump();
			for (int i = 0; i < Observer.authentication.Count; i++)
			{
				// Cuts off columns written by an earlier dump, so "X\told\tunit" becomes "X"
				// before new columns are added and repeated dumps never stack columns.
				int num = Observer.authentication[i].IndexOf('\t');
				if (num >= 0)
				{
					Observer.authentication[i] = Observer.authentication[i].Substring(0, num);
				}
				VI vi2 = ValueId.ParseXml(Observer.authentication[i]);
				// Ids not visible in this item keep only the id column.
				if (visibleIdsForDebugOutputDump.Contains(vi2))
				{
					Observer.authentication[i] = Observer.authentication[i] + '\t' + this.InstantiateWrapper()[vi2].AsReportString + '\t' + this.InstantiateWrapper()[vi2].GetDescriptionSuffix();
				}
			}
			MappingSpecification.RemoveInterpreter(Observer._Event, StrLib.Join(Observer.authentication, null));
		}

		/// <summary>
		/// Returns Desc from the first InterceptorTest attribute declared directly on the type
		/// (inherited attributes are not searched) and throws when there is none.
		/// </summary>
		public static string InitWatcher(Type setup)
		{
			foreach (object obj in setup.GetCustomAttributes(false))
			{
				InterceptorTest interceptorTest = obj as InterceptorTest;
				if (interceptorTest != null)
				{
					return interceptorTest.Desc;
				}
			}
			throw new Exception(ImporterMessageConfig.InvokeGlobal(1372) + setup.ToString());
		}

		/// <summary>
		/// Same lookup for StrategyValueDispatcher; Observer itself carries the value -1.
		/// </summary>
		public static int VerifyWatcher(Type res)
		{
			foreach (object obj in res.GetCustomAttributes(false))
			{
				StrategyValueDispatcher strategyValueDispatcher = obj as StrategyValueDispatcher;
				if (strategyValueDispatcher != null)
				{
					return strategyValueDispatcher.FlushAdvisor();
				}
			}
			throw new Exception(ImporterMessageConfig.InvokeGlobal(1472) + res.ToString());
		}

		/// <summary>
		/// These four members forward directly to the child collection.
		/// </summary>
		public int CallWatcher(Observer param)
		{
			return this.state.ViewRepository(param);
		}

		public void RevertWatcher()
		{
			this.state.CompareRepository();
		}

		public void CancelWrapper(int init_counter)
		{
			this.state.FillRepository(init_counter);
		}

		public void NewWrapper(int var1, Observer ivk)
		{
			this.state.StartRepository(var1, ivk);
		}

		/// <summary>
		/// Starts from the RatingSuccess flag, then validates children in order and stops at the
		/// first child that fails.
		/// </summary>
		public virtual bool Validate(out string param)
		{
			param = "";
			bool flag = this.AddWrapper();
			if (!flag)
			{
				param = ImporterMessageConfig.InvokeGlobal(1598);
			}
			for (int i = 0; i < this.CustomizeWrapper(); i++)
			{
				if (!this.Items[i].Validate(out param))
				{
					flag = false;
					break;
				}
			}
			return flag;
		}

		public virtual void BeforeValidateAllRules(bool containsvar1)
		{
		}

		public void ValidateAllRules()
		{
			this.ResetWrapper(true, null);
		}

		/// <summary>
		/// Order matters: the hook runs, choice rules may replace values, and only then is each
		/// input-visible value present in the list checked; the first failing CheckRule throws
		/// FactoryMappingSerializer with the rule's text.
		/// </summary>
		public void ResetWrapper(bool isspec, Dictionary<string, string> vis = null)
		{
			this.BeforeValidateAllRules(isspec);
			this.EnforceAllChoiceRules(isspec, vis);
			IValueIdList visibleIds = this.GetVisibleIds(VisibilityContext.Input);
			for (int i = 0; i < visibleIds.Count; i++)
			{
				string text;
				if (this.InstantiateWrapper().Contains(visibleIds[i]) && !this.CheckRule(visibleIds[i], out text))
				{
					throw new FactoryMappingSerializer(text);
				}
			}
			// Children are reset recursively with no replacement dictionary.
			foreach (Observer observer in this.state)
			{
				observer.ResetWrapper(isspec, null);
			}
		}

		protected override bool AcceptsRef()
		{
			return true;
		}

		/// <summary>
		/// Rates every child even when one throws, keeps only the first exception, writes the debug
		/// dump, and only then rethrows that first exception.
		/// </summary>
		protected virtual void DoRate()
		{
			Exception ex = null;
			foreach (Observer observer in this.Items)
			{
				try
				{
					observer.Rate();
				}
				catch (Exception ex2)
				{
					if (ex == null)
					{
						ex = ex2;
					}
				}
			}
			this.VisitWatcher();
			if (ex != null)
			{
				throw ex;
			}
		}

		public virtual void RefreshCalculatedValues()
		{
		}

		/// <summary>
		/// The handshake runs in the base constructor, before derived constructors, so an override
		/// of RequestHashBCoef sees derived fields still unset and a failing handshake prevents
		/// construction.
		/// </summary>
		public Observer()
		{
			MockSerializerStatus.LoginTests();
			this.PrintWatcher();
			this._Comparator = new ConsumerInvocation(this);
			// Owner, Items and RatingSuccess live as values in the value list, so the Owner and
			// Items properties and AddWrapper read through it.
			this.InstantiateWrapper()[VI.Owner] = new WriterID((ContextTaskMock)null);
			this.state = new AlgoTest(this);
			this.InstantiateWrapper()[VI.Items] = new IdentifierValue(this.state);
			this.InstantiateWrapper()[VI.RatingSuccess] = new RegistryTokenConfig();
			// Registered weakly so SetMeasurementSystem can reach live items without keeping them
			// alive.
			Observer._Importer.Add(new WeakReference(this));
			this._Comparator.InitObserver(new ThreadInvocation(this.PublishWrapper));
		}

		public virtual void AfterLoad()
		{
			foreach (Observer observer in this.Items)
			{
				observer.AfterLoad();
			}
		}

		public virtual bool AllowNull(VI config)
		{
			return false;
		}

		/// <summary>
		/// Cast fails for a source that is not an Observer. Missing values are cloned in only when
		/// this list is shorter than the source's; StartObserver then receives the source values,
		/// and children are reparented to this item.
		/// </summary>
		public override void Assign(ContextTaskMock init)
		{
			Observer source = (Observer)init;
			if (this.InstantiateWrapper().Count < source.InstantiateWrapper().Count)
			{
				foreach (RulesTaskMock value in source.InstantiateWrapper())
				{
					if (!this.InstantiateWrapper().Contains(value.Id))
					{
						this.InstantiateWrapper()[value.Id] = (RulesTaskMock)value.Clone();
					}
				}
			}
			this._Comparator.StartObserver(source.InstantiateWrapper());
			foreach (Observer observer in this.Items)
			{
				observer.Owner = this;
			}
		}

		public virtual bool CheckChoiceRule(VI var1, VI result)
		{
			return true;
		}

		/// <summary>
		/// AllowNull short-circuits, so b stays empty and the value's own AwakeTest is not called.
		/// </summary>
		public virtual bool CheckRule(VI asset, out string b)
		{
			b = "";
			return this.AllowNull(asset) || this.InstantiateWrapper()[asset].AwakeTest(out b);
		}

		/// <summary>
		/// Clears the descriptor created by XmlReadValues here and in every descendant.
		/// </summary>
		public void ReadWrapper()
		{
			this.m_Descriptor = null;
			foreach (Observer observer in this.Items)
			{
				observer.ReadWrapper();
			}
		}

		public virtual void CreateSelectionList<T>(List<string> info, List<T> pred) where T : Observer
		{
		}

		/// <summary>
		/// Fills lines and items through the virtual generic overload (empty by default), joins the
		/// lines into var1 and wraps the items in a new collection.
		/// </summary>
		public IProductItems CreateSelectionList(out string var1)
		{
			ManagerIssuerRule selection = new ManagerIssuerRule();
			List<string> lines = new List<string>();
			List<Observer> items = new List<Observer>();
			this.CreateSelectionList<Observer>(lines, items);
			var1 = StrLib.Join(lines, null);
			for (int i = 0; i < items.Count; i++)
			{
				selection.Add((IProductItem)items[i]);
			}
			return selection;
		}

		public void UseSelection(IProductItem config)
		{
			this.Assign((ContextTaskMock)config);
		}

		public void UseSelection(IProductItems var1, int versioncust)
		{
			this.Assign((Observer)var1[versioncust]);
		}

		/// <summary>
		/// Picks the choice numerically closest to the current value. Example: choices
		/// "10","20","30" with current 24 give distances 14, 4, 6, so index 1. Unparsable choices
		/// are skipped, ties keep the earlier index, and an unparsable current value yields 0.
		/// </summary>
		private int ResolveWrapper(List<string> spec, string result)
		{
			int bestIndex = 0;
			double bestDistance = EventTestStatus.FindReg();
			try
			{
				double target = ImporterIssuerConsumer.CallPage(result + ImporterMessageConfig.InvokeGlobal(1720), -1, -1);
				for (int i = 0; i < spec.Count; i++)
				{
					try
					{
						double distance = Math.Abs(ImporterIssuerConsumer.CallPage(spec[i], -1, -1) - target);
						if (distance < bestDistance)
						{
							bestDistance = distance;
							bestIndex = i;
						}
					}
					catch
					{
					}
				}
			}
			catch
			{
			}
			return bestIndex;
		}

		/// <summary>
		/// Exact match first; otherwise compares the text before '(' ignoring case, so "Copper
		/// (Cu)" matches "copper". Falls back to index 0.
		/// </summary>
		private int FlushWrapper(List<string> res, string pol)
		{
			int index = res.IndexOf(pol);
			if (index < 0)
			{
				int bracket = pol.IndexOf('(');
				if (bracket >= 0)
				{
					pol = pol.Substring(0, bracket).Trim();
				}
				for (int i = 0; i < res.Count; i++)
				{
					string candidate = res[i];
					int candidateBracket = candidate.IndexOf('(');
					if (candidateBracket >= 0)
					{
						candidate = candidate.Substring(0, candidateBracket).Trim();
					}
					if (pol.Equals(candidate, StringComparison.OrdinalIgnoreCase))
					{
						index = i;
						break;
					}
				}
			}
			if (index < 0)
			{
				index = 0;
			}
			return index;
		}

		/// <summary>
		/// Without permission to replace it throws; otherwise numeric values use the nearest
		/// choice, PrinterInvocation values the closest text, and anything else the first choice.
		/// </summary>
		protected virtual int HandleInvalidChoice(RulesTaskMock reference, string ivk, List<string> @field, bool insertcust2)
		{
			if (!insertcust2)
			{
				throw new Exception(ImporterMessageConfig.InvokeGlobal(1728) + ivk + ImporterMessageConfig.InvokeGlobal(1734) + reference.Description);
			}
			if (reference.SortTest())
			{
				return this.ResolveWrapper(@field, reference.AsString);
			}
			if (reference is PrinterInvocation)
			{
				return this.FlushWrapper(@field, reference.AsString);
			}
			return 0;
		}

		public bool EnforceAllChoiceRules()
		{
			return this.EnforceAllChoiceRules(true, null);
		}

		/// <summary>
		/// Returns true when any value here or in a descendant was replaced. Input-visible values
		/// are replaced only when isfirst is true; otherwise HandleInvalidChoice throws for them.
		/// </summary>
		public virtual bool EnforceAllChoiceRules(bool isfirst, Dictionary<string, string> result)
		{
			IValueIdList inputIds = null;
			if (!isfirst)
			{
				inputIds = this.GetVisibleIds(VisibilityContext.Input);
			}
			string prefix = "";
			// The key from message 1794 carries the path prefix of the current item, so
			// replacement keys of nested items stay distinct.
			if (result != null && result.ContainsKey(ImporterMessageConfig.InvokeGlobal(1794)))
			{
				prefix = result[ImporterMessageConfig.InvokeGlobal(1794)];
			}
			List<string> choices = new List<string>();
			this._Comparator.ConnectObserver();
			try
			{
				bool changed = true;
				bool anyChanged = false;
				// Whole passes repeat, because replacing one value can change the choices allowed
				// for another.
				while (changed)
				{
					changed = false;
					foreach (RulesTaskMock value in this._Comparator)
					{
						bool keepValue = false;
						// keepValue lets an override accept a current value that is not in its
						// list.
						this.FillChoiceList(value.Id, Observer.InsertWrapper(), choices, ref keepValue);
						if (choices.Count > 0)
						{
							string current = value.AsString;
							if (choices.IndexOf(current) == -1 && !keepValue)
							{
								int index = this.HandleInvalidChoice(value, current, choices, isfirst || !inputIds.Contains(value.Id));
								string replacement = choices[index];
								if (result != null)
								{
									// The entry records "old<sep>new"; a value replaced again in a
									// later pass has "<sep>newer" appended, keeping the full
									// chain.
									string key = prefix + value.Name;
									if (result.ContainsKey(key))
									{
										result[key] = result[key] + ImporterMessageConfig.InvokeGlobal(0) + replacement;
									}
									else
									{
										result[key] = current + ImporterMessageConfig.InvokeGlobal(0) + replacement;
									}
								}
								value.AsString = replacement;
								// Counts as a change only if the value reads back differently
								// after assignment, which ends the loop once assignments stop
								// changing anything.
								changed |= current != value.AsString;
								anyChanged |= changed;
							}
							choices.Clear();
						}
					}
				}
				changed = anyChanged;
				for (int i = 0; i < this.Items.Count; i++)
				{
					if (result != null)
					{
						// Sets the prefix for child i; the child removes the key in its finally,
						// and the next iteration sets it again.
						result[ImporterMessageConfig.InvokeGlobal(1794)] = prefix + i.ToString() + ImporterMessageConfig.InvokeGlobal(1820);
					}
					changed |= this.Items[i].EnforceAllChoiceRules(isfirst, result);
				}
				return changed;
			}
			finally
			{
				// Removes the prefix key even when an exception escapes, and always closes the
				// value-list bracket opened above.
				if (result != null)
				{
					result.Remove(ImporterMessageConfig.InvokeGlobal(1794));
				}
				this._Comparator.ExcludeObserver();
			}
		}

		/// <summary>
		/// Only ConfigOrderException values have choices; their ids are filtered by
		/// CheckChoiceRule. The array is sized by MoveException to the full count, then to the
		/// number kept. Other values return null.
		/// </summary>
		public VI[] RunWrapper(VI instance)
		{
			VI[] allowed = null;
			RulesTaskMock value = this.InstantiateWrapper()[instance];
			if (value is ConfigOrderException)
			{
				HelperTokenConfig choices = ((ConfigOrderException)value).ReflectToken();
				int count = 0;
				SerializerWrapperMap.MoveException<VI>(ref allowed, choices.Count);
				for (int i = 0; i < choices.Count; i++)
				{
					if (this.CheckChoiceRule(value.Id, choices[i]))
					{
						allowed[count] = choices[i];
						count++;
					}
				}
				SerializerWrapperMap.MoveException<VI>(ref allowed, count);
			}
			return allowed;
		}

		public void FillChoiceList(VI i, SelneRo.Select.General.Measure.System visitor, out string[] rule, ref bool first2)
		{
			List<string> choices = new List<string>();
			this.FillChoiceList(i, visitor, choices, ref first2);
			rule = null;
			SerializerWrapperMap.MoveException<string>(ref rule, choices.Count);
			for (int index = 0; index < choices.Count; index++)
			{
				rule[index] = choices[index];
			}
		}

		/// <summary>
		/// Default adds the description of each allowed id; the measurement system and ord2 are not
		/// used here.
		/// </summary>
		public virtual void FillChoiceList(VI asset, SelneRo.Select.General.Measure.System col, List<string> third, ref bool ord2)
		{
			VI[] allowed = this.RunWrapper(asset);
			if (allowed != null)
			{
				foreach (VI id in allowed)
				{
					third.Add(ValueId.GetDescription(id));
				}
			}
		}

		public virtual void FormatFloatingPoint(VI first, SelneRo.Select.General.Measure.System ivk, ref int proc, ref double pol2)
		{
		}

		public virtual void GetCustomDescription(RulesTaskMock i, ref string map)
		{
		}

		public virtual ContextTaskMock GetPersistentObjectByString(VI var1, string col)
		{
			return null;
		}

		public virtual string GetStringByPersistentObject(VI spec, ContextTaskMock attr)
		{
			return "";
		}

		public virtual string GetTipForChoice(VI spec, VI pol)
		{
			return "";
		}

		public virtual string GetTipForValue(VI i)
		{
			return IdentifierExceptionWrapper.ResetIdentifier(XlFilterAction.NoTipAvailable);
		}

		IValueIdList IProductItem.GetVisibleIds(VisibilityContext res)
		{
			return this.GetVisibleIds(res);
		}

		public virtual HelperTokenConfig GetVisibleIds(VisibilityContext first)
		{
			return new HelperTokenConfig(new VI[] { VI.Items });
		}

		/// <summary>
		/// Intersect narrows the list returned by GetVisibleIds in place before it is returned.
		/// </summary>
		public IValueIdList AssetWrapper(VisibilityContext v, IValueIdList vis)
		{
			IValueIdList visibleIds = this.GetVisibleIds(v);
			visibleIds.Intersect(vis);
			return visibleIds;
		}

		public IValueIdList SetWrapper(VisibilityContext reference, params VI[] ids)
		{
			return this.AssetWrapper(reference, new HelperTokenConfig(ids));
		}

		/// <summary>
		/// Collects every value whose Name matches ignoring case; more than one match is sorted
		/// with DecoratorSpecificationManager.
		/// </summary>
		public List<VI> ForgotWrapper(string asset)
		{
			List<VI> ids = new List<VI>();
			foreach (RulesTaskMock value in this._Comparator)
			{
				if (value.Name.Equals(asset, StringComparison.OrdinalIgnoreCase))
				{
					ids.Add(value.Id);
				}
			}
			if (ids.Count > 1)
			{
				ids.Sort(new ValueId.DecoratorSpecificationManager(true));
			}
			return ids;
		}

		public virtual bool IsMultiline(VI def)
		{
			return false;
		}

		public virtual void NonUserInterfaceFinish()
		{
			this.Rate();
		}

		protected virtual bool IsCalculationLoopAllowed()
		{
			return false;
		}

		/// <summary>
		/// Opens a calculation loop: only items overriding IsCalculationLoopAllowed may do so. It
		/// runs the handshake, opens the value-list bracket and validates once, leaving error above
		/// 0 so Rate skips those steps.
		/// </summary>
		public void DisableWrapper()
		{
			if (!this.IsCalculationLoopAllowed())
			{
				throw new Exception(ImporterMessageConfig.InvokeGlobal(1826));
			}
			this.error++;
			this.PrintWatcher();
			this._Comparator.ConnectObserver();
			this.ValidateAllRules();
		}

		/// <summary>
		/// Closes a loop opened by DisableWrapper; calling it with no open loop throws. Refresh
		/// runs once here instead of in each Rate.
		/// </summary>
		public void CollectWrapper()
		{
			if (this.error == 0)
			{
				throw new Exception(ImporterMessageConfig.InvokeGlobal(1952));
			}
			this.RefreshCalculatedValues();
			this._Comparator.ExcludeObserver();
			this.error--;
		}

		/// <summary>
		/// RatingSuccess is false during rating and becomes true only if every step completes, so
		/// an exception leaves it false for AddWrapper and Validate.
		/// </summary>
		public void Rate()
		{
			if (this.error == 0)
			{
				this.PrintWatcher();
				this._Comparator.ConnectObserver();
			}
			try
			{
				this.InstantiateWrapper()[VI.RatingSuccess].AsBool = false;
				if (this.error == 0)
				{
					this.ValidateAllRules();
				}
				this.DoRate();
				if (this.error == 0)
				{
					this.RefreshCalculatedValues();
				}
				this.InstantiateWrapper()[VI.RatingSuccess].AsBool = true;
			}
			finally
			{
				// Closes the bracket only when this call opened it, keeping a loop's bracket open.
				if (this.error == 0)
				{
					this._Comparator.ExcludeObserver();
				}
			}
		}

		public virtual void XmlAfterReadValue(RulesTaskMock i, int column_pred)
		{
		}

		/// <summary>
		/// Owner is skipped on read and write because it refers to another item, not data.
		/// </summary>
		public virtual bool XmlBeforeReadValue(XmlNode ident, int min_selection, ref VI comp)
		{
			return comp != VI.Owner;
		}

		public virtual bool XmlBeforeWriteValue(XmlWriter first, StateOrderException cont, RulesTaskMock c)
		{
			return c.Id != VI.Owner;
		}

		/// <summary>
		/// Reads with the file's version attribute, or visitormin when absent; versions above 6 are
		/// rejected. The descriptor keeps the caller's visitormin, not the file's version.
		/// </summary>
		public override void XmlReadValues(XmlNode reference, int visitormin)
		{
			this.m_Descriptor = new ConsumerInvocation();
			this.RemoveWrapper()[VI.Version] = new DescriptorMappingSerializer(visitormin);
			XmlNode versionNode = reference.SelectSingleNode('@' + ImporterMessageConfig.InvokeGlobal(2098));
			int version;
			if (versionNode != null)
			{
				version = ProcessSpecification.NewInitializer(versionNode.InnerText);
				if (version > 6)
				{
					throw new FactoryMappingSerializer(IdentifierExceptionWrapper.ResetIdentifier(XlFilterAction.UnsupportedVersion));
				}
			}
			else
			{
				version = visitormin;
			}
			base.XmlReadValues(reference, version);
			this._Comparator.LogoutObserver(reference, version);
		}

		public override void XmlWriteAttributes(XmlWriter config, StateOrderException attr)
		{
			base.XmlWriteAttributes(config, attr);
			// Always writes version 6, the highest accepted by XmlReadValues.
			config.WriteAttributeString(ImporterMessageConfig.InvokeGlobal(2098), ProcessSpecification.AssetInitializer(6));
		}

		public override void XmlWriteValues(XmlWriter item, StateOrderException pred)
		{
			base.XmlWriteValues(item, pred);
			this._Comparator.UpdateObserver(item, pred);
		}

		public AlgoTest Items
		{
			get
			{
				return this.state;
			}
		}

		public ConsumerInvocation RemoveWrapper()
		{
			return this.m_Descriptor;
		}

		private static SelneRo.Select.General.Measure.System WriteWrapper()
		{
			return Observer._Client;
		}

		/// <summary>
		/// Walks backwards so RemoveAt does not skip entries; collected items are pruned and live
		/// ones get CheckObserver on Units. Setting the same system again does nothing.
		/// </summary>
		private static void SetMeasurementSystem(SelneRo.Select.General.Measure.System newSystem)
		{
			if (Observer._Client != newSystem)
			{
				Observer._Client = newSystem;
				for (int i = Observer._Importer.Count - 1; i >= 0; i--)
				{
					WeakReference reference = (WeakReference)Observer._Importer[i];
					Observer observer = (Observer)reference.Target;
					if (observer == null)
					{
						Observer._Importer.RemoveAt(i);
					}
					else
					{
						observer.InstantiateWrapper().CheckObserver(VI.Units);
					}
				}
			}
		}

		public static SelneRo.Select.General.Measure.System InsertWrapper()
		{
			return Observer.WriteWrapper();
		}

		public static void IncludeWrapper(SelneRo.Select.General.Measure.System spec)
		{
			Observer.SetMeasurementSystem(spec);
		}

		/// <summary>
		/// Stored as an object value, so a non-Observer owner reads back as null.
		/// </summary>
		public Observer Owner
		{
			get
			{
				return this.InstantiateWrapper()[VI.Owner].AsObject as Observer;
			}
			set
			{
				this.InstantiateWrapper()[VI.Owner].AsObject = value;
			}
		}

		public virtual bool CanProduceSchedule()
		{
			return false;
		}

		public virtual bool CanSelect()
		{
			return true;
		}

		private bool SearchWrapper()
		{
			return this.InstantiateWrapper()[VI.RatingSuccess].AsBool;
		}

		public virtual VI[] GetInputGroupIds()
		{
			return null;
		}

		public virtual VI[] GetInputIdsByGroupId(VI first)
		{
			return null;
		}

		public virtual VI[] GetCookieIds()
		{
			return null;
		}

		public virtual void GetScheduleIds(List<VI> reference)
		{
		}

		public virtual string GetValueSuffix(VI init, double reg)
		{
			return "";
		}

		public virtual HashSet<SQMLaunchType> GetReports()
		{
			return null;
		}

		public void FindWrapper(SQMLaunchType reference, MapperIssuerRule counter)
		{
			this.MakeReport(reference, counter, 0, 1);
		}

		public virtual void MakeQuickQuote(MapperIssuerRule last)
		{
		}

		/// <summary>
		/// Validation errors are not thrown: they are added to b as an entry with the exception
		/// message and passed to ValidateObserver.
		/// </summary>
		public virtual void MakeReport(SQMLaunchType param, MapperIssuerRule b, int row_consumer, int cust2)
		{
			try
			{
				this.ValidateAllRules();
			}
			catch (Exception ex)
			{
				b.CountOrder(new CustomerRepositoryEntry(ImporterMessageConfig.InvokeGlobal(2116), ImporterMessageConfig.InvokeGlobal(2134) + ex.Message, false, "", ""));
				ItemValueDispatcher.CustomizeObserver().ValidateObserver(ex);
			}
		}

		/// <summary>
		/// Builds the item list without lines and returns the key of the favored item; a negative
		/// index gives an empty key.
		/// </summary>
		public virtual string GetSelectionListAutoSelectEquivKey()
		{
			List<Observer> items = new List<Observer>();
			this.CreateSelectionList<Observer>(null, items);
			int index = this.GetSelectionListFavoredIdx(null, false);
			if (index < 0)
			{
				return "";
			}
			return items[index].GetSelectionListKey();
		}

		public virtual string GetSelectionListAutoSelectKey()
		{
			throw new Exception(ImporterMessageConfig.InvokeGlobal(2334) + this.PersistentTag());
		}

		public virtual VI[] GetSelectionListDisplayIds()
		{
			return null;
		}

		public virtual int GetSelectionListFavoredIdx(List<string> def, bool isvis = false)
		{
			return 0;
		}

		public int GetSelectionListFavoredIdx()
		{
			return this.GetSelectionListFavoredIdx(null, false);
		}

		/// <summary>
		/// Joins key-id values with separator 0. Non-visible ids still add a separator but no
		/// value, so ids a, hidden, c give "a&lt;sep&gt;&lt;sep&gt;c".
		/// </summary>
		public virtual string GetSelectionListKey()
		{
			string separator = "";
			string key = "";
			IValueIdList inputIds = this.GetVisibleIds(VisibilityContext.Input);
			IValueIdList visibleIds = this.GetVisibleIds(VisibilityContext.NonInputXml);
			visibleIds.Union(inputIds);
			foreach (VI id in this.GetSelectionListKeyIds())
			{
				key += separator;
				if (visibleIds.Contains(id))
				{
					key += this.InstantiateWrapper()[id].AsXmlValueStr;
				}
				separator = ImporterMessageConfig.InvokeGlobal(0);
			}
			return key;
		}

		private bool OrderWrapper(IValueIdList last, VI pred)
		{
			return last.Contains(pred);
		}

		public virtual void SetSelectionListKey(string i)
		{
			IValueIdList inputIds = this.GetVisibleIds(VisibilityContext.Input);
			IValueIdList visibleIds = this.GetVisibleIds(VisibilityContext.NonInputXml);
			visibleIds.Union(inputIds);
			// Parts are split on tab and matched to key ids by position; non-empty parts are
			// always assigned, empty parts only to visible ids.
			string[] parts = i.Split(new char[] { '\t' });
			VI[] keyIds = this.GetSelectionListKeyIds();
			for (int index = 0; index < parts.Length; index++)
			{
				if (parts[index] != "" || this.OrderWrapper(visibleIds, keyIds[index]))
				{
					this.InstantiateWrapper()[keyIds[index]].AsXmlValueStr = parts[index];
				}
			}
		}

		public virtual VI[] GetSelectionListKeyIds()
		{
			return this.GetSelectionListDisplayIds();
		}

		public virtual void LoadDefaultInputs()
		{
			this.EnforceAllChoiceRules();
		}

		public virtual void GetValueAsStringOverride(RulesTaskMock var1, ref string cust)
		{
		}

		public virtual void SetValueAsStringOverride(RulesTaskMock key, ref string pol)
		{
		}

		public virtual string a4(string value, string token, IProductItem util, object param2)
		{
			return this.ZDllBackdoor(value, token, util, param2);
		}

		public virtual string ZDllBackdoor(string instance, string attr, IProductItem tag, object ivk2)
		{
			return ImporterMessageConfig.InvokeGlobal(2432);
		}

		/// <summary>
		/// Resets values that are neither external, input nor non-input visible. A value whose raw
		/// text, after stripping three marker strings and trimming, is empty stays as it is.
		/// Skipped when LogoutException is true.
		/// </summary>
		protected void PushWrapper()
		{
			if (RuleOrderException.LogoutException())
			{
				return;
			}
			IValueIdList externalIds = new HelperTokenConfig();
			// ids.Length is read, so the override must return an array rather than the default
			// null.
			VI[] ids = this.GetIdsByExternalId();
			for (int index = 0; index < ids.Length; index++)
			{
				externalIds.Add(ids[index]);
			}
			IValueIdList inputIds = this.GetVisibleIds(VisibilityContext.Input);
			IValueIdList nonInputIds = this.GetVisibleIds(VisibilityContext.NonInputXml);
			foreach (RulesTaskMock value in this._Comparator)
			{
				VI id = value.Id;
				if (!externalIds.Contains(id) && !inputIds.Contains(id) && !nonInputIds.Contains(id))
				{
					string raw = value.AsRawString.Replace(ImporterMessageConfig.InvokeGlobal(280), "").Replace(ImporterMessageConfig.InvokeGlobal(1820), "").Replace(ImporterMessageConfig.InvokeGlobal(2494), "").Trim();
					if (raw != "")
					{
						// Values reporting StopTest are reset through ListTest; others become
						// empty when nullable, else text 280.
						if (value.StopTest())
						{
							value.ListTest();
						}
						else if (this.InstantiateWrapper()[id].AllowNull)
						{
							value.AsString = "";
						}
						else
						{
							value.AsString = ImporterMessageConfig.InvokeGlobal(280);
						}
					}
				}
			}
		}

		protected virtual VI[] GetIdsByExternalId()
		{
			return null;
		}

		/// <summary>
		/// Linear search; returns the first position of value, or -1.
		/// </summary>
		public int FindExternalId(VI value)
		{
			VI[] ids = this.GetIdsByExternalId();
			for (int i = 0; i < ids.Length; i++)
			{
				if (ids[i] == value)
				{
					return i;
				}
			}
			return -1;
		}

		public int GetExternalIdForId(VI var1)
		{
			int index = this.FindExternalId(var1);
			if (index < 0)
			{
				throw new Exception(string.Format(ImporterMessageConfig.InvokeGlobal(2500), var1.ToString()));
			}
			return index;
		}

		public bool CalcWrapper(VI item)
		{
			return this.FindExternalId(item) > -1;
		}

		public VI GetIdForExternalId(int size_reference)
		{
			VI[] ids = this.GetIdsByExternalId();
			if (size_reference < 0 || size_reference >= ids.Length)
			{
				throw new Exception(string.Format(ImporterMessageConfig.InvokeGlobal(2568), size_reference));
			}
			return ids[size_reference];
		}

		/// <summary>
		/// Returns false when no external ids are declared. Every equal pair is listed, so
		/// [A,B,A,A] gives pairs (0,2), (0,3), (2,3) and A appears three times in the exception.
		/// </summary>
		public bool ChangeWrapper()
		{
			string duplicates = "";
			VI[] ids = this.GetIdsByExternalId();
			if (ids == null || ids.Length == 0)
			{
				return false;
			}
			for (int i = 0; i < ids.Length; i++)
			{
				for (int j = i + 1; j < ids.Length; j++)
				{
					if (ids[i] == ids[j])
					{
						duplicates = duplicates + ValueId.GetDescription(ids[i]) + Environment.NewLine;
					}
				}
			}
			if (duplicates != "")
			{
				throw new Exception(ImporterMessageConfig.InvokeGlobal(2640) + Environment.NewLine + duplicates);
			}
			return true;
		}

		/// <summary>
		/// Forwards change notifications from the value list to OnValuesChanged subscribers; the
		/// sender argument is dropped.
		/// </summary>
		internal void PublishWrapper(object spec, IValueIdList visitor)
		{
			if (this.m_Expression != null)
			{
				this.m_Expression(visitor);
			}
		}

		/// <summary>
		/// Add and remove retry CompareExchange until no other thread changed the delegate in
		/// between, so concurrent subscriptions are not lost.
		/// </summary>
		public event OnValuesChangeHandler OnValuesChanged
		{
			add
			{
				OnValuesChangeHandler current;
				do
				{
					current = this.m_Expression;
				}
				while (Interlocked.CompareExchange(ref this.m_Expression, (OnValuesChangeHandler)Delegate.Combine(current, value), current) != current);
			}
			remove
			{
				OnValuesChangeHandler current;
				do
				{
					current = this.m_Expression;
				}
				while (Interlocked.CompareExchange(ref this.m_Expression, (OnValuesChangeHandler)Delegate.Remove(current, value), current) != current);
			}
		}

		public ConsumerInvocation DestroyWrapper()
		{
			return this._Comparator;
		}

		IValueList IProductItem.GetValues()
		{
			return this._Comparator;
		}

		public ConsumerInvocation InstantiateWrapper()
		{
			return this.DestroyWrapper();
		}

		public int CustomizeWrapper()
		{
			return this.state.Count;
		}

		public bool AddWrapper()
		{
			return this.SearchWrapper();
		}

		/// <summary>
		/// Weak references to every constructed item, pruned in SetMeasurementSystem.
		/// </summary>
		private static ArrayList _Importer;

		private static SelneRo.Select.General.Measure.System _Client;

		/// <summary>
		/// Child items; exposed as Items and stored in the value list under VI.Items.
		/// </summary>
		private CoilSelectorAssembly.Rules.AlgoTest state;

		/// <summary>
		/// Created by XmlReadValues and cleared by ReadWrapper; null otherwise.
		/// </summary>
		private SelneRo.States.ConsumerInvocation m_Descriptor;

		private SelneRo.States.ConsumerInvocation _Comparator;

		/// <summary>
		/// Depth of open calculation loops; 0 means Rate performs the full cycle.
		/// </summary>
		private int error;

		private static string _Event;

		/// <summary>
		/// Cached lines of the debug output file, loaded for the path held in template.
		/// </summary>
		private static List<string> authentication;

		private static string template;

		private static string rule;

		private static bool m_Service;

		private static Observer _Setter;

		/// <summary>
		/// Handshake state: Idle, Requested during PrintWatcher, Confirmed after ReflectWatcher.
		/// </summary>
		private MsmqEncryptionAlgorithm _Exporter;

		private uint customer;

		/// <summary>
		/// Expected product for PrintWatcher, set through ManageWrapper.
		/// </summary>
		private static uint m_Factory;

		/// <summary>
		/// Lazily seeded value; 0 means not yet seeded.
		/// </summary>
		private static uint config;

		private OnValuesChangeHandler m_Expression;

		/// <summary>
		/// Initializes shared state once per process: empty debug path, no cached lines.
		/// </summary>
		static Observer()
		{
			MockSerializerStatus.LoginTests();
			Observer._Importer = new ArrayList();
			Observer._Event = "";
			Observer.authentication = null;
			Observer.template = "";
		}
	}
}
