/*
 * Builds the diagnostic, description and tooltip text for a `PrinterID` candidate, and holds a few
 * numeric helpers that work on its double fields. `GetExtraDebug` packs the fields into a
 * labelled, tab-separated dump. The description and tip overrides start from the base class text
 * and then rewrite or replace it for particular value ids, with some branches depending on the
 * unit system from `Observer.InsertWrapper()` and on entries read through `InstantiateWrapper()`.
 * `GetTipForValue` may hand the tip over to `AssetMapping()`, and `CloneFilter` pushes this
 * object's values into that mapping. Text comes from `ImporterMessageConfig.InvokeGlobal` by
 * numeric key.
 */
using System;
using SelneRo.Candidates;
using System.Collections.Generic;
using SelneRo.Select.Values;
using SelneRo.Roles;
using CoilSelectorAssembly.Mocks;
using CoilSelectorAssembly.Configurations;
using SelneRo.Maps;
using SelneRo.Serialization;
using System.CodeDom.Compiler;
using PelmeBex.Select.General;
namespace SelneRo.Identifiers {
	public partial class PrinterID : QueueInvocationCandidate {
		public virtual string GetExtraDebug() {
			string text;
			// When `_ReponseFilter` is false no fields are read, and a single fixed message is
			// returned.
			if (_ReponseFilter) {
				double[] values = new double[]
				{
					_RegistryFilter, _Product, _Global, m_Annotation, m_Field, @object, @base, candidate, m_Account, _Item,
					strategy, _TemplateFilter, @params, m_Map, m_Property, m_Getter, m_Indexer, _Decorator, _Tests, mappingFilter,
					m_Thread, m_Consumer, stub, m_Predicate, m_InterceptorFilter, dispatcher, manager, m_Printer, _Mapper, _ExpressionFilter,
					customerFilter, writer, prototype, _WatcherWrapper, wrapperWrapper, _FilterWrapper, m_ValueWrapper, m_AttrWrapper, exceptionWrapper, m_InvocationWrapper,
					_RepositoryWrapper, specificationWrapper, m_IdentifierWrapper, tokenWrapper, m_RegWrapper, m_PageWrapper, databaseWrapper, m_ObserverWrapper, _AdvisorWrapper, _SchemaFilter,
					m_BridgeWrapper, m_ClientWrapper, _RuleWrapper, m_ServiceWrapper, _SetterWrapper, m_BroadcasterWrapper, factoryWrapper, _ConfigWrapper, stateWrapper, m_DescriptorWrapper,
					m_ComparatorWrapper, _MethodWrapper, structWrapper, m_AuthenticationWrapper, _TemplateWrapper, customerWrapper, m_HelperFilter, expressionWrapper, _ServerWrapper, _AlgoWrapper,
					m_SystemWrapper, collectionWrapper, m_DicWrapper, m_RegistryWrapper, workerWrapper, _MessageWrapper, queueWrapper, facadeWrapper, m_UtilsWrapper, parserWrapper,
					statusWrapper, m_IteratorWrapper, _CodeWrapper, _PublisherWrapper, readerWrapper, m_ProcessWrapper, m_ClassWrapper, m_ProccesorWrapper, _ParamWrapper, m_DefinitionWrapper,
					m_ValWrapper, _AdapterWrapper, _RecordFilter, _ModelWrapper, _CreatorWrapper, m_GlobalWrapper, _SerializerWrapper, m_AnnotationWrapper, fieldWrapper, _ObjectWrapper,
					baseWrapper, candidateWrapper, m_SingletonWrapper, mockWrapper, m_InstanceWrapper, _StrategyWrapper, m_ParamsWrapper, _ComposerWrapper, _PropertyWrapper, exporterFilter,
					_GetterWrapper, m_ServerFilter, visitorWrapper, _IndexerWrapper, _ResolverWrapper, m_DecoratorWrapper, _MerchantWrapper, m_ThreadWrapper, _ConsumerWrapper, m_StubWrapper,
					managerWrapper, predicateWrapper, m_DispatcherWrapper, m_MapperWrapper, m_PrototypeWrapper, _ProducerWrapper, _WriterWrapper, _ProcWrapper, m_WatcherFilter, _WrapperFilter,
					m_ValueFilter, attrFilter, exceptionFilter, invocationFilter, m_RepositoryFilter, specificationFilter, identifierFilter, tokenFilter, _IssuerFilter, _PolicyFilter,
					_TaskFilter, _InfoFilter, regFilter, m_ObserverFilter, _PageFilter, _AdvisorFilter, interpreterFilter, initializerFilter, _PoolFilter, m_ImporterFilter,
					_ClientFilter, ruleFilter, serviceFilter, m_SetterFilter, broadcasterFilter, m_ConfigFilter, _StateFilter, descriptorFilter, comparatorFilter, m_MethodFilter
				};
				// The array order is the label order: entry i of the split text gets label i from
				// the comma list below. Reordering, adding or removing a field without matching
				// the label list mislabels every later entry.
				text = this.ConcatFilter(values);
				// The replacement runs before the split on tab, so any separators it introduces or
				// removes change how many entries the list holds.
				List<string> list = StrLib.SplitToStringList(text.Replace(ImporterMessageConfig.InvokeGlobal(8394), ImporterMessageConfig.InvokeGlobal(8416)), new char[]
				{
					'\t'
				});
				string[] array = ImporterMessageConfig.InvokeGlobal(4010).Split(new char[]
				{
					','
				});
				// Each entry indexes the label array by the same position, so the label list must
				// have at least as many comma-separated items as the text splits into, or
				// `array[i]` throws `IndexOutOfRangeException`.
				for (int i = 0; i < list.Count; i++)
				{
					list[i] = array[i] + ImporterMessageConfig.InvokeGlobal(0) + this.QueryFilter(list[i]);
				}
				// `ManageFilter` sees the labelled entries before they are joined, so any changes
				// it makes to the list appear in the returned text.
				this.ManageFilter(list);
				text = StrLib.Join(list, null);
			}
			else
			{
				text = ImporterMessageConfig.InvokeGlobal(8424);
			}
			return text;
		}
		private void PrepareFilter() {
			double num = this.initializerFilter;
			// Example: with `m_UtilsWrapper` 2000 and `initializerFilter` 2, 2000 / (2 × 1000) = 1
			// is taken from `m_InvocationWrapper`. A zero `initializerFilter` gives an infinite or
			// NaN double rather than an exception.
			this._RepositoryWrapper = this.m_InvocationWrapper - this.m_UtilsWrapper / (num * 1000.0);
			// `InitWrapper()` only picks the sign of the correction. With `m_UtilsWrapper` 2000,
			// `initializerFilter` 2 and `@params` 4, the term is 2000 / 8000 = 0.25, so
			// `_IndexerWrapper` is `visitorWrapper` + 0.25 when it returns true and − 0.25 when
			// false.
			this._IndexerWrapper = (double)((!this.InitWrapper()) ? -1 : 1) * this.m_UtilsWrapper / (1000.0 * num * (double)this.@params) + this.visitorWrapper;
		}
		public override void GetCustomDescription(RulesTaskMock i, ref string selection) {
			// The base text is produced first; every branch below edits it in place, except
			// `Override`, which discards it.
			base.GetCustomDescription(i, ref selection);
			string text;
			switch (i.Id) {
			case VI.AirFlow:
			case VI.AirFlowOut:
				if (Observer.InsertWrapper() == SelneRo.Select.General.Measure.System.EnglishIp) {
					// The suffix depends on two things: the unit system and whether `MeasuredAt`
					// is `Actual`. That gives four possible texts across the two branches.
					text = ((this.InstantiateWrapper()[VI.MeasuredAt].AsId != VI.Actual) ? ImporterMessageConfig.InvokeGlobal(8474) : ImporterMessageConfig.InvokeGlobal(8480));
				}
				else {
					text = ((this.InstantiateWrapper()[VI.MeasuredAt].AsId != VI.Actual) ? ImporterMessageConfig.InvokeGlobal(8486) : ImporterMessageConfig.InvokeGlobal(8508));
				}
				// Replacing the marker with itself plus the suffix inserts the suffix after every
				// occurrence of the marker. If the marker is absent, the text is unchanged.
				selection = selection.Replace(ImporterMessageConfig.InvokeGlobal(8526), ImporterMessageConfig.InvokeGlobal(8526) + text);
				break;
			case VI.AirFlowStandard:
				if (Observer.InsertWrapper() == SelneRo.Select.General.Measure.System.EnglishIp) {
					text = ImporterMessageConfig.InvokeGlobal(8474);
				}
				else {
					text = ImporterMessageConfig.InvokeGlobal(8486);
				}
				// Unlike the plain air-flow case, the standard flow removes a second marker first
				// and ignores `MeasuredAt`.
				selection = selection.Replace(ImporterMessageConfig.InvokeGlobal(8532), "");
				selection = selection.Replace(ImporterMessageConfig.InvokeGlobal(8526), ImporterMessageConfig.InvokeGlobal(8526) + text);
				break;
			case VI.Override:
				selection = ImporterMessageConfig.InvokeGlobal(8554);
				break;
			case VI.DryMass:
			case VI.OperatingMass:
				// Mass descriptions are rewritten only in the EnglishIp unit mode; in the
				// other mode the text is left as the base produced it.
				selection = ((Observer.InsertWrapper() == SelneRo.Select.General.Measure.System.EnglishIp) ? selection.Replace(ImporterMessageConfig.InvokeGlobal(8594), ImporterMessageConfig.InvokeGlobal(8606)) : selection);
				break;
			}
			// These three replacements run after the switch for every id, including the fixed
			// `Override` text. The last two map different source strings to the same result.
			selection = selection.Replace(ImporterMessageConfig.InvokeGlobal(8622), ImporterMessageConfig.InvokeGlobal(8672));
			selection = selection.Replace(ImporterMessageConfig.InvokeGlobal(8702), ImporterMessageConfig.InvokeGlobal(8744));
			selection = selection.Replace(ImporterMessageConfig.InvokeGlobal(8752), ImporterMessageConfig.InvokeGlobal(8744));
		}
		public override string GetTipForChoice(VI init, VI col) {
			// The base tip is the default, and any (init, col) pair not matched below keeps it.
			string text = base.GetTipForChoice(init, col);
			switch (init) {
			case VI.AnalysisMethod:
				switch (col) {
				case VI.CounterFlowLmtd:
					text = ImporterMessageConfig.InvokeGlobal(8778);
					break;
				case VI.SpecifyConstructionOnly:
					text = ImporterMessageConfig.InvokeGlobal(8948);
					break;
				}
				break;
			case VI.Connections:
				switch (col)
				{
				case VI.Any:
					text = ImporterMessageConfig.InvokeGlobal(9308);
					break;
				case VI.DualSupply:
					text = ImporterMessageConfig.InvokeGlobal(9756);
					break;
				case VI.SameEndOnly:
					text = ImporterMessageConfig.InvokeGlobal(9130);
					break;
				case VI.SameEnd:
					text = ImporterMessageConfig.InvokeGlobal(9500);
					break;
				case VI.OppositeEnd:
					text = ImporterMessageConfig.InvokeGlobal(9614);
					break;
				}
				break;
			case VI.Size:
				switch (col)
				{
				case VI.Auto:
					text = ImporterMessageConfig.InvokeGlobal(9874);
					break;
				case VI.Specify:
					text = ImporterMessageConfig.InvokeGlobal(10104);
					break;
				}
				break;
			}
			return text;
		}
		public override string GetTipForValue(VI v) {
			string text = base.GetTipForValue(v);
			VI vi = v;
			switch (vi)
			{
			case VI.AirFlow:
				text = ImporterMessageConfig.InvokeGlobal(12654);
				break;
			case VI.FluidFlowRate:
				// The middle piece depends on `CoilsPerBank`: more than one coil picks one key and
				// one or fewer picks the other. The same closing key is appended either way.
				text = ImporterMessageConfig.InvokeGlobal(14464) + ((this.InstantiateWrapper()[VI.CoilsPerBank].AsInt > 1) ? ImporterMessageConfig.InvokeGlobal(14584) : ImporterMessageConfig.InvokeGlobal(14558)) + ImporterMessageConfig.InvokeGlobal(1820);
				break;
			case VI.AirFoulingFactor:
				text = ImporterMessageConfig.InvokeGlobal(17626);
				break;
			case VI.Altitude:
				text = ImporterMessageConfig.InvokeGlobal(13124);
				break;
			case VI.AnalysisMethod:
				text = ImporterMessageConfig.InvokeGlobal(15126);
				break;
			case VI.Application:
				text = ImporterMessageConfig.InvokeGlobal(10396);
				break;
			case VI.BarometricPressure:
				text = ImporterMessageConfig.InvokeGlobal(13258);
				break;
			case VI.CoilsPerBank:
				text = ImporterMessageConfig.InvokeGlobal(10618);
				break;
			case VI.Connections:
				text = ImporterMessageConfig.InvokeGlobal(17472);
				break;
			case VI.EnteringDryBulb:
				text = ImporterMessageConfig.InvokeGlobal(13394);
				break;
			case VI.EnteringFluidTemp:
				text = ImporterMessageConfig.InvokeGlobal(14218);
				break;
			case VI.EnteringRelativeHumidity:
				text = ImporterMessageConfig.InvokeGlobal(16188);
				break;
			case VI.EnteringWetBulb:
				text = ImporterMessageConfig.InvokeGlobal(13528);
				break;
			case VI.FinAndTubeDesign:
				text = string.Format(ImporterMessageConfig.InvokeGlobal(15906), ImporterMessageConfig.InvokeGlobal(3040));
				break;
			case VI.FinHeight:
				text = ImporterMessageConfig.InvokeGlobal(11982);
				break;
			case VI.FinLength:
				text = ImporterMessageConfig.InvokeGlobal(11842);
				break;
			case VI.FinMaterial:
			case VI.TubeMaterial:
				text = ImporterMessageConfig.InvokeGlobal(12390);
				break;
			case VI.FinSpacing:
				text = ImporterMessageConfig.InvokeGlobal(12160);
				break;
			case VI.FinThickness:
				text = ImporterMessageConfig.InvokeGlobal(12286);
				break;
			case VI.FluidConc:
				text = ImporterMessageConfig.InvokeGlobal(14098);
				break;
			case VI.FluidDeltaTemp:
				// Here the middle piece is added only for more than one coil per bank; otherwise
				// the empty string leaves just the opening and closing texts.
				text = ImporterMessageConfig.InvokeGlobal(14308) + ((this.InstantiateWrapper()[VI.CoilsPerBank].AsInt > 1) ? ImporterMessageConfig.InvokeGlobal(14450) : "") + ImporterMessageConfig.InvokeGlobal(1820);
				break;
			case VI.FluidDensity:
				text = ImporterMessageConfig.InvokeGlobal(15038);
				break;
			case VI.FluidFoulingFactor:
				text = ImporterMessageConfig.InvokeGlobal(15576);
				break;
			case VI.FluidPressureDropLimit:
				text = ImporterMessageConfig.InvokeGlobal(16686);
				break;
			case VI.FluidSpecificHeat:
				text = ImporterMessageConfig.InvokeGlobal(14938);
				break;
			case VI.FluidThermalConductivity:
				text = ImporterMessageConfig.InvokeGlobal(14824);
				break;
			case VI.FluidTubeWallViscosity:
				text = ImporterMessageConfig.InvokeGlobal(14716);
				break;
			case VI.FluidType:
				text = ImporterMessageConfig.InvokeGlobal(14022);
				break;
			case VI.FluidViscosity:
				text = ImporterMessageConfig.InvokeGlobal(14608);
				break;
			case VI.LiquidTemp:
				text = ImporterMessageConfig.InvokeGlobal(15282);
				break;
			case VI.MaxDroppedTubesPercent:
				text = ImporterMessageConfig.InvokeGlobal(11368);
				break;
			case VI.MeasuredAt:
				text = ImporterMessageConfig.InvokeGlobal(12756);
				break;
			case VI.NumberOfCircuits:
				text = ImporterMessageConfig.InvokeGlobal(11564);
				break;
			case VI.Refrigerant:
				text = ImporterMessageConfig.InvokeGlobal(13674);
				break;
			case VI.ReturnConnSize:
			case VI.SupplyConnSize:
				text = ImporterMessageConfig.InvokeGlobal(15712);
				break;
			case VI.Rows:
				text = ImporterMessageConfig.InvokeGlobal(11190);
				break;
			case VI.Size:
				text = ImporterMessageConfig.InvokeGlobal(16870);
				break;
			case VI.SteamPressure:
				text = ImporterMessageConfig.InvokeGlobal(13952);
				break;
			case VI.SuctionTemp:
				text = ImporterMessageConfig.InvokeGlobal(15442);
				break;
			case VI.Superheat:
				text = ImporterMessageConfig.InvokeGlobal(13780);
				break;
			case VI.TargetCapacity:
				text = ImporterMessageConfig.InvokeGlobal(17146);
				break;
			case VI.TargetLeavingDryBulb:
			case VI.TargetLeavingWetBulb:
				text = ImporterMessageConfig.InvokeGlobal(17294);
				break;
			case VI.TubesHigh:
				text = ImporterMessageConfig.InvokeGlobal(11700);
				break;
			case VI.TubeWallThickness:
				text = ImporterMessageConfig.InvokeGlobal(12526);
				break;
			}
			// This check runs after the switch, so when it holds, the mapping's tip wins over both
			// the base text and any case above.
			if (SerializerWrapperMap.DeleteException(v, this.ReadFilter().ComputeInvocation()))
			{
				text = this.AssetMapping().GetTipForValue(v);
			}
			return text;
		}
		protected void CloneFilter() {
			// The mapping is updated only when the design is not the value used as the format
			// argument in the `FinAndTubeDesign` tip. It copies from this object's values into the
			// mapping's own.
			if (this.InstantiateWrapper()[VI.FinAndTubeDesign].AsString != ImporterMessageConfig.InvokeGlobal(3040))
			{
				this.AssetMapping().TestInvocation(this.AssetMapping().InstantiateWrapper(), this.InstantiateWrapper());
			}
		}
		public double CountFilter() {
			// `num` is the value from `reponse` scaled by 1000, and it sits in the denominator
			// under the square root together with `descriptorFilter`.
			double num = SetterMappingSerializer.WriteInvocation(reponse) * 1000.0;
			double num2 = Math.Sqrt(2.0 * this.m_Printer / (num * this.descriptorFilter));
			double num3 = this._GetterWrapper / 2.0;
			// `num4` is at least `num3` whenever `_GetterWrapper` is positive, because it adds a
			// non-negative square to `num3` squared. So `num4 / num3 - 0.3` is at least 0.7 and
			// the next square root stays real.
			double num4 = Math.Sqrt(Math.Pow(this._GetterWrapper / 2.0, 2.0) + this._PropertyWrapper * this._PropertyWrapper / 2.0);
			double num5 = 1.27 * num3 / this.stub * Math.Sqrt(num4 / num3 - 0.3);
			double num6 = (num5 - 1.0) * (1.0 + 0.35 * Math.Log(num5));
			// The result has the form tanh(x) / x with x = `num2` × `stub` × `num6`. For example,
			// x = 1 gives 0.7616. For positive x the value lies between 0 and 1 and approaches 1
			// as x shrinks.
			return Math.Tanh(num2 * this.stub * num6) / (num2 * this.stub * num6);
		}
		protected override int HandleInvalidChoice(RulesTaskMock setup, string selection, List<string> role, bool param2close) {
			// For `FinHeight` with `param2close` false, this method never returns: it always
			// throws. Other ids, or `param2close` true, fall through to the base handling.
			if (setup.Id == VI.FinHeight && !param2close)
			{
				if (role.Count > 0 && Convert.ToDouble(selection) > Convert.ToDouble(role[role.Count - 1]))
				{
					throw new Exception(ImporterMessageConfig.InvokeGlobal(17860) + selection + ImporterMessageConfig.InvokeGlobal(17892) + role[role.Count - 1]);
				}
				throw new Exception(ImporterMessageConfig.InvokeGlobal(17944));
			}
			return base.HandleInvalidChoice(setup, selection, role, param2close);
		}
	}
}
