/*
 * Runs an iterative coil heat-transfer calculation. RunFilter reads its inputs through LoadInputs
 * and InstantiateWrapper and derives the geometry and property terms once. It then repeats a pass
 * that updates the guess _IndexerWrapper, rebuilds the film and resistance terms, and compares
 * m_ClassWrapper with m_UtilsWrapper. The formulas each step uses are chosen by predicates such as
 * CancelFilter, VisitWrapper, ReflectWrapper, CallWrapper and RevertWrapper, tested in fixed
 * orders. All intermediate values live in fields of the partial PrinterID class, so CancelMapping,
 * ListFilter, PrepareFilter and FlushFilter share that state with this method.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using SelneRo.Select.General;
using SelneRo.Select.Values;
using SelneRo.Wrappers;
using SelneRo.Candidates;
using SelneRo.Serialization;
using CoilSelectorAssembly.Configurations;
using SelneRo.States;
using CoilSelectorAssembly.Exceptions;
using CoilSelectorAssembly.Rules;
using SelneRo.Dispatcher;
using SelneRo.Roles;
using SelneRo.Structs;

namespace SelneRo.Identifiers
{
    public partial class PrinterID : QueueInvocationCandidate
    {
        /// <summary>
        /// Performs one whole calculation on the fields of this PrinterID. Apart from the
        /// TestWrapper case, which returns early, every path that does not throw reaches the loop
        /// below, then the post-loop checks and WriteFilter. Problems a further pass cannot cure
        /// throw Exception with a text from ImporterMessageConfig.InvokeGlobal. Problems a further
        /// pass can cure call CancelMapping and lead to another pass.
        /// </summary>
        void RunFilter()
        {
            // A fresh list for each run. adapter is also cleared at the start of every pass, so
            // its entries never carry over from an earlier pass or run.
            adapter = new List<GarrorixCoilNotDoneReason>();

            // Read once before the loop. It bounds the pass counter _RegistryFilter, and it also
            // weights the m_Indexer blend near the end of a pass.
            var maxLoopCount = GetMaxLoopCount();

            // Called before every other step of the calculation; all the wrapper reads and field
            // uses below come after it.
            LoadInputs();
            // Blanks the VI.FluidPressureDropProfile text and stores RulesTaskMock.ConnectTest()'s
            // value as VI.HeaderPressureDrop before any calculation.
            InstantiateWrapper()[VI.FluidPressureDropProfile].AsString = "";
            InstantiateWrapper()[VI.HeaderPressureDrop].AsDouble = CoilSelectorAssembly.Mocks.RulesTaskMock.ConnectTest();
            // Stays empty unless the VI.GuessedCapacity entry is a PrinterInvocation. When it is
            // not empty, it turns on the per-pass trail that is written back at the top of the
            // loop.
            var errorMessage = "";

            if (InstantiateWrapper()[VI.GuessedCapacity] is PrinterInvocation)
            {
                errorMessage = ImporterMessageConfig.InvokeGlobal(3792);
            }

            // expressionWrapper is computed from @object only when it is still 0, so a value
            // already set is kept. It is passed to many of the MethodOrderException calls below.
            if (expressionWrapper == 0)
            {
                expressionWrapper = MethodOrderException.CompareDatabase(@object);
            }


            // Products and differences of input fields. stateWrapper and m_BroadcasterWrapper feed
            // the Math.Sqrt forms and the SetterMappingSerializer calls below, and
            // exceptionWrapper keeps a copy of stateWrapper for _Serializer.
            stateWrapper = _GetterWrapper * parameterFilter;
            m_BroadcasterWrapper = _PropertyWrapper * m_ConnectionFilter;
            _SetterWrapper = _ExpressionFilter - descriptorFilter;
            m_ServiceWrapper = m_ComparatorWrapper;


            exceptionWrapper = stateWrapper;
            // WriteInvocation's result is scaled by 1e3. m_ClientWrapper later divides the
            // numerator of _StrategyWrapper.
            m_ClientWrapper = SetterMappingSerializer.WriteInvocation(utils) * 1e3;
            // rulesFilter is taken once from InsertFilter and copied to collectionFilter. It
            // divides the second Math.Sqrt form, multiplies m_Annotation and is passed to all four
            // SetterMappingSerializer calls.
            rulesFilter = InsertFilter();
            exporterWrapper = m_ComparatorWrapper / _ExpressionFilter;
            collectionFilter = rulesFilter;

            // DisableMapping receives the InitWrapper() result once before setup; the convergence
            // test in the loop can later call DisableMapping(true).
            DisableMapping(InitWrapper());

            // _ConfigWrapper gets a default only when it is 0: 23·stub when CancelFilter() holds,
            // else 50·stub. With stub 15 that is 345 or 750. The value enters factoryWrapper.
            if (_ConfigWrapper == 0)
            {
                if (CancelFilter())
                {
                    _ConfigWrapper = 23d * stub;
                }
                else
                {
                    _ConfigWrapper = 50d * stub;
                }
            }

            // With m_Facade set, serviceFilter and ruleFilter are halves of m_Consumer and
            // m_Getter. m_MethodFilter is recomputed only for SAPIErrorCodes.MSKML; for any other
            // _Configuration it keeps the value it already had.
            if (m_Facade)
            {
                serviceFilter = m_Consumer / 2d;
                ruleFilter = m_Getter / 2d;
                if (_Configuration == SAPIErrorCodes.MSKML)
                {
                    m_MethodFilter = comparatorFilter * m_Predicate / m_Getter;
                }
            }
            else
            {
                m_MethodFilter = descriptorFilter;
                // Both forms give the radius of a circle whose area is the product, divided by
                // rulesFilter in the second form. A product of 314.16 with rulesFilter 1 gives
                // 10.0.
                if (DisableFilter())
                {
                    serviceFilter = Math.Sqrt(stateWrapper * m_BroadcasterWrapper
                    / (Math.PI));
                }
                else
                {
                    serviceFilter = Math.Sqrt(stateWrapper * m_BroadcasterWrapper
                        / (Math.PI * rulesFilter));
                }
                // Header shapes

                switch (m_Role)
                {
                    // ruleFilter is half of m_Getter plus 0, 2 or 1 times descriptorFilter for
                    // Normal, Selected and Unselected. With m_Getter 16 and descriptorFilter 1
                    // that gives 8, 9 and 8.5. Any other m_Role throws.
                    case ScannerAttributeKind.Normal:
                        ruleFilter = m_Getter / 2.0;
                        break;
                    case ScannerAttributeKind.Selected:
                        ruleFilter = (m_Getter + 2.0 * descriptorFilter) / 2.0;
                        break;
                    case ScannerAttributeKind.Unselected:
                        ruleFilter = (m_Getter + descriptorFilter) / 2.0;
                        break;
                    default:
                        throw new Exception(ImporterMessageConfig.InvokeGlobal(3798));
                }
            }

            switch (_Configuration)
            {
                // Each supported _Configuration sends a different argument set to a
                // SetterMappingSerializer method, and all four write the pair @base and candidate.
                // BER and MSBER share one call, as do TT2Nieto and MSTT2Nieto; any other value
                // throws.
                case SAPIErrorCodes.BER:
                case SAPIErrorCodes.MSBER:

                    SetterMappingSerializer.NewInvocation(
                        m_Getter, _SetterWrapper,
                        m_BroadcasterWrapper, stateWrapper,
                        m_ComparatorWrapper, exporterWrapper,
                        descriptorFilter, collectionFilter, rulesFilter,
                        out @base, out candidate
                    );
                    break;
                case SAPIErrorCodes.MSKML:

                    SetterMappingSerializer.ResetInvocation(
                        m_Getter, m_Consumer,
                        m_Predicate, m_ComparatorWrapper,
                        exporterWrapper, _StateFilter, m_MethodFilter,
                        rulesFilter, out @base, out candidate
                    );
                    break;
                case SAPIErrorCodes.NotReady:

                    SetterMappingSerializer.ResolveInvocation(
                        m_Getter, m_Consumer,
                        m_ComparatorWrapper, exporterWrapper, _StateFilter, m_MethodFilter,
                        rulesFilter, out @base, out candidate
                    );
                    break;

                case SAPIErrorCodes.TT2Nieto:
                case SAPIErrorCodes.MSTT2Nieto:

                    SetterMappingSerializer.ReadInvocation(
                        m_Getter, m_BroadcasterWrapper,
                        stateWrapper, m_ComparatorWrapper,
                        exporterWrapper, descriptorFilter,
                        rulesFilter, out @base, out candidate
                    );
                    break;

                default:
                    throw new Exception(ImporterMessageConfig.InvokeGlobal(3850));
            }
            // Because exceptionWrapper copied stateWrapper and m_ServiceWrapper copied
            // m_ComparatorWrapper, this equals
            // _GetterWrapper·parameterFilter·m_ComparatorWrapper/1e6. It later divides _InfoFilter
            // and regFilter.
            _Serializer = exceptionWrapper * m_ServiceWrapper / 1e6;
            // _Product is the sum of both outputs. Later ratios such as
            // (collectionWrapper·candidate + @base)/_Product therefore come to 1 when the
            // multiplier is 1.
            _Product = candidate + @base;

            #region Fluid Speed

            // m_Annotation scales with stub, rulesFilter and m_ComparatorWrapper over a fixed
            // divisor. _Item, which is _Product over it, is the numerator of _StrategyWrapper,
            // _ComposerWrapper, m_InstanceWrapper, m_ParamsWrapper and _AccountWrapper.
            m_Annotation = stub * rulesFilter * m_ComparatorWrapper / 318344.0;
            _Item = _Product / m_Annotation;

            #endregion

            #region Calc Finned Area 

            // m_Field comes from FillFilter over stub and m_SystemFilter. It later divides
            // _ClientFilter, _PoolFilter and m_ImporterFilter into m_AttrWrapper, _FilterWrapper
            // and m_ValueWrapper.
            m_Field = FillFilter(stub, m_SystemFilter);

            #endregion

            // GetNumberOfPassesBeforeTripod is told whether VI.Connections is SameEndOnly or
            // SameEnd, and separately whether it is OppositeEnd. _ListenerFilter is added to its
            // result. algoFilter is that total minus _DicFilter minus 1, so a total of 8 with
            // _DicFilter 2 gives 5.
            contextFilter = GetNumberOfPassesBeforeTripod(InstantiateWrapper()[VI.Application].AsId,
                                    parameterFilter,
                                    m_ConnectionFilter,
                                    CheckFilter(),
                                    m_SystemFilter,
                                    _ListenerFilter,
                                    ValueId.InArray(InstantiateWrapper()[VI.Connections].AsId, VI.SameEndOnly, VI.SameEnd),
                    InstantiateWrapper()[VI.Connections].AsId == VI.OppositeEnd)
                                + _ListenerFilter;

            if (InstantiateWrapper().Contains(VI.Header)
                && InstantiateWrapper().Contains(VI.Style)
                && RevertWrapper()
                && (InstantiateWrapper()[VI.Header].AsId == VI.Standard))
            {
                var q = InstantiateWrapper()[VI.Style].AsId;
            }
            algoFilter = contextFilter - _DicFilter - 1;
            // Example: m_ComparatorWrapper 0.5, contextFilter 8, _ConfigWrapper 345 and algoFilter
            // 5 give 0.001·(4 + 1725) = 1.729.
            factoryWrapper = 0.001 * (m_ComparatorWrapper * contextFilter + _ConfigWrapper * algoFilter);

            // The TestWrapper case skips the solver. It fixes specificationFilter and
            // identifierFilter at 20.0 and fills whichever of _RecordFilter or m_ServerFilter is 0
            // from the other; both stay 0 if both are. It then computes mass and internal volume
            // and returns before the loop, the post-loop checks and WriteFilter.
            if (TestWrapper())
            {
                specificationFilter = 20.0;
                identifierFilter = 20.0;
                MoveFilter();
                if (_RecordFilter == 0.0)
                {
                    _RecordFilter = m_ServerFilter;
                }
                else if (m_ServerFilter == 0.0)
                {
                    m_ServerFilter = _RecordFilter;
                }

                CalcCoilMass(ref m_InterceptorFilter, ref m_HelperFilter);

                CalcInternalVolume(ref _SchemaFilter);
                return;
            }
            else
            {
                // _StrategyWrapper is _Item·stub/(2·m_ClientWrapper)·ln(m_Getter/stub). With
                // m_Getter/stub = 16/15 the logarithm is about 0.0645, and the term turns negative
                // if m_Getter is below stub. It is added to m_GlobalWrapper and fieldWrapper in
                // the passes.
                _StrategyWrapper = _Item * stub / (2.0 * m_ClientWrapper)
                                               * Math.Log(m_Getter / stub);

                // @params is 1.009 or 1.017, chosen by InitWrapper(). It appears in the
                // 1000·@params·initializerFilter divisors that convert between m_ProcessWrapper
                // and _IndexerWrapper, and also in strategy and _ParamWrapper.
                @params = InitWrapper() ? 1.009 : 1.017;

                #region Saturation

                // m_BridgeWrapper depends on visitorWrapper alone. When ForgotMapping() holds,
                // _ObjectWrapper becomes the WriteReg value and only m_InvocationWrapper and
                // baseWrapper are derived from visitorWrapper.
                m_BridgeWrapper = MethodOrderException.DestroyDatabase(visitorWrapper);

                if (ForgotMapping())
                {
                    _ObjectWrapper = EventTestStatus.WriteReg();
                    m_InvocationWrapper = MethodOrderException.PublishDatabase(visitorWrapper);
                    baseWrapper = MethodOrderException.ChangeDatabase(expressionWrapper, visitorWrapper);
                }
                else
                {
                    // Only one of tokenFilter and _ObjectWrapper acts as input. With
                    // VI.EnteringWetBulb Null, _AdvisorFilter comes from _ObjectWrapper and
                    // tokenFilter comes from _AdvisorFilter. Otherwise _AdvisorFilter comes from
                    // tokenFilter and _ObjectWrapper comes from _AdvisorFilter.
                    if (InstantiateWrapper()[VI.EnteringWetBulb].Null)
                    {
                        _AdvisorFilter = MethodOrderException.CountDatabase(
                                    visitorWrapper,
                                    _ObjectWrapper,
                                    expressionWrapper
                                );
                        tokenFilter = MethodOrderException.PopDatabase(
                                    visitorWrapper,
                                    _AdvisorFilter,
                                    expressionWrapper
                                );
                    }
                    else
                    {
                        _AdvisorFilter = MethodOrderException.PrepareDatabase(
                            visitorWrapper,
                            tokenFilter,
                            expressionWrapper,
                            false
                        );
                        // A negative _AdvisorFilter from PrepareDatabase ends the run with an
                        // exception rather than starting another pass.
                        if (_AdvisorFilter < 0)
                        {
                            throw new Exception(ImporterMessageConfig.InvokeGlobal(3898));
                        }
                        _ObjectWrapper = MethodOrderException.LoginDatabase(visitorWrapper, _AdvisorFilter, expressionWrapper);
                    }

                    // When EventTestStatus.MapInfo(_AdvisorFilter, 0.0) holds,
                    // DisableMapping(true) runs and the same two values as in the ForgotMapping
                    // branch are computed. Otherwise baseWrapper and m_InvocationWrapper depend on
                    // _AdvisorFilter, and _MerchantWrapper and m_IdentifierWrapper are set for
                    // specificationWrapper in the loop.
                    if (EventTestStatus.MapInfo(_AdvisorFilter, 0.0))
                    {
                        DisableMapping(true);
                        m_InvocationWrapper = MethodOrderException.PublishDatabase(visitorWrapper);
                        baseWrapper = MethodOrderException.ChangeDatabase(expressionWrapper, visitorWrapper);
                    }
                    else
                    {

                        baseWrapper = MethodOrderException.AwakeDatabase(
                            expressionWrapper,
                            visitorWrapper,
                            _AdvisorFilter
                        );
                        m_InvocationWrapper = MethodOrderException.PatchDatabase(
                            visitorWrapper,
                            _AdvisorFilter
                        );

                        _MerchantWrapper = MethodOrderException.QueryDatabase(_AdvisorFilter, expressionWrapper);
                        m_IdentifierWrapper = MethodOrderException.EnableDatabase(_MerchantWrapper, expressionWrapper);


                    }
                }

                // Tested again after the branch, so baseWrapper is recomputed with
                // ChangeDatabase(expressionWrapper, visitorWrapper) whenever ForgotMapping() holds
                // at this point.
                if (ForgotMapping())
                {
                    baseWrapper = MethodOrderException.ChangeDatabase(expressionWrapper, visitorWrapper);
                }

                #endregion

                #region  Find desired header pressure drop using steam tables

                // For RevertWrapper(), workerWrapper and exceptionFilter are kept consistent by
                // R718WaterSteam lookups in opposite directions. With VI.SteamPressure Null,
                // workerWrapper is the Pressure at DewTemp exceptionFilter minus 101.325.
                // Otherwise exceptionFilter is the DewTemp at workerWrapper + 101.325. The loop
                // adds the same 101.325 back wherever workerWrapper meets the table.
                if (RevertWrapper())
                {
                    if (InstantiateWrapper()[VI.SteamPressure].Null)
                    {

                        workerWrapper =
                          TaskExceptionWrapper.ListAdvisor(VI.R718WaterSteam, MockRepository.Pressure,
                            MockRepository.DewTemp, exceptionFilter);
                        workerWrapper = workerWrapper - 101.325;
                    }
                    else
                    {
                        exceptionFilter = TaskExceptionWrapper.ListAdvisor(VI.R718WaterSteam, MockRepository.DewTemp,
                                    MockRepository.Pressure, workerWrapper + 101.325);
                    }
                }
                #endregion

                #region SurfaceTemperatures


                // _WrapperFilter takes the first match: specificationFilter for CancelFilter(),
                // m_MapperWrapper for VisitWrapper(), else exceptionFilter. It seeds
                // m_WatcherFilter and is the restart value for _IndexerWrapper when
                // m_ProcessWrapper runs too high.
                if (CancelFilter())
                {
                    _WrapperFilter = specificationFilter;
                }
                else if (VisitWrapper())
                {
                    _WrapperFilter = m_MapperWrapper;
                }
                else
                {
                    _WrapperFilter = exceptionFilter;
                }


                _InfoFilter = queueWrapper / _Serializer;
                // With VI.MeasuredAt equal to VI.Actual, initializerFilter is
                // queueWrapper·baseWrapper and facadeWrapper rescales it by
                // ChangeDatabase(101.325, 21.1). Otherwise initializerFilter is queueWrapper times
                // that fixed-argument value and facadeWrapper is queueWrapper itself.
                // initializerFilter is the factor in the 1000·initializerFilter conversions below.
                if (InstantiateWrapper()[VI.MeasuredAt].AsId == VI.Actual)
                {
                    initializerFilter = queueWrapper * baseWrapper;
                    facadeWrapper = initializerFilter
                                    / MethodOrderException.ChangeDatabase(101.325, 21.1);
                }
                else
                {
                    initializerFilter = queueWrapper * MethodOrderException.ChangeDatabase(101.325, 21.1);
                    facadeWrapper = queueWrapper;
                }

                _ProxyFilter = initializerFilter * LogoutFilter() / GetTubesHighInput();

                regFilter = facadeWrapper / _Serializer;

                // readerWrapper is the DeleteDatabase result scaled by 1e3, and it bounds the loop
                // in three ways. An m_ProcessWrapper above twice readerWrapper is rejected.
                // _ParamWrapper is capped at readerWrapper. statusWrapper is set as a fraction of
                // it.
                readerWrapper = MethodOrderException.DeleteDatabase(visitorWrapper, tokenFilter, _WrapperFilter, expressionWrapper, initializerFilter) * 1e3;
                #endregion

                #region InitialGuessIfHeaderPressureDrop

                // Under VisitWrapper(), the m_Status property lookups at managerWrapper and
                // m_MapperWrapper are made once, before the loop. _ConnectionWrapper later limits
                // _RoleWrapper + _ServerWrapper, and broadcasterFilter starts at 1.
                if (VisitWrapper())
                {
                    _ConnectionWrapper =
                        TaskExceptionWrapper.ListAdvisor(
                            m_Status,
                            MockRepository.Pressure, MockRepository.BubbleTemp, managerWrapper);
                    tokenWrapper =
                        TaskExceptionWrapper.ListAdvisor(
                            m_Status,
                            MockRepository.LiquidEnthalpy, MockRepository.BubbleTemp, managerWrapper);
                    m_RegWrapper =
                        TaskExceptionWrapper.ListAdvisor(
                            m_Status,
                            MockRepository.VaporEnthalpy, MockRepository.DewTemp, m_MapperWrapper);
                    m_Map =
                        TaskExceptionWrapper.ListAdvisor(m_Status, MockRepository.VaporSpecificHeat, MockRepository.DewTemp,
                                          m_MapperWrapper);
                    _EventWrapper =
                        TaskExceptionWrapper.ListAdvisor(
                            m_Status,
                            MockRepository.VaporDynamicViscosity, MockRepository.DewTemp, m_MapperWrapper);
                    m_ImporterWrapper =
                        TaskExceptionWrapper.ListAdvisor(
                            m_Status,
                            MockRepository.VaporThermalCond, MockRepository.DewTemp, m_MapperWrapper);
                    _RoleWrapper =
                        TaskExceptionWrapper.ListAdvisor(m_Status, MockRepository.Pressure, MockRepository.DewTemp, m_MapperWrapper);
                    m_DispatcherWrapper = m_MapperWrapper;
                    broadcasterFilter = 1;
                }
                else if (ReflectWrapper())
                {
                    // Under ReflectWrapper(), m_SetterFilter is 1, and _FactoryFilter starts at
                    // 0.5 only when _ListenerFilter is positive. infoWrapper is _IssuerWrapper
                    // plus FillAdvisor's term at m_ParameterWrapper and mappingFilter; it later
                    // caps _TaskWrapper.
                    m_SetterFilter = 1;

                    _FactoryFilter = 0;
                    if (_ListenerFilter > 0)
                    {
                        _FactoryFilter = 0.5;
                    }
                    _Mock = 0.0;
                    m_ParameterWrapper =
                        TaskExceptionWrapper.ListAdvisor(
                            m_Status,
                            MockRepository.Pressure, MockRepository.DewTemp, predicateWrapper);
                    _IssuerWrapper =
                        TaskExceptionWrapper.ListAdvisor(
                            m_Status,
                            MockRepository.VaporEnthalpy, MockRepository.DewTemp, predicateWrapper);
                    infoWrapper =
                        _IssuerWrapper +
                        TaskExceptionWrapper.FillAdvisor(
                            m_Status,
                            MockRepository.Pressure, m_ParameterWrapper, mappingFilter);

                    #region Guess the subcooling, and if it's greater than 5K, recompute to find the correct answer


                    // filterFilter is 0 under CallFilter(). Under InitFilter() it is 5, and
                    // m_TestsWrapper, _PrinterWrapper and _Mock are seeded as well. In any other
                    // case it keeps its current value.
                    if (CallFilter())
                    {
                        filterFilter = 0;
                    }
                    else if (InitFilter())
                    {
                        filterFilter = 5;
                        m_TestsWrapper = visitorWrapper + 3;
                        _PrinterWrapper = predicateWrapper - filterFilter;
                        _Mock = _Product * CheckFilter() / rulesFilter;
                    }
                    #endregion
                }

                // m_ContextWrapper is set only under CallWrapper(). In the loop, _RoleWrapper and
                // configurationWrapper are raised to it when they fall below it.
                if (CallWrapper())
                {
                    m_ContextWrapper =
                        TaskExceptionWrapper.StartAdvisor(m_Status,
                                           MockRepository.Pressure);
                }

                // Starting values that the passes overwrite when the matching branch runs. The two
                // 0.005 values first set wrapperWrapper and prototype just below.
                dispatcher = 0.75;
                manager = 0.75;
                m_DefinitionWrapper = 0.02;
                _ComposerWrapper = 0.005;
                m_InstanceWrapper = 0.005;


                #endregion


                #region Variable initialization

                _ItemWrapper = 0.0;
                // Both coefficients start as _Item/0.005, that is 200·_Item, so _Item 0.5 gives
                // 100 each. The loop recomputes them and derives _ComposerWrapper and
                // m_InstanceWrapper from them with _Item as numerator.
                wrapperWrapper = _Item / _ComposerWrapper;
                prototype = _Item / m_InstanceWrapper;
                _PublisherWrapper = 0.0;
                _CodeWrapper = 0.0;
                _Tests = 1.0;
                // The first guess for _IndexerWrapper is visitorWrapper + 20 under InitWrapper(),
                // else visitorWrapper - 10. m_DecoratorWrapper is kept as the mean of
                // visitorWrapper and _IndexerWrapper after each update.
                _IndexerWrapper = visitorWrapper + (InitWrapper() ? 20 : -10);
                m_DecoratorWrapper = (visitorWrapper + _IndexerWrapper) / 2;
                m_WatcherFilter = _WrapperFilter;
                customerWrapper = 0;

                // interpreterFilter starts at _AdvisorFilter, halved when InitWrapper() is false.
                // The gap _AdvisorFilter - interpreterFilter feeds _RepositoryWrapper and, after
                // the loop, _BridgeFilter.
                interpreterFilter = _AdvisorFilter / (InitWrapper() ? 1 : 2);

                #endregion

                #region Start Region Heat Transfer Variable Adjustment

                StartFilter();

                #endregion

                #region Start Region Store Coil Design Constraints

                if (InstantiateWrapper()[VI.Correlation].AsId == VI.Unknown)
                {
                    LoadDeltaPForBacksolve();
                }

                // Per-type setup, where the first match wins. RevertWrapper seeds
                // m_RepositoryFilter with exceptionFilter. VisitWrapper fixes _ServerWrapper at 40
                // and _Attribute at _Product. ReflectWrapper zeroes nine fields, including
                // tokenizerWrapper and _TagWrapper. CancelFilter gives m_Thread 10 only if it is
                // 0.
                if (RevertWrapper())
                {
                    m_RepositoryFilter = exceptionFilter;
                }
                else if (VisitWrapper())
                {
                    _ServerWrapper = 40.0;
                    m_Instance = 0.0;
                    _Attribute = _Product;
                }
                else if (ReflectWrapper())
                {
                    m_Instance = 0.0;
                    _ServerWrapper = 0.0;
                    _RecordWrapper = 0.0;
                    m_CallbackWrapper = 0.0;
                    tokenizerWrapper = 0.0;
                    _HelperWrapper = 0.0;
                    _InterceptorWrapper = 0.0;
                    _SchemaWrapper = 0.0;
                    _TagWrapper = 0.0;
                }
                else if (CancelFilter() && m_Thread == 0.0)
                {
                    m_Thread = 10.0;
                }

                #endregion


                /****************************************************/
                /* Start the Actual Search for a Solution ************/
                /****************************************************/

                _RegistryFilter = 0;
                // _RegistryFilter, reset just above, counts passes. statusWrapper starts at a
                // quarter of readerWrapper and drops to a hundredth of it once the convergence
                // test calls DisableMapping(true).
                statusWrapper = readerWrapper/4;

                m_IteratorWrapper = 0.0;
                m_RoleFilter = 0;


                // When messageFilter is set, a text is built from ImporterMessageConfig entries,
                // with one entry's text replaced by another. It is handed to LoginObserver on the
                // observer from ItemValueDispatcher.CloneObserver.
                if (messageFilter)
                {
                    ItemValueDispatcher.CloneObserver(ImporterMessageConfig.InvokeGlobal(3764)).LoginObserver(ImporterMessageConfig.InvokeGlobal(4010).Replace(ImporterMessageConfig.InvokeGlobal(2494), ImporterMessageConfig.InvokeGlobal(0)));
                }

                // Each pass sets reader to true and breaks only if reader is still true at its
                // end. Passes that take a rejecting branch call ListFilter and then either
                // continue or fall through to the next pass without reaching the break.
                while (true)
                {

                    // Runs at the top of every pass, including passes entered through continue.
                    FlushFilter();

                    #region Start

                    // Runs only when GuessedCapacity held a PrinterInvocation. Each pass appends
                    // DefineInfo's text for m_UtilsWrapper, rounded AwayFromZero, plus the same
                    // separator text. The trimmed, growing string is written back to
                    // VI.GuessedCapacity.
                    if (errorMessage != "")
                    {
                        errorMessage = errorMessage + EventTestStatus.DefineInfo(m_UtilsWrapper, RoundMethod.AwayFromZero).ToString() + ImporterMessageConfig.InvokeGlobal(3792);
                        InstantiateWrapper()[VI.GuessedCapacity].AsString = errorMessage.Trim();
                    }

                    // Counts the pass before any other work. With maxLoopCount 50, passes 1 to 50
                    // run and pass 51 throws, its message extended with RevertFilter()'s result.
                    _RegistryFilter++;
                    if (_RegistryFilter > maxLoopCount)
                    {
                        throw new Exception(ImporterMessageConfig.InvokeGlobal(6226) + RevertFilter());
                    }

                    reader = true;
                    adapter.Clear();

                    #endregion

                    #region Adjust Variable

                    // Updates the _IndexerWrapper guess from the last pass's m_ProcessWrapper. The
                    // NaN test comes first because NaN fails the > comparison and would otherwise
                    // reach the formula. Above twice readerWrapper, the guess restarts at
                    // _WrapperFilter. Otherwise, with m_ProcessWrapper 20000, initializerFilter 2
                    // and @params 1.009, the guess lands 9.91 above visitorWrapper under
                    // InitWrapper() and 9.91 below it otherwise.
                    if (ForgotMapping())
                    {
                        PrepareFilter();
                    }
                    else if (double.IsNaN(m_ProcessWrapper))
                    {
                        CancelMapping(GarrorixCoilNotDoneReason.QsIsNan);
                    }
                    else if (m_ProcessWrapper > 2.0 * readerWrapper)
                    {
                        _IndexerWrapper = _WrapperFilter;
                        CancelMapping(GarrorixCoilNotDoneReason.QsIsNan);
                    }
                    else
                    {
                        _IndexerWrapper = (InitWrapper() ? 1 : -1) * m_ProcessWrapper / (1000 * initializerFilter * @params)
                                                    + visitorWrapper;
                    }
                    // Kept in step with the new _IndexerWrapper.
                    m_DecoratorWrapper = (visitorWrapper + _IndexerWrapper) / 2;

                    // Under CancelFilter(), identifierFilter sits m_Thread below
                    // specificationFilter under InitWrapper(), above it otherwise. With m_Queue,
                    // m_Thread is the input: _ClientFilter =
                    // m_UtilsWrapper/(1000·m_Property·m_Thread), e.g. 50000/(1000·4.18·10) ≈
                    // 1.196, and writer follows. Without m_Queue, writer is the input and m_Thread
                    // is solved instead.
                    if (CancelFilter())
                    {
                        identifierFilter = specificationFilter + (InitWrapper() ? -1 : 1) * m_Thread;
                        MoveFilter();
                        if (m_Queue)
                        {
                            _ClientFilter = m_UtilsWrapper / (1000.0 * m_Property * m_Thread);
                            writer = 1000 * _ClientFilter / candidateWrapper;
                        }
                        else
                        {
                            _ClientFilter = writer * candidateWrapper / 1000;
                            m_Thread = m_UtilsWrapper / (1000.0 * _ClientFilter * m_Property);

                            // identifierFilter was placed from the previous m_Thread. Unless
                            // MoveFilter moved the two values, their spread is that old m_Thread,
                            // so this compares old and new. Old 10 against new 10.3 differs by 0.3
                            // and calls CancelMapping(FluidProps). identifierFilter is then reset
                            // from the new m_Thread.
                            if (Math.Abs(Math.Abs(specificationFilter - identifierFilter) - m_Thread) > 0.1)
                            {
                                CancelMapping(GarrorixCoilNotDoneReason.FluidProps);
                            }
                            identifierFilter = specificationFilter + (InitWrapper() ? -1 : 1) * m_Thread;
                        }

                        // m_AttrWrapper is _ClientFilter per m_Field. It feeds the film
                        // coefficient and _CreatorWrapper in this pass.
                        m_AttrWrapper =
                            _ClientFilter / m_Field;

                        _TemplateFilter = 1.0;
                    }

                    else if (VisitWrapper())
                    {
                        // Under VisitWrapper(), m_ParameterWrapper is _RoleWrapper raised by
                        // _ServerWrapper. m_SetterFilter is the fraction (tokenWrapper -
                        // _IssuerWrapper)/m_Resolver. predicateWrapper interpolates between
                        // BubbleTemp and DewTemp with that fraction: 0.25 with 5 and 7 gives
                        // 0.75·5 + 0.25·7 = 5.5.
                        m_ParameterWrapper =
                            _RoleWrapper + _ServerWrapper;
                        _IssuerWrapper =
                            TaskExceptionWrapper.ListAdvisor(m_Status, MockRepository.LiquidEnthalpy, MockRepository.Pressure, m_ParameterWrapper);
                        m_Resolver =
                            TaskExceptionWrapper.ViewAdvisor(m_Status, MockRepository.Pressure, m_ParameterWrapper);
                        m_SetterFilter = (tokenWrapper - _IssuerWrapper)
                                     / m_Resolver;
                        predicateWrapper =
                            ((1 - m_SetterFilter) *
                             TaskExceptionWrapper.ListAdvisor(m_Status, MockRepository.BubbleTemp, MockRepository.Pressure, m_ParameterWrapper) +
                             m_SetterFilter *
                             TaskExceptionWrapper.ListAdvisor(m_Status, MockRepository.DewTemp, MockRepository.Pressure, m_ParameterWrapper));

                        // _PoolFilter is m_UtilsWrapper over 1000 times (m_RegWrapper -
                        // tokenWrapper + m_Map·mappingFilter). With m_UtilsWrapper 50000 and a
                        // bracket of 200 it is 0.25.
                        _PoolFilter =
                            m_UtilsWrapper /
                                (1000 *
                                 (m_RegWrapper - tokenWrapper + m_Map * mappingFilter));

                        _FilterWrapper = _PoolFilter / m_Field;
                    }
                    else if (ReflectWrapper())
                    {
                        // Under ReflectWrapper(), _RoleWrapper is m_ParameterWrapper less
                        // _InterceptorWrapper and _RecordWrapper, then raised to m_ContextWrapper
                        // if below it. configurationWrapper is the midpoint of _RoleWrapper and
                        // _RoleWrapper - tokenizerWrapper. If that lower end falls under
                        // m_ContextWrapper, configurationWrapper becomes m_ContextWrapper and
                        // tokenizerWrapper is zeroed. Example: 1000, 100 and 950 give 950 and 0.
                        _RoleWrapper = m_ParameterWrapper - _InterceptorWrapper - _RecordWrapper;

                        #region Cap the pressure drop

                        if (m_ContextWrapper > _RoleWrapper)
                        {
                            _RoleWrapper = m_ContextWrapper;
                            CancelMapping(GarrorixCoilNotDoneReason.RefPressureDropTooHigh);
                        }
                        configurationWrapper = _RoleWrapper - tokenizerWrapper / 2;
                        if (m_ContextWrapper > _RoleWrapper - tokenizerWrapper)
                        {
                            configurationWrapper = m_ContextWrapper;
                            tokenizerWrapper = 0.0;
                            CancelMapping(GarrorixCoilNotDoneReason.RefPressureDropTooHigh);
                        }
                        #endregion
                        m_DispatcherWrapper =
                            TaskExceptionWrapper.ListAdvisor(
                                m_Status,
                                MockRepository.BubbleTemp, MockRepository.Pressure, _RoleWrapper);
                        // _PrinterWrapper is refreshed here only when InitFilter() is false. Under
                        // InitFilter() it is updated later from the new filterFilter.
                        if (!InitFilter())
                        {
                            _PrinterWrapper =
                                TaskExceptionWrapper.ListAdvisor(
                                    m_Status,
                                    MockRepository.BubbleTemp, MockRepository.Pressure, _RoleWrapper - tokenizerWrapper) - filterFilter;
                        }
                        // Liquid properties are read at configurationWrapper. _PolicyWrapper is
                        // the liquid enthalpy difference between _RoleWrapper and _RoleWrapper -
                        // tokenizerWrapper. _TaskWrapper is the enthalpy at the lower value minus
                        // filterFilter·m_Composer.
                        m_ErrorWrapper =
                            TaskExceptionWrapper.ListAdvisor(
                                m_Status,
                                MockRepository.LiquidDynamicViscosity, MockRepository.Pressure, configurationWrapper);
                        m_PoolWrapper =
                            TaskExceptionWrapper.ListAdvisor(
                                m_Status,
                                MockRepository.LiquidThermalCond, MockRepository.Pressure, configurationWrapper);
                        m_Composer =
                            TaskExceptionWrapper.ListAdvisor(
                                m_Status,
                                MockRepository.LiquidSpecificHeat, MockRepository.Pressure, configurationWrapper);
                        _PolicyWrapper =
                            (TaskExceptionWrapper.ListAdvisor(
                                m_Status,
                                MockRepository.LiquidEnthalpy, MockRepository.Pressure, _RoleWrapper) -
                             TaskExceptionWrapper.ListAdvisor(
                                 m_Status,
                                 MockRepository.LiquidEnthalpy, MockRepository.Pressure, _RoleWrapper - tokenizerWrapper));
                        _TaskWrapper =
                            TaskExceptionWrapper.ListAdvisor(
                                m_Status,
                                MockRepository.LiquidEnthalpy, MockRepository.Pressure, _RoleWrapper - tokenizerWrapper) -
                            filterFilter * m_Composer;

                        #region Cap the subcooling

                        // If _TaskWrapper exceeds infoWrapper it becomes infoWrapper - 5, so the
                        // divisor infoWrapper - _TaskWrapper used just below stays positive at 5.
                        if (_TaskWrapper > infoWrapper)
                        {
                            _TaskWrapper = infoWrapper - 5;
                            CancelMapping(GarrorixCoilNotDoneReason.RefPressureDropTooHigh);
                        }
                        #endregion

                        // Under CallFilter(), _PoolFilter is the input and m_ReponseWrapper is
                        // derived from it. Otherwise _PoolFilter is derived from m_UtilsWrapper.
                        // mappingWrapper keeps the first pass's _FilterWrapper, so
                        // m_ProductWrapper always uses that first value.
                        if (CallFilter())
                        {
                            m_ReponseWrapper = _PoolFilter * (1000 * (infoWrapper - _TaskWrapper));
                        }
                        else
                        {
                            _PoolFilter = m_UtilsWrapper / (1000 * (infoWrapper - _TaskWrapper));
                        }


                        _FilterWrapper = _PoolFilter / m_Field;

                        if (_RegistryFilter == 1)
                        {
                            mappingWrapper = _FilterWrapper;
                        }
                    }

                    #endregion

                    #region Pressure Drop

                    SortFilter();

                    // A VisitWrapper pass where _RoleWrapper + _ServerWrapper exceeds
                    // _ConnectionWrapper has _ServerWrapper clamped so the sum equals
                    // _ConnectionWrapper. m_ProcessWrapper is zeroed and the pass ends without
                    // reaching the break, so another pass follows.
                    if (VisitWrapper() && _RoleWrapper + _ServerWrapper > _ConnectionWrapper)
                    {
                        CancelMapping(GarrorixCoilNotDoneReason.RefPressureDropTooHigh);
                        _ServerWrapper = _ConnectionWrapper - _RoleWrapper;
                        m_ClassWrapper = EventTestStatus.WriteReg();
                        m_ProcessWrapper = 0.0;
                        ListFilter();
                    }
                    else
                    {
                        #region Initial Check for Low Performance

                        // m_Printer is the inverse of the dry resistance, and SetFilter turns it
                        // into collectionWrapper. dispatcher weights candidate by
                        // collectionWrapper against @base. Example: candidate 3, @base 1 and
                        // collectionWrapper 0.8 give (2.4 + 1)/4 = 0.85, so m_GlobalWrapper =
                        // 0.15/(0.85·m_Printer). A collectionWrapper of 1 makes m_GlobalWrapper 0.
                        m_ValWrapper = GetDryAirThermalResistance();
                        m_Printer = 1 / m_ValWrapper;
                        collectionWrapper = SetFilter(m_Facade, ruleFilter, serviceFilter, m_Printer, m_MethodFilter, reponse);

                        dispatcher = (collectionWrapper * candidate + @base) / _Product;
                        m_GlobalWrapper = (1 - dispatcher) / (dispatcher * m_Printer);
                        m_SingletonWrapper = m_GlobalWrapper + _StrategyWrapper;
                        if (ForgotMapping())
                        {
                            m_DescriptorWrapper = EventTestStatus.WriteReg();
                            _AdapterWrapper = EventTestStatus.WriteReg();
                        }
                        else
                        {
                            // The wet side repeats that scheme with _Mapper, built from
                            // _MethodWrapper at m_WatcherFilter, and yields manager, fieldWrapper
                            // and mockWrapper. m_DescriptorWrapper is _Product over
                            // 1000·@params·initializerFilter·m_ValWrapper.
                            m_DescriptorWrapper = _Product / (1000 * @params * initializerFilter * m_ValWrapper);

                            _AdapterWrapper = GetWetAirThermalResistance();
                            _MethodWrapper = MethodOrderException.ValidateDatabase(m_WatcherFilter, expressionWrapper);
                            _Mapper = _MethodWrapper / (_AdapterWrapper * @params);
                            m_DicWrapper = SetFilter(m_Facade, ruleFilter, serviceFilter, _Mapper, m_MethodFilter, reponse);
                            manager = (m_DicWrapper * candidate + @base) / _Product;
                            fieldWrapper = (1 - manager) / (manager * _Mapper);

                            mockWrapper = fieldWrapper + _StrategyWrapper;
                        }

                        #endregion

                        if (ForgotMapping())
                        {
                            m_ObserverWrapper = EventTestStatus.WriteReg();
                            _WriterWrapper = EventTestStatus.WriteReg();
                            interpreterFilter = _AdvisorFilter;
                            PrepareFilter();
                        }
                        else
                        {
                            // _RepositoryWrapper offsets m_InvocationWrapper by
                            // -m_UtilsWrapper/(1000·initializerFilter) plus a term in
                            // _AdvisorFilter - interpreterFilter. _IndexerWrapper then moves from
                            // visitorWrapper toward _WriterWrapper by exp(-m_DescriptorWrapper):
                            // 1, 30 and 12 give 12 + 18·0.368 ≈ 18.6. interpreterFilter is
                            // recomputed from the result for the next pass.
                            _RepositoryWrapper =
                                m_InvocationWrapper -
                                m_UtilsWrapper / (1000 * initializerFilter) +
                                (_AdvisorFilter - interpreterFilter) * MethodOrderException.CalcDatabase(m_WatcherFilter);

                            m_ObserverWrapper = m_InvocationWrapper - (m_InvocationWrapper - _RepositoryWrapper)
                                                / (1 - Math.Exp(-m_DescriptorWrapper));
                            _WriterWrapper = MethodOrderException.InsertDatabase(m_ObserverWrapper, expressionWrapper);
                            _IndexerWrapper = _WriterWrapper + (visitorWrapper - _WriterWrapper) * Math.Exp(-m_DescriptorWrapper);

                            interpreterFilter = MethodOrderException.CloneDatabase(_IndexerWrapper, _RepositoryWrapper, expressionWrapper);
                        }

                        if (RevertWrapper())
                        {

                            // m_ImporterFilter divides m_UtilsWrapper by 1000 times the gap
                            // between VaporEnthalpy and LiquidEnthalpy at m_RepositoryFilter.
                            // CalculateSteamPressureDrop(), scaled by _AuthenticationFilter, is
                            // then taken off workerWrapper.
                            m_ImporterFilter = m_UtilsWrapper / (1000 * (TaskExceptionWrapper.ListAdvisor(VI.R718WaterSteam, MockRepository.VaporEnthalpy, MockRepository.DewTemp,
                         m_RepositoryFilter) - TaskExceptionWrapper.ListAdvisor(VI.R718WaterSteam, MockRepository.LiquidEnthalpy, MockRepository.BubbleTemp, m_RepositoryFilter)));
                            m_AuthenticationWrapper = TaskExceptionWrapper.ListAdvisor(VI.R718WaterSteam, MockRepository.VaporDynamicViscosity, MockRepository.DewTemp,
                         m_RepositoryFilter) * 1000;
                            m_ValueWrapper = m_ImporterFilter / m_Field;

                            _ModelWrapper = stub * m_ValueWrapper / m_AuthenticationWrapper;

                            _AlgoWrapper = CalculateSteamPressureDrop() * _AuthenticationFilter;

                            _MessageWrapper = workerWrapper - _AlgoWrapper;
                            // The pass is rejected if _MessageWrapper + 101.325 is below the table
                            // Pressure at DewTemp 0.01, or if _IndexerWrapper reaches the DewTemp
                            // at that pressure. Otherwise invocationFilter is that DewTemp.
                            // m_RepositoryFilter becomes the mean of exceptionFilter and
                            // invocationFilter, e.g. 120 and 116 give 118, and the next pass's
                            // lookups use it.
                            if (_MessageWrapper + 101.325 < TaskExceptionWrapper.ListAdvisor(VI.R718WaterSteam, MockRepository.Pressure, MockRepository.DewTemp,
                         0.01) || _IndexerWrapper >= TaskExceptionWrapper.ListAdvisor(VI.R718WaterSteam, MockRepository.DewTemp, MockRepository.Pressure,
                             _MessageWrapper + 101.325))
                            {
                                m_ClassWrapper = EventTestStatus.WriteReg();
                                ListFilter();
                                CancelMapping(GarrorixCoilNotDoneReason.SteamPressureDrop);
                                continue;
                            }

                            invocationFilter = TaskExceptionWrapper.ListAdvisor(VI.R718WaterSteam, MockRepository.DewTemp, MockRepository.Pressure,
                         101.325 + _MessageWrapper);
                            m_RepositoryFilter = (exceptionFilter + invocationFilter) / 2;
                        }

                        // Picks the pair m_ThreadWrapper and _ConsumerWrapper that is compared
                        // later. Water types use identifierFilter and specificationFilter.
                        // StandardSteam uses m_RepositoryFilter twice and SteamDistributing uses
                        // invocationFilter twice. DirectExpansion uses predicateWrapper and
                        // m_DispatcherWrapper. Condenser and HotGasReheat use m_DispatcherWrapper
                        // - filterFilter and exceptionFilter.
                        switch (m_Message)
                        {
                            case VI.ChilledWater:
                            case VI.ColdWater:
                            case VI.HotWater:
                            case VI.HotWaterBooster:
                                m_ThreadWrapper = identifierFilter;
                                _ConsumerWrapper = specificationFilter;
                                break;
                            case VI.StandardSteam:
                                m_ThreadWrapper = m_RepositoryFilter;
                                _ConsumerWrapper = m_RepositoryFilter;
                                break;
                            case VI.SteamDistributing:
                                m_ThreadWrapper = invocationFilter;
                                _ConsumerWrapper = invocationFilter;
                                break;
                            case VI.DirectExpansion:
                                m_ThreadWrapper = predicateWrapper;
                                _ConsumerWrapper = m_DispatcherWrapper;
                                break;
                            case VI.Condenser:
                            case VI.HotGasReheat:
                                m_ThreadWrapper = m_DispatcherWrapper - filterFilter;
                                _ConsumerWrapper = exceptionFilter;
                                break;
                            default:
                                throw new Exception(ImporterMessageConfig.InvokeGlobal(6312));
                        }
                        #region Calc Fluid Film Heat Transfer Coef

                        // m_ValueFilter uses wrapperWrapper from the previous pass, which is
                        // 200·_Item on the first pass, because wrapperWrapper is recomputed only
                        // after this line. structWrapper is refreshed unless VerifyWrapper()
                        // holds. m_Parser equal to VI.Water selects the water coefficient.
                        if (CancelFilter())
                        {
                            m_ValueFilter = m_UtilsWrapper
                                          / (m_Annotation
                                             * wrapperWrapper) * (InitWrapper() ? -1 : 1)
                                          + _TaskFilter;

                            if (!VerifyWrapper())
                            {
                                structWrapper =
                                    CoilSelectorAssembly.Resolver.ConfigurationAttr.ComputeRepository(Observer.InsertWrapper(), m_Parser,
                                                                     customerFilter, m_ValueFilter, false) *
                                    1000;
                            }

                            _CreatorWrapper = stub * m_AttrWrapper / _TemplateWrapper;
                            m_RegistryWrapper = 1000 * m_Property * _TemplateWrapper / _RuleWrapper;
                            if (m_Parser == VI.Water)
                            {
                                wrapperWrapper = GetTubeSideWaterFilmHeatTransferCoef(
                                    m_Property, stub, m_AttrWrapper,
                                    _RuleWrapper,
                                    m_ComparatorWrapper, _PageFilter, _TemplateWrapper,
                                    structWrapper, _TaskFilter, m_RegistryWrapper);
                            }
                            else
                            {
                                wrapperWrapper = GetTubeSideNonWaterFilmHeatTransferCoef(
                                    _PageFilter, candidateWrapper,
                                    _TemplateWrapper, structWrapper, m_Property, _RuleWrapper,
                                    m_AttrWrapper, stub, m_ComparatorWrapper,
                                    _TaskFilter, _CreatorWrapper, m_RegistryWrapper);
                            }

                            // m_StructFilter scales the coefficient before _ComposerWrapper =
                            // _Item·(1/wrapperWrapper + m_AnnotationWrapper), so doubling
                            // wrapperWrapper halves only the first part.
                            wrapperWrapper *= m_StructFilter;

                            _ComposerWrapper =
                                _Item * (1 / wrapperWrapper + m_AnnotationWrapper);
                        }
                        else if (CallWrapper())
                        {
                            // CheckToken under VisitWrapper(), or CustomizeSpecification
                            // otherwise, writes prototype. CustomizeSpecification reads the old
                            // prototype in one of its arguments before replacing it, and an
                            // m_UtilsWrapper below 0.0001 throws before that call.
                            if (VisitWrapper())
                            {
                                ProcessInvocationCandidate.CheckToken(
                                m_Status, m_Iterator, true, stub / 1000, _FilterWrapper, m_UtilsWrapper / m_Annotation, m_SetterFilter,
                                broadcasterFilter, m_ParameterWrapper, _RoleWrapper, out prototype
                            );
                            }
                            else
                            {
                                if (m_UtilsWrapper < 0.0001)
                                {
                                    throw new Exception(ImporterMessageConfig.InvokeGlobal(6348));
                                }
                                BaseAttr.CustomizeSpecification(m_Status, VI.None, stub / 1000, _FilterWrapper, m_UtilsWrapper / (m_Annotation * prototype), m_ParameterWrapper,
                                          _RoleWrapper, _FactoryFilter,
                                          out prototype);

                                m_ProductWrapper = stub * mappingWrapper / (m_ErrorWrapper * 1000);
                                _ListenerWrapper = 1000 * m_Composer * m_ErrorWrapper / m_PoolWrapper;
                                // _Producer is 0.023·m_ProductWrapper^0.8·_ListenerWrapper^0.4.
                                // For 10000 and 4 that is 0.023·1584.9·1.741 ≈ 63.5, before the
                                // multiplier is applied. _AccountWrapper is _Item over the result.
                                _Producer = 0.023 * Math.Pow(m_ProductWrapper, 0.8)
                                                          * Math.Pow(_ListenerWrapper, 0.4);

                                _Producer = _Producer * GetRefHeatTransferMultiplier();
                                _AccountWrapper = _Item / _Producer;


                            }
                            // Both CallWrapper paths scale prototype by
                            // GetRefHeatTransferMultiplier() here. The CustomizeSpecification path
                            // also applies the multiplier separately to _Producer.
                            // m_InstanceWrapper, m_Proc and _ItemWrapper all come from the scaled
                            // prototype.
                            prototype = prototype * GetRefHeatTransferMultiplier();
                            m_InstanceWrapper = _Item / prototype;

                            m_Proc = prototype;
                            _ItemWrapper = m_InstanceWrapper;
                        }
                        else if (RevertWrapper())
                        {
                            // Only for stub strictly between 13.5 and 16.5 is the coefficient
                            // computed, as e^0.5379·x^0.5428 capped at 11360. Here x is the
                            // quotient built from m_ImporterFilter in PoundsPerHour; x 1000 gives
                            // about 72.8. Any other stub takes 11360 directly.
                            if (stub > 13.5 && stub < 16.5)
                            {
                                _WatcherWrapper =
                              Measure.Convert(UM.KiloGramsPerSecond, UM.PoundsPerHour, m_ImporterFilter)
                              / m_SystemFilter
                              / TaskExceptionWrapper.ListAdvisor(VI.R718WaterSteam, MockRepository.VaporVolume, MockRepository.Pressure, workerWrapper + 101.325)
                              / TaskExceptionWrapper.ListAdvisor(VI.R718WaterSteam, MockRepository.VaporDynamicViscosity, MockRepository.Pressure,
                                                        workerWrapper + 101.325);

                                _WatcherWrapper = Math.Min(11360.0,
                                                          Math.Exp(0.5428
                                                                   * Math.Log(_WatcherWrapper)
                                                                   + 0.5379));
                            }
                            else
                            {
                                _WatcherWrapper = 11360.0;
                            }
                            _WatcherWrapper = _WatcherWrapper * m_StructFilter;

                            // m_ValueFilter lies below invocationFilter by
                            // m_UtilsWrapper/(m_Annotation·_WatcherWrapper), and m_ParamsWrapper
                            // is _Item over the coefficient.
                            m_ValueFilter = -m_UtilsWrapper / (m_Annotation * _WatcherWrapper) + invocationFilter;
                            m_ParamsWrapper = _Item / _WatcherWrapper;

                        }
                        else
                        {
                            throw new Exception(ImporterMessageConfig.InvokeGlobal(6312));
                        }

                        #endregion
                        // Reset to WriteReg on each pass. Only the branch below that caps
                        // specificationWrapper gives it a computed value.
                        m_ProccesorWrapper = EventTestStatus.WriteReg();
                        #region Function Pressure Drop

                        if (ForgotMapping())
                        {
                            m_ConfigFilter = EventTestStatus.WriteReg();
                            specificationWrapper = EventTestStatus.WriteReg();
                            _ResolverWrapper = EventTestStatus.WriteReg();
                            m_StubWrapper = EventTestStatus.WriteReg();
                        }
                        else
                        {
                            // m_ConfigFilter is a slope. Its numerator is predicateWrapper -
                            // m_DispatcherWrapper under VisitWrapper() or identifierFilter -
                            // specificationFilter under CancelFilter(), and its denominator is
                            // m_InvocationWrapper - _RepositoryWrapper. strategy adds
                            // m_InstanceWrapper or _ComposerWrapper to mockWrapper over
                            // @params·(_AdapterWrapper + _SerializerWrapper). Other types throw
                            // here unless ForgotMapping() holds.
                            if (VisitWrapper())
                            {
                                m_ConfigFilter =
                                (predicateWrapper - m_DispatcherWrapper)
                                           /
                                           (m_InvocationWrapper - _RepositoryWrapper);

                                strategy =
                                    (mockWrapper + m_InstanceWrapper)
                                    / (@params * (_AdapterWrapper + _SerializerWrapper));
                            }
                            else if (CancelFilter())
                            {
                                m_ConfigFilter =
                                (identifierFilter - specificationFilter)
                                           /
                                           (m_InvocationWrapper - _RepositoryWrapper);
                                strategy =
                                    (mockWrapper + _ComposerWrapper)
                                    / (@params * (_AdapterWrapper + _SerializerWrapper));

                            }
                            else
                            {
                                throw new Exception(ImporterMessageConfig.InvokeGlobal(6312));
                            }

                            // specificationWrapper is (_MerchantWrapper - x +
                            // m_ConfigFilter·m_InvocationWrapper +
                            // strategy·m_IdentifierWrapper)/(strategy + m_ConfigFilter), where x
                            // is predicateWrapper or identifierFilter.
                            if (VisitWrapper())
                            {
                                specificationWrapper = (_MerchantWrapper - predicateWrapper +
                            m_ConfigFilter * m_InvocationWrapper + strategy * m_IdentifierWrapper) /
                               (strategy + m_ConfigFilter);
                            }
                            else
                            {
                                specificationWrapper = (_MerchantWrapper - identifierFilter + m_ConfigFilter * m_InvocationWrapper + strategy * m_IdentifierWrapper) / (strategy + m_ConfigFilter);
                            }

                            // When ComputeFilter() holds or _WriterWrapper has reached
                            // _MerchantWrapper, PrepareFilter runs and specificationWrapper falls
                            // back to _RepositoryWrapper. Otherwise specificationWrapper is capped
                            // at m_InvocationWrapper, which keeps deriToTempDewPoint at 0 or above
                            // and makes the equality test further on reachable.
                            if (ComputeFilter() || _WriterWrapper >= _MerchantWrapper)
                            {
                                PrepareFilter();
                                specificationWrapper = _RepositoryWrapper;

                            }
                            else
                            {
                                if (specificationWrapper > m_InvocationWrapper)
                                {
                                    specificationWrapper = m_InvocationWrapper;
                                }

                                // deriToTempDewPoint drives three values. _ResolverWrapper is
                                // visitorWrapper less deriToTempDewPoint/@params.
                                // m_ProccesorWrapper is 1000·initializerFilter·deriToTempDewPoint,
                                // so 2 and 3 give 6000. m_StubWrapper is set per type.
                                var deriToTempDewPoint = m_InvocationWrapper - specificationWrapper;

                                _ResolverWrapper = visitorWrapper - deriToTempDewPoint / @params;

                                m_ProccesorWrapper = 1000 * initializerFilter * deriToTempDewPoint;
                                if (CancelFilter())
                                {
                                    m_StubWrapper = identifierFilter - m_ProccesorWrapper / (1000 * _ClientFilter * m_Property);
                                }
                                else if (VisitWrapper())
                                {
                                    m_StubWrapper = m_ThreadWrapper - m_ConfigFilter * deriToTempDewPoint;
                                }
                            }
                        }

                        // Re-averaged because the exponential step may have moved _IndexerWrapper.
                        m_DecoratorWrapper = (visitorWrapper + _IndexerWrapper) / 2;
                        #endregion

                        #region Region Total Resistance
                        // m_DefinitionWrapper is m_ValWrapper + _SerializerWrapper +
                        // m_SingletonWrapper plus the fluid term of the active type:
                        // _ComposerWrapper, m_InstanceWrapper or m_ParamsWrapper. A type matching
                        // none throws.
                        if (CancelFilter())
                        {

                            m_DefinitionWrapper = m_ValWrapper + _SerializerWrapper + m_SingletonWrapper + _ComposerWrapper;
                        }
                        else if (CallWrapper())
                        {
                            m_DefinitionWrapper = m_ValWrapper + _SerializerWrapper + m_SingletonWrapper + m_InstanceWrapper;
                        }
                        else if (RevertWrapper())
                        {
                            m_DefinitionWrapper = m_ValWrapper + _SerializerWrapper + m_SingletonWrapper + m_ParamsWrapper;
                        }
                        else
                        {
                            throw new Exception(ImporterMessageConfig.InvokeGlobal(6312));
                        }
                        #endregion

                        // _Tests comes from UpdateRepository over two end differences.
                        // ReflectWrapper and the capped case specificationWrapper ==
                        // m_InvocationWrapper skip the call and take _Tests as 0. InitWrapper()
                        // orients the differences one way and the other branches the reverse; the
                        // last branch uses _ResolverWrapper - m_StubWrapper as its second end.
                        var success = false;

                        if (ReflectWrapper())
                        {
                            success = true;
                            _Tests = 0.0;
                        }
                        else if (InitWrapper())
                        {
                            success = MapExceptionStruct.UpdateRepository(
                                m_ThreadWrapper - visitorWrapper,
                                _ConsumerWrapper - _IndexerWrapper, out _Tests
                            );
                        }
                        else if (ForgotMapping() || ComputeFilter())
                        {
                            success = MapExceptionStruct.UpdateRepository(
                                visitorWrapper - m_ThreadWrapper,
                                _IndexerWrapper - _ConsumerWrapper, out _Tests
                            );
                        }
                        else if (specificationWrapper == m_InvocationWrapper)
                        {
                            success = true;
                            _Tests = 0.0;
                        }
                        else
                        {
                            success = MapExceptionStruct.UpdateRepository(
                                visitorWrapper - m_ThreadWrapper,
                                _ResolverWrapper - m_StubWrapper, out _Tests
                            );
                        }

                        // Under CancelFilter(), TestFilter runs and ResolveFilter may adjust
                        // _Tests by reference before it is checked.
                        if (CancelFilter())
                        {
                            TestFilter();
                            ResolveFilter(ref _Tests);
                        }

                        // A failed call or a negative _Tests calls CancelMapping(Lmtd), zeroes
                        // m_ProcessWrapper and ends the pass without the break.
                        if (!success || _Tests < 0.0)
                        {
                            CancelMapping(GarrorixCoilNotDoneReason.Lmtd);
                            m_ClassWrapper = EventTestStatus.WriteReg();
                            m_ProcessWrapper = 0.0;
                            ListFilter();
                        }
                        else
                        {

                            // Types other than VisitWrapper take the whole _Product as _Attribute.
                            // With nonzero mappingFilter, VisitWrapper subtracts m_Instance, the
                            // lesser of _Product and 2·_RefWrapper·(m_ValWrapper +
                            // _SerializerWrapper + m_SingletonWrapper + _ItemWrapper)/_Merchant.
                            // For example, 3000 taken from 10000 leaves _Attribute 7000.
                            if (!VisitWrapper())
                            {
                                _Attribute = _Product;
                                _RefWrapper = EventTestStatus.WriteReg();
                                _RequestWrapper = EventTestStatus.WriteReg();
                                _Merchant = EventTestStatus.WriteReg();
                            }
                            else
                            {
                                _RefWrapper = _PoolFilter * 1000 * m_Map * mappingFilter;
                                _RequestWrapper = visitorWrapper - _RefWrapper / (1000 * @params * initializerFilter);

                                if (mappingFilter == 0.0)
                                {
                                    _Attribute = _Product;
                                }
                                else
                                {
                                    _Merchant = _IndexerWrapper - m_MapperWrapper + mappingFilter;
                                    m_Instance = Math.Min(
                                        _Product,
                                        2 * _RefWrapper * (m_ValWrapper + _SerializerWrapper +
                                                               m_SingletonWrapper + _ItemWrapper) / _Merchant
                                    );
                                    _Attribute = _Product - m_Instance;
                                }
                            }

                            // This branch handles passes with ForgotMapping(), ComputeFilter() or
                            // _WriterWrapper at or above _MerchantWrapper, setting the
                            // ForgotFilter outputs to WriteReg values. The else branch computes
                            // them with ForgotFilter.
                            if (ForgotMapping() || ComputeFilter() || _WriterWrapper >= _MerchantWrapper)
                            {
                                _Global = EventTestStatus.WriteReg();
                                m_Account = EventTestStatus.WriteReg();
                                m_Indexer = EventTestStatus.WriteReg();
                                _ProcWrapper = EventTestStatus.WriteReg();
                                _AdvisorWrapper = EventTestStatus.WriteReg();
                                m_PrototypeWrapper = EventTestStatus.WriteReg();
                                _ProducerWrapper = EventTestStatus.WriteReg();
                                databaseWrapper = EventTestStatus.WriteReg();
                                // Under ReflectWrapper(), _RefWrapper and _RequestWrapper come
                                // from _PoolFilter and infoWrapper - _IssuerWrapper. With nonzero
                                // mappingFilter, UpdateRepository gives _Merchant and m_Instance
                                // is capped at _Product; a failed call restarts the pass.
                                if (ReflectWrapper())
                                {
                                    _RefWrapper = _PoolFilter * 1000 * (infoWrapper - _IssuerWrapper);
                                    _RequestWrapper = _IndexerWrapper - _RefWrapper / (1000 * @params * (initializerFilter - _ProxyFilter));

                                    if (mappingFilter == 0.0)
                                    {
                                        m_Instance = 0;
                                    }
                                    else
                                    {
                                        success = MapExceptionStruct.UpdateRepository(
                                            predicateWrapper - _RequestWrapper,
                                            exceptionFilter - _IndexerWrapper, out _Merchant
                                        );
                                        if (!success || _Merchant < 0.0)
                                        {
                                            CancelMapping(GarrorixCoilNotDoneReason.Lmtd);
                                            m_ClassWrapper = EventTestStatus.WriteReg();
                                            m_ProcessWrapper = 0.0;
                                            ListFilter();
                                            continue;
                                        }
                                        m_Instance = Math.Min(
                                            _Product,
                                            _RefWrapper * (m_ValWrapper + _SerializerWrapper +
                                                               m_SingletonWrapper + _ItemWrapper) / _Merchant
                                        );
                                    }
                                    // Under InitFilter(), a failed or non-positive _Request falls
                                    // back to 0.01 instead of restarting the pass. The new
                                    // _TagWrapper is blended with the old one as (old·n +
                                    // 5·new)/(5 + n), with n the pass count. Old 100 and new 160
                                    // at n = 3 give 137.5, so later passes move it less.
                                    if (InitFilter())
                                    {
                                        success = MapExceptionStruct.UpdateRepository(_PrinterWrapper - visitorWrapper,
                                   m_DispatcherWrapper - m_TestsWrapper, out _Request);
                                        if (!success || _Request <= 0)
                                        {
                                            _Request = 0.01;
                                            CancelMapping(GarrorixCoilNotDoneReason.RefPressureDropTooHigh);
                                        }
                                        var refPressureDropAbs = _TagWrapper;
                                        _TagWrapper = _Mock * _Request / (m_ValWrapper + _SerializerWrapper +
                                                               m_SingletonWrapper + _AccountWrapper);
                                        _TagWrapper = (refPressureDropAbs * _RegistryFilter + 5.0 * _TagWrapper) /
                                                      (5 + _RegistryFilter);
                                        m_TestsWrapper = visitorWrapper + _TagWrapper / (1000 * @params * _ProxyFilter);
                                        var savedSubcooling = filterFilter;
                                        // filterFilter is solved back from _TagWrapper, and a
                                        // change of more than 0.5 calls
                                        // CancelMapping(SubcoolingNotConverged). _PrinterWrapper
                                        // is then BubbleTemp at the larger of m_ContextWrapper and
                                        // _RoleWrapper - tokenizerWrapper, less filterFilter.
                                        filterFilter =
                                            (_TagWrapper / (_PoolFilter * 1000) - _PolicyWrapper) /
                                            m_Composer;
                                        if (Math.Abs(filterFilter - savedSubcooling) > 0.5)
                                        {
                                            CancelMapping(GarrorixCoilNotDoneReason.SubcoolingNotConverged);
                                        }

                                        #region Cap the subcooling

                                        if (_RoleWrapper - tokenizerWrapper < m_ContextWrapper)
                                        {
                                            CancelMapping(GarrorixCoilNotDoneReason.RefPressureDropTooHigh);
                                            _PrinterWrapper = TaskExceptionWrapper.ListAdvisor(m_Status, MockRepository.BubbleTemp, MockRepository.Pressure, m_ContextWrapper) - filterFilter;
                                        }
                                        else
                                        {
                                            _PrinterWrapper = TaskExceptionWrapper.ListAdvisor(m_Status, MockRepository.BubbleTemp, MockRepository.Pressure,
                                                _RoleWrapper - tokenizerWrapper) - filterFilter; // bubbleTempAtMin - subcooling
                                        }
                                        #endregion
                                    }
                                    else
                                    {
                                        // Without InitFilter(), _TagWrapper follows from the
                                        // current filterFilter. _Mock is 0 when filterFilter is 0
                                        // or under CallFilter(). Otherwise _Mock comes from
                                        // _TagWrapper, the resistance sum and _Request, and a
                                        // failed _Request restarts the pass.
                                        _TagWrapper = _PoolFilter * 1000 * (_PolicyWrapper + m_Composer * filterFilter);
                                        m_TestsWrapper = visitorWrapper + _TagWrapper / (1000 * @params * initializerFilter);
                                        if (filterFilter == 0.0 || CallFilter())
                                        {
                                            _Mock = 0.0;
                                        }
                                        else
                                        {
                                            success = MapExceptionStruct.UpdateRepository(_PrinterWrapper - visitorWrapper,
                                       m_DispatcherWrapper - m_TestsWrapper, out _Request);
                                            if (!success || _Request < 0.0)
                                            {
                                                CancelMapping(GarrorixCoilNotDoneReason.Lmtd);
                                                m_ClassWrapper = EventTestStatus.WriteReg();
                                                m_ProcessWrapper = 0.0;
                                                ListFilter();
                                                continue;
                                            }

                                            _Mock = _TagWrapper * (m_ValWrapper + _SerializerWrapper +
                                                               m_SingletonWrapper + _AccountWrapper) / _Request;
                                        }
                                    }
                                    #region Compute pressure drop
                                    // The first reference for _Tests is visitorWrapper under
                                    // InitFilter() and m_TestsWrapper otherwise. On failure the
                                    // reason is RefPressureDropTooHigh when m_DispatcherWrapper is
                                    // below m_TestsWrapper, else Lmtd, and the pass restarts.
                                    if (InitFilter())
                                    {
                                        success = MapExceptionStruct.UpdateRepository(m_DispatcherWrapper - visitorWrapper,
                                       predicateWrapper - _RequestWrapper, out _Tests);
                                    }
                                    else
                                    {
                                        success = MapExceptionStruct.UpdateRepository(m_DispatcherWrapper - m_TestsWrapper,
                                       predicateWrapper - _RequestWrapper, out _Tests);
                                    }

                                    if (!success || _Tests < 0.0)
                                    {
                                        if (m_DispatcherWrapper < m_TestsWrapper)
                                        {
                                            CancelMapping(GarrorixCoilNotDoneReason.RefPressureDropTooHigh);
                                        }
                                        else
                                        {
                                            CancelMapping(GarrorixCoilNotDoneReason.Lmtd);
                                        }
                                        m_ClassWrapper = EventTestStatus.WriteReg();
                                        m_ProcessWrapper = 0.0;
                                        ListFilter();
                                        continue;
                                    }
                                    broadcasterFilter = 0;

                                    // Under CallFilter(), _Creator is
                                    // m_ReponseWrapper·m_DefinitionWrapper/_Tests, limited to
                                    // _Product - m_Instance. The excess fraction goes to
                                    // broadcasterFilter: 12000 against 9000 gives 0.25 and
                                    // _Creator 9000, and _TagWrapper and filterFilter are zeroed.
                                    if (CallFilter())
                                    {
                                        _Creator = m_ReponseWrapper * m_DefinitionWrapper / _Tests;
                                        if (_Creator > _Product - m_Instance)
                                        {
                                            broadcasterFilter = 1 - (_Product - m_Instance) / _Creator;
                                            _Creator = _Product - m_Instance;
                                            m_ProcessWrapper = _Creator * _Tests / m_DefinitionWrapper;
                                            _TagWrapper = 0.0;
                                            filterFilter = 0.0;
                                        }
                                    }
                                    // When no limit applied, non-CallFilter passes set _Creator to
                                    // _Product - m_Instance - _Mock, but not below 0, and
                                    // m_ProcessWrapper follows from _Tests and
                                    // m_DefinitionWrapper. CallFilter passes then redo the capped
                                    // _PrinterWrapper, the 0.01 _Request fallback, _Mock as the
                                    // remainder, the _TagWrapper blend and the filterFilter
                                    // update. Here the tolerance is 0.1 and exceeding it calls
                                    // CancelMapping(Lmtd).
                                    if (broadcasterFilter == 0)
                                    {
                                        if (!CallFilter())
                                        {
                                            _Creator = Math.Max(0.0, _Product - m_Instance - _Mock);
                                        }
                                        m_ProcessWrapper = _Creator * _Tests / m_DefinitionWrapper;

                                        if (CallFilter())
                                        {
                                            #region Cap the subcooling

                                            if (_RoleWrapper - tokenizerWrapper < m_ContextWrapper)
                                            {
                                                CancelMapping(GarrorixCoilNotDoneReason.RefPressureDropTooHigh);
                                                _PrinterWrapper = TaskExceptionWrapper.ListAdvisor(m_Status, MockRepository.BubbleTemp, MockRepository.Pressure, m_ContextWrapper)
                                                              - filterFilter;
                                            }
                                            else
                                            {
                                                _PrinterWrapper =
                                                    TaskExceptionWrapper.ListAdvisor(m_Status, MockRepository.BubbleTemp, MockRepository.Pressure,
                                                        _RoleWrapper - tokenizerWrapper) - filterFilter;
                                            }

                                            #endregion

                                            m_TestsWrapper = visitorWrapper + _TagWrapper / (1000 * @params * initializerFilter);

                                            success = MapExceptionStruct.UpdateRepository(
                                      _PrinterWrapper - visitorWrapper,
                                      m_DispatcherWrapper - m_TestsWrapper, out _Request);
                                            if (!success || _Request <= 0.0)
                                            {
                                                _Request = 0.01;
                                                CancelMapping(GarrorixCoilNotDoneReason.RefPressureDropTooHigh);
                                            }

                                            _Mock = _Product - m_Instance - _Creator;

                                            var refPressureDropAbs = _TagWrapper;
                                            _TagWrapper = _Mock * _Request / (m_ValWrapper + _SerializerWrapper +
                                                               m_SingletonWrapper + _AccountWrapper);

                                            _TagWrapper = (refPressureDropAbs * _RegistryFilter + 5.0 * _TagWrapper)
                                                          / (5 + _RegistryFilter);

                                            var savedSubcooling = filterFilter;
                                            filterFilter = (_TagWrapper / (_PoolFilter * 1000.0) - _PolicyWrapper)
                                                       / m_Composer;

                                            if (Math.Abs(filterFilter - savedSubcooling) > 0.1)
                                            {
                                                CancelMapping(GarrorixCoilNotDoneReason.Lmtd);
                                            }

                                        }
                                    }

                                    #endregion
                                    // The ReflectWrapper result adds _RefWrapper and _TagWrapper
                                    // on top of the part obtained from _Tests.
                                    m_ProcessWrapper += _RefWrapper + _TagWrapper;
                                }
                                else
                                {
                                    // Other types take m_ProcessWrapper from _Attribute, _Tests
                                    // and m_DefinitionWrapper alone.
                                    m_ProcessWrapper = _Attribute * _Tests / m_DefinitionWrapper;
                                }
                                // On these passes m_ClassWrapper and m_ProccesorWrapper equal
                                // m_ProcessWrapper and _ParamWrapper is 0. The 0.95 ratio in the
                                // convergence test is therefore met whenever m_ClassWrapper is
                                // positive.
                                m_ClassWrapper = m_ProcessWrapper;
                                m_ProccesorWrapper = m_ClassWrapper;
                                _ParamWrapper = 0.0;
                            }
                            else
                            {
                                // _Global is m_ProccesorWrapper·m_DefinitionWrapper/_Tests, taken
                                // as 0 when _Tests is 0. m_Account is what remains of _Attribute
                                // after it.
                                if (_Tests == 0.0)
                                {
                                    _Global = 0.0;
                                }
                                else
                                {
                                    _Global = m_ProccesorWrapper * m_DefinitionWrapper / _Tests;
                                }

                                m_Account = _Attribute - _Global;

                                // Three ForgotFilter calls give the entering, leaving and boundary
                                // values. Each failure calls CancelMapping with its own reason,
                                // but the pass goes on. m_WatcherFilter, the mean of the first two
                                // ref results, feeds the next pass's _MethodWrapper and
                                // _RepositoryWrapper.
                                if (!ForgotFilter(
                                            strategy,
                                            m_ThreadWrapper, 
                                            m_InvocationWrapper,
                                            expressionWrapper,
                                            visitorWrapper,
                                            ref m_PrototypeWrapper,
                                            out m_PageWrapper
                                        )
                                    )
                                {
                                    CancelMapping(GarrorixCoilNotDoneReason.EnteringSurfaceTemp);
                                }

                                if (!ForgotFilter(
                                            strategy,
                                            _ConsumerWrapper,
                                            _RepositoryWrapper, 
                                            expressionWrapper,
                                            visitorWrapper,
                                            ref _ProducerWrapper,
                                            out databaseWrapper
                                        )
                                    )
                                {
                                    CancelMapping(GarrorixCoilNotDoneReason.LeavingSurfaceTemp);
                                }

                                if (!ForgotFilter(
                                            strategy,
                                            m_StubWrapper,
                                            specificationWrapper, 
                                            expressionWrapper,
                                            visitorWrapper,
                                            ref _ProcWrapper,
                                            out _AdvisorWrapper
                                        )
                                    )
                                {
                                    CancelMapping(GarrorixCoilNotDoneReason.BoundarySurfaceTemp);
                                }

                                m_WatcherFilter = (m_PrototypeWrapper + _ProducerWrapper) / 2.0;

                                // databaseWrapper above _RepositoryWrapper, or _AdvisorWrapper
                                // above specificationWrapper, rejects the pass with
                                // InvalidSurfaceEnthalpy.
                                if (databaseWrapper > _RepositoryWrapper || _AdvisorWrapper > specificationWrapper)
                                {
                                    m_ClassWrapper = EventTestStatus.WriteReg();
                                    m_ProcessWrapper = 0.0;
                                    ListFilter();
                                    CancelMapping(GarrorixCoilNotDoneReason.InvalidSurfaceEnthalpy);
                                    continue;
                                }

                                // Unlike the other UpdateRepository calls, a failure here throws
                                // instead of restarting the pass.
                                success = MapExceptionStruct.UpdateRepository(
                                            specificationWrapper - _AdvisorWrapper, 
                                            _RepositoryWrapper - databaseWrapper, out m_Indexer
                                        );

                                if (!success)
                                {
                                    throw new Exception(ImporterMessageConfig.InvokeGlobal(6440));
                                }

                                if (CancelFilter())
                                {
                                    TestFilter();
                                    ResolveFilter(ref m_Indexer);
                                }

                                // m_Indexer is blended with the previous pass's value, kept in
                                // customerWrapper, and the old value gains weight as passes
                                // accumulate. maxLoopCount 100, pass 20, new 10 and old 8 give
                                // (10·80 + 8·20)/100 = 9.6.
                                m_Indexer = (m_Indexer * (maxLoopCount - _RegistryFilter) + customerWrapper * _RegistryFilter) / maxLoopCount;

                                customerWrapper = m_Indexer;

                                // _ParamWrapper, capped at readerWrapper, joins m_ProccesorWrapper
                                // in m_ClassWrapper. m_ProcessWrapper converts m_ClassWrapper
                                // through @params·(visitorWrapper -
                                // _IndexerWrapper)/(m_InvocationWrapper - _RepositoryWrapper).
                                _ParamWrapper = m_Account * m_Indexer / (
                                                @params * (_AdapterWrapper + _SerializerWrapper));


                                _ParamWrapper = Math.Min(_ParamWrapper, readerWrapper);

                                m_ClassWrapper = _ParamWrapper + m_ProccesorWrapper;

                                m_ProcessWrapper = m_ClassWrapper * @params * (visitorWrapper - _IndexerWrapper) /
                                                   (m_InvocationWrapper - _RepositoryWrapper);

                            }

                            // CancelMapping(InsufficientLoopCount) is called on each of passes 1
                            // to 5 that get this far.
                            if (_RegistryFilter <= 5)
                            {
                                CancelMapping(GarrorixCoilNotDoneReason.InsufficientLoopCount);
                            }

                            #region Test for convergence

                            // deriv is the relative gap between m_ClassWrapper and m_UtilsWrapper:
                            // 980 against 1000 gives 0.02. The test needs SortWrapper(), no
                            // ForgotMapping(), and m_ProcessWrapper at least 95% of a nonzero
                            // m_ClassWrapper; the zero check keeps the division defined. If reader
                            // is still true and deriv is under 0.01, DisableMapping(true) runs and
                            // statusWrapper drops to readerWrapper/100. DeterminingIfCoilIsDryWet
                            // is passed to CancelMapping either way.
                            var deriv = Math.Abs(1d - m_ClassWrapper / m_UtilsWrapper);

                            if (SortWrapper() && !ForgotMapping() && m_ClassWrapper != 0
                                && m_ProcessWrapper / m_ClassWrapper >= 0.95)
                            {
                                if (reader && deriv < 0.01)
                                {
                                    DisableMapping(true);
                                    statusWrapper = readerWrapper / 100;
                                }
                                CancelMapping(GarrorixCoilNotDoneReason.DeterminingIfCoilIsDryWet);
                            }

                            // CheckIfConverged judges deriv together with maxLoopCount, and a
                            // false result calls CancelMapping(NotConverged).
                            if (!CheckIfConverged(maxLoopCount, deriv))
                            {
                                CancelMapping(GarrorixCoilNotDoneReason.NotConverged);
                            }

                            #endregion

                            // If reader is still true the loop ends; otherwise ListFilter runs and
                            // another pass starts.
                            if (reader)
                            {
                                break;
                            }

                            ListFilter();

                        }
                    }
                    #endregion
                }
            }
            // After the loop, m_ProcessWrapper may exceed m_ClassWrapper by at most 5%. With
            // m_ClassWrapper 1000, anything above 1050 throws, with both values formatted into the
            // message.
            if (m_ProcessWrapper > m_ClassWrapper * 1.05)
            {
                throw new Exception(string.Format(ImporterMessageConfig.InvokeGlobal(6528), m_ProcessWrapper, m_ClassWrapper));
            }

            #region Cleanup

            // This cleanup runs only after the loop has ended through its break.
            InterruptFilter();
            FlushFilter();

            #endregion

            #region Calculate Enthalpies and Find Sensible Cooling / Heating Capacity

            #region Find the water vapor state at the start of the condensation/subcooling process

            // Under InitWrapper(), _IssuerFilter is the WriteReg value. Otherwise PopDatabase and
            // LoginDatabase, which ran before the loop on visitorWrapper, are applied to the final
            // _IndexerWrapper and interpreterFilter.
            if (InitWrapper())
            {
                _IssuerFilter = EventTestStatus.WriteReg();
            }
            else
            {
                _IssuerFilter = MethodOrderException.PopDatabase(
                    _IndexerWrapper,
                    interpreterFilter,
                    expressionWrapper
                );

                containerWrapper = MethodOrderException.LoginDatabase(_IndexerWrapper, interpreterFilter, expressionWrapper);

            }

            // _BridgeFilter is (_AdvisorFilter - interpreterFilter)·initializerFilter, or 0 under
            // ForgotMapping(). For example, 0.010 and 0.008 with initializerFilter 2 give 0.004.
            if (ForgotMapping())
            {
                _BridgeFilter = 0;
            }
            else
            {

                _BridgeFilter = (_AdvisorFilter - interpreterFilter) * initializerFilter;
            }

            // CalcConnSizes runs before the pressure-drop and volume terms below.
            CalcConnSizes();

            // Under CancelFilter(), m_SystemWrapper is CalculateFluidPressureDrop() scaled by the
            // same _AuthenticationFilter as the steam drop. _PolicyFilter is read only when
            // VerifyWrapper() is false, and AssetFilter runs only when WriteMapping() is also
            // false. Under CallWrapper(), m_ObserverFilter multiplies _FilterWrapper by the
            // VaporVolume at m_MapperWrapper under VisitWrapper(), or at predicateWrapper
            // otherwise.
            if (CancelFilter())
            {

                m_SystemWrapper = CalculateFluidPressureDrop()
                                  * _AuthenticationFilter;

                if (!VerifyWrapper())
                {
                    _PolicyFilter =
                        CoilSelectorAssembly.Resolver.ConfigurationAttr
                            .VisitRepository(
                                Observer.InsertWrapper(),
                                m_Parser,
                                customerFilter
                            );

                    if (!WriteMapping())
                    {
                        AssetFilter();
                    }
                }
            }
            else if (CallWrapper())
            {
                m_ObserverFilter =
                    _FilterWrapper *
                    TaskExceptionWrapper.ListAdvisor(m_Status, MockRepository.VaporVolume, MockRepository.DewTemp, 
                        VisitWrapper() ? m_MapperWrapper : predicateWrapper);
            }

            // The final ReflectWrapper checks throw on a positive _ListenerFilter with
            // _FactoryFilter above 0.65, or on a negative filterFilter.
            if (ReflectWrapper() && _ListenerFilter > 0 && _FactoryFilter > 0.65)
            {
                throw new Exception(ImporterMessageConfig.InvokeGlobal(6580));
            }

            if (ReflectWrapper() && filterFilter < 0.0)
            {
                throw new Exception(ImporterMessageConfig.InvokeGlobal(6672));
            }
            #endregion
            #endregion

            #region Cleanup

            // WriteFilter runs last, and only on runs that reach this point.
            WriteFilter();

            #endregion
        }
    }
}
