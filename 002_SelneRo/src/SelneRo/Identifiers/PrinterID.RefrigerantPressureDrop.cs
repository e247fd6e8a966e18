/*
 * Works out refrigerant-side pressure drops for a coil, picks a row and fin-spacing pair, sizes
 * subcooler passes and checks results against targets. Inputs and outputs are values looked up by
 * VI key through InstantiateWrapper(), plus instance fields shared with the other parts of
 * PrinterID. SortFilter splits the tubes into superheat, two-phase and subcool zones, sums drops
 * from worker calls and stores the totals in fields. RateFilter walks the row and fin-spacing
 * arrays, testing each pair through SelectFilter and StopFilter. ReflectFilter uses RestartFilter
 * and PrintFilter to settle on a pass count whose leftover tubes are acceptable.
 */
namespace SelneRo.Identifiers
{
    using CoilSelectorAssembly.Configurations;
    using CoilSelectorAssembly.Consumers;
    using CoilSelectorAssembly.Mocks;
    using CoilSelectorAssembly.Resolver;
    using CoilSelectorAssembly.Rules;
    using SelneRo.Candidates;
    using SelneRo.Dispatcher;
    using SelneRo.Listeners;
    using SelneRo.Maps;
    using SelneRo.Roles;
    using SelneRo.Select.Values;
    using SelneRo.Serialization;
    using SelneRo.States;
    using System;
    using System.Collections.Generic;
    using SelneRo.Select.General;
    using PelmeBex.Select.General;

    public partial class PrinterID : QueueInvocationCandidate
    {
        /// <summary>
        /// Returns 0 unless VerifyFilter() holds (Application is Condenser); only then is the
        /// PassesAfterTripod value read.
        /// </summary>
        protected int CalculateFilter()
        {
            if (!VerifyFilter())
            {
                return 0;
            }
             
            return InstantiateWrapper()[VI.PassesAfterTripod].AsInt;
        }

        /// <summary>
        /// Table of inch depths indexed by m_ConnectionFilter from 1 to 12, with slot 0 never
        /// reached. The float literals such as 7.5f and 12.5f are exact in float, so widening them
        /// to double changes nothing. Example: m_ConnectionFilter 4 picks 7.5 inches, which is
        /// converted to millimetres. Any value outside 1..12 throws.
        /// </summary>
        protected virtual double GetDefaultCasingDepth()
        {
            double[] a = new double[] { 0.0, 5, 5, 6, 7.5f, 8.5f, 10, 12.5f, 12.5f, 15, 15, 18, 18 };
            if ((m_ConnectionFilter >= 1) && (m_ConnectionFilter <= 12))
            {
                return Measure.Convert(UM.Inches, UM.MilliMeters, a[m_ConnectionFilter]);
            }
         
            throw new Exception(ImporterMessageConfig.InvokeGlobal(20436));
        }

        /// <summary>
        /// Converts m_ComparatorWrapper from millimetres to inches and buckets it at 48, 96 and 144
        /// inches, returning 0, 1 or 2. Anything above 144 returns 4, so 3 is never produced.
        /// Example: 2540 mm is 100 inches, which returns 2.
        /// </summary>
        private int ExcludeFilter()
        {
            double num = Measure.Convert(UM.MilliMeters, UM.Inches, m_ComparatorWrapper);
            if (num <= 48.0)
            {
                return 0;
            }
            if (num <= 96.0)
            {
                return 1;
            }
            if (num <= 144.0)
            {
                return 2;
            }
            return 4;
        }

        /// <summary>
        /// Picks the row count at position b_counter and the fin spacing at index_v2 and hands both
        /// to CompareFilter. An index outside either array throws IndexOutOfRangeException.
        /// </summary>
        private bool SelectFilter(int[] setup, int b_counter, double[] c, int index_v2,
            bool hasinit3, out String selection4)
        {
            return CompareFilter(hasinit3, setup[b_counter], c[index_v2], out selection4);
        }

        /// <summary>
        /// True when ComputeWrapper() holds, when AirPressureDropLimit is 0.0, or when that limit
        /// is at least _Decorator converted from pascals to inches of water. Because of
        /// short-circuiting, the conversion and LoginTest run only when the first two tests fail.
        /// The LoginTest message is discarded.
        /// </summary>
        private bool StopFilter()
        {
            String str;
            return ComputeWrapper() ||
                (InstantiateWrapper()[VI.AirPressureDropLimit].AsDouble == 0.0 ||
                InstantiateWrapper()[VI.AirPressureDropLimit].LoginTest(CompareOp.Ge,
                Measure.Convert(UM.Pascals, UM.InchesWater, _Decorator), out str));
        }

        /// <summary>
        /// Chooses the row and fin-spacing pair used for the design and throws with the last
        /// failure message if no pair passes. Both selection lists are built through
        /// DefineSpecification before they are read. The fin spacings can be narrowed by
        /// FinSpacingLimit. Phase one finds a starting row. Phase two scans spacings for that row
        /// and moves to further rows only in the cases described below.
        /// </summary>
        private void RateFilter()
        {
            ((MethodTestStatus)InstantiateWrapper()[VI.SelectionFinSpacings]).DefineSpecification();
            ((MethodTestStatus)InstantiateWrapper()[VI.SelectionRows]).DefineSpecification();
            String str;
            String str2;
            bool flag;
            int num;
            double[] source = ((MethodTestStatus)InstantiateWrapper()[VI.SelectionFinSpacings]).InterruptSpecification();
            if (InstantiateWrapper()[VI.FinSpacingLimit].AsMetric != 0.0)
            {
                // A FinSpacingLimit of 0.0 means no filtering. Otherwise only spacings that
                // SelectException keeps under CompareOp.Ge remain, and this can leave the array
                // empty.
                source = SerializerWrapperMap.SelectException(InstantiateWrapper()[VI.FinSpacingLimit].AsMetric, CompareOp.Ge, source);
            }
            int[] invokeSpecification = ((MethodTestStatus)InstantiateWrapper()[VI.SelectionRows]).InvokeSpecification();
            if ((source.Length == 0) || (invokeSpecification.Length == 0))
            {
                throw new Exception(ImporterMessageConfig.InvokeGlobal(20484));
            }
            // flag3 allows phase two to move on to later rows after a full scan of spacings
            // without a pass. It is set by VisitWrapper(), or by CancelFilter() together with a
            // FluidDeltaTemp that is set and not matched to 0.0 by MapInfo.
            bool flag3 = VisitWrapper() ||
                (CancelFilter() && (!EventTestStatus.MapInfo(InstantiateWrapper()[VI.FluidDeltaTemp].AsDouble, 0.0) &&
                 !InstantiateWrapper()[VI.FluidDeltaTemp].Null));
            int index;
            // Phase one sets _Publisher only when flag3 holds and clears it in finally, so the
            // flag is reset even if CompareFilter throws.
            try
            {
                if (flag3)
                {
                    _Publisher = true;
                }
                // Starts at -1 because the do-while increments before testing. Each row is tried
                // with the last fin spacing, and the loop stops at the first row that passes or at
                // the last row. Example: rows {4,6,8} where only 6 passes gives num = 1. When none
                // pass, num ends at 2.
                num = -1;
                index = source.Length - 1;
                do
                {
                    num++;
                }
                while (!SelectFilter(invokeSpecification, num, source, index, false, out str) &&
                    (num != (invokeSpecification.Length - 1)));
            }
            finally
            {
                _Publisher = false;
            }
            // Phase two starts from the chosen row and steps through the spacings from index 0.
            index = 0;
            bool flag4 = false;
            int num3 = 0;
            do
            {
                flag = SelectFilter(invokeSpecification, num, source, index, false, out str);
                // A pair that passes CompareFilter but fails the air pressure drop check in
                // StopFilter counts as a failure. flag4 records this case and str receives the
                // matching message.
                if (flag && !StopFilter())
                {
                    flag = false;
                    flag4 = true;
                    str = ImporterMessageConfig.InvokeGlobal(20774);
                }
                if (flag)
                {
                    break;
                }
                // After the last spacing of a row, the scan stops unless flag3 or flag4 asks for
                // more rows.
                if (index == (source.Length - 1))
                {
                    if (!flag3 && !flag4)
                    {
                        break;
                    }
                    // Each row exhausted by air pressure drop failures increments num3. The scan
                    // gives up on the third one, because the test is num3 > 2.
                    if (flag4)
                    {
                        num3++;
                        if (num3 > 2)
                        {
                            break;
                        }
                    }
                    else
                    {
                        // In the flag3 case, the scan stops when RegisterFilter accepts the
                        // current row and CompareFilter still fails with hasinit3 set to true on
                        // the last spacing.
                        int id = GetTubesHighInput() - LogoutFilter();
                        VI @if = InstantiateWrapper()[VI.Application].AsId;
                        int @in = invokeSpecification[num];
                        VI is4 = InstantiateWrapper()[VI.Connections].AsId;
                        if (RegisterFilter(id, @if, @in, ValueId.InArray(is4, new VI[] { VI.SameEndOnly, VI.SameEnd }),
                            InstantiateWrapper()[VI.Connections].AsId == VI.OppositeEnd, 2.0) &&
                            !SelectFilter(invokeSpecification, num, source, index, true, out str2))
                        {
                            break;
                        }
                    }
                    // Moves to the next row, restarts the spacings at 0 and clears the air-limit
                    // marker for that row.
                    index = 0;
                    num++;
                    flag4 = false;
                }
                else
                {
                    index++;
                }
            }
            while (num < invokeSpecification.Length);
            // flag holds the result of the last pair tested, so reaching this point without a pass
            // throws, with str placed between two message fragments.
            if (!flag)
            {
                throw new Exception(ImporterMessageConfig.InvokeGlobal(20898) + str +
                    ImporterMessageConfig.InvokeGlobal(21000));
            }
        }

        /// <summary>
        /// Compares the computed value cfg with the target held in comp using the operator task.
        /// The check passes outright when either value equals RulesTaskMock.ConnectTest(). On
        /// failure, config2 holds a message built from the target name, the formatted computed
        /// value, the operator text and the formatted target. On success it stays empty.
        /// </summary>
        private bool MapFilter(CompareOp task, double cfg, RulesTaskMock comp,
            out String config2)
        {
            config2 = "";
            double asDouble = comp.AsDouble;
            bool flag = ((asDouble == RulesTaskMock.ConnectTest()) || (cfg == RulesTaskMock.ConnectTest())) ||
                EventTestStatus.ConnectInfo(cfg, asDouble, task, 0.0);
            if (!flag)
            {
                config2 = string.Format(ImporterMessageConfig.InvokeGlobal(21052), new object[] {
                    comp.Name,
                    comp.FormatForMessage(cfg, RoundMethod.AwayFromZero),
                    EventTestStatus.FillInfo(task),
                    comp.FormatForMessage(asDouble, RoundMethod.AwayFromZero)
                });
            }
            return flag;
        }

        /// <summary>
        /// Checks leaving dry bulb, leaving wet bulb (only when SortWrapper() holds) and total
        /// capacity against whichever targets are set, and skips every check when ComputeWrapper()
        /// holds. The &amp;&amp; short-circuit stops MapFilter calls after the first failure, so
        /// def keeps the first failure message.
        /// </summary>
        private bool InvokeFilter(out String def)
        {
            bool flag = true;
            def = "";
            if (ComputeWrapper())
            {
                return flag;
            }
            CompareOp @is = CompareOp.Ge;
            // Temperature targets are minimums by default and become maximums when SortWrapper()
            // holds. The capacity check always uses Ge.
            if (SortWrapper())
            {
                @is = CompareOp.Le;
            }
            if (!InstantiateWrapper()[VI.TargetLeavingDryBulb].Null)
            {
                flag = flag && MapFilter(@is, InstantiateWrapper()[VI.LeavingDryBulb].AsDouble,
                    InstantiateWrapper()[VI.TargetLeavingDryBulb], out def);
            }
            if (SortWrapper() && !InstantiateWrapper()[VI.TargetLeavingWetBulb].Null)
            {
                flag = flag && MapFilter(@is, InstantiateWrapper()[VI.LeavingWetBulb].AsDouble,
                    InstantiateWrapper()[VI.TargetLeavingWetBulb], out def);
            }
            // The capacity target is checked only when a Correlation other than Unknown is set.
            if (!InstantiateWrapper()[VI.TargetCapacity].Null && (InstantiateWrapper()[VI.Correlation].AsId != VI.Unknown))
            {
                flag = flag && MapFilter(CompareOp.Ge, InstantiateWrapper()[VI.TotalCapacity].AsDouble,
                    InstantiateWrapper()[VI.TargetCapacity], out def);
            }
            return flag;
        }

        /// <summary>
        /// Builds a new set on each call that holds only HXT, the one type MakeReport accepts.
        /// </summary>
        public override HashSet<SQMLaunchType> GetReports()
        {
            HashSet<SQMLaunchType> set = new HashSet<SQMLaunchType>();
            set.Add(SQMLaunchType.HXT);
            return set;
        }

        /// <summary>
        /// Any report type other than HXT throws. For HXT, only caller is passed on to
        /// MakeItemSummaryReport.
        /// </summary>
        public override void MakeReport(SQMLaunchType last, MapperIssuerRule caller,
            int tag_Low, int result2_Y)
        {
            SQMLaunchType type = last;
            if (type != SQMLaunchType.HXT)
            {
                throw new Exception(ImporterMessageConfig.InvokeGlobal(21198));
            }
            MakeItemSummaryReport(caller);
        }

        /// <summary>
        /// Virtual, so derived classes can change the limit of 50.
        /// </summary>
        protected virtual int GetMaxLoopCount()
        {
            return 50;
        }

        public override string ReportProductName()
        {
            return ImporterMessageConfig.InvokeGlobal(21252);
        }

        /// <summary>
        /// Rescales m_ProcessWrapper from the old base m_ClassWrapper to the new base
        /// m_UtilsWrapper. The old ratio is saved in exporterFilter first. The order matters:
        /// m_ClassWrapper is overwritten last because both earlier lines divide by its old value.
        /// Example: process 10, class 5, utils 8 gives exporterFilter 2, process 16 and class 8. A
        /// zero m_ClassWrapper gives infinity or NaN, since the division is in double.
        /// </summary>
        private void InterruptFilter()
        {
            exporterFilter = m_ProcessWrapper / m_ClassWrapper;
            m_ProcessWrapper = m_ProcessWrapper * (m_UtilsWrapper / m_ClassWrapper);
            m_ClassWrapper = m_UtilsWrapper;
            // attrFilter changes only in these two cases and keeps its previous value otherwise.
            if (CancelFilter())
            {
                attrFilter = ((m_ValueFilter - _TaskFilter) + Math.Min(specificationFilter, identifierFilter));
            }
            else if (RevertWrapper())
            {
                attrFilter = m_ValueFilter;
            }
        }

        private void MoveFilter()
        {
            // _TaskFilter is the mean of specificationFilter and identifierFilter. It is the value
            // the four ConfigurationAttr lookups below are evaluated at.
            _TaskFilter = (specificationFilter + identifierFilter) / 2.0;
            // When VerifyWrapper() holds, the four lookup fields keep their previous values. The
            // first two results are multiplied by 1000 and the last two are stored as returned.
            if (!VerifyWrapper())
            {
                _RuleWrapper = ConfigurationAttr.VerifyRepository(Observer.InsertWrapper(), m_Parser,
                    customerFilter, _TaskFilter, false) * 1000.0;
                _TemplateWrapper = ConfigurationAttr.ComputeRepository(Observer.InsertWrapper(), m_Parser,
                    customerFilter, _TaskFilter, false) * 1000.0;
                candidateWrapper = ConfigurationAttr.SortRepository(Observer.InsertWrapper(),
                    m_Parser, customerFilter, _TaskFilter, false);
                m_Property = ConfigurationAttr.InitRepository(Observer.InsertWrapper(), m_Parser,
                    customerFilter, _TaskFilter, false);
            }
        }

        protected virtual double GetRefHeatTransferMultiplier()
        {
            return m_StructFilter;
        }

        protected virtual double GetRefPressureDropMultiplier()
        {
            return _AuthenticationFilter;
        }

        /// <summary>
        /// Used in SortFilter to scale the friction part of each straight-tube result before it is
        /// added to the drop. The default 1.0 leaves it unchanged.
        /// </summary>
        protected virtual double GetRefStraightTubeFrictionPressureDropMultiplier()
        {
            return 1.0;
        }

        /// <summary>
        /// Used in SortFilter to scale the whole straight-tube drop, friction included, so an
        /// override changes friction through both multipliers.
        /// </summary>
        protected virtual double GetRefStraightTubePressureDropMultiplier()
        {
            return 1.0;
        }

        public bool DefineFilter()
        {
            return InstantiateWrapper()[VI.Application].AsId == VI.Condenser;
        }

        /// <summary>
        /// Total subcooler tubes (Rows times LogoutFilter()) rounded down to a whole multiple of
        /// SubcoolerNumberOfPassesOut, or 0 when either factor is 0. Example: 4 rows times 5 tubes
        /// gives 20, and with 3 passes out the result is (20 / 3) * 3 = 18.
        /// </summary>
        protected int CheckFilter()
        {
            if ((InstantiateWrapper()[VI.Rows].AsInt * LogoutFilter()) ==
                0)
            {
                return 0;
            }
            int num = InstantiateWrapper()[VI.SubcoolerNumberOfPassesOut].AsInt;
            if (num == 0)
            {
                return 0;
            }
            int num2 = ((InstantiateWrapper()[VI.Rows].AsInt * LogoutFilter()) / num) * num;
            return num2;
        }

        /// <summary>
        /// SubcoolerTubesInFace counts only for a Condenser. For any other application UpdateFilter
        /// turns it into 0.
        /// </summary>
        public int LogoutFilter()
        {
            return UpdateFilter(InstantiateWrapper()[VI.SubcoolerTubesInFace].AsInt);
        }

        public int UpdateFilter(int size_init)
        {
            if (!DefineFilter())
            {
                return 0;
            }
            return size_init;
        }

        /// <summary>
        /// True when the remainder of indexOf_caller divided by min_third is at least i_low.
        /// Example: 20 and 6 leave 2, which fails for i_low 3. A min_third of 0 throws
        /// DivideByZeroException.
        /// </summary>
        private bool RestartFilter(int i_low, int indexOf_caller, int min_third)
        {
            int num = indexOf_caller / min_third;
            int num2 = min_third * num;
            return ((indexOf_caller - num2) >= i_low);
        }

        /// <summary>
        /// Searches outward from res4 for a pass count whose remainder passes RestartFilter's test.
        /// With num 1 the offsets tried are +1, -1, +2, -2 and so on. With num 2 (Connections not
        /// Any) they are +2, -2, +4, -4, which keeps an even start even. res4 is ref, so the caller
        /// sees the last value tried even when the result is false.
        /// </summary>
        private bool PrintFilter(int index_init, int mean_pol, VI proc, int init2_end,
            int index_connection3, ref int res4)
        {
            int num = 1;
            if (proc != VI.Any)
            {
                num = 2;
            }
            bool flag = true;
            int step = num;
            while (true)
            {
                res4 += step;
                // Reverses the step and grows it by num. Example with num 2: step 2 becomes -4 and
                // then 6, moving res4 from s to s+2, s-2 and then s+4.
                step = -step - (Math.Sign(step) * num);
                if ((res4 >= init2_end) && (res4 <= index_connection3))
                {
                    // A value within [init2_end, index_connection3] returns true as soon as its
                    // remainder is below index_init.
                    flag = true;
                    if (!RestartFilter(index_init, mean_pol, res4))
                    {
                        return true;
                    }
                }
                else
                {
                    // Two values in a row outside the range mean the search has run past both
                    // ends, so it gives up.
                    if (!flag)
                    {
                        return false;
                    }
                    flag = false;
                }
            }
        }

        /// <summary>
        /// Sets the subcooler pass count and circuits from mean_ivk tubes per row and role_start
        /// rows. Counts are forced even unless Connections is Any. On an impossible layout it
        /// throws, or clears both values when insertdef2 is true. The zeroing on the error paths
        /// writes to InstantiateWrapper() or to spec depending on the branch, as each line shows.
        /// </summary>
        protected void ReflectFilter(ConsumerInvocation spec,
            int mean_ivk, int role_start, bool insertdef2)
        {
            if (role_start <= 0)
            {
                InstantiateWrapper()[VI.SubcoolerNumberOfPassesOut].AsInt = 0;
                InstantiateWrapper()[VI.SubcoolerCircuits].AsInt = 0;
            }
            else
            {
                VI @if = spec[VI.Connections].AsId;
                // @in is the total subcooler tubes and the upper bound on passes. num3 = max(1,
                // floor(mean_ivk / 2)) is the lower bound.
                int @in = mean_ivk * role_start;
                int num2 = spec[VI.SubcoolerNumberOfPasses].AsInt;
                if ((num2 % 2) == 1 && @if != VI.Any)
                {
                    num2++;
                }
                int num3 = Convert.ToInt32(Math.Max(1.0, Math.Floor((double)(((double)mean_ivk) / 2.0))));
                if ((num3 % 2) == 1 && @if != VI.Any)
                {
                    num3++;
                }
                int num4 = @in;
                if ((num4 % 2) == 1 && @if != VI.Any)
                {
                    num4--;
                }
                if (num3 > num4)
                {
                    if (!insertdef2)
                    {
                        throw new Exception(ImporterMessageConfig.InvokeGlobal(21264));
                    }
                    spec[VI.SubcoolerNumberOfPassesOut].AsInt = 0;
                    spec[VI.SubcoolerCircuits].AsInt = 0;
                }
                else
                {
                    // Clamps the requested passes into [num3, num4]. Example: mean_ivk 2,
                    // role_start 10 and 7 requested passes with Connections not Any give @in 20,
                    // num2 8, num3 2 and num4 20. Since 20 % 8 = 4 is at least 2, PrintFilter
                    // tries 10, which leaves 0, and stores 10 passes and 2 circuits.
                    num2 = Math.Max(num2, num3);
                    num2 = Math.Min(num2, num4);
                    if (RestartFilter(mean_ivk, @in, num2) && !PrintFilter(mean_ivk, @in, @if,
                        num3, num4, ref num2))
                    {
                        if (!insertdef2)
                        {
                            throw new Exception(ImporterMessageConfig.InvokeGlobal(21412));
                        }
                        InstantiateWrapper()[VI.SubcoolerNumberOfPassesOut].AsInt = 0;
                        InstantiateWrapper()[VI.SubcoolerCircuits].AsInt = 0;
                    }
                    else
                    {
                        spec[VI.SubcoolerNumberOfPassesOut].AsInt = num2;
                        // Integer division, so any leftover tubes below mean_ivk are dropped from
                        // the circuit count.
                        spec[VI.SubcoolerCircuits].AsInt = @in / num2;
                    }
                }            
            }
        }

        private void TestFilter()
        {
            double metric;
            // Uses m_Field when MapInfo matches the header diameter to 0.0. Otherwise FillFilter
            // derives the value from the diameter.
            double length = GetHeaderDiameter(BitsErrorCondition.Experimental);
            if (EventTestStatus.MapInfo(length, 0.0))
            {
                metric = m_Field;
            }
            else
            {
                metric = FillFilter(length, 1);
            }
            _DatabaseFilter = _ClientFilter / (candidateWrapper * metric);
        }

        /// <summary>
        /// Computes refrigerant pressure drops in one of two layouts, chosen by ReflectWrapper() or
        /// VisitWrapper(). A third branch, taken when CancelFilter() holds, only refreshes state
        /// through MoveFilter. Every local starts at EventTestStatus.WriteReg() or -1, so the dump
        /// at the end shows locals that the branch taken never assigned with those initial values.
        /// </summary>
        private void SortFilter()
        {
            bool simplified = false;
            double undefined = EventTestStatus.WriteReg();
            double twoPhaseDrop = undefined;
            double twoPhaseBendDrop = undefined;
            double subcoolBendDrop = undefined;
            double superheatBendDrop = undefined;
            double segmentDrop = undefined;
            double subcoolDrop = undefined;
            double superheatDrop = undefined;
            double segmentFriction = undefined;
            double segmentFrictionDetail = undefined;
            double twoPhaseFriction = undefined;
            double twoPhaseFrictionDetail = undefined;
            double subcoolFriction = undefined;
            double subcoolFrictionDetail = undefined;
            double superheatFriction = undefined;
            double superheatFrictionDetail = undefined;
            double twoPhaseLength = undefined;
            double subcoolLength = undefined;
            double superheatLength = undefined;
            int subcoolBends = -1;
            int superheatBends = -1;
            int tubesPerPass = -1;
            double twoPhaseTubes = undefined;
            int fullWidthTubes = -1;
            int halfWidthStart = -1;
            double subcoolTubes = undefined;
            double superheatTubes = undefined;
            int twoPhaseBends = -1;
            double remaining = undefined;
            double portion = undefined;
            if (messageFilter && (_RegistryFilter == 1))
            {
                ItemValueDispatcher.CloneObserver(ImporterMessageConfig.InvokeGlobal(21600)).LoginObserver(ImporterMessageConfig.InvokeGlobal(21646).Replace(ImporterMessageConfig.InvokeGlobal(2494), ImporterMessageConfig.InvokeGlobal(0)));
            }
            if (CancelFilter())
            {
                // identifierFilter must be set before MoveFilter reads it to average into
                // _TaskFilter. _PageFilter then uses the candidateWrapper that MoveFilter may have
                // just refreshed.
                m_Thread = m_UtilsWrapper / (1000.0 * _ClientFilter * m_Property);
                identifierFilter = specificationFilter + (InitWrapper() ? -1 : 1) * m_Thread;
                MoveFilter();
                _PageFilter = _ClientFilter / (candidateWrapper * m_Field);
            }
            else if (ReflectWrapper())
            {
                // Splits rulesFilter tubes by the shares m_Instance/_Product and _Mock/_Product,
                // and the rest goes to two-phase. Example: _Product 10, m_Instance 2, _Mock 1 and
                // 40 tubes give 8 superheat, 4 subcool and 28 two-phase.
                superheatTubes = (m_Instance / _Product) * rulesFilter;
                subcoolTubes = (_Mock / _Product) * rulesFilter;
                workerFilter = subcoolTubes;
                twoPhaseTubes = (((_Product - _Mock) - m_Instance) / _Product) * rulesFilter;
                fullWidthTubes = (contextFilter - _ListenerFilter) * m_SystemFilter;
                halfWidthStart = fullWidthTubes + ((_ListenerFilter * m_SystemFilter) / 2);
                // The subcool flow argument depends on the setup. With a subcooler, _FilterWrapper
                // is scaled by m_SystemFilter over SubcoolerCircuits. With no subcool share it
                // stays as is. Otherwise it is scaled by a factor from 1 to 2 that grows with the
                // share of subcool tubes in the half-width rows.
                if (InitFilter())
                {
                    mappingWrapper = (_FilterWrapper * m_SystemFilter) /
                        InstantiateWrapper()[VI.SubcoolerCircuits].AsInt;
                }
                else if (_Mock == 0.0)
                {
                    mappingWrapper = _FilterWrapper;
                }
                else
                {
                    mappingWrapper =
                        (Math.Min((double)((_ListenerFilter * m_SystemFilter) / 2), subcoolTubes) / subcoolTubes + 1.0) * _FilterWrapper;
                }
                int tube = 0;
                superheatLength = 0.0;
                twoPhaseLength = 0.0;
                subcoolLength = 0.0;
                superheatBends = 0;
                subcoolBends = 0;
                twoPhaseBends = 0;
                tubesPerPass = m_SystemFilter;
                // Walks the tubes one pass at a time and fills each pass first with superheat,
                // then two-phase, then subcool. Each portion adds portion * m_ComparatorWrapper /
                // tubesPerPass of length. A bend is counted when a zone starts a fresh pass after
                // the first. Superheat counts one bend for every pass after the first.
                while (tube < rulesFilter)
                {
                    remaining = tubesPerPass;
                    // At halfWidthStart the walk ends when there is no subcooler. Otherwise it
                    // jumps to the last subcoolTubes tubes and drops any superheat or two-phase
                    // still pending.
                    if (EventTestStatus.MapInfo((double)(tube - halfWidthStart), 0.0))
                    {
                        if (!InitFilter())
                        {
                            break;
                        }
                        tube = rulesFilter - Convert.ToInt32(subcoolTubes);
                        superheatTubes = 0.0;
                        twoPhaseTubes = 0.0;
                    }
                    if (superheatTubes > 0.0)
                    {
                        if (tube > 0)
                        {
                            superheatBends++;
                        }
                        portion = Math.Min(remaining, superheatTubes);
                        superheatLength += (portion * m_ComparatorWrapper) / tubesPerPass;
                        remaining -= portion;
                        superheatTubes -= portion;
                    }
                    if (EventTestStatus.MapInfo(superheatTubes, 0.0) && ((twoPhaseTubes > 0.0) && !EventTestStatus.MapInfo(remaining, 0.0)))
                    {
                        if ((tube > 0) && (remaining == tubesPerPass))
                        {
                            twoPhaseBends++;
                        }
                        portion = Math.Min(remaining, twoPhaseTubes);
                        twoPhaseLength += (portion * m_ComparatorWrapper) / tubesPerPass;
                        remaining -= portion;
                        twoPhaseTubes -= portion;
                    }
                    if ((EventTestStatus.MapInfo(superheatTubes, 0.0) && EventTestStatus.MapInfo(twoPhaseTubes, 0.0)) &&
                        ((subcoolTubes > 0.0) && !EventTestStatus.MapInfo(remaining, 0.0)))
                    {
                        if ((tube > 0) && (remaining == tubesPerPass))
                        {
                            subcoolBends++;
                        }
                        // With a subcooler, the subcool zone uses SubcoolerCircuits tubes per pass
                        // instead of m_SystemFilter.
                        if (InitFilter())
                        {
                            tubesPerPass = InstantiateWrapper()[VI.SubcoolerCircuits].AsInt;
                            remaining = tubesPerPass;
                        }
                        portion = Math.Min(remaining, subcoolTubes);
                        subcoolLength += (portion * m_ComparatorWrapper) / tubesPerPass;
                        subcoolTubes -= portion;
                    }
                    tube += tubesPerPass;
                    // Once the full-width rows are done, passes halve. _FactoryFilter records the
                    // fraction of two-phase tubes still pending, or 1.0 when there is no two-phase
                    // share. It keeps its previous value when this point is never reached.
                    if ((tube == fullWidthTubes) && (_ListenerFilter > 0))
                    {
                        tubesPerPass /= 2;
                        if (((_Product - _Mock) - m_Instance) == 0.0)
                        {
                            _FactoryFilter = 1.0;
                        }
                        else
                        {
                            _FactoryFilter = twoPhaseTubes / ((((_Product - _Mock) - m_Instance) / _Product) * rulesFilter);
                        }
                    }
                }

                // Lengths and the stub value are divided by 1000 before each worker call.
                // Superheat uses the fraction arguments 1.0 and 1.0, and subcool uses 0.0 and 0.0.
                worker.CloneSpecification(m_Status, m_ParameterWrapper, superheatLength / 1000.0, 1.0, 1.0,
                    _FilterWrapper, stub / 1000.0, out superheatDrop, out superheatFriction, out superheatFrictionDetail);
                superheatFriction *= GetRefStraightTubeFrictionPressureDropMultiplier();
                superheatDrop += superheatFriction;
                worker.CloneSpecification(m_Status, _RoleWrapper, subcoolLength / 1000.0, 0.0, 0.0,
                    mappingWrapper, stub / 1000.0, out subcoolDrop, out subcoolFriction, out subcoolFrictionDetail);
                subcoolFriction *= GetRefStraightTubeFrictionPressureDropMultiplier();
                subcoolDrop += subcoolFriction;
                superheatDrop *= GetRefStraightTubePressureDropMultiplier();
                subcoolDrop *= GetRefStraightTubePressureDropMultiplier();
                twoPhaseDrop = 0.0;
                twoPhaseFriction = 0.0;
                twoPhaseFrictionDetail = 0.0;
                // Integrates the two-phase drop over 20 equal slices. The property argument is
                // interpolated at each slice midpoint between m_ParameterWrapper and _RoleWrapper,
                // and the fraction arguments run from 1.0 down to 0.0. Example: slice 0 covers 1.0
                // to 0.95 at 2.5% of the way. The flow argument doubles when 1 minus the midpoint
                // is below _FactoryFilter.
                for (int i = 0; i < 20; i++)
                {
                    worker.CloneSpecification(m_Status, m_ParameterWrapper + ((_RoleWrapper - m_ParameterWrapper) * (i + 0.5) / 20.0),
                        (twoPhaseLength / 1000.0) / 20.0, 1.0 - (((double)i) / 20.0),
                        1.0 - ((i + 1.0) / 20.0),
                        _FilterWrapper * ((1.0 - ((i + 0.5) / 20.0)) < _FactoryFilter ? 2 : 1), stub / 1000.0,
                        out segmentDrop, out segmentFriction, out segmentFrictionDetail);
                    segmentFriction *= GetRefStraightTubeFrictionPressureDropMultiplier();
                    segmentDrop += segmentFriction;
                    twoPhaseDrop += segmentDrop * GetRefStraightTubePressureDropMultiplier();
                    twoPhaseFriction += segmentFriction;
                    twoPhaseFrictionDetail += segmentFrictionDetail * GetRefStraightTubeFrictionPressureDropMultiplier();
                }
                // One bend drop each for superheat and subcool, multiplied by the bend counts
                // afterwards. Two-phase bends are each evaluated at their own midpoint, and that
                // loop is skipped when there are none, which avoids a division by zero.
                worker.LoginSpecification(m_Status, m_ParameterWrapper, stub / 1000.0,
                    _ConfigWrapper / 1000.0, _FilterWrapper, 1.0, out superheatBendDrop);
                worker.LoginSpecification(m_Status, m_ParameterWrapper, stub / 1000.0,
                    _ConfigWrapper / 1000.0, mappingWrapper, 0.0, out subcoolBendDrop);
                twoPhaseBendDrop = 0.0;
                for (int j = 0; j <= (twoPhaseBends - 1); j++)
                {
                    worker.LoginSpecification(m_Status,
                        m_ParameterWrapper + ((_RoleWrapper - m_ParameterWrapper) * (j + 0.5) / ((double)twoPhaseBends)),
                        stub / 1000.0, _ConfigWrapper / 1000.0, _FilterWrapper * ((1.0 - ((j + 0.5) / twoPhaseBends)) < _FactoryFilter ? 2 : 1),
                        1.0 - ((j + 0.5) / ((double)twoPhaseBends)), out segmentDrop);
                    twoPhaseBendDrop += segmentDrop;
                }
                // Per-zone drops scaled by the pressure drop multiplier. _ServerWrapper holds
                // their sum, and twoPhaseDrop is reused to carry the total into the dump.
                _RecordWrapper = (twoPhaseDrop + twoPhaseBendDrop) * GetRefPressureDropMultiplier();
                tokenizerWrapper = (subcoolDrop + (subcoolBendDrop * subcoolBends)) * GetRefPressureDropMultiplier();
                _InterceptorWrapper = (superheatDrop + (superheatBendDrop * superheatBends)) * GetRefPressureDropMultiplier();
                twoPhaseDrop = _RecordWrapper + tokenizerWrapper + _InterceptorWrapper;
                _ServerWrapper = twoPhaseDrop;
                // Friction per unit length for each zone, using length / 1000. A zone with zero
                // length gets 0 instead of a division by zero.
                if (simplified)
                {
                    if (twoPhaseLength > 0.0)
                    {
                        m_CallbackWrapper = twoPhaseFriction / ((twoPhaseLength / 1000.0));
                    }
                    else
                    {
                        m_CallbackWrapper = 0.0;
                    }
                    if (subcoolLength > 0.0)
                    {
                        _HelperWrapper = subcoolFriction / ((subcoolLength / 1000.0));
                    }
                    else
                    {
                        _HelperWrapper = 0.0;
                    }
                    if (superheatLength > 0.0)
                    {
                        _SchemaWrapper = superheatFriction / ((superheatLength / 1000.0));
                    }
                    else
                    {
                        _SchemaWrapper = 0.0;
                    }
                }
                else
                {
                    if (twoPhaseLength > 0.0)
                    {
                        m_CallbackWrapper = twoPhaseFrictionDetail / ((twoPhaseLength / 1000.0));
                    }
                    else
                    {
                        m_CallbackWrapper = 0.0;
                    }
                    if (subcoolLength > 0.0)
                    {
                        _HelperWrapper = subcoolFrictionDetail / ((subcoolLength / 1000.0));
                    }
                    else
                    {
                        _HelperWrapper = 0.0;
                    }
                    if (superheatLength > 0.0)
                    {
                        _SchemaWrapper = superheatFrictionDetail / ((superheatLength / 1000.0));
                    }
                    else
                    {
                        _SchemaWrapper = 0.0;
                    }
                }
            }
            else if (VisitWrapper())
            {
                // In this layout there is no subcool zone. Zone lengths are the m_Instance and
                // _Attribute shares of m_ComparatorWrapper * contextFilter. The fraction arguments
                // run from m_SetterFilter to broadcasterFilter across the 20 slices.
                worker.CloneSpecification(m_Status, _RoleWrapper, ((m_Instance / _Product) * m_ComparatorWrapper) * contextFilter / 1000.0, 1.0, 1.0,
                    _FilterWrapper, stub / 1000.0, out superheatDrop, out superheatFriction, out superheatFrictionDetail);
                superheatFriction *= GetRefStraightTubeFrictionPressureDropMultiplier();
                superheatDrop += superheatFriction;
                superheatDrop *= GetRefStraightTubePressureDropMultiplier();
                twoPhaseDrop = 0.0;
                twoPhaseFriction = 0.0;
                twoPhaseFrictionDetail = 0.0;
                for (int k = 0; k < 20; k++)
                {
                    worker.CloneSpecification(m_Status, m_ParameterWrapper + ((_RoleWrapper - m_ParameterWrapper) * (k + 0.5) / 20.0),
                        ((_Attribute / _Product) * m_ComparatorWrapper) * contextFilter / 1000.0 / 20.0, m_SetterFilter + (((broadcasterFilter - m_SetterFilter) * k) / 20.0),
                        m_SetterFilter + (((broadcasterFilter - m_SetterFilter) * (k + 1)) / 20.0), _FilterWrapper, stub / 1000.0,
                        out segmentDrop, out segmentFriction, out segmentFrictionDetail);
                    segmentFriction *= GetRefStraightTubeFrictionPressureDropMultiplier();
                    segmentDrop += segmentFriction;
                    twoPhaseDrop += segmentDrop * GetRefStraightTubePressureDropMultiplier();
                    twoPhaseFriction += segmentFriction;
                    twoPhaseFrictionDetail += segmentFrictionDetail * GetRefStraightTubeFrictionPressureDropMultiplier();
                }
                // algoFilter bends are split by the superheat share, truncated, and the rest are
                // two-phase. Example: 11 bends with a share of 2/10 give 2 superheat and 9
                // two-phase bends.
                superheatBends = Convert.ToInt32(Math.Truncate((double)((algoFilter * m_Instance) / _Product)));
                worker.LoginSpecification(m_Status, _RoleWrapper, stub / 1000.0,
                    _ConfigWrapper / 1000.0, _FilterWrapper, 1.0, out superheatBendDrop);
                twoPhaseBendDrop = 0.0;
                twoPhaseBends = algoFilter - superheatBends;
                for (int l = 0; l < (algoFilter - superheatBends); l++)
                {
                    worker.LoginSpecification(m_Status, m_ParameterWrapper + ((_RoleWrapper - m_ParameterWrapper) * (l + 0.5) / ((double)twoPhaseBends)),
                        stub / 1000.0, _ConfigWrapper / 1000.0, _FilterWrapper, m_SetterFilter + (((broadcasterFilter - m_SetterFilter) * (l + 0.5)) / ((double)twoPhaseBends)), out segmentDrop);
                    twoPhaseBendDrop += segmentDrop;
                }
                _RecordWrapper = (twoPhaseDrop + twoPhaseBendDrop) * GetRefPressureDropMultiplier();
                _InterceptorWrapper = (superheatDrop + (superheatBendDrop * superheatBends)) * GetRefPressureDropMultiplier();
                twoPhaseDrop = _RecordWrapper + _InterceptorWrapper;
                _ServerWrapper = twoPhaseDrop;
                if (simplified)
                {
                    m_CallbackWrapper = twoPhaseFriction / ((_Attribute / _Product) * m_ComparatorWrapper * contextFilter / 1000.0);
                    if (m_Instance > 0.0)
                    {
                        _SchemaWrapper = superheatFriction / ((m_Instance / _Product) * m_ComparatorWrapper * contextFilter / 1000.0);
                    }
                    else
                    {
                        _SchemaWrapper = 0.0;
                    }
                }
                else
                {
                    m_CallbackWrapper = twoPhaseFrictionDetail / ((_Attribute / _Product) * m_ComparatorWrapper * contextFilter / 1000.0);
                    if (m_Instance > 0.0)
                    {
                        _SchemaWrapper = superheatFrictionDetail / ((m_Instance / _Product) * m_ComparatorWrapper * contextFilter / 1000.0);
                    }
                    else
                    {
                        _SchemaWrapper = 0.0;
                    }
                }
            }
            // The dump receives every local and result field in a fixed order, whichever branch
            // ran.
            if (messageFilter)
            {
                AwakeFilter(ImporterMessageConfig.InvokeGlobal(21600), new double[] {
                    _RegistryFilter, twoPhaseDrop, twoPhaseBendDrop, subcoolBendDrop, superheatBendDrop, segmentDrop,
                    subcoolDrop, superheatDrop, segmentFriction, segmentFrictionDetail, twoPhaseFriction,
                    twoPhaseFrictionDetail, subcoolFriction, subcoolFrictionDetail, superheatFriction,
                    superheatFrictionDetail, twoPhaseLength, subcoolLength, superheatLength, subcoolBends,
                    superheatBends, tubesPerPass, twoPhaseTubes, fullWidthTubes, halfWidthStart, subcoolTubes,
                    superheatTubes, twoPhaseBends, remaining, portion, m_Thread, _FilterWrapper, mappingWrapper,
                    _ServerWrapper, _RecordWrapper, m_CallbackWrapper, _InterceptorWrapper, _SchemaWrapper,
                    m_ParameterWrapper, _RoleWrapper, identifierFilter, _PageFilter, _FactoryFilter
                });
            }
        }

        private bool ComputeFilter()
        {
            return specificationWrapper <= _RepositoryWrapper;
        }

        protected bool VisitFilter()
        {
            return InstantiateWrapper()[VI.Application].AsId == VI.HotGasReheat;
        }

        /// <summary>
        /// A subcooler exists only for a Condenser with a positive SubcoolerTubesInFace.
        /// </summary>
        private bool InitFilter()
        {
            return (DefineFilter() && InstantiateWrapper()[VI.SubcoolerTubesInFace].AsInt > 0);
        }

        protected bool VerifyFilter()
        {
            return InstantiateWrapper()[VI.Application].AsId == VI.Condenser;
        }

        protected bool CallFilter()
        {
            return VisitFilter();
        }

        protected virtual bool IsFinAndTubeDesignRatingNotesIncluded()
        {
            return true;
        }

        /// <summary>
        /// Calls RestartWrapper() first, then lists the text for each reason present in adapter, in
        /// enum order and once per reason. The text after each entry is cut by passing Length - 2
        /// to StrLib.StrBefore. With no reasons present the result is empty.
        /// </summary>
        private String RevertFilter()
        {
            RestartWrapper();
            String str = "";
            foreach (GarrorixCoilNotDoneReason reason in Enum.GetValues(typeof(GarrorixCoilNotDoneReason)))
            {
                if (adapter.IndexOf(reason) >= 0)
                {
                    str = str + connection[reason] + ImporterMessageConfig.InvokeGlobal(19738);
                }
            }
            if (str != "")
            {
                str = StrLib.StrBefore(str, str.Length - 2);
            }
            return str;
        }

        /// <summary>
        /// Clears reader before recording the reason that RevertFilter later reports.
        /// </summary>
        private void CancelMapping(GarrorixCoilNotDoneReason spec)
        {
            reader = false;
            adapter.Add(spec);
        }

        protected virtual bool IsAirsideHeatTransferCalcOverridden()
        {
            return false;
        }

        protected virtual bool IsAirsidePressureDropCalcOverridden()
        {
            return false;
        }
    }
}
