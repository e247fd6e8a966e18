/*
 * Sizes a coil's supply and return connections and provides related helpers: certification rating,
 * lookups in a shared option table, rounding of displayed dimensions, order ranks and pass counts.
 * CalcBestConnSize drives the main path. It resets stored sizes that fall outside the allowed
 * range, picks a flow or capacity lookup table by application and refrigerant, and builds a lower
 * bound from CancelAttr and MoveMapping. It then clamps both sizes in inches, converts them to
 * millimetres and hands them to ConnectFilter. ReadAttr is the row scanner behind ResolveAttr,
 * FlushAttr and RunAttr. SearchAttr and FindAttr round or copy values held in the wrapper returned
 * by InstantiateWrapper.
 */
using System;
using System.Collections.Generic;

using SelneRo.Dispatcher;
using SelneRo.Listeners;
using SelneRo.Candidates;
using SelneRo.Identifiers;
using SelneRo.States;
using SelneRo.Shared;
using SelneRo.Roles;
using SelneRo.Maps;
using SelneRo.Select;
using SelneRo.Select.Values;

using CoilSelectorAssembly;
using CoilSelectorAssembly.Configurations;
using CoilSelectorAssembly.Rules;


namespace CoilSelectorAssembly.Consumers {
    public partial class InterpreterIssuerConsumer : SelneRo.Identifiers.PrinterID, SelneRo.Select.ProductItems.IProductItem {

        /// <summary>
        /// Selects the best supply and return connection sizes
        /// </summary>
        protected override void CalcBestConnSize(int row_res, int result_high, double control, double info2, double key3
                , out double x4, out double config5, out double token6, out double config7, out double reg8, out double selection9, out double caller10) {
            // a and b first hold the lower and upper bounds from MoveMapping in inches; c and e
            // hold the two stored sizes converted to inches for comparison.
            double a, b, c, e;

            // Validation runs only when VerifyValue is true; the sizing below runs either way.
            if (VerifyValue()) {
                // Without a header, any stored size above 1.010 is reset to 0.0, right-angle
                // connections are turned off and the material is forced to copper.
                if (InstantiateWrapper()[VI.Header].AsId == VI.None) {
                    if (InstantiateWrapper()[VI.SupplyConnSize].AsDouble > 1.010d) { InstantiateWrapper()[VI.SupplyConnSize].AsDouble = 0.0d; }
                    if (InstantiateWrapper()[VI.ReturnConnSize].AsDouble > 1.010d) { InstantiateWrapper()[VI.ReturnConnSize].AsDouble = 0.0d; }

                    InstantiateWrapper()[VI.RightAngleConnections].AsId = VI.None;
                    InstantiateWrapper()[VI.ConnectionMaterial].AsId = VI.Copper;
                }

                // Header presence is passed as a bool, so only None and not-None matter here.
                MoveMapping(InstantiateWrapper()[VI.ConnectionType].AsId, InstantiateWrapper()[VI.CoilType].AsId
                    , InstantiateWrapper()[VI.Header].AsId != VI.None, out a, out b);

                // m_ServerFilter is kept in millimetres and compared in inches with a 0.010
                // tolerance on both bounds. With a = 0.625 and b = 2.125, 60 mm is about 2.362 in,
                // which is above 2.135, so the value resets to 0.0.
                if (m_ServerFilter > 0.0d) {
                    c = SelneRo.Select.General.Measure.Convert(SelneRo.Select.General.UM.MilliMeters
                        , SelneRo.Select.General.UM.Inches, m_ServerFilter);
                    if (c < a - 0.010d || c > b + 0.010d) { m_ServerFilter = 0.0d; }
                }

                // Same range check for _RecordFilter, which uses the same bounds.
                if (_RecordFilter > 0.0d) {
                    e = SelneRo.Select.General.Measure.Convert(SelneRo.Select.General.UM.MilliMeters
                        , SelneRo.Select.General.UM.Inches, _RecordFilter);
                    if (e < a - 0.010d || e > b + 0.010d) { _RecordFilter = 0.0d; }
                }
            }

            double[] i;
            VI o;
            double s;

            // x4 and config5 both get a raw size from a lookup table chosen by application; they
            // are clamped and converted only after the switch.
            switch (InstantiateWrapper()[VI.Application].AsId) {
                case VI.HotWater:
                case VI.HotWaterBooster:
                    // Hot water flow is converted from litres per second to gallons per minute
                    // before the lookup, and both outputs get the same value.
                    x4 =
                        config5 = VisitValue(importerMapping, _ClientMapping, SelneRo.Select.General.Measure.Convert(SelneRo.Select.General.UM.LitersPerSecond, SelneRo.Select.General.UM.GallonsPerMinute, key3), ImporterMessageConfig.InvokeGlobal(33704));
                    break;

                // Chilled water uses the same conversion with its own table, m_RuleMapping.
                case VI.ChilledWater:
                    x4 =
                        config5 = VisitValue(importerMapping, m_RuleMapping, SelneRo.Select.General.Measure.Convert(SelneRo.Select.General.UM.LitersPerSecond, SelneRo.Select.General.UM.GallonsPerMinute, key3), ImporterMessageConfig.InvokeGlobal(33704));
                    break;

                // Steam flow is converted from kg/h to lb/h; x4 always comes from serviceMapping.
                case VI.StandardSteam:
                case VI.SteamDistributing:
                    x4 = VisitValue(importerMapping, serviceMapping, SelneRo.Select.General.Measure.Convert(SelneRo.Select.General.UM.KiloGramsPerHour, SelneRo.Select.General.UM.PoundsPerHour, key3), ImporterMessageConfig.InvokeGlobal(33738));

                    // Distributing steam with a nonzero m_ServerFilter derives config5 from x4
                    // through CallValue instead of a separate table lookup.
                    if (InstantiateWrapper()[VI.Application].AsId == VI.SteamDistributing && m_ServerFilter != 0.0d) {
                        config5 = CallValue(InstantiateWrapper()[VI.ConnectionType].AsId,
                                InstantiateWrapper()[VI.CoilType].AsId,
                                InstantiateWrapper()[VI.Application].AsId,
                                InstantiateWrapper()[VI.Header].AsId != VI.None,
                                x4);
                    }
                    else {
                        // Otherwise config5 has its own steam table, so it can differ from x4.
                        config5 = VisitValue(importerMapping, m_SetterMapping, SelneRo.Select.General.Measure.Convert(SelneRo.Select.General.UM.KiloGramsPerHour, SelneRo.Select.General.UM.PoundsPerHour, key3), ImporterMessageConfig.InvokeGlobal(33738));
                    }
                    break;

                default:
                    // When StartMapping is true, the load is split across circuits before the
                    // lookup. Face and Intertwined halve it, three-circuit splits divide it by 3,
                    // and four-circuit splits and IntertwinedAndFace quarter it. FinThicknessOut
                    // and any other value leave it whole, so 12000 W becomes 3000 W for
                    // FourCircuitIntertwined.
                    if (StartMapping()) {
                        switch (InstantiateWrapper()[VI.Split].AsId) {
                            case VI.FinThicknessOut:
                                break;

                            case VI.Face:
                            case VI.Intertwined:
                                key3 *= 0.5d;
                                break;

                            case VI.ThreeCircuitFace:
                            case VI.ThreeCircuitIntertwined:
                                key3 /= 3.0d;
                                break;

                            case VI.FourCircuitIntertwined:
                            case VI.IntertwinedAndFace:
                                key3 *= 0.25d;
                                break;
                        }
                    }

                    // Each supported refrigerant has its own capacity table. Any other refrigerant
                    // throws, with the refrigerant's string appended to the message.
                    switch (InstantiateWrapper()[VI.Refrigerant].AsId) {
                        case VI.R134a:
                            i = m_FactoryMapping;
                            break;

                        case VI.R22:
                            i = configMapping;
                            break;

                        case VI.R502:
                            i = m_StateMapping;
                            break;

                        case VI.R404A:
                            i = descriptorMapping;
                            break;

                        case VI.R410A:
                            i = comparatorMapping;
                            break;

                        case VI.R407C:
                            i = methodMapping;
                            break;

                        default:
                            throw new Exception(ImporterMessageConfig.InvokeGlobal(33768) + InstantiateWrapper()[VI.Refrigerant].AsString);
                    }

                    // The load is converted from watts to tons of cooling, and config5 copies x4,
                    // so both outputs match for this path.
                    x4 = VisitValue(importerMapping, i
                        , SelneRo.Select.General.Measure.Convert(SelneRo.Select.General.UM.Watts, SelneRo.Select.General.UM.TonsCooling, key3), ImporterMessageConfig.InvokeGlobal(33880));

                    config5 = x4;
                    break;
            }

            // o is the connection arrangement; CancelAttr gets it together with flags for same-end
            // (SameEnd or SameEndOnly) and opposite-end layouts.
            o = InstantiateWrapper()[VI.Connections].AsId;

            // 0.125 is subtracted from CancelAttr's minimum, and RevertValue adds it back. A
            // result of 2.625 gives a lower bound of 2.5.
            a = CancelAttr(InstantiateWrapper()[VI.Application].AsId
                , InstantiateWrapper()[VI.CoilType].AsId
                , o
                , InstantiateWrapper()[VI.Header].AsId
                , CheckFilter(), result_high, CalculateFilter(), row_res
                , SelneRo.Select.General.Measure.Convert(SelneRo.Select.General.UM.MilliMeters
                    , SelneRo.Select.General.UM.Inches, info2)
                , o == VI.SameEnd || o == VI.SameEndOnly, o == VI.OppositeEnd, LogoutFilter()) - 0.125d;

            // This call overwrites b with the upper bound and gives the table lower bound in s; a
            // is then raised to at least s.
            MoveMapping(InstantiateWrapper()[VI.ConnectionType].AsId
                , InstantiateWrapper()[VI.CoilType].AsId
                , InstantiateWrapper()[VI.Header].AsId != VI.None
                , out s, out b);
            a = Math.Max(a, s);

            // The combined floor is stored in MinAutoConnSize before any RevertWrapper override,
            // so the stored value always reflects the CancelAttr-based minimum.
            InstantiateWrapper()[VI.MinAutoConnSize].AsDouble = a;

            // When RevertWrapper is true, the clamp falls back to the plain MoveMapping bounds and
            // drops the CancelAttr floor.
            if (RevertWrapper()) {
                MoveMapping(InstantiateWrapper()[VI.ConnectionType].AsId
                , InstantiateWrapper()[VI.CoilType].AsId
                , InstantiateWrapper()[VI.Header].AsId != VI.None
                , out a, out b);
            }

            // Each size is clamped to [a, b] in inches and then converted to millimetres. With a =
            // 1.0, b = 2.125 and x4 = 2.5, the result is 2.125 in, or 53.975 mm. If a exceeds b,
            // the result is b.
            x4 = SelneRo.Select.General.Measure.Convert(SelneRo.Select.General.UM.Inches
                , SelneRo.Select.General.UM.MilliMeters, Math.Min(b, Math.Max(a, x4)));

            config5 = SelneRo.Select.General.Measure.Convert(SelneRo.Select.General.UM.Inches
                , SelneRo.Select.General.UM.MilliMeters, Math.Min(b, Math.Max(a, config5)));

            // The millimetre sizes and the upper bound b go to ConnectFilter, which fills the
            // remaining five outputs.
            ConnectFilter(importerMapping, true, x4, config5, b, out token6, out config7, out reg8, out selection9, out caller10);
        }

        /// <summary>
        /// Adjusts a size only for distributing steam; every other application gets setup3 back
        /// unchanged.
        /// </summary>
        static double CallValue(VI i, VI pol, VI res, bool injectcust2, double setup3) {
            int a;
            double b, c;

            if (res == VI.SteamDistributing) {
                // a is an index into importerMapping found for setup3 by CompareException with an
                // equality test.
                a = SelneRo.Maps.SerializerWrapperMap.CompareException(setup3, SelneRo.Select.General.CompareOp.Eq, importerMapping, 0.0d);
                MoveMapping(i, pol, injectcust2, out b, out c);
                // The entry one below that index is used, clamped to index 0, and the result is
                // never less than the MoveMapping lower bound b.
                return Math.Max(b, importerMapping[Math.Max(a - 1, 0)]);
            }

            return setup3;
        }

        public double RevertValue(VI ident, VI result, VI res, VI last2, int asset3
            , int reference4_low, int insert_REFERENCE5At, int second6, double ord7, double info8, bool isvisitor9, bool iscust10, int first11Y) {
            // The 0.125 undoes the subtraction in CalcBestConnSize. For FiveEighths the value is
            // then raised to at least 0.875, so 0.5 becomes 0.625 and then 0.875.
            double a = ord7 + 0.125d;
            if (result == VI.FiveEighths && a < 0.875d) {
                a = 0.875d;
            }
            // asset3 goes into CancelAttr's counter6_Ptr slot, the slot CalcBestConnSize fills
            // with row_res, and the larger of the two minimums wins.
            a = Math.Max(a, CancelAttr(ident, result, res, last2, reference4_low
                , insert_REFERENCE5At, second6, asset3
                , info8, isvisitor9, iscust10, first11Y));
            return a;
        }

        /// <summary>
        /// Determine the minimum connection size for coils with FirstTube connection typeMap
        /// </summary>
        public double CancelAttr(VI ident, VI result, VI state, VI last2
                            , int indexpred3, int pol4_end, int sum_asset5, int counter6_Ptr
                            , double cust7, bool isinstance8, bool calcconfig9, int endord10) {
            // 0.625 is the minimum whenever no branch below raises it.
            double a = 0.625d;

            // For distributing steam, OneInch starts at 2.625. A counter6_Ptr of 1 gives 2.625
            // unless the layout is OppositeEnd, which keeps the current value. A value of 2 gives
            // 2.625 for OppositeEnd and 3.125 otherwise, and any other value changes nothing.
            if (ident == VI.SteamDistributing) {
                if (result == VI.OneInch) { a = 2.625d; }
                switch (counter6_Ptr) {
                    case 1:
                        a = state == VI.OppositeEnd ? a : 2.625d;
                        break;

                    case 2:
                        a = state == VI.OppositeEnd ? 2.625d : 3.125d;
                        break;
                }
            }
            else if (ident == VI.StandardSteam) {
                // Standard steam rises to 2.625 only when counter6_Ptr is 2 and either the layout
                // is OppositeEnd or DualSupply or last2 is Collection.
                bool b = SelneRo.Select.Values.ValueId.InArray(state, VI.OppositeEnd, VI.DualSupply);
                if ((b || last2 == VI.Collection) && counter6_Ptr == 2) {
                    a = 2.625d;
                }
            }
            else {
                // c is a tube count from ReflectMapping, and e is true when the pass count from
                // GetNumberOfPassesBeforeTripod is odd.
                int c = ReflectMapping(result, cust7);
                bool e = GetNumberOfPassesBeforeTripod(ident, c, indexpred3, counter6_Ptr
                           , sum_asset5, pol4_end, isinstance8, calcconfig9) % 2 == 1;
                // The condition short-circuits, so VisitMapping runs only when the first part is
                // false. An exception from it is swallowed and leaves the 0.625 default.
                try {
                    if ((counter6_Ptr == 2 && (last2 == VI.Collection || e))
                            || VisitMapping(result, cust7, endord10, pol4_end, true) == VI.Double) {
                        // Once the condition holds, FiveEighths gets 2.625 and every other coil
                        // type gets 2.125.
                        switch (result) {
                            case VI.FiveEighths:
                                a = 2.625d;
                                break;

                            default:
                                a = 2.125d;
                                break;
                        }
                    }
                }
                catch { }
            }

            return a;
        }

        /// <summary>
        /// Range check on result. Water accepts 1.0 to 8.0 and everything else 2.0 to 6.0, with
        /// both bounds inclusive. For Water, 0.8 fails the low check.
        /// </summary>
        static bool NewAttr(VI i, double result, GetterMapping filter) {
            double a = 2.000d;
            double b = 6.000d;

            if (i == VI.Water) { a = 1.000d; b = 8.000d; }

            // The message is cleared first, so a passing value leaves an empty message rather than
            // an earlier one.
            filter.PrintAttr("", false, false);

            if (result < a) {
                // Below-range values get a message that depends on whether the item is Water;
                // above-range values share one message.
                filter.PrintAttr(i == VI.Water ? ImporterMessageConfig.InvokeGlobal(34304) : ImporterMessageConfig.InvokeGlobal(33900), false, false);
                return false;
            }
            else if (result > b) {
                filter.PrintAttr(ImporterMessageConfig.InvokeGlobal(34446), false, false);
                return false;
            }

            return true;
        }

        /// <summary>
        /// Identifies the kind of certification that applies to the current selection.
        /// </summary>
        /// <param name="asset">Returns a message string if not for-sale</param>
        /// <returns>The type of certification selectedelement</returns>
        public ShiftConstants ResetAttr(out String asset) {
            // The result stays OutsideScope when ReadObserver fails, and the message in asset then
            // comes from ReadObserver.
            ShiftConstants a = ShiftConstants.OutsideScope;

            if (ProducerIssuerRule.ReadObserver(InstantiateWrapper(), out asset)) {
                a = ShiftConstants.Rated;

                // When InterruptAttr is true, Rated is returned at once and the certification
                // checks are skipped.
                if (InterruptAttr()) { return a; }

                // Certified requires aluminium fins, smooth tubes, and either no turbulators or
                // PostMapping returning false.
                if (InstantiateWrapper()[VI.FinMaterial].AsId == VI.Aluminum &&
                    InstantiateWrapper()[VI.TubeInterior].AsId == VI.Smooth) {
                    if (InstantiateWrapper()[VI.Turbulators].AsId == VI.No || !PostMapping()) {
                        VI c = InstantiateWrapper()[VI.CoilType].AsId;
                        VI e = InstantiateWrapper()[VI.FinType].AsId;
                        bool b = CancelFilter();

                        // The following checks are independent, so any single match yields
                        // Certified. The water and propylene glycol checks also need CancelFilter,
                        // while the two steam checks do not.
                        if (b && InstantiateWrapper()[VI.FluidType].AsId == VI.Water &&
                            ((c == VI.FiveEighths && e == VI.SineWave) || (c == VI.OneHalf && e == VI.Corrugated)
                            || (c == VI.ThreeEighths && e == VI.Lanced))) {
                            a = ShiftConstants.Certified;
                        }

                        if (b && InstantiateWrapper()[VI.FluidType].AsId == VI.PropyleneGlycol &&
                          c == VI.FiveEighths && e == VI.SineWave
                        ) {
                            a = ShiftConstants.Certified;
                        }

                        if (InstantiateWrapper()[VI.Application].AsId == VI.StandardSteam &&
                          c == VI.FiveEighths && e == VI.SineWave) {
                            a = ShiftConstants.Certified;
                        }

                        if (InstantiateWrapper()[VI.Application].AsId == VI.SteamDistributing &&
                          ((c == VI.FiveEighths && e == VI.SineWave) || (c == VI.OneInch && e == VI.SineWave))) {
                            a = ShiftConstants.Certified;
                        }
                    }
                }
            }

            return a;
        }

        static int ReadAttr(int column_info, VI cont, VI pool, VI instance2, double res3, KnownColors reg4) {
            // Linear scan of the GetToken rows, starting at column_info so callers can resume
            // after a previous match. It returns the first matching index, or -1 when no row
            // matches.
            for (int a = column_info; a < SelneRo.Shared.GetterTest.GetToken().Length; a++) {
                // VI.Any acts as a wildcard for the three ids. A negative res3 skips the StopInfo
                // numeric test.
                if ((cont == SelneRo.Shared.GetterTest.GetToken()[a]._AccountTest || cont == VI.Any) &&
                    (pool == SelneRo.Shared.GetterTest.GetToken()[a].itemTest || pool == VI.Any) &&
                    (instance2 == SelneRo.Shared.GetterTest.GetToken()[a].m_StrategyTest || instance2 == VI.Any) &&
                    (SelneRo.States.EventTestStatus.StopInfo(res3, SelneRo.Shared.GetterTest.GetToken()[a].paramsTest) || res3 < 0.0d)
                    && (reg4 == SelneRo.Shared.GetterTest.GetToken()[a].propertyTest
                           || (int)reg4 == 0
                           || reg4 == KnownColors.FirstLowRadius
                           || (reg4 == KnownColors.FirstHighRadius && SelneRo.Shared.GetterTest.GetToken()[a].propertyTest == KnownColors.HighFirst)
                       )
                ) {
                    return a;
                }
            }
            return -1;
        }

        public static bool ResolveAttr(VI first, VI cfg, VI helper, double config2, KnownColors x3) {
            // Only the first matching row's _ComposerTest flag decides; no match gives false.
            int a = ReadAttr(0, first, cfg, helper, config2, x3);
            return a >= 0 && SelneRo.Shared.GetterTest.GetToken()[a]._ComposerTest;
        }

        public static bool FlushAttr(VI item, VI pol, VI c, double cont2, KnownColors token3) {
            // True when at least one row matches.
            return (ReadAttr(0, item, pol, c, cont2, token3) >= 0);
        }

        public static void RunAttr(SelneRo.Select.General.Measure.System param, List<string> token, SelneRo.Roles.ParserAttrRole control, VI config2, VI res3, VI spec4, double cust5, KnownColors asset6, bool removevis7) {
            int a;
            bool b;
            double c;

            // With removevis7 set, a single 0.0060 choice is added and the table is not consulted.
            if (removevis7) {
                control.FormatChoices(token, param, 0.0060d);
                return;
            }

            // Visits every matching row by resuming at a + 1. Passing -1.0 turns off the numeric
            // test in ReadAttr.
            for (a = ReadAttr(0, config2, res3, spec4, -1.0d, asset6); a >= 0; a = ReadAttr((a + 1), config2, res3, spec4, -1.0d, asset6)) {
                b = true;

                // With a positive cust5, a row is kept only when MapInfo accepts the difference
                // between its paramsTest and the CheckMapping value within 0.0005.
                if (cust5 > 0.0d) {
                    c = CheckMapping(SelneRo.Shared.GetterTest.GetToken()[a].paramsTest, cust5
                                    , spec4 == VI.Copper, config2 == VI.FiveSixteenths);
                    b = SelneRo.States.EventTestStatus.MapInfo(c - SelneRo.Shared.GetterTest.GetToken()[a].paramsTest, 0.00050000);
                }

                if (b) {
                    control.FormatChoices(token, param, SelneRo.Shared.GetterTest.GetToken()[a].paramsTest);
                }
            }
        }

        public KnownColors AssetAttr() {
            return m_InterpreterMapping;
        }

        private double SetAttr() {
            // VerifyMapping for the coil type times one less than the row count. A value of 1.5
            // with 4 rows gives 4.5, and a single row gives 0.
            return VerifyMapping(InstantiateWrapper()[VI.CoilType].AsId) * (InstantiateWrapper()[VI.Rows].AsInt - 1);
        }

        /// <summary>
        /// Get the part length
        /// </summary>
        public double ForgotAttr(bool istask) {
            // Same product over all rows. For Desaturation with istask set, 1.0 is added, so 1.5
            // with 4 rows gives 7.0.
            double a = VerifyMapping(InstantiateWrapper()[VI.CoilType].AsId) * InstantiateWrapper()[VI.Rows].AsInt;

            if (istask && InstantiateWrapper()[VI.Application].AsId == VI.Desaturation) { a += 1.0d; }

            return a;
        }

        public bool DisableAttr() {
            // True when GetMapping(true) is exactly twice CalculateMapping().
            return (GetMapping(true) == (CalculateMapping() * 2));
        }

        private double CollectAttr() {
            // Half of VerifyMapping for the coil type when DisableAttr holds and RevertWrapper is
            // false, otherwise 0.0.
            if (DisableAttr() && !RevertWrapper()) {
                return VerifyMapping(InstantiateWrapper()[VI.CoilType].AsId) / 2.0d;
            }
            return 0.0d;
        }

        /// <summary>
        /// Determine the number of decimal places in a number
        /// </summary>
        int WriteAttr(string ident) {
            int a = 0;
            // The first separator is searched first and the second only as a fallback.
            int b = ident.IndexOf(ImporterMessageConfig.InvokeGlobal(1820));
            if (b < 0) { b = ident.IndexOf(ImporterMessageConfig.InvokeGlobal(2494)); }
            // Counts the characters after the separator found, and gives 0 when neither is
            // present. A 7-character string with the separator at index 3 gives 3.
            if (b >= 0) { a = ident.Length - (b + 1); }
            return a;
        }

        /// <summary>
        /// Round the display results to a reasonable number of digits.
        /// This is done after the number have been evaluated and before they are displayed
        /// on the report or in the windows.
        /// </summary>
        void SearchAttr(VI res) {
            // 99 marks that no precision was found; any id other than CdOut or OAD keeps it and
            // takes the CallPage branch.
            int a = 99;
            // When ViewMapping is false, the value is left unrounded.
            if (!ViewMapping()) { return; }

            if (res == VI.CdOut && !InstantiateWrapper()[VI.DrainPanExtension].Null) {
                // CdOut takes its digit count from the drain pan extension, as SetupInfo with 5
                // minus 1.
                a = SelneRo.States.EventTestStatus.SetupInfo(((SelneRo.Roles.ParserAttrRole)InstantiateWrapper()[VI.DrainPanExtension]).RegisterPage(), 5) - 1;
            }

            if (res == VI.OAD) {
                if (!InstantiateWrapper()[VI.DrainPanExtension].Null || !InstantiateWrapper()[VI.DuctFlangeLength].Null) {
                    // OAD takes the larger digit count of the duct flange length and drain pan
                    // extension, minus 1.
                    a = Math.Max(SelneRo.States.EventTestStatus.SetupInfo(((SelneRo.Roles.ParserAttrRole)InstantiateWrapper()[VI.DuctFlangeLength]).RegisterPage(), 5),
                        SelneRo.States.EventTestStatus.SetupInfo(((SelneRo.Roles.ParserAttrRole)InstantiateWrapper()[VI.DrainPanExtension]).RegisterPage(), 5)) - 1;
                }
            }

            double b;

            if (a <= 4) {
                // The precision is raised to at least the digits already shown in the report
                // string, then rounding goes away from zero in the active unit system.
                a = Math.Max(a, WriteAttr(InstantiateWrapper()[res].AsReportString));
                if (SelneRo.Roles.Observer.InsertWrapper() == SelneRo.Select.General.Measure.System.MetricSi) {
                    b = InstantiateWrapper()[res].AsMetric;
                }
                else {
                    b = InstantiateWrapper()[res].AsDouble;
                }
                b = SelneRo.States.EventTestStatus.Round(b, a, SelneRo.Select.General.RoundMethod.AwayFromZero);
            }
            else {
                // Above four digits, the report string is parsed through CallPage instead of
                // rounded.
                b = ImporterIssuerConsumer.CallPage(InstantiateWrapper()[res].AsReportString, -1, -1);
            }

            // The result is written back in the same unit system it was read in.
            if (SelneRo.Roles.Observer.InsertWrapper() == SelneRo.Select.General.Measure.System.MetricSi) {
                InstantiateWrapper()[res].AsMetric = b;
            }
            else {
                InstantiateWrapper()[res].AsDouble = b;
            }
        }

        bool FindAttr(VI item, VI map, HelperTokenConfig @field = null) {
            bool a;
            bool b = false;

            if (@field != null) {
                // A supplied @field set replaces the visible input ids as the visibility test.
                a = @field.Contains(item);
            }
            else {
                a = GetVisibleIds(SelneRo.Select.ProductItems.VisibilityContext.Input).Contains(item);
            }

            bool c;

            if (ViewMapping()) {
                // In ViewMapping mode only DrainPanExtension and DuctFlangeLength can be copied;
                // otherwise copying needs CustomizeDimensions set to Yes.
                c = SelneRo.Select.Values.ValueId.InArray(item, VI.DrainPanExtension, VI.DuctFlangeLength);
            }
            else {
                c = (InstantiateWrapper()[VI.CustomizeDimensions].AsId == VI.Yes);
            }

            if (a && c && !InstantiateWrapper()[item].Null) {
                double e;
                e = InstantiateWrapper()[map].AsDouble;
                // The previous map value is saved before item is copied into map, so the return
                // value reports whether the copy changed it beyond a 0.0049 tolerance.
                InstantiateWrapper()[map].AssignValue(InstantiateWrapper()[item]);
                b = !SelneRo.States.EventTestStatus.MapInfo(Math.Abs(e - InstantiateWrapper()[map].AsDouble), 0.004900);
            }
            else {
                // With no copy, map is rounded by SearchAttr and false is returned.
                SearchAttr(map);
            }

            return b;
        }

        /// <summary>
        /// Return an "order" configurationdesignation for this product.
        /// This convenience function allows products to impose the order consideration
        /// without changing whether they are products or purpose-built products.
        /// </summary>
        private int OrderAttr() {
            // Ranks the value from InterruptMapping; each listed case returns 2, 3 or 4, and
            // anything else returns 1.
            switch (InterruptMapping()) {
                case TagMapping.FinType:
                    return 2;
                case TagMapping.Application:
                    return 2;

                case TagMapping.ReturnConnSize:
                    return 3;
                case TagMapping.SupplyBends:
                    return 2;
                case TagMapping.ReturnConnSizeAlt:
                    return 4;

                case TagMapping.DrainPanType:
                    return 2;
                case TagMapping.PressureAdjustedSHC:
                    return 2;

                case TagMapping.CoilBends:
                    return 3;
                case TagMapping.HeaderOrder:
                    return 4;
            }

            return 1;
        }
        private int PushAttr(bool isinstance) {
            // With isinstance set and VisitWrapper true, the rank is 0 and OrderAttr is not
            // consulted.
            if (isinstance && VisitWrapper()) { return 0; }

            int a = OrderAttr();
            // A rank of 1 becomes 2 for a Universal connection hand when AwakeAttr is false.
            if (a == 1 && InstantiateWrapper()[VI.ConnectionHand].AsId == VI.Universal && !AwakeAttr()) {
                a = 2;
            }

            return a;
        }

        public int CalcAttr() {
            return ChangeAttr(InstantiateWrapper()[VI.NumberOfCircuitsOut].AsInt);
        }

        public int ChangeAttr(int position_i) {
            // a is the row count and b the tubes per row from ReflectMapping; b * a gives the
            // total tube count passed to IncludeFilter.
            int a = InstantiateWrapper()[VI.Rows].AsInt;
            int b = ReflectMapping(InstantiateWrapper()[VI.CoilType].AsId, InstantiateWrapper()[VI.FinHeight].AsDouble);
            int c = GetNumberOfPassesBeforeTripod(InstantiateWrapper()[VI.Application].AsId, b, a, CheckFilter(), position_i, CalculateFilter(), ListMapping(), InstantiateWrapper()[VI.Connections].AsId == VI.OppositeEnd);

            int e;
            double i;

            // Only the e output is returned; i is discarded.
            SelneRo.Identifiers.PrinterID.IncludeFilter(b * a, position_i, CheckFilter(), c, CalculateFilter(), out e, out i);

            return e;
        }

        public override int GetNumberOfPassesBeforeTripod(VI value, int result_min, int filter_amount, int indexconfig2, int var13offset, int max_res4, bool insertsetup5, bool overridex6) {
            // Zero circuits give zero passes, before any base call.
            if (var13offset == 0) { return 0; }

            if (value != VI.Desaturation) {
                return base.GetNumberOfPassesBeforeTripod(value, result_min, filter_amount, indexconfig2, var13offset, max_res4, insertsetup5, overridex6);
            }

            // a is the base pass count for a single hot-water row. b scales it to all rows, c is
            // the tube count used by one row's passes, and e is the tubes left over per row.
            int a = base.GetNumberOfPassesBeforeTripod(VI.HotWater, result_min, 1, 0, var13offset, 0, false, true);
            int b = a * filter_amount;
            int c = a * var13offset;
            int e = result_min - c;
            int i = (filter_amount - 1) * e;
            // An odd total is always made even. If the extra tubes on the later rows are fewer
            // than one circuit's worth, one pass is dropped. Otherwise one pass is added and two
            // more for each further two circuits' worth.
            if ((b & 1) == 1) {
                if (i < var13offset) {
                    b--;
                }
                else {
                    b++;
                    i -= var13offset;
                    // With a = 3, 3 rows, 4 circuits and 16 tubes, b = 9 and i = 8, so b becomes
                    // 10 and i becomes 4, and the loop adds nothing.
                    while (i >= 2 * var13offset) {
                        i -= 2 * var13offset;
                        b += 2;
                    }
                }
            }
            else {
                // Even totals only gain passes in pairs. With a = 3, 2 rows, 4 circuits and 16
                // tubes, b = 6 and i = 4, so b stays 6.
                while (i >= 2 * var13offset) {
                    i -= 2 * var13offset;
                    b += 2;
                }
            }

            return b;
        }

    }

}
