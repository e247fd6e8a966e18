/*
 * Rates a coil for the desaturation application by splitting it into a chilled-water stage and a
 * one-row hot-water stage, then folds both results back into one set of values. InsertValue is the
 * entry point. It snapshots the entries listed in _TemplateMapping, normalises fin, tube,
 * application and rating-factor inputs, picks a rating path, and restores the snapshot in a
 * finally block. For desaturation it can call CountValue first, whose result goes to RemoveValue.
 * CountValue and RemoveValue read and overwrite shared entries of InstantiateWrapper() and the
 * _SchemaMapping/_InterceptorMapping flags, so each restores what it changed before returning.
 * IncludeValue and ValidateValue search circuit counts through ValidateFilter, and EnableValue
 * derives a subcooler pass count.
 */
using System;
using System.Collections.Generic;
using System.Text;

using CoilSelectorAssembly.Exceptions;
using CoilSelectorAssembly.Configurations;
using CoilSelectorAssembly.Mocks;
using CoilSelectorAssembly.Consumers;
using SelneRo.Select.General;
using SelneRo.Select.ProductItems;
using SelneRo.Select.Values;
using SelneRo.Identifiers;
using SelneRo.Roles;
using SelneRo.States;

namespace CoilSelectorAssembly.Consumers
{
    #region InterpreterIssuerConsumer Class

    /// <summary>
    /// Inteface & Class for heating coils
    /// </summary>
    public partial class InterpreterIssuerConsumer : PrinterID, IProductItem
    {
        /// <summary>
        /// Runs two ratings on the same shared values: chilled water on all rows but one, then hot
        /// water on a single row fed by the chilled stage's leaving air and fluid. It returns the
        /// leaving fluid temperature minus the caller's entering fluid temperature. The finally
        /// block puts back the caller's inputs whether the method returns early, completes or
        /// throws.
        /// </summary>
        private double CountValue()
        {
            double fluidTempDiff = -1;
            // Prefix added to any exception message in the catch, so the message shows which stage
            // failed; it is empty outside the two stages.
            string failedAt = "";

            // Save the caller specs
            int curRows = InstantiateWrapper()[VI.Rows].AsInt;
            // These caller inputs are overwritten by both stages and written back in the finally
            // block.
            double preferedEntFluidTemp = InstantiateWrapper()[VI.EnteringFluidTemp].AsDouble;
            double preferedEntAirTemp = InstantiateWrapper()[VI.EnteringDryBulb].AsDouble;
            double preferedSupCnx = InstantiateWrapper()[VI.SupplyConnSize].AsDouble;
            double preferedRetCnx = InstantiateWrapper()[VI.ReturnConnSize].AsDouble;
            int preferedCircuits = InstantiateWrapper()[VI.NumberOfCircuits].AsInt;

            // Reset the heating results 
            InstantiateWrapper()[VI.ReheatCapacity].AsDouble = 0d;

            try
            {
                // Must have at least 2 rows for desaturation check
                if (curRows < 2) throw new Exception(ImporterMessageConfig.InvokeGlobal(30784));
                
                // STEP 1: Rate using chilled water.
                failedAt = ImporterMessageConfig.InvokeGlobal(30726);

                // The chilled stage uses one row fewer than requested, opposite-end connections
                // and a 99 percent dropped-tube limit before calling the base rating.
                InstantiateWrapper()[VI.Application].AsId = VI.ChilledWater;
                _SchemaMapping = true;
                InstantiateWrapper()[VI.Rows].AsInt = curRows - 1;
                InstantiateWrapper()[VI.Connections].AsId = VI.OppositeEnd;
                InstantiateWrapper()[VI.MaxDroppedTubesPercent].AsInt = 99;
                base.DoRate();

                // Chilled-stage results are captured now because the hot-water DoRate below
                // overwrites the same entries.
                double cTotalCapacity = InstantiateWrapper()[VI.TotalCapacity].AsDouble;
                double cSensibleCapacity = InstantiateWrapper()[VI.SensibleCapacity].AsDouble;
                double cLeavingWetBulb = InstantiateWrapper()[VI.LeavingWetBulb].AsDouble;

                double cAirPressureDrop = InstantiateWrapper()[VI.AirPressureDrop].AsDouble;
                double cFluidPressureDrop = InstantiateWrapper()[VI.FluidPressureDrop].AsDouble;

                // Store the chilled water output specs for printing.
                if (InstantiateWrapper().Contains(VI.CoolingLeavingDryBulb)) InstantiateWrapper()[VI.CoolingLeavingDryBulb].Assign(InstantiateWrapper()[VI.LeavingDryBulb]);
                // Each cooling-only output is copied only when the entry exists, so value sets
                // without it are not touched.
                if (InstantiateWrapper().Contains(VI.CoolingLeavingFluidTemp)) InstantiateWrapper()[VI.CoolingLeavingFluidTemp].Assign(InstantiateWrapper()[VI.LeavingFluidTemp]);
                if (InstantiateWrapper().Contains(VI.CoolingAirSidePressureDrop)) InstantiateWrapper()[VI.CoolingAirSidePressureDrop].Assign(InstantiateWrapper()[VI.AirPressureDrop]);
                if (InstantiateWrapper().Contains(VI.CoolingFluidPressureDrop)) InstantiateWrapper()[VI.CoolingFluidPressureDrop].Assign(InstantiateWrapper()[VI.FluidPressureDrop]);
                // Leaving minus entering fluid temperature, e.g. 55 - 45 gives 10.
                if (InstantiateWrapper().Contains(VI.CoolingFluidDeltaTemp)) InstantiateWrapper()[VI.CoolingFluidDeltaTemp].AsDouble = (InstantiateWrapper()[VI.LeavingFluidTemp].AsDouble - InstantiateWrapper()[VI.EnteringFluidTemp].AsDouble);

                // Chilled water complete.  Do we have a problem?
                failedAt = "";
                // When the leaving fluid is colder than the leaving air, no hot-water stage is run
                // and the chilled difference is returned; the finally block still runs. Example:
                // leaving fluid 50, caller entering 45 returns 5.
                if (!LoginValue())
                {
                    // We are done, just return the fluid temp difference.
                    return (InstantiateWrapper()[VI.LeavingFluidTemp].AsDouble - preferedEntFluidTemp);
                }

                // STEP 2: Rate using hot water.
                failedAt = ImporterMessageConfig.InvokeGlobal(30916);
                // The hot-water stage is one row with the circuit count the chilled rating
                // produced.
                InstantiateWrapper()[VI.Application].AsId = VI.HotWater;
                _SchemaMapping = false;
                _InterceptorMapping = true;
                InstantiateWrapper()[VI.Rows].AsInt = 1;
                InstantiateWrapper()[VI.NumberOfCircuits].AsInt = InstantiateWrapper()[VI.NumberOfCircuitsOut].AsInt;

                ListenerTaskMock hotWaterResult;
                // The tube count comes from the coil type and fin height; a single-row hot-water
                // combination must exist for that circuit count or the stage fails.
                int tubeCount = ReflectMapping(InstantiateWrapper()[VI.CoilType].AsId, InstantiateWrapper()[VI.FinHeight].AsDouble);
                if (!ValidateFilter(VI.HotWater, tubeCount, 1, 0, InstantiateWrapper()[VI.NumberOfCircuitsOut].AsInt, 0, false, true, out hotWaterResult))
                {
                    throw new Exception(ImporterMessageConfig.InvokeGlobal(30956) + InstantiateWrapper()[VI.NumberOfCircuitsOut].AsInt.ToString() + ImporterMessageConfig.InvokeGlobal(31040));
                }

                // Chains the stages: the chilled stage's leaving fluid and leaving dry bulb become
                // the hot stage's entering values, and the connection sizes come from the chilled
                // outputs.
                InstantiateWrapper()[VI.EnteringFluidTemp].AsDouble = InstantiateWrapper()[VI.LeavingFluidTemp].AsDouble;
                InstantiateWrapper()[VI.EnteringDryBulb].AsDouble = InstantiateWrapper()[VI.LeavingDryBulb].AsDouble;
                InstantiateWrapper()[VI.SupplyConnSize].AsDouble = InstantiateWrapper()[VI.SupplyConnSizeOut].AsDouble;
                InstantiateWrapper()[VI.ReturnConnSize].AsDouble = InstantiateWrapper()[VI.ReturnConnSizeOut].AsDouble;
                base.DoRate();

                // Show hot water load as total required load of chilled water and hot water
                if (InstantiateWrapper().Contains(VI.TotalHeatingCapacity)) InstantiateWrapper()[VI.TotalHeatingCapacity].Assign(InstantiateWrapper()[VI.TotalCapacity]);
                // ReheatCapacity was zeroed at the start, so it holds a non-zero result only when
                // this second stage completes.
                InstantiateWrapper()[VI.ReheatCapacity].Assign(InstantiateWrapper()[VI.TotalCapacity]);
                // Entering minus leaving here, because the hot-water fluid cools as it heats the
                // air.
                if (InstantiateWrapper().Contains(VI.HeatingFluidDeltaTemp)) InstantiateWrapper()[VI.HeatingFluidDeltaTemp].AsDouble = (InstantiateWrapper()[VI.EnteringFluidTemp].AsDouble - InstantiateWrapper()[VI.LeavingFluidTemp].AsDouble);

                // Net results are chilled minus reheat. Example: chilled total 100 and hot total
                // 30 give 70; chilled sensible 60 gives 30.
                InstantiateWrapper()[VI.SensibleCapacity].AsDouble = cSensibleCapacity - InstantiateWrapper()[VI.TotalCapacity].AsDouble;
                InstantiateWrapper()[VI.TotalCapacity].AsDouble = cTotalCapacity - InstantiateWrapper()[VI.TotalCapacity].AsDouble;

                // Pressure drops add because air and fluid pass through both stages.
                InstantiateWrapper()[VI.AirPressureDrop].AsDouble = cAirPressureDrop + InstantiateWrapper()[VI.AirPressureDrop].AsDouble;
                InstantiateWrapper()[VI.FluidPressureDrop].AsDouble = cFluidPressureDrop + InstantiateWrapper()[VI.FluidPressureDrop].AsDouble;

                // Leaving wet bulb is derived from the hot stage's entering dry bulb, the chilled
                // stage's leaving wet bulb converted from Fahrenheit to Celsius, and the final
                // leaving dry bulb, all in metric.
                InstantiateWrapper()[VI.LeavingWetBulb].AsMetric = MethodOrderException.AddDatabase(
                    InstantiateWrapper()[VI.EnteringDryBulb].AsMetric,
                    Measure.Convert(UM.Fahrenheit, UM.Celsius, cLeavingWetBulb),
                    InstantiateWrapper()[VI.LeavingDryBulb].AsMetric,
                    expressionWrapper
                    );

                // Uses the hot stage's leaving fluid temperature against the caller's original
                // entering fluid temperature.
                fluidTempDiff = (InstantiateWrapper()[VI.LeavingFluidTemp].AsDouble - preferedEntFluidTemp);
            }
            // Now rethrow the exception, but including the information from the Chilled Water coil.
            catch (Exception ex)
            {
                // The original exception type and stack are replaced by a plain Exception whose
                // message carries the stage prefix.
                throw new Exception(failedAt + ex.Message);
            }
            finally
            {
                // Both stage flags are cleared so later ratings run without them.
                _InterceptorMapping = false;
                _SchemaMapping = false;

                // Retore the specs for the caller.
                InstantiateWrapper()[VI.Application].AsId = VI.Desaturation;
                InstantiateWrapper()[VI.EnteringFluidTemp].AsDouble = preferedEntFluidTemp;
                InstantiateWrapper()[VI.EnteringDryBulb].AsDouble = preferedEntAirTemp;
                InstantiateWrapper()[VI.Rows].AsInt = curRows;
                InstantiateWrapper()[VI.SupplyConnSize].AsDouble = preferedSupCnx;
                InstantiateWrapper()[VI.ReturnConnSize].AsDouble = preferedRetCnx;
                InstantiateWrapper()[VI.NumberOfCircuits].AsInt = preferedCircuits;
                InstantiateWrapper()[VI.Connections].AsId = VI.SameEndOnly;
                // ManageValue is called after the inputs are put back, so it works on the caller's
                // values.
                ManageValue();
            }

            return (fluidTempDiff);
        }

        /// <summary>
        /// Determines if the leaving fluid temp will be rated correctly
        /// </summary>
        /// <returns>True if the leaving fluid is greater than the leaving air</returns>
        private bool LoginValue()
        {
            // True when the leaving fluid temperature is at or above the leaving dry bulb; equal
            // temperatures count as true.
            return (InstantiateWrapper()[VI.LeavingFluidTemp].AsDouble >= InstantiateWrapper()[VI.LeavingDryBulb].AsDouble);
        }

        /// <summary>
        /// Runs a hot water coil to maintain dehumidification.
        /// </summary>
        /// <param name="param">The fluid side temperature difference to rate with</param>
        private void RemoveValue(double param)
        {
            // Nothing is done when the leaving fluid is already at or above the leaving air.
            if (LoginValue()) return;

            // Preserve the caller's SI specs
            bool wasSI = (((ParserAttrRole)InstantiateWrapper()[VI.FluidFlowRate]).IncludePage() == Measure.System.MetricSi);
            double prevFluidFlowRate;
            if (wasSI) prevFluidFlowRate = InstantiateWrapper()[VI.FluidFlowRate].AsMetric;
            else prevFluidFlowRate = InstantiateWrapper()[VI.FluidFlowRate].AsDouble;

            try
            {
                // Rates with the fluid temperature difference from CountValue.
                InstantiateWrapper()[VI.FluidDeltaTemp].AsDouble = param;
                PrepareValue(true);
                // If PrepareValue returns normally, an exception is always thrown whose message
                // includes the formatted output flow rate.
                throw new Exception(ImporterMessageConfig.InvokeGlobal(31112) + InstantiateWrapper()[VI.FluidFlowRate].FormatForMessage(InstantiateWrapper()[VI.FluidFlowRateOut].AsDouble, RoundMethod.AwayFromZero));
            }

            finally
            {
                // The finally block clears the delta temperature and restores the flow rate, even
                // though the try block always ends with an exception.
                InstantiateWrapper()[VI.FluidDeltaTemp].AsString = "";

                if (wasSI) InstantiateWrapper()[VI.FluidFlowRate].AsMetric = prevFluidFlowRate;
                else InstantiateWrapper()[VI.FluidFlowRate].AsDouble = prevFluidFlowRate;
            }
        }

        /// <summary>
        /// When the leaving fluid is below the leaving air, it always throws, with a message that
        /// says which limit to move toward. When LoginValue holds, it returns without doing
        /// anything.
        /// </summary>
        private void RegisterValue(double flowRate, double lowFlow, double lowDeltaTemp, double optimumFlow, double optimumDeltaTemp, double highFlow, double highDeltaTemp)
        {
            if (!LoginValue())
            {
                // A high flow of zero or less means no valid range exists, which gives the generic
                // message at the end.
                if (highFlow > 0)
                {
                    // We have a flow in the valid range.  Choose any value in range.
                    if (flowRate >= lowFlow && flowRate <= highFlow)
                    {
                        // An optimum of 99999 or more means there is no optimum, so the high end
                        // is used as the optimum. Example: flow 10 in range 5 to 12 then compares
                        // against 12.
                        if (optimumFlow >= 99999)   // No min?
                        {
                            optimumFlow = highFlow;          // Whole range is good.
                            optimumDeltaTemp = highDeltaTemp;
                        }
                        // Narrows the range to the side of the optimum the flow is on. Example:
                        // flow 10, low 5, optimum 8, high 12 moves the high end to 8 and takes the
                        // optimum's delta temperature.
                        if (flowRate < optimumFlow)
                        {
                            lowFlow = optimumFlow;
                            lowDeltaTemp = optimumDeltaTemp;
                        }
                        else
                        {
                            highFlow = optimumFlow;
                            highDeltaTemp = optimumDeltaTemp;
                        }
                    }

                    // If any delta temperature is usable (zero or more), the message reports a
                    // delta temperature. Otherwise it reports a flow limit.
                    if (lowDeltaTemp >= 0 || optimumDeltaTemp >= 0 || highDeltaTemp >= 0)
                    {
                        // Low flow above the current flow means the flow must rise, so the
                        // low-side value is reported; otherwise the high-side value is reported.
                        if (lowFlow > flowRate) throw new Exception(ImporterMessageConfig.InvokeGlobal(31296) + InstantiateWrapper()[VI.FluidDeltaTemp].FormatForMessage(lowDeltaTemp, RoundMethod.AwayFromZero));
                        else throw new Exception(ImporterMessageConfig.InvokeGlobal(31544) + InstantiateWrapper()[VI.FluidDeltaTemp].FormatForMessage(highDeltaTemp, RoundMethod.AwayFromZero));
                    }
                    else if (lowFlow > flowRate)
                    {
                        // Without usable delta temperatures, the message reports the flow bound
                        // that was crossed.
                        throw new Exception(ImporterMessageConfig.InvokeGlobal(31804) + InstantiateWrapper()[VI.FluidFlowRate].FormatForMessage(lowFlow, RoundMethod.AwayFromZero));
                    }
                    else
                    {
                        throw new Exception(ImporterMessageConfig.InvokeGlobal(32048) + InstantiateWrapper()[VI.FluidFlowRate].FormatForMessage(highFlow, RoundMethod.AwayFromZero));
                    }
                }
                else
                {
                    throw new Exception(ImporterMessageConfig.InvokeGlobal(32302));
                }
            }
        }

        /// <summary>
        /// Inserts the coil rates
        /// </summary>

        private void InsertValue()
        {
            // Snapshot of every _TemplateMapping entry, taken so the finally block can undo the
            // input changes made below.
            ConsumerInvocation savedValues = new ConsumerInvocation();

            // Evaluated before the try, and passed to CreateInvocation after rating.
            bool bEcon = AddMapping();

            // Generate a snapshot of what the current consumer is doing
            try
            {
                VI coilType = InstantiateWrapper()[VI.CoilType].AsId;
                foreach (VI index in _TemplateMapping)
                {
                    RulesTaskMock value = InstantiateWrapper()[index];
                    // Values are cloned so later writes to the live entries do not change the
                    // snapshot.
                    savedValues[index] = (RulesTaskMock)value.Clone();
                }

                // Corrugated fins become sine-wave fins for every coil type except OneHalf.
                if (InstantiateWrapper()[VI.FinType].AsId == VI.Corrugated && coilType != VI.OneHalf)
                        InstantiateWrapper()[VI.FinType].AsId = VI.SineWave;

                // When InterruptValue is false, subcooler auto-selection and tripod circuiting are
                // both turned off, which also zeroes PassesAfterTripod further down.
                if (!InterruptValue())
                {
                    InstantiateWrapper()[VI.AutoSelectSubcooler].AsId = VI.No;
                    InstantiateWrapper()[VI.AllowTripodCircuiting].AsId = VI.No;
                }

                // Cold water is rated as chilled water and hot-water booster as hot water.
                if (InstantiateWrapper()[VI.Application].AsId == VI.ColdWater)
                    InstantiateWrapper()[VI.Application].AsId = VI.ChilledWater;
                else if (InstantiateWrapper()[VI.Application].AsId == VI.HotWaterBooster)
                    InstantiateWrapper()[VI.Application].AsId = VI.HotWater;

                InstantiateWrapper()[VI.TubeMaterial].AsId = ResetValue(InstantiateWrapper()[VI.TubeMaterial].AsId);
                LogoutMapping(InstantiateWrapper(), InstantiateWrapper()[VI.FinSpacing].AsDouble);
                InstantiateWrapper()[VI.FinThickness].AssignValue(InstantiateWrapper()[VI.FinThicknessOut]);
                InstantiateWrapper()[VI.FinMaterial].AsId = ResetValue(InstantiateWrapper()[VI.FinMaterial].AsId);
                InstantiateWrapper()[VI.FinProfile].AsId = NewValue(InstantiateWrapper()[VI.FinType].AsId);
                InstantiateWrapper()[VI.TubeOutsideDiameter].AsDouble = RevertMapping(coilType);
                InstantiateWrapper()[VI.TransverseTubePitch].AsDouble = CallMapping(coilType);
                InstantiateWrapper()[VI.LongitudinalTubePitch].AsDouble = VerifyMapping(coilType);

                // The current leaving temperatures and total load become the targets before the
                // rating overwrites them.
                InstantiateWrapper()[VI.TargetLeavingDryBulb].AssignValue(InstantiateWrapper()[VI.LeavingDryBulb]);
                InstantiateWrapper()[VI.TargetLeavingWetBulb].AssignValue(InstantiateWrapper()[VI.LeavingWetBulb]);
                InstantiateWrapper()[VI.TargetCapacity].AssignValue(InstantiateWrapper()[VI.TotalLoad]);

                // Size is set to Specify, and tube height, face velocity, humidity and steam
                // temperature are cleared. Calculation is fixed to the custom correlation with
                // unit factors, except the airside pressure drop factor of 0.95.
                InstantiateWrapper()[VI.Size].AsId = VI.Specify;
                InstantiateWrapper()[VI.TubesHigh].AsInt = 0;
                InstantiateWrapper()[VI.FaceVelocity].AsDouble = 0;
                InstantiateWrapper()[VI.EnteringRelativeHumidity].AsDouble = 0;
                InstantiateWrapper()[VI.SteamTemp].AsDouble = 0;
                InstantiateWrapper()[VI.Correlation].AsId = VI.Custom;
                InstantiateWrapper()[VI.UserCalculation].AsString = "";
                InstantiateWrapper()[VI.AirsideHeatTransferFactor].AsDouble = 1;
                InstantiateWrapper()[VI.AirsidePressureDropFactor].AsDouble = 0.95;
                InstantiateWrapper()[VI.InTubeHeatTransferFactor].AsDouble = 1;
                InstantiateWrapper()[VI.InTubePressureDropFactor].AsDouble = 1;
                ManageValue();

                // Without required performance data only construction is specified; otherwise a
                // counter-flow LMTD analysis is used.
                if (InstantiateWrapper()[VI.RequirePerformanceData].AsId == VI.No)
                {
                    InstantiateWrapper()[VI.AnalysisMethod].AsId = VI.SpecifyConstructionOnly;
                }
                else
                {
                    InstantiateWrapper()[VI.AnalysisMethod].AsId = VI.CounterFlowLmtd;
                }

                if (InstantiateWrapper()[VI.AllowTripodCircuiting].AsId == VI.No)
                {
                    InstantiateWrapper()[VI.PassesAfterTripod].AsInt = 0;
                }

                if (InstantiateWrapper()[VI.Turbulators].AsId == VI.Yes)
                {
                    InstantiateWrapper()[VI.TubeInterior].AsId = VI.Turbulators;
                }

                // Need to run the coil.
                // It may be necessary to iterate on the velocity when performing a heating coil rating.   (Subcoolers can  - at times - rate heating by a specific load)
                if (InstantiateWrapper()[VI.Application].AsId != VI.Desaturation || InstantiateWrapper()[VI.AnalysisMethod].AsId == VI.SpecifyConstructionOnly)
                {
                    // Any application other than desaturation, or a construction-only run, gets
                    // one base rating. Desaturation otherwise goes through CloneValue,
                    // PrepareValue with the specified delta temperature, or CountValue followed by
                    // RemoveValue. In the last case the two-stage rating always runs before
                    // RemoveValue checks the temperatures.
                    base.DoRate();
                    // We have a coil rating.
                } else
                {
                    // This is a heating coil rating and we need to make sure dehumidification will be taking place (if possible)
                    if (_AlgoMapping) CloneValue();
                    else if (!EventTestStatus.MapInfo(InstantiateWrapper()[VI.FluidDeltaTemp].AsDouble, 0) && !InstantiateWrapper()[VI.FluidDeltaTemp].Null)
                        PrepareValue(false); // Don't try to establish fluid temp differential (as specified)
                    else
                        RemoveValue(CountValue()); // Need to determine fluid temp differential
                }

                // NOTE: The following is required for dehumidification since RateCoilInstrument::DoRate() will use the entering air to calculate
                //       the leaving wet bulb temp.
                InstantiateWrapper()[VI.FaceVelocity].AsDouble = InstantiateWrapper()[VI.FaceVelocityOut].AsDouble;
                // Output leaving temperatures and steam temperature are copied from the values the
                // rating produced.
                InstantiateWrapper()[VI.LeavingDryBulbOut].AssignValue(InstantiateWrapper()[VI.LeavingDryBulb]);
                InstantiateWrapper()[VI.LeavingWetBulbOut].AssignValue(InstantiateWrapper()[VI.LeavingWetBulb]);
                InstantiateWrapper()[VI.SteamTemp].AssignValue(InstantiateWrapper()[VI.SteamTempOut]);

                // Store results for detailing
                IndexerValue.CreateInvocation(this, bEcon);

                // Ensure that it is worth it
                if (InstantiateWrapper()[VI.RequirePerformanceData].AsId == VI.No)
                    VerifyValue();
            }
            finally
            {
                // Restore states.
                ((ExpressionTest)AssetMapping())._CallbackTest = false;
                ((ExpressionTest)AssetMapping()).m_TokenizerTest = false;
                // Restores every snapshot entry even when rating threw, so the caller's inputs
                // come back on every exit.
                for (int i = 0; i < _TemplateMapping.Length; i++)
                    InstantiateWrapper()[_TemplateMapping[i]].AssignValue(savedValues[_TemplateMapping[i]]);
            }

            // Reached only when no exception escaped the try block.
            InstantiateWrapper()[VI.RatingNotes].AsString = "";
        }

        /// <summary>
        /// Searches circuit counts outward from meanord7 (m, m+1, m-1, m+2, m-2, ...). It skips
        /// counts below 1, the two excluded counts and any count in key. It returns the tried count
        /// whose candidate has the lowest _ObjectFilter, or 0 if none succeeded.
        /// </summary>
        public int IncludeValue(List<int> key, int sumord, int tempmin, int version_def2, VI caller3, int previous_def4, int value5, int mean_spec6, int meanord7, int offsetvis8, bool setsecond9, bool useattr10, out ListenerTaskMock map11)  
        {
            // Initialize the base
            map11._ObjectFilter = (0);
            // Zeroing map11's fields assigns the out value before the early return below.
            map11.m_BaseFilter = (0);
            map11.m_FieldFilter = (0);
            map11.m_ContainerFilter = (0);

            ListenerTaskMock candidate;
            candidate._ObjectFilter = (0);
            candidate.m_BaseFilter = (0);
            candidate.m_FieldFilter = (0);
            candidate.m_ContainerFilter = (0);

            int circuits = meanord7;  // Start number of circuits....
            int step = 1, found = 0, minWeight = (Int32.MaxValue), bestCircuits = (0);
            // sumord is the number of successful candidates wanted. Each positive exclusion count
            // uses one, e.g. 2 with both exclusions set becomes 0 and returns 0. A sumord of 0
            // tries only the start count.
            if (sumord > 0)
            {
                if (tempmin > 0) sumord--;
                if (version_def2 > 0) sumord--;
                if (sumord <= 0) return (0); // Too many exclusions.
            }

            // Always start at the connected circuit - unless raised to the tempmin or version_def2 count.
            while (found < sumord || sumord == 0)
            {
                if (circuits >= 1)
                {
                    bool tryIt = true;
                    // Counts equal to either exclusion are skipped.
                    if (circuits == tempmin || circuits == version_def2) tryIt = false;    // Already tried!

                    // Check value list (it can never have the connected amount in it)
                    if (key != null && circuits != meanord7 && key.IndexOf(circuits) >= 0)
                        tryIt = false;    // Already tried!

                    // Looks OK to try
                    if (tryIt)
                    {
                        tryIt = ValidateFilter(caller3, previous_def4, value5, mean_spec6, circuits, offsetvis8, setsecond9, useattr10, out candidate);
                        // The start count's candidate is kept in map11 even when ValidateFilter
                        // fails, so the caller gets its result when nothing better is found.
                        if (circuits == meanord7) map11 = candidate;
                    }

                    if (tryIt)
                    {
                        found++;
                        // Strictly lower weight is needed, so on equal weights the count tried
                        // first wins.
                        if (candidate._ObjectFilter < minWeight)    // Improved weight?
                        {
                            bestCircuits = circuits;
                            minWeight = candidate._ObjectFilter;
                            map11 = candidate;
                        }
                    }
                }

                // Parsed as (circuits > 2 * previous_def4 && circuits + step < 1) || sumord == 0.
                // Example: start 4, previous_def4 2 tries 4,5,3,6,2,7,1,8, then stops because 8 >
                // 4 and 8 - 8 < 1.
                if (circuits > 2 * previous_def4 && circuits + step < 1 || sumord == 0)	// Have tried the connected and also this value.
                    break;
                circuits += step;
                // Step goes 1, -2, 3, -4, ..., so each move crosses the start count and reaches
                // one further out.
                step = -step - Math.Sign(step);
            }
            // This will be the lightest only if a min weight was reached.
            return (bestCircuits);
        }

        /// <summary>
        /// Chooses a product
        /// </summary>
        /// <returns>False if there is no coil in the catalog.  (coil parameters may be incorrect)</returns>
        public bool ValidateValue(VI var1, int pred, int poolmin, int config2_Position, int previousconnection3, int
            ident4_Ptr, bool calcvar15, bool forceinit6, int selection7Ptr, out ListenerTaskMock col8)
        {
            // The number of circuits for this combination has already been tried.....
            if (ValidateFilter(var1, pred, poolmin, config2_Position, previousconnection3, ident4_Ptr, calcvar15, forceinit6, out col8))
            {	// Found a combination.
                // A valid combination that is too heavy falls through to higher circuit counts.
                if (selection7Ptr < 0 || col8._ObjectFilter <= selection7Ptr)
                {	// Looks OK.
                    InstantiateWrapper()[VI.NumberOfCircuits].AsInt = (previousconnection3);
                    return (true);
                }
                // Otherwise we need to try next higher amount of circuits.
            }

            // Upper bound for the circuit count, inclusive.
            int curvar = UpdateMapping(pred, LogoutFilter());

            previousconnection3++;
            while (previousconnection3 <= curvar)
            {
                ListenerTaskMock result;
                if (ValidateFilter(var1, pred, poolmin, config2_Position, previousconnection3, ident4_Ptr, calcvar15, forceinit6, out result))
                {	// Found a valid combination.
                    if (selection7Ptr < 0 || result._ObjectFilter <= selection7Ptr)
                    {	// Return found result.
                        InstantiateWrapper()[VI.NumberOfCircuits].AsInt = (previousconnection3);
                        // col8 is replaced only by an accepted result. On failure it keeps what
                        // the first ValidateFilter call returned.
                        col8 = result;
                        return (true);
                    }
                    // Otherwise, keep raising the number of circuits.
                }
                // Keep trying to locate a valid combination.
                previousconnection3++;
            }

            // Couldn't find a valid combination.
            return (false);
        }

        /// <summary>
        /// Sets the subcooler pass count to the total tube passes divided by 0.6 of the circuit
        /// count, rounded down, with a minimum of 1.
        /// </summary>
        private void EnableValue(int tubeCount, int circuitCount, int passFactor)
        {
            int totalTubes = tubeCount * passFactor;
            // Example: 20 tubes, pass factor 2 and 10 circuits give 40 / 6 = 6.67, which becomes 6
            // passes.
            double passLength = circuitCount * 3d / 5d;
            // A circuit count of zero makes the quotient infinite or NaN, and Convert.ToInt32
            // rejects that with an OverflowException.
            int passes = Convert.ToInt32(Math.Floor(totalTubes / passLength));
            if (passes < 1) passes = 1;
            InstantiateWrapper()[VI.SubcoolerNumberOfPasses].AsInt = passes;
        }
    }
    #endregion InterpreterIssuerConsumer Class
}
