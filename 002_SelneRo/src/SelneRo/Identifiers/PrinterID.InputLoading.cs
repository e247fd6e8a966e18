/*
 * Reads a coil's input record and turns it into the working fields that the rating code uses; the
 * record is fetched again through InstantiateWrapper() on every access. A set of small predicates
 * classify the record by application and fluid type. LoadInputs caches their answers, resets every
 * scalar working field to one common value, then copies and derives the inputs it needs, including
 * the paired face velocity and air flow. DoRate runs one rating between DisableWrapper and
 * CollectWrapper calls on AssetMapping(), taking one of three rating paths before mass, internal
 * volume and outputs are computed. FlushFilter hands a snapshot of the working fields to
 * AwakeFilter when messageFilter is set.
 */
using System;
using System.Linq;
using CoilSelectorAssembly.Messages;
using CoilSelectorAssembly.Configurations;
using SelneRo.Candidates;
using SelneRo.Select.Values;
using SelneRo.Serialization;
using SelneRo.States;
using PelmeBex.Select.General;

namespace SelneRo.Identifiers
{
    public partial class PrinterID : QueueInvocationCandidate
    {
        /// <summary>
        /// True only when the Application input is DirectExpansion. Every predicate here reads the
        /// input record again, so each answer follows the current input rather than a cached flag.
        /// </summary>
        protected bool VisitWrapper()
        {
            return this.InstantiateWrapper()[VI.Application].AsId == VI.DirectExpansion;
        }


        /// <summary>
        /// True for the hot water, hot water booster, standard steam, steam distributing, condenser
        /// and hot gas reheat applications. False for any other application, including direct
        /// expansion and cold or chilled water.
        /// </summary>
        public bool InitWrapper()
        {

            switch (this.InstantiateWrapper()[VI.Application].AsId)
            {
                case VI.HotWater:
                case VI.StandardSteam:
                case VI.SteamDistributing:
                case VI.Condenser:
                case VI.HotGasReheat:
                case VI.HotWaterBooster:
                    return true;
            }

            return false;
        }

        /// <summary>
        /// True when the FluidType input is Other. LoadInputs pairs this with CancelFilter to
        /// decide whether fluid properties are read from the input record or left at their reset
        /// value.
        /// </summary>
        protected bool VerifyWrapper()
        {
            return this.InstantiateWrapper()[VI.FluidType].AsId == VI.Other;
        }

        /// <summary>
        /// True for direct expansion, condenser and hot gas reheat. Condenser and hot gas reheat
        /// are also accepted by InitWrapper, so the two sets overlap.
        /// </summary>
        protected bool CallWrapper()
        {
            switch (this.InstantiateWrapper()[VI.Application].AsId)
            {
                case VI.DirectExpansion:
                case VI.Condenser:
                case VI.HotGasReheat:
                    return true;
            }
            return false;
        }

        /// <summary>
        /// True only for the two steam applications. LoadInputs and DoRate both use it to take the
        /// circuit count from GetSteamCircuitCount instead of from a circuit-count input.
        /// </summary>
        public bool RevertWrapper()
        {
            switch (this.InstantiateWrapper()[VI.Application].AsId)
            {
                case VI.StandardSteam:
                case VI.SteamDistributing:
                    return true;
            }
            return false;
        }

        /// <summary>
        /// True for hot water, hot water booster, cold water and chilled water. Hot water and
        /// booster also satisfy InitWrapper.
        /// </summary>
        public bool CancelFilter()
        {
            switch (this.InstantiateWrapper()[VI.Application].AsId)
            {
                case VI.HotWater:
                case VI.HotWaterBooster:
                case VI.ColdWater:
                case VI.ChilledWater:
                    return true;
            }
            return false;
        }

        /// <summary>
        /// Reads the IsDry input straight from the record, so it reflects any value written by
        /// ResetFilter.
        /// </summary>
        bool NewFilter()
        {
            return this.InstantiateWrapper()[VI.IsDry].AsBool;
        }

        /// <summary>
        /// Writes isv into the IsDry input itself, so a later NewFilter call or a reload sees the
        /// new value.
        /// </summary>
        void ResetFilter(bool isv)
        {
            this.InstantiateWrapper()[VI.IsDry].AsBool = isv;
        }

        /// <summary>
        /// Returns the first item in Items as a DecoratorValue, creating it when CustomizeWrapper()
        /// reports zero. In that case an instance of the class from GetCoilDesignClass is built
        /// through its parameterless constructor and handed to CallWatcher before Items[0] is read.
        /// When the count is non-zero, Items[0] is taken as it stands and must already be a
        /// DecoratorValue, or the cast throws.
        /// </summary>
        DecoratorValue ReadFilter()
        {
            Type cType = this.GetCoilDesignClass();

            if (this.CustomizeWrapper() == 0)
                this.CallWatcher((DecoratorValue)Activator.CreateInstance(cType));


            DecoratorValue c = (DecoratorValue)Items[0];

            // A non-blank FinAndTubeDesign that differs from the message text with id 3040 is
            // replaced by that text. A blank value, or one that already equals the text, is left
            // alone.
            string val = this.InstantiateWrapper()[VI.FinAndTubeDesign].AsString;
            if (val != ImporterMessageConfig.InvokeGlobal(3040) && !StrLib.IsBlank(val))
                this.InstantiateWrapper()[VI.FinAndTubeDesign].AsString = ImporterMessageConfig.InvokeGlobal(3040);

            // Sets the RatingSuccess flag in the returned item's own input record before handing
            // the item back.
            c.InstantiateWrapper()[VI.RatingSuccess].AsBool= true;

            return c;
        }


        /// <summary>
        /// Fills the working fields from the input record for one rating. The wall thickness check
        /// runs first, so a value below 0.007 throws, with the message and the value's report
        /// string, before any field changes. After that the order matters: predicate results are
        /// cached, row and tube counts are read, all scalar fields are reset, and only then are
        /// inputs copied in, because several inputs land in fields that the reset also writes.
        /// </summary>
        protected virtual void LoadInputs()
        {
            // Check to ensure that Tube Wall Thickness is larger than .007
            if (this.InstantiateWrapper()[VI.TubeWallThickness].AsDouble < .007)
                throw new Exception(ImporterMessageConfig.InvokeGlobal(3678) + this.InstantiateWrapper()[VI.TubeWallThickness].AsReportStringWithSuffix);

            // Caches the classification results in fields, so later rating steps read fixed
            // answers for this load even though the predicates themselves read the input record
            // again.
            m_Val = CancelFilter();
            proccesor = VisitWrapper();
            m_Process = CallWrapper();
            _Tag = ReflectWrapper();
            definition = RevertWrapper();
            m_Class = VerifyWrapper();
            @ref = ComputeWrapper();
            CloneFilter();
            // The row count and tubes-high count are read before the reset below, which leaves
            // them alone. The tubes-high value later feeds the face velocity and air flow
            // calculation.
            m_ConnectionFilter = this.InstantiateWrapper()[VI.Rows].AsInt;
            parameterFilter = GetTubesHighInput();
            // Steam applications take the circuit count from GetSteamCircuitCount. All others use
            // the NumberOfCircuitsOut value already held in the input record.
            if (RevertWrapper())
            {
                m_SystemFilter = GetSteamCircuitCount();
            }
            else
            {
                m_SystemFilter = this.InstantiateWrapper()[VI.NumberOfCircuitsOut].AsInt;
            }
            _ListenerFilter = CalculateFilter();
            // Every scalar working field is first set to the single value returned by
            // EventTestStatus.WriteReg(). A field that no input below overwrites therefore holds
            // that value instead of one left from an earlier load. Many of these fields are read
            // again from the inputs further down, so this block must stay ahead of those reads.
            double ruleset = EventTestStatus.WriteReg();
            _Attribute = ruleset;
            _Creator = ruleset;
            _Global = ruleset;
            _Mock = ruleset;
            m_Instance = ruleset;
            m_Composer = ruleset;
            m_Resolver = ruleset;
            _Request = ruleset;
            _Merchant = ruleset;
            m_Thread = ruleset;
            _Producer = ruleset;
            m_Proc = ruleset;
            _IssuerWrapper = ruleset;
            _TaskWrapper = ruleset;
            infoWrapper = ruleset;
            m_RegWrapper = ruleset;
            m_InterpreterWrapper = ruleset;
            m_InitializerWrapper = ruleset;
            _ProxyWrapper = ruleset;
            m_PoolWrapper = ruleset;
            m_ImporterWrapper = ruleset;
            m_ErrorWrapper = ruleset;
            _EventWrapper = ruleset;
            exporterWrapper = ruleset;
            customerWrapper = ruleset;
            _RecordWrapper = ruleset;
            m_CallbackWrapper = ruleset;
            tokenizerWrapper = ruleset;
            _HelperWrapper = ruleset;
            _InterceptorWrapper = ruleset;
            _SchemaWrapper = ruleset;
            m_ContextWrapper = ruleset;
            _ListenerWrapper = ruleset;
            m_RulesWrapper = ruleset;
            _ConnectionWrapper = ruleset;
            m_ParameterWrapper = ruleset;
            _RoleWrapper = ruleset;
            configurationWrapper = ruleset;
            statusWrapper = ruleset;
            m_IteratorWrapper = ruleset;
            m_ReponseWrapper = ruleset;
            _TagWrapper = ruleset;
            _RefWrapper = ruleset;
            m_ProductWrapper = ruleset;
            attributeWrapper = ruleset;
            _AccountWrapper = ruleset;
            _ItemWrapper = ruleset;
            _ResolverWrapper = ruleset;
            m_TestsWrapper = ruleset;
            _RequestWrapper = ruleset;
            m_DispatcherWrapper = ruleset;
            managerWrapper = ruleset;
            filterFilter = ruleset;
            mappingFilter = ruleset;
            m_SetterFilter = ruleset;
            broadcasterFilter = ruleset;
            errorFilter = ruleset;
            eventFilter = ruleset;
            m_StructFilter = ruleset;
            _AuthenticationFilter = ruleset;
            containerWrapper = ruleset;
            _BridgeFilter = ruleset;
            _Product = ruleset;
            _Serializer = ruleset;
            m_Annotation = ruleset;
            m_Field = ruleset;
            @object = ruleset;
            _Global = ruleset;
            @base = ruleset;
            candidate = ruleset;
            m_Account = ruleset;
            _Item = ruleset;
            strategy = ruleset;
            @params = ruleset;
            m_Map = ruleset;
            m_Property = ruleset;
            m_Getter = ruleset;
            m_Indexer = ruleset;
            _Decorator = ruleset;
            _Tests = ruleset;
            mappingFilter = ruleset;
            m_Thread = ruleset;
            m_Consumer = ruleset;
            stub = ruleset;
            m_Predicate = ruleset;
            dispatcher = ruleset;
            manager = ruleset;
            m_Printer = ruleset;
            _Mapper = ruleset;
            writer = ruleset;
            prototype = ruleset;
            _WatcherWrapper = ruleset;
            wrapperWrapper = ruleset;
            _FilterWrapper = ruleset;
            m_ValueWrapper = ruleset;
            m_AttrWrapper = ruleset;
            exceptionWrapper = ruleset;
            m_InvocationWrapper = ruleset;
            _RepositoryWrapper = ruleset;
            specificationWrapper = ruleset;
            m_IdentifierWrapper = ruleset;
            tokenWrapper = ruleset;
            m_RegWrapper = ruleset;
            m_ObserverWrapper = ruleset;
            m_PageWrapper = ruleset;
            databaseWrapper = ruleset;
            _AdvisorWrapper = ruleset;
            m_BridgeWrapper = ruleset;
            m_ClientWrapper = ruleset;
            _RuleWrapper = ruleset;
            m_ServiceWrapper = ruleset;
            _SetterWrapper = ruleset;
            m_BroadcasterWrapper = ruleset;
            factoryWrapper = ruleset;
            _ConfigWrapper = ruleset;
            m_DescriptorWrapper = ruleset;
            stateWrapper = ruleset;
            m_ComparatorWrapper = ruleset;
            _MethodWrapper = ruleset;
            structWrapper = ruleset;
            m_AuthenticationWrapper = ruleset;
            _TemplateWrapper = ruleset;
            expressionWrapper = ruleset;
            _ServerWrapper = ruleset;
            _AlgoWrapper = ruleset;
            m_SystemWrapper = ruleset;
            collectionWrapper = ruleset;
            m_DicWrapper = ruleset;
            m_RegistryWrapper = ruleset;
            workerWrapper = ruleset;
            _MessageWrapper = ruleset;
            queueWrapper = ruleset;
            facadeWrapper = ruleset;
            m_UtilsWrapper = ruleset;
            parserWrapper = ruleset;
            _PublisherWrapper = ruleset;
            _CodeWrapper = ruleset;
            readerWrapper = ruleset;
            m_ProcessWrapper = ruleset;
            m_ClassWrapper = ruleset;
            m_ProccesorWrapper = ruleset;
            _ParamWrapper = ruleset;
            m_DefinitionWrapper = ruleset;
            m_ValWrapper = ruleset;
            _AdapterWrapper = ruleset;
            _ModelWrapper = ruleset;
            _CreatorWrapper = ruleset;
            m_GlobalWrapper = ruleset;
            fieldWrapper = ruleset;
            _SerializerWrapper = ruleset;
            m_AnnotationWrapper = ruleset;
            _ObjectWrapper = ruleset;
            baseWrapper = ruleset;
            candidateWrapper = ruleset;
            m_SingletonWrapper = ruleset;
            mockWrapper = ruleset;
            m_InstanceWrapper = ruleset;
            _StrategyWrapper = ruleset;
            m_ParamsWrapper = ruleset;
            _ComposerWrapper = ruleset;
            _PropertyWrapper = ruleset;
            _GetterWrapper = ruleset;
            visitorWrapper = ruleset;
            _IndexerWrapper = ruleset;
            _ResolverWrapper = ruleset;
            m_DecoratorWrapper = ruleset;
            _MerchantWrapper = ruleset;
            m_ThreadWrapper = ruleset;
            _ConsumerWrapper = ruleset;
            m_StubWrapper = ruleset;
            predicateWrapper = ruleset;
            _PrinterWrapper = ruleset;
            m_MapperWrapper = ruleset;
            _WriterWrapper = ruleset;
            m_PrototypeWrapper = ruleset;
            _ProducerWrapper = ruleset;
            _ProcWrapper = ruleset;
            m_WatcherFilter = ruleset;
            _WrapperFilter = ruleset;
            m_ValueFilter = ruleset;
            attrFilter = ruleset;
            exceptionFilter = ruleset;
            invocationFilter = ruleset;
            m_RepositoryFilter = ruleset;
            specificationFilter = ruleset;
            identifierFilter = ruleset;
            tokenFilter = ruleset;
            _IssuerFilter = ruleset;
            _PolicyFilter = ruleset;
            _TaskFilter = ruleset;
            _InfoFilter = ruleset;
            regFilter = ruleset;
            m_ObserverFilter = ruleset;
            _PageFilter = ruleset;
            _DatabaseFilter = ruleset;
            _AdvisorFilter = ruleset;
            interpreterFilter = ruleset;
            initializerFilter = ruleset;
            _PoolFilter = ruleset;
            m_ImporterFilter = ruleset;
            _ClientFilter = ruleset;
            ruleFilter = ruleset;
            serviceFilter = ruleset;
            m_ConfigFilter = ruleset;
            _StateFilter = ruleset;
            descriptorFilter = ruleset;
            comparatorFilter = ruleset;
            m_MethodFilter = ruleset;
            _TemplateFilter = ruleset;
            exporterFilter = ruleset;
            customerFilter = ruleset;
            _ExpressionFilter = ruleset;
            m_ServerFilter = ruleset;
            _RecordFilter = ruleset;
            // The enumerated settings are fixed to their standard choices. m_Facade is derived
            // from the _Configuration value set on the line before, not from any input.
            m_Role = ScannerAttributeKind.Standard;
            _Configuration = SAPIErrorCodes.Standard;
            m_Facade = _Configuration == SAPIErrorCodes.Custom || _Configuration == SAPIErrorCodes.Alternate;
            code = NullSettingHandling.Standard;
            // From here on, fields are read from the input record and overwrite the reset value.
            // @object, m_Thread, specificationFilter and others also appear in the reset list, so
            // moving this part above the reset would lose the inputs.
            m_Message = this.InstantiateWrapper()[VI.Application].AsId;
            reponse = this.InstantiateWrapper()[VI.FinMaterial].AsId;
            utils = this.InstantiateWrapper()[VI.TubeMaterial].AsId;

            @object = this.InstantiateWrapper()[VI.Altitude].AsMetric;
            specificationFilter = this.InstantiateWrapper()[VI.EnteringFluidTemp].AsMetric;
            m_Thread = this.InstantiateWrapper()[VI.FluidDeltaTemp].AsMetric;
            // m_Queue is true only for a positive FluidDeltaTemp; a zero or negative value gives
            // false.
            m_Queue = m_Thread > 0;
            visitorWrapper = this.InstantiateWrapper()[VI.EnteringDryBulb].AsMetric;
            tokenFilter = this.InstantiateWrapper()[VI.EnteringWetBulb].AsMetric;
            // For example, a relative humidity of 50 is stored as 0.5.
            _ObjectWrapper = this.InstantiateWrapper()[VI.EnteringRelativeHumidity].AsMetric / 100;  // percent
            m_Getter = this.InstantiateWrapper()[VI.TubeOutsideDiameter].AsMetric;
            // Inside diameter is the outside diameter less two wall thicknesses, for example 9.525
            // − 2 × 0.3 = 8.925 in the same metric unit.
            stub = m_Getter - 2 * this.InstantiateWrapper()[VI.TubeWallThickness].AsMetric;
            descriptorFilter = this.InstantiateWrapper()[VI.FinThickness].AsMetric;
            // Fin spacing is inverted into ten divided by the spacing, so a spacing of 2.5 gives
            // 4. _ExpressionFilter therefore grows as the fins get closer together.
            _ExpressionFilter = 10 / this.InstantiateWrapper()[VI.FinSpacing].AsMetric;
            _GetterWrapper = this.InstantiateWrapper()[VI.TransverseTubePitch].AsMetric;
            _PropertyWrapper = this.InstantiateWrapper()[VI.LongitudinalTubePitch].AsMetric;
            m_ComparatorWrapper = this.InstantiateWrapper()[VI.FinLength].AsMetric;
            // A zero face velocity means air flow was given. Face velocity is then air flow
            // divided by CoilsPerBank, times 1000, over transverse pitch × tubes high × fin
            // length. With air flow 2, 2 coils, pitch 25, 20 tubes and length 1000, this gives 2 /
            // 2 × 1000 / 500000 = 0.002. Otherwise face velocity was given, and the same relation
            // runs backwards: 0.002 × 500000 / 1000 × 2 = 2. Both branches fill both Out values.
            if (this.InstantiateWrapper()[VI.FaceVelocity].AsDouble == 0)
            {
                this.InstantiateWrapper()[VI.AirFlowOut].AsMetric = this.InstantiateWrapper()[VI.AirFlow].AsMetric;
                this.InstantiateWrapper()[VI.FaceVelocityOut].AsMetric = this.InstantiateWrapper()[VI.AirFlow].AsMetric / this.InstantiateWrapper()[VI.CoilsPerBank].AsInt * 1000 / (_GetterWrapper * parameterFilter * m_ComparatorWrapper);
            }
            else
            {
                this.InstantiateWrapper()[VI.FaceVelocityOut].AsMetric = this.InstantiateWrapper()[VI.FaceVelocity].AsMetric;
                this.InstantiateWrapper()[VI.AirFlowOut].AsMetric = this.InstantiateWrapper()[VI.FaceVelocity].AsMetric * _GetterWrapper * parameterFilter * m_ComparatorWrapper / 1000 * this.InstantiateWrapper()[VI.CoilsPerBank].AsInt;
            }

            // Per-coil air flow after dividing by 1000; an AirFlowOut of 2 over 2 coils gives
            // 0.001. It reads the Out value, so it works for either branch above.
            queueWrapper = this.InstantiateWrapper()[VI.AirFlowOut].AsMetric / 1000 / this.InstantiateWrapper()[VI.CoilsPerBank].AsInt;
            _DicFilter = 0;
            _SerializerWrapper = this.InstantiateWrapper()[VI.AirFoulingFactor].AsMetric;
            m_AnnotationWrapper = this.InstantiateWrapper()[VI.FluidFoulingFactor].AsMetric;
            _ConfigWrapper = this.InstantiateWrapper()[VI.ReturnBendEquivalentLength].AsMetric;
            m_Parser = this.InstantiateWrapper()[VI.FluidType].AsId;
            customerFilter = this.InstantiateWrapper()[VI.FluidConc].AsDouble;            // - fluidConcentration

            // Fluid flow is split evenly across the coils in the bank, the same way the air flow
            // is above.
            writer = this.InstantiateWrapper()[VI.FluidFlowRate].AsMetric / this.InstantiateWrapper()[VI.CoilsPerBank].AsInt;

            m_Status = this.InstantiateWrapper()[VI.Refrigerant].AsId;
            // When _Publisher is set, the flow pattern is forced to Annular instead of the
            // RefFlowPattern input. DoRate clears _Publisher at the start of each rating.
            m_Iterator = _Publisher ? VI.Annular : this.InstantiateWrapper()[VI.RefFlowPattern].AsId;

            m_MapperWrapper = this.InstantiateWrapper()[VI.SuctionTemp].AsMetric;  // - suctionTemp

            filterFilter = this.InstantiateWrapper()[VI.Subcooling].AsMetric;  // - metricLiquidSubcooling
            predicateWrapper = this.InstantiateWrapper()[VI.CondensingTemp].AsMetric;  // - metricCondensingTemp
            managerWrapper = this.InstantiateWrapper()[VI.LiquidTemp].AsMetric;  // - metricLiquidTemp

            workerWrapper = this.InstantiateWrapper()[VI.SteamPressure].AsMetric;  // - metricSteamPressure
            // Refrigerant mass flow is read only when CallFilter() is true and is divided by 3600,
            // so 3600 becomes 1. Otherwise _PoolFilter keeps the reset value.
            if (CallFilter())
            {
                _PoolFilter = this.InstantiateWrapper()[VI.RefMassFlow].AsMetric / 3600;  // - metricMassFlow
            }
            // With ReflectWrapper true, superheat is derived as vapor temperature minus condensing
            // temperature, floored at zero: 60 and 45 give 15, while 40 and 45 give 0. Otherwise
            // both steam temperature and superheat come straight from the inputs.
            if (ReflectWrapper())
            {
                exceptionFilter = this.InstantiateWrapper()[VI.VaporTemp].AsMetric;  // - vaporTemp
                mappingFilter = Math.Max(0, exceptionFilter - predicateWrapper);  // - superheat
            }
            else
            {
                exceptionFilter = this.InstantiateWrapper()[VI.SteamTemp].AsMetric;  // - metricSteamTemp
                mappingFilter = this.InstantiateWrapper()[VI.Superheat].AsMetric;  // - metricSuperheat
            }
            m_ServerFilter = this.InstantiateWrapper()[VI.SupplyConnSize].AsMetric;  // - metricSupplyConnSize
            _RecordFilter = this.InstantiateWrapper()[VI.ReturnConnSize].AsMetric;  // - metricOutletSize
            // These four factors are read as plain doubles through AsDouble rather than converted
            // with AsMetric.
            errorFilter = this.InstantiateWrapper()[VI.AirsideHeatTransferFactor].AsDouble;  // - metricAirHeatTransferRateMultiplier
            eventFilter = this.InstantiateWrapper()[VI.AirsidePressureDropFactor].AsDouble;  // - metricAirPressureDropMultiplier
            m_StructFilter = this.InstantiateWrapper()[VI.InTubeHeatTransferFactor].AsDouble;  // - metricFluidHeatTransferRateMultiplier
            _AuthenticationFilter = this.InstantiateWrapper()[VI.InTubePressureDropFactor].AsDouble;  // - metricFluidPressureDropMultiplier
            expressionWrapper = this.InstantiateWrapper()[VI.BarometricPressure].AsMetric;

            // User fluid properties are read only for a water application whose fluid type is
            // Other. In every other case these five fields keep the reset value. Thermal
            // conductivity is scaled by 1000 as it is read.
            if (CancelFilter() && VerifyWrapper())
            {
                _TemplateWrapper = this.InstantiateWrapper()[VI.FluidViscosity].AsMetric; // - vis
                structWrapper = this.InstantiateWrapper()[VI.FluidTubeWallViscosity].AsMetric;  // - wallVisc
                _RuleWrapper = this.InstantiateWrapper()[VI.FluidThermalConductivity].AsMetric * 1000;  // - cond
                m_Property = this.InstantiateWrapper()[VI.FluidSpecificHeat].AsMetric;
                candidateWrapper = this.InstantiateWrapper()[VI.FluidDensity].AsMetric;  // - dens
            }

            // Runs only after every working field is set, passing the input record, the row count
            // cached above and the result of LogoutFilter(). PrintWrapper follows it.
            ReflectFilter(this.InstantiateWrapper(), m_ConnectionFilter, LogoutFilter(), false);
            PrintWrapper();

        }

        /// <summary>
        /// Scales config down by the factor −0.169 × ln(_DatabaseFilter / _PageFilter) + 1.2326,
        /// only when that factor is below 1, which needs a ratio above about 3.96; it never scales
        /// up. A ratio of 5 gives ln 5 ≈ 1.609 and a factor of about 0.961, so 100 becomes about
        /// 96.1. A ratio of 1 gives 1.2326 and leaves config unchanged.
        /// </summary>
        void ResolveFilter(ref double config)
        {
            double ratio = _DatabaseFilter / _PageFilter;
            double factor = -0.169 * Math.Log(ratio) + 1.2326;
            if (factor < 1)
                config = config * factor;
        }

        /// <summary>
        /// Runs one rating. DisableWrapper is called on AssetMapping() first and CollectWrapper in
        /// the finally block, so the pair stays matched even when a step throws. Clearing
        /// _Publisher means LoadInputs takes the flow pattern from the input instead of forcing
        /// Annular.
        /// </summary>
        protected override void DoRate()
        {
            try
            {
                AssetMapping().DisableWrapper();
                _Publisher = false;
                // There are three paths. When ComputeWrapper() is false, CloneFilter and
                // RateFilter run. For a non-steam coil with zero circuits, CompareFilter is tried
                // with the row count and fin spacing, and its error text is thrown on failure.
                // Otherwise the circuit count output is set and RunFilter rates with it.
                if (!ComputeWrapper())
                {
                    CloneFilter();
                    RateFilter();
                }
                else if (!RevertWrapper() && this.InstantiateWrapper()[VI.NumberOfCircuits].AsInt == 0)
                {
                    string error;
                    if (!CompareFilter(false, this.InstantiateWrapper()[VI.Rows].AsInt, this.InstantiateWrapper()[VI.FinSpacing].AsMetric, out error))
                        throw new Exception(error);
                }
                else
                {
                    // Steam coils take the circuit count from GetSteamCircuitCount even when
                    // NumberOfCircuits is given. Other coils copy the given count unchanged.
                    if (RevertWrapper())
                        this.InstantiateWrapper()[VI.NumberOfCircuitsOut].AsInt = GetSteamCircuitCount();
                    else
                        this.InstantiateWrapper()[VI.NumberOfCircuitsOut].AsInt = this.InstantiateWrapper()[VI.NumberOfCircuits].AsInt;
                    RunFilter();
                }
                // Mass, internal volume, outputs and LoginFilter run after whichever path was
                // taken. An exception in any path skips them but still reaches the finally block.
                CalcCoilMass(ref m_InterceptorFilter, ref m_HelperFilter);
                CalcInternalVolume(ref _SchemaFilter);
                RetrieveOutputs();
                LoginFilter();
            }
            finally
            {
                AssetMapping().CollectWrapper();
            }
        }

        /// <summary>
        /// Does nothing unless messageFilter is set. Otherwise it packs the current working fields
        /// into an array and passes it, with the message text of id 3764, to AwakeFilter.
        /// </summary>
        void FlushFilter()
        {
            if (!messageFilter) return;
            string msg = ImporterMessageConfig.InvokeGlobal(3764);

            // The values are positional and carry no names, so inserting, removing or reordering
            // an entry shifts every later value the receiver reads. The list ends with the mass
            // and internal volume results that DoRate fills through CalcCoilMass and
            // CalcInternalVolume.
            double[] results = new double[]{ _RegistryFilter,
                _Product,
                _Attribute,
                _Creator,
                _Global,
                _Serializer,
                m_Annotation,
                m_Field,
                @object,
                @base,
                candidate,
                _Mock,
                m_Instance,
                m_Account,
                _Item,
                strategy,
                @params,
                m_Composer,
                m_Map,
                m_Property,
                m_Getter,
                m_Indexer,
                m_Resolver,
                _Decorator,
                _Tests,
                _Request,
                _Merchant,
                m_Thread,
                m_Consumer,
                stub,
                m_Predicate,
                dispatcher,
                manager,
                m_Printer,
                _Mapper,
                writer,
                prototype,
                _Producer,
                m_Proc,
                _WatcherWrapper,
                wrapperWrapper,
                _FilterWrapper,
                m_ValueWrapper,
                m_AttrWrapper,
                exceptionWrapper,
                m_InvocationWrapper,
                _RepositoryWrapper,
                specificationWrapper,
                m_IdentifierWrapper,
                tokenWrapper,
                _IssuerWrapper,
                _TaskWrapper,
                infoWrapper,
                m_RegWrapper,
                m_ObserverWrapper,
                m_PageWrapper,
                databaseWrapper,
                _AdvisorWrapper,
                _PolicyWrapper,
                m_InterpreterWrapper,
                m_InitializerWrapper,
                _ProxyWrapper,
                m_BridgeWrapper,
                m_PoolWrapper,
                m_ImporterWrapper,
                m_ClientWrapper,
                _RuleWrapper,
                m_ServiceWrapper,
                _SetterWrapper,
                m_BroadcasterWrapper,
                factoryWrapper,
                _ConfigWrapper,
                stateWrapper,
                m_DescriptorWrapper,
                m_ComparatorWrapper,
                _MethodWrapper,
                m_ErrorWrapper,
                _EventWrapper,
                structWrapper,
                m_AuthenticationWrapper,
                _TemplateWrapper,
                exporterWrapper,
                customerWrapper,
                expressionWrapper,
                _ServerWrapper,
                _RecordWrapper,
                m_CallbackWrapper,
                tokenizerWrapper,
                _HelperWrapper,
                _InterceptorWrapper,
                _SchemaWrapper,
                _AlgoWrapper,
                m_SystemWrapper,
                collectionWrapper,
                m_DicWrapper,
                m_ContextWrapper,
                _ListenerWrapper,
                m_RulesWrapper,
                m_RegistryWrapper,
                _ConnectionWrapper,
                m_ParameterWrapper,
                _RoleWrapper,
                configurationWrapper,
                workerWrapper,
                _MessageWrapper,
                m_UtilsWrapper,
                parserWrapper,
                statusWrapper,
                m_IteratorWrapper,
                _CodeWrapper,
                _PublisherWrapper,
                readerWrapper,
                queueWrapper,
                facadeWrapper,
                m_ReponseWrapper,
                m_ProcessWrapper,
                _TagWrapper,
                _RefWrapper,
                m_ClassWrapper,
                m_ProccesorWrapper,
                _ParamWrapper,
                m_DefinitionWrapper,
                m_ValWrapper,
                _AdapterWrapper,
                m_ProductWrapper,
                attributeWrapper,
                _ModelWrapper,
                _CreatorWrapper,
                m_GlobalWrapper,
                _SerializerWrapper,
                m_AnnotationWrapper,
                fieldWrapper,
                _ObjectWrapper,
                containerWrapper,
                baseWrapper,
                candidateWrapper,
                m_SingletonWrapper,
                mockWrapper,
                m_InstanceWrapper,
                _AccountWrapper,
                _ItemWrapper,
                _StrategyWrapper,
                m_ParamsWrapper,
                _ComposerWrapper,
                _PropertyWrapper,
                _GetterWrapper,
                visitorWrapper,
                _IndexerWrapper,
                _ResolverWrapper,
                m_DecoratorWrapper,
                m_TestsWrapper,
                _RequestWrapper,
                _MerchantWrapper,
                m_ThreadWrapper,
                _ConsumerWrapper,
                m_StubWrapper,
                predicateWrapper,
                m_DispatcherWrapper,
                managerWrapper,
                _PrinterWrapper,
                m_MapperWrapper,
                _WriterWrapper,
                m_PrototypeWrapper,
                _ProducerWrapper,
                _ProcWrapper,
                m_WatcherFilter,
                _WrapperFilter,
                filterFilter,
                mappingFilter,
                m_ValueFilter,
                attrFilter,
                exceptionFilter,
                invocationFilter,
                m_RepositoryFilter,
                specificationFilter,
                identifierFilter,
                tokenFilter,
                _IssuerFilter,
                _PolicyFilter,
                _TaskFilter,
                _InfoFilter,
                regFilter,
                m_ObserverFilter,
                _PageFilter,
                _AdvisorFilter,
                interpreterFilter,
                initializerFilter,
                _BridgeFilter,
                _PoolFilter,
                m_ImporterFilter,
                _ClientFilter,
                ruleFilter,
                serviceFilter,
                m_SetterFilter,
                broadcasterFilter,
                m_ConfigFilter,
                _StateFilter,
                descriptorFilter,
                comparatorFilter,
                m_MethodFilter,
                errorFilter,
                eventFilter,
                m_StructFilter,
                _AuthenticationFilter,
                _TemplateFilter,
                exporterFilter,
                customerFilter,
                _ExpressionFilter,
                m_ServerFilter,
                _RecordFilter,
                _CallbackFilter,
                tokenizerFilter,
                m_HelperFilter,
                m_InterceptorFilter,
                _SchemaFilter};

            // The array holds copies of the double values as they are at this moment, so later
            // changes to the fields do not alter it.
            AwakeFilter(msg, results);
        }
    }
}
