/*
 * Searches for a coil's circuiting by writing candidate settings into the shared value set from
 * InstantiateWrapper(), running each candidate, and keeping the highest-scoring one in a
 * ClientOrderException. ListValue walks a window of circuit counts for rising even pass counts.
 * ViewValue runs one candidate: PatchValue writes its inputs and validates the circuiting,
 * CreateValue checks pressure-drop and fluid limits, and PopValue checks leaving-air conditions
 * and loads, with each limit going through CustomizeValue. Results come back through ref
 * parameters and order fields, while failures are reported on GetterMapping objects and a
 * PublisherMapping state. Every step reads and writes the same value set, so a candidate's inputs
 * must be written before its outputs are read.
 */
using System;
using System.Collections.Generic;
using SelneRo.Identifiers;
using SelneRo.States;
using SelneRo.Select.Values;
using SelneRo.Select.ProductItems;
using SelneRo.Select.General;
using CoilSelectorAssembly.Configurations;
using CoilSelectorAssembly.Mocks;

namespace CoilSelectorAssembly.Consumers
{
    public partial class InterpreterIssuerConsumer : PrinterID, IProductItem
    {
        #region PEFTN COIL SELECTION

        /// <summary>
        /// Writes one candidate's inputs into the value set and validates its circuiting. stepKind
        /// decides which single order setting stepValue replaces: SubcoolerTubesInFace for
        /// PassesChange, SubcoolerNumberOfPasses for ReverseCheck, PassesAfterTripod for
        /// FnCalculateBranch, or the circuit count for ClientTask. Returns false with a message on
        /// a failed check or any exception. On success, errorCode and resultValue carry the status
        /// code and workerFilter; otherwise they stay -1.
        /// </summary>
        private bool PatchValue(bool appenduses, VI header, double supplyConnSize, double returnConnSize, VI rightAngleConnections, VI connectionMaterial, ClientOrderException order, WorkflowStepKind stepKind, int stepValue, int rows, double finSpacing, GetterMapping messages, out int errorCode, out double resultValue)
        {
            // This is the order's limit on the validation status; a ClientTask step replaces it
            // with -1 further down.
            int errorLimit = order.m_StrategyMapping;
            bool isValid = true;
            errorCode = -1;
            resultValue = -1;
            messages.PrintAttr("", false, false);
            
            try
            {
                InstantiateWrapper()[VI.Header].AsId = header;
                InstantiateWrapper()[VI.SupplyConnSize].AsDouble = supplyConnSize;
                InstantiateWrapper()[VI.ReturnConnSize].AsDouble = returnConnSize;
                InstantiateWrapper()[VI.RightAngleConnections].AsId = rightAngleConnections;

                InstantiateWrapper()[VI.ConnectionMaterial].AsId = connectionMaterial;
                InstantiateWrapper()[VI.Rows].AsInt = rows;
                InstantiateWrapper()[VI.FinSpacing].AsDouble = finSpacing;

                // In a PassesChange step the subcooler pass count keeps whatever the value set
                // already holds; only the other step kinds write SubcoolerNumberOfPasses.
                if (stepKind == WorkflowStepKind.PassesChange)
                {
                    InstantiateWrapper()[VI.SubcoolerTubesInFace].AsInt = stepValue;
                    EnableValue(rows, order.m_AccountMapping, stepValue);
                }
                else
                {
                    InstantiateWrapper()[VI.SubcoolerTubesInFace].AsInt = order.m_ComposerMapping;

                    if (stepKind == WorkflowStepKind.ReverseCheck)
                    {
                        InstantiateWrapper()[VI.SubcoolerNumberOfPasses].AsInt = stepValue;
                    }
                    else
                    {
                        InstantiateWrapper()[VI.SubcoolerNumberOfPasses].AsInt = order.propertyMapping;
                    }
                }

                if (stepKind == WorkflowStepKind.FnCalculateBranch)
                {
                    InstantiateWrapper()[VI.PassesAfterTripod].AsInt = stepValue;
                }
                else
                {
                    InstantiateWrapper()[VI.PassesAfterTripod].AsInt = order.m_ParamsMapping;
                }

                // Circuits come from order.m_AccountMapping except in a ClientTask step, so
                // callers such as ListValue choose the circuit count by setting m_AccountMapping
                // before the call.
                int circuits = 0;

                if (stepKind == WorkflowStepKind.ClientTask)
                {
                    circuits = stepValue;
                    errorLimit = -1;
                }
                else
                {
                    circuits = order.m_AccountMapping;
                }

                bool sameEndOnly = InstantiateWrapper()[VI.Connections].AsId == VI.SameEndOnly;
                
                // Tubes in face are derived from the coil type and fin height already in the value
                // set, so those must be set before this call.
                int tubesInFace = ReflectMapping(InstantiateWrapper()[VI.CoilType].AsId, InstantiateWrapper()[VI.FinHeight].AsDouble);

                ReflectFilter(InstantiateWrapper(), rows, LogoutFilter(), false);

                PrinterID.ListenerTaskMock status;

                // status is filled whether or not the check passes; it goes into the failure
                // message or becomes the error code.
                if (!ValidateValue(InstantiateWrapper()[VI.Application].AsId, 
                    tubesInFace, rows, CheckFilter(), circuits, CalculateFilter(), sameEndOnly, 
                    InstantiateWrapper()[VI.Connections].AsId == VI.OppositeEnd, errorLimit, out status))
                {
                    messages.PrintAttr(CoilSelectorAssembly.Configurations.ImporterMessageConfig.InvokeGlobal(32536) + status.ToString(), false, false);
                    // Zeroing the circuit counts marks this failure; ViewValue reads
                    // NumberOfCircuits == 0 as the signal to end the search.
                    InstantiateWrapper()[VI.NumberOfCircuits].AsInt = 0;
                    InstantiateWrapper()[VI.NumberOfCircuitsOut].AsInt = 0;
                    isValid = false;
                }
                else
                {
                    InsertValue();
                    errorCode = status._ObjectFilter;
                    resultValue = workerFilter;
                }
            }
            catch (System.Exception ex)
            {
                // An exception leaves the circuit counts untouched, so ViewValue stops on it only
                // if NumberOfCircuits was already 0.
                messages.PrintAttr(ex.Message, false, false);
                isValid = false;
            }

            return isValid;
        }

        /// <summary>
        /// Verify rows selection errors
        /// </summary>
        /// <returns></returns>
        public bool InstantiateValue()
        {
            // Runs the limit checks against the shared connectionMapping holder, the same one
            // ViewValue restarts and writes warnings to.
            return CreateValue(connectionMapping);
        }
        /// <summary>
        /// Checks refrigerant pressure drop by application and, for heating or desaturation, fluid
        /// pressure drop and velocity. Each failure sets the result false and leaves a message;
        /// applications not named here skip the refrigerant pressure-drop check.
        /// </summary>
        private bool CreateValue(GetterMapping messages)
        {
            messages.PrintAttr("", false, false);
            bool isValid = true;

            ////////////////////////////////////////////////////////////
            // check pressure drop

            if (InstantiateWrapper()[VI.Application].AsId == VI.Condenser || InstantiateWrapper()[VI.Application].AsId == VI.HotGasReheat)
            {
                double refPressureDrop = InstantiateWrapper()[VI.RefPressureDrop].AsDouble;

                // Hot gas: only 0.75 min
                double minPressureDrop = 1.5;

                if (InstantiateWrapper()[VI.Application].AsId == VI.HotGasReheat)
                    minPressureDrop = 0.75;

                // Condenser allows 1.5 to 15 and hot gas reheat 0.75 to 15, both ends inclusive;
                // for example, 0.9 fails a condenser but passes hot gas reheat.
                if (refPressureDrop < minPressureDrop || refPressureDrop > 15)
                {
                    isValid = false;

                    if (refPressureDrop < minPressureDrop)
                        messages.PrintAttr(CoilSelectorAssembly.Configurations.ImporterMessageConfig.InvokeGlobal(32596), false, true);
                    else
                        messages.PrintAttr(CoilSelectorAssembly.Configurations.ImporterMessageConfig.InvokeGlobal(32642), false, true);
                }
            }
            else if (InstantiateWrapper()[VI.Application].AsId == VI.DirectExpansion)
            {
                double refPressureDrop = InstantiateWrapper()[VI.RefPressureDrop].AsDouble;

                // Direct expansion allows 1 to 15; the negated >= test below also rejects NaN,
                // which a plain < 1 test would let through.
                if (refPressureDrop > 15)
                {
                    isValid = false;
                    messages.PrintAttr(CoilSelectorAssembly.Configurations.ImporterMessageConfig.InvokeGlobal(32642), false, true);
                }
                else if (!(refPressureDrop >= 1))
                {
                    isValid = false;
                    messages.PrintAttr(CoilSelectorAssembly.Configurations.ImporterMessageConfig.InvokeGlobal(32596), false, true);
                }
            }

            ////////////////////////////////////////////////////////////
            // Heating application

            if (CancelFilter() || InstantiateWrapper()[VI.Application].AsId == VI.Desaturation)
            {
                double fluidPressureDrop = InstantiateWrapper()[VI.FluidPressureDrop].AsDouble;

                // When MapInfo matches the limit to 0.0, the fluid pressure-drop check is skipped.
                if (!EventTestStatus.MapInfo(InstantiateWrapper()[VI.FluidPressureDropLimit].AsDouble, 0.0))
                {
                    // &= runs CustomizeValue even when a refrigerant check has already failed, so
                    // the details of this limit are still recorded.
                    isValid &= CustomizeValue(false, CompareOp.Le, fluidPressureDrop, InstantiateWrapper()[VI.FluidPressureDropLimit], messages);
                }

                // The && short-circuits: NewAttr's fluid velocity check runs only while every
                // earlier check has passed.
                isValid = isValid && NewAttr(InstantiateWrapper()[VI.FluidType].AsId, InstantiateWrapper()[VI.FluidVelocity].AsDouble, messages);
            }

            return isValid;
        }

        /// <summary>
        /// Compares actual with the limit using comparison through EventTestStatus.ConnectInfo, and
        /// passes without comparing when RulesTaskMock.ChangeTest holds for either value. On
        /// failure it stores the actual value, the limit object, its value, the operator and a
        /// label (one text for loads, another otherwise) on messages for the caller to report.
        /// </summary>
        private static bool CustomizeValue(bool isLoad, CompareOp comparison, double actual, RulesTaskMock limit, GetterMapping messages)
        {
            messages.PrintAttr("", false, false);
            string label = CoilSelectorAssembly.Configurations.ImporterMessageConfig.InvokeGlobal(32690);
            
            if (isLoad)
            {
                label = CoilSelectorAssembly.Configurations.ImporterMessageConfig.InvokeGlobal(32718);
            }

            double limitValue = limit.AsDouble;
            
            // Short-circuit order matters: ConnectInfo is reached only when neither ChangeTest
            // call holds.
            bool passed = RulesTaskMock.ChangeTest(limitValue) || RulesTaskMock.ChangeTest(actual) || EventTestStatus.ConnectInfo(actual, limitValue, comparison, 0.0);
            
            if (!passed)
            {
                messages.PrintAttr(CoilSelectorAssembly.Configurations.ImporterMessageConfig.InvokeGlobal(32778), true, false);
                messages._DecoratorMapping = actual;
                messages.m_TestsMapping = limit;
                messages.m_MerchantMapping = label;
                messages.m_RequestMapping = limitValue;
                messages._ThreadMapping = comparison;
            }

            return passed;
        }

        /// <summary>
        /// Check leaving air conditions and coil loads
        /// </summary>
        private bool PopValue(GetterMapping messages)
        {
            // The checks are chained with &&, so after the first failure no later CustomizeValue
            // runs, and messages keeps the first failing limit.
            bool isValid = true;

            messages.PrintAttr("", false, false);

            // By default a leaving temperature must be at least its setpoint, or at most when
            // SortWrapper() holds. The load checks always use Ge, so capacity must reach the load.
            CompareOp comparison = CompareOp.Ge;

            if (SortWrapper())
            {
                comparison = CompareOp.Le;
            }

            // Only limits visible in the input context are checked; a hidden setpoint is ignored
            // even when it is nonzero.
            HelperTokenConfig visibleIds = GetVisibleIds(VisibilityContext.Input);

            if (!EventTestStatus.MapInfo(InstantiateWrapper()[VI.LeavingDryBulb].AsDouble, 0.0))
                if (visibleIds.Contains(VI.LeavingDryBulb))
                    isValid = isValid && CustomizeValue(true, comparison, InstantiateWrapper()[VI.LeavingDryBulbOut].AsDouble, InstantiateWrapper()[VI.LeavingDryBulb], messages);

            // When CreateMapping() holds, wet bulb and sensible load are skipped and only total
            // load is checked.
            if (!CreateMapping())
            {
                if (!EventTestStatus.MapInfo(InstantiateWrapper()[VI.LeavingWetBulb].AsDouble, 0.0))
                    if (visibleIds.Contains(VI.LeavingWetBulb))
                        isValid = isValid && CustomizeValue(true, comparison, InstantiateWrapper()[VI.LeavingWetBulbOut].AsDouble, InstantiateWrapper()[VI.LeavingWetBulb], messages);

                if (visibleIds.Contains(VI.TotalLoad))
                    isValid = isValid && CustomizeValue(true, CompareOp.Ge, InstantiateWrapper()[VI.TotalCapacity].AsDouble, InstantiateWrapper()[VI.TotalLoad], messages);

                if (visibleIds.Contains(VI.SensibleLoad))
                    isValid = isValid && CustomizeValue(true, CompareOp.Ge, InstantiateWrapper()[VI.SensibleCapacity].AsDouble, InstantiateWrapper()[VI.SensibleLoad], messages);
            }
            else
            {
                if (visibleIds.Contains(VI.TotalLoad))
                    isValid = isValid && CustomizeValue(true, CompareOp.Ge, InstantiateWrapper()[VI.TotalCapacity].AsDouble, InstantiateWrapper()[VI.TotalLoad], messages);
            }

            return isValid;
        }

        /// <summary>
        /// An incoming error skips the leaving-air and load checks and reports success; otherwise
        /// the result is PopValue's.
        /// </summary>
        private bool AddValue(bool error, GetterMapping messages)
        {
            messages.PrintAttr("", false, false);
            
            if (error == true)
            {
                return true;
            }

            return PopValue(messages);
        }

        /// <summary>
        /// Runs one selection attempt and keeps it when it gives the best capacity so far.
        /// </summary>
        private void ViewValue(bool append, double minSubcooling, 
            VI header, double supplyConnSize, double returnConnSize, VI rightAngleConnections, VI connectionMaterial, bool checkOnly, int rows, 
            double finSpacing, bool sameEndOnly, int tubesInFace, WorkflowStepKind stepKind, int stepValue, GetterMapping messages, ref PublisherMapping state, 
            ref double bestCapacity, ref ClientOrderException order, ref int bestErrorCode, ref double bestResult, out bool done)
        {
            // done tells the caller to stop trying candidates. It is set when validation zeroed
            // the circuit count, when checkOnly is given for a heating or desaturation check, or
            // when loads are met with a fluid other than water.
            done = false;

            int errorCode;
            double result;

            bool isValid = PatchValue(append, header, supplyConnSize, returnConnSize, rightAngleConnections, connectionMaterial, order, 
                stepKind, stepValue, rows, finSpacing, messages, out errorCode, out result);

            if ( ! isValid)
            {
                // NumberOfCircuits == 0 is the mark PatchValue leaves when ValidateValue fails, so
                // no circuiting fits and the search stops.
                if (InstantiateWrapper()[VI.NumberOfCircuits].AsInt == 0)
                {
                    done = true;
                    return;
                }

                // The first input failure moves Start to Loading and restarts connectionMapping
                // with messages; later input failures leave the state alone.
                if ( state == PublisherMapping.Start)
                {
                    state = PublisherMapping.Loading;
                    connectionMapping.RestartAttr(messages);
                }
            }
            else // input is OK, check that all is OK
            {
                // Because stepValue is replaced here, the value saved into order below is the
                // circuit count the value set reports, not the one requested.
                if (stepKind == WorkflowStepKind.ClientTask)
                {
                    // use the number of circuits of the first try
                    stepValue = InstantiateWrapper()[VI.NumberOfCircuits].AsInt;
                }

                isValid = CreateValue(messages);

                // A limit failure moves Start, Loading or Accepted to Accepted; once the state is
                // Warning, this method never changes it again.
                if ( !isValid && (state == PublisherMapping.Start || state == PublisherMapping.Loading || state == PublisherMapping.Accepted))
                {
                    state = PublisherMapping.Accepted;
                    connectionMapping.RestartAttr(messages);
                }
            }

            if (isValid)
            {
                double subcooling = InstantiateWrapper()[VI.SubcoolingOut].AsDouble;

                // The score is sensible capacity plus subcooler capacity when the value set holds
                // subcooler tubes; for example, 100 + 20 with subcooling under minSubcooling
                // scores 120 × 0.9 = 108.
                double capacity = InstantiateWrapper()[VI.SensibleCapacity].AsDouble + 
                    (InstantiateWrapper()[VI.SubcoolerTubesInFace].AsInt > 0 ? InstantiateWrapper()[VI.SubcoolerCapacity].AsDouble : 0);

                if (subcooling < minSubcooling)
                {
                    // penalize capacity when subcooling is not met
                    capacity *= 0.9; 
                }

                // Only a strictly higher score replaces the best, so ties keep the earlier
                // candidate; stepValue is written through the order's indexer keyed by stepKind.
                if (capacity > bestCapacity)
                {
                    // save best selection
                    order[stepKind] = stepValue;
                    if (stepKind == WorkflowStepKind.PassesChange)
                    {
                        // save best number of passes
                        order.propertyMapping = InstantiateWrapper()[VI.SubcoolerNumberOfPassesOut].AsInt;
                    }

                    bestCapacity = capacity;
                    bestErrorCode = errorCode;
                    bestResult = result;
                }
                else
                {
                    // A candidate that does not beat the best switches the state to Warning once
                    // and posts message 19830 on connectionMapping.
                    if ( state != PublisherMapping.Warning)
                    {
                        state = PublisherMapping.Warning;
                        connectionMapping.PrintAttr(CoilSelectorAssembly.Configurations.ImporterMessageConfig.InvokeGlobal(19830), false, false);
                    }
                }

                // check heat capacity to meet load
                if (CancelFilter() || InstantiateWrapper()[VI.Application].AsId == VI.Desaturation)
                {
                    // checkOnly ends the search here without checking loads.
                    if (checkOnly)
                    {
                        done = true;
                        return;
                    }

                    // When loads are met, stepValue becomes the order's circuit count; with water,
                    // done stays false and the caller may keep trying.
                    bool loadsMet = PopValue(messages);
                    if (loadsMet)
                    {
                        order.m_AccountMapping = stepValue;

                        if (InstantiateWrapper()[VI.FluidType].AsId != VI.Water)
                        {
                            done = true;
                            return;
                        }
                    }
                    else
                    {
                        // Unmet loads switch the state to Warning once, restarting
                        // connectionMapping and setting its consumerMapping text.
                        if ( state != PublisherMapping.Warning)
                        {
                            state = PublisherMapping.Warning;
                            connectionMapping.RestartAttr(messages);
                            connectionMapping.consumerMapping = CoilSelectorAssembly.Configurations.ImporterMessageConfig.InvokeGlobal(19866);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Moves the first half of the range from start to end behind the rest of that range.
        /// </summary>
        private void CompareValue(List<CreatorMapping> list, int start, int end)
        {
            // end is exclusive, and the moved items come out reversed. For example, with start 0
            // and end 6 on [a,b,c,d,e,f], middle is 2; indices 2, 1 and 0 are each reinserted at
            // 5, giving [d,e,f,c,b,a]. For 0 to 5, middle is 1 and two items move; a range shorter
            // than 2 moves nothing.
            int middle = (end - start) / 2 - 1 + start;
            
            for (int index = middle; index >= start; index--)
            {
                CreatorMapping item = list[index];
                list.RemoveAt(index);
                list.Insert(end - 1, item);
            }
        }

        /// <summary>
        /// Searches circuit counts around the order's current one for even pass counts 2, 4, 6 and
        /// upward. Each candidate that has a matching path and passes circuit validation runs
        /// through ViewValue, which updates bestCapacity and order. attempts counts the candidates
        /// run. bestSubcooling ends at the subcooling of the last improving candidate (0 without
        /// subcooler tubes), or -1 if none improved.
        /// </summary>
        private void ListValue(bool wideSearch, double minSubcooling, List<int> knownCircuits, double capacityFactor, VI header, double supplyConnSize, double returnConnSize, VI rightAngleConnections, VI connectionMaterial, bool checkOnly, int rows, double finSpacing, bool sameEndOnly, int tubesInFace, GetterMapping messages, ref PublisherMapping state, ref double bestCapacity, ref ClientOrderException order, ref int attempts, out double bestSubcooling)
        {
            int cycles = 0;
            int maxMisses;
            int startOffset;
            bool stopOnDrop;
            bool usePassEstimate;
            bool resetOnBest;
            bool skipKnown;

            // The wide search looks at 19 circuit counts, 9 either side of the center, and
            // tolerates more unproductive pass counts. The narrow search looks at one count below
            // the center and 9 above, ends a window when capacity drops past the center, and skips
            // counts listed in knownCircuits.
            if (wideSearch)
            {
                cycles = 19;
                maxMisses = 5;
                startOffset = -cycles / 2;
                stopOnDrop = false;
                usePassEstimate = false;
                resetOnBest = true;
                skipKnown = false;
            }
            else
            {
                cycles = 11;
                maxMisses = 1;
                startOffset = -1;
                stopOnDrop = true;
                usePassEstimate = false;
                resetOnBest = true;
                skipKnown = true;
            }

            bestSubcooling = -1;

            // endOffset is 9 in both settings: 19 − 9 − 1 and 11 − 1 − 1, since -19 / 2 truncates
            // to -9.
            int endOffset = cycles + startOffset - 1;

            // The finally block writes savedCircuits back to order.m_AccountMapping. The order
            // therefore ends on the circuit count of the last improving candidate, or on
            // m_ItemMapping if none improved, even after an exception.
            int savedCircuits = order.m_ItemMapping;
            // A candidate sets bestPasses only above a bar of 80% of the incoming best capacity;
            // for example, 100 gives a bar of 80, and each such candidate raises the bar to its
            // own capacity.
            double bestLoad = bestCapacity * 0.8;
            int bestPasses = -1;

            try
            {
                // Each path's _FieldMapping is matched against the pass count and its
                // _ObjectMapping against a circuit count; circuits collects the distinct counts of
                // paths whose pass count is above 0.
                List<CreatorMapping> paths = StopAttr(order.m_ComposerMapping, order.propertyMapping, false);

                List<int> circuits = new List<int>();
                foreach (CreatorMapping path in paths)
                {
                    int pathPasses = path._FieldMapping;
                    int pathCircuits = path._ObjectMapping;

                    if (skipKnown)
                    {
                        int knownIndex = knownCircuits.IndexOf(pathCircuits);

                        // don't have to add these since they will be added later
                        if (knownIndex >= 0)
                            continue;
                    }

                    if (pathPasses > 0)
                    {
                        if (circuits.IndexOf(pathCircuits) < 0)
                            circuits.Add(pathCircuits);
                    }
                }

                // The list is sorted ascending, then zero-padded at the end to at least cycles
                // entries so a full window always fits.
                circuits.Sort();

                while (circuits.Count < cycles)
                    circuits.Add(0);

                // The center is clamped to lowIndex..highIndex so every window index stays in
                // range. With Count ≥ cycles, highIndex ≥ lowIndex; for example, a narrow search
                // with 11 counts gives 1 and 1, so the window is 0 to 10.
                int lowIndex = -startOffset;
                int highIndex = circuits.Count - endOffset - 1;
                int misses = 0;

                // A negative result from ViewException falls back to the last index; the clamp at
                // the top of each pass brings it back within window range.
                int center = SelneRo.Maps.SerializerWrapperMap.ViewException(order.m_ItemMapping, CompareOp.Le, circuits);
                if (center < 0)
                    center = circuits.Count - 1;

                int passes = 2;

                int nextIndex = center + 1;
                if (nextIndex >= circuits.Count)
                    nextIndex--;

                // halfCircuits is half the count after the center, at least 1. For example,
                // capacityFactor 12 over half of 8 gives 3, which would round to 3 and drop to the
                // even 2 when usePassEstimate is set.
                int halfCircuits = circuits[nextIndex] / 2;

                if (halfCircuits < 1)
                    halfCircuits = 1;

                // compute min for next lower number of rows
                double passEstimate = capacityFactor / halfCircuits;

                if (usePassEstimate && Convert.ToInt32(passEstimate) >= 2)
                {
                    passes = Convert.ToInt32(passEstimate);
                    if ((passes & 1) == 1)
                        passes--;
                }

                // blocked lives outside the pass loop, so an index blocked at one pass count stays
                // skipped at every later one.
                bool[] blocked = new bool[circuits.Count];

                // Pre-decremented so the loop's first += 2 starts at the chosen even count.
                passes -= 2;

                while (true)
                {
                    // lastCapacity restarts at 0.1 for each pass count, so the first candidate in
                    // a window is compared with that floor.
                    double lastCapacity = 0.1;

                    passes += 2;

                    if (center < lowIndex)
                        center = lowIndex;
                    else if (center > highIndex)
                        center = highIndex;

                    int found = -1;
                    int skipped = 0;

                    for (int index = center + startOffset; index <= center + endOffset; index++)
                    {
                        bool exists = false;

                        // A candidate runs only when some path has exactly this pass count and
                        // circuit count and the index is not blocked; anything else counts as
                        // skipped.
                        for (int p = 0; p < paths.Count; p++)
                        {
                            if (paths[p]._FieldMapping == passes && paths[p]._ObjectMapping == circuits[index])
                            {
                                exists = true;
                                break;
                            }
                        }

                        if (exists && ! blocked[index])
                        {
                            int subcoolerTubes = 0;
                            // When the order has subcooler tubes, the subcooler is set up first so
                            // CheckFilter can supply its tube count to ValidateFilter.
                            if (order.m_ComposerMapping > 0)
                            {
                                // get subcooler capacity
                                InstantiateWrapper()[VI.SubcoolerNumberOfPasses].AsInt = order.propertyMapping;
                                ReflectFilter(InstantiateWrapper(), rows, order.m_ComposerMapping, false);
                                InstantiateWrapper()[VI.SubcoolerTubesInFace].AsInt = order.m_ComposerMapping;
                                subcoolerTubes = CheckFilter();
                            }

                            PrinterID.ListenerTaskMock status;
                            ValidateFilter(InstantiateWrapper()[VI.Application].AsId, tubesInFace, rows, subcoolerTubes, circuits[index], passes, sameEndOnly, InstantiateWrapper()[VI.Connections].AsId == VI.OppositeEnd, out status);

                            // The validation status must not exceed the order's limit, the same
                            // limit PatchValue passes to ValidateValue.
                            if (status._ObjectFilter <= order.m_StrategyMapping)
                            {
                                // set the value we want to select
                                order.m_AccountMapping = circuits[index];

                                attempts++;

                                int errorCode = -1;
                                double result = -1;

                                double previousBest = bestCapacity;

                                bool hasSubcooler = order.propertyMapping > 0;

                                bool done;
                                // With FnCalculateBranch, PatchValue writes passes as
                                // PassesAfterTripod and takes circuits from the m_AccountMapping
                                // set just above.
                                ViewValue(true, minSubcooling, header, supplyConnSize, returnConnSize, rightAngleConnections, connectionMaterial, checkOnly, rows, finSpacing, sameEndOnly, tubesInFace, WorkflowStepKind.FnCalculateBranch, passes, messages, ref state, ref bestCapacity, ref order, ref errorCode, ref result, out done);

                                double subcooling = InstantiateWrapper()[VI.SubcoolingOut].AsDouble;

                                // This local score has no 0.9 penalty and tests propertyMapping
                                // rather than the tube count, so it can differ from the score
                                // ViewValue compared.
                                double capacity = InstantiateWrapper()[VI.SensibleCapacity].AsDouble + (hasSubcooler ? InstantiateWrapper()[VI.SubcoolerCapacity].AsDouble : 0);

                                // 0.002 marks a failed coil. It is below the 0.1 drop threshold
                                // and not above the 0.002 floor, so it neither ends the window nor
                                // becomes lastCapacity.
                                if (messages.TestAttr())
                                {
                                    // current coil fails
                                    capacity = 0.002;
                                    subcooling = 0.002;

                                    if (messages.ComputeAttr())
                                    {
                                        // In a narrow search, a failure that ComputeAttr confirms
                                        // blocks this index and, if this window has already found
                                        // an improvement, every higher index as well.
                                        if (skipKnown)
                                        {
                                            blocked[index] = true;
                                            if (found >= 0)
                                            {
                                                for (int next = index + 1; next < blocked.Length; next++)
                                                    blocked[next] = true;
                                            }
                                        }
                                    }
                                }

                                if (capacity > bestLoad)
                                {
                                    // With subcooler tubes, the candidate must also meet
                                    // minSubcooling to count.
                                    if (subcooling >= minSubcooling || order.m_ComposerMapping == 0)
                                    {
                                        bestLoad = capacity;
                                        bestPasses = passes;
                                    }
                                }

                                // this is the greatest capacity
                                if (bestCapacity > previousBest)
                                {
                                    // bestCapacity only rises inside ViewValue, so a higher value
                                    // here means this candidate became the best.
                                    bestSubcooling = order.m_ComposerMapping > 0 ? subcooling : 0;

                                    found = index;
                                    savedCircuits = circuits[index];
                                    misses = 0;
                                }
                                else
                                {
                                    if (capacity < lastCapacity)
                                    {
                                        // The narrow search ends the window once a real capacity
                                        // above the center falls below the previous one.
                                        if (stopOnDrop && index > center && capacity > 0.1)
                                            break;
                                    }
                                }

                                if (capacity > 0.002)
                                    lastCapacity = capacity;
                            }
                            else
                            {
                                skipped++;
                            }
                        }
                        else
                        {
                            skipped++;
                        }
                    }

                    // found coil with enough capacity
                    if (found >= 0)
                    {
                        // The window recenters only when at most one index was skipped, so a
                        // sparse window keeps its center.
                        if (skipped <= 1)
                        {
                            center = found;
                        }
                    }
                    else if (resetOnBest && bestPasses == passes)
                    {
                        // A pass count that set bestPasses without producing a new best resets
                        // misses; bestPasses can equal passes only in the pass count that set it.
                        misses = 0;
                    }
                    else
                    {
                        // The loop ends after maxMisses + 1 unproductive pass counts in a row: two
                        // for the narrow search, six for the wide one.
                        if (misses == maxMisses || (skipped == 0 && !stopOnDrop && maxMisses == 1))
                            break;

                        misses++;
                    }
                }
            }
            finally
            {
                order.m_AccountMapping = savedCircuits;
            }
        }

        #endregion
    }
}
