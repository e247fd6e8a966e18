/*
 * Estimates coil metal amounts by summing cylinder and cylindrical-shell volumes built from
 * millimetre dimensions, weighting each sum by a per-material factor and dividing by 1E9.
 * Inch-based settings travel in a WorkerValue, usually built by VerifyException, and are converted
 * to millimetres through Measure.Convert where they are used. CallException and CancelInvocation
 * are built from the private volume helpers. AssetInvocation, ForgotInvocation and SetInvocation
 * resolve wall thickness from the static tables at the end of the class. The remaining public
 * methods are standalone closed-form formulas with out results and no shared state.
 */
using CoilSelectorAssembly.Configurations;
using SelneRo.Maps;
using SelneRo.Select.Values;
using System;
using SelneRo.Select.General;
using SelneRo.States;
namespace SelneRo.Serialization {
    /// <summary>
    /// Coil material, weight and volume calculations.
    /// </summary>
    internal class SetterMappingSerializer {
        /// <summary>
        /// Bundle of inch-based settings read by CallException, CancelInvocation and
        /// AssetInvocation; every consumer converts the fields it uses from inches to millimetres,
        /// so values stored here must be in inches.
        /// </summary>
        public struct WorkerValue {
            public double m_MessageValue;
            public double _ReponseValue;
            /// <summary>
            /// Multiplied by the combined area in CallException to give a volume; the default is
            /// 0.080 inches.
            /// </summary>
            public double utilsValue;
            public double parserValue;
            public double _StatusValue;
            public double _IteratorValue;
            public double codeValue;
            /// <summary>
            /// Converted to millimetres, this is how much wider in diameter each d_warn shell is
            /// than its base shell, and, doubled, the thickness applied to flat areas in
            /// CallException.
            /// </summary>
            public double publisherValue;
            /// <summary>
            /// When above 0.001 it replaces the table lookup in AssetInvocation for every diameter;
            /// the default of 0 keeps the lookup.
            /// </summary>
            public double readerValue;
            public double queueValue;
        }

        public SetterMappingSerializer() {
            MockSerializerStatus.LoginTests();
        }

        /// <summary>
        /// The static constructor runs once before the type is first used, and the instance
        /// constructor calls the same method again for every new instance.
        /// </summary>
        static SetterMappingSerializer() {
            MockSerializerStatus.LoginTests();
        }

        /// <summary>
        /// Volume of a cylinder of the given diameter and length.
        /// </summary>
        private static double CalcCircumf(double circ_dia, double pipe) {
            // With circ_dia 10 and pipe 100 this is π·100·25 ≈ 7854; callers pass an inner
            // diameter to get an enclosed volume.
            return Math.PI * pipe * Math.Pow(circ_dia / 2.0, 2);
        }

        /// <summary>
        /// Returns (π − 8/3)·r³ with r = tube_id/2: temp1 is a cylinder of diameter tube_id and
        /// length r, which is π·r³, and temp2 reduces to (8/3)·r³. For tube_id 2, r is 1 and the
        /// result is about 3.1416 − 2.6667 = 0.4749.
        /// </summary>
        private static double CalcCircumferenceCap(double tube_id) {
            double r = tube_id / 2.0;
            double temp1 = CalcCircumf(tube_id, r);
            double temp2 = 0.5 * Math.Pow(r, 3) * 16.0 / 3.0;

            return (temp1 - temp2);
        }

        /// <summary>
        /// Volume between two coaxial cylinders of length cap_wall: the cylinder of diameter cap_id
        /// minus the one of diameter cap_od. Callers pass the larger diameter first, because the
        /// reverse order gives a negative volume. For example, (2, 1, 10) gives π·10·(1 − 0.25) ≈
        /// 23.56.
        /// </summary>
        private static double SurfAreaInFree(double cap_id, double cap_od, double cap_wall) {
            return CalcCircumf(cap_id, cap_wall) - CalcCircumf(cap_od, cap_wall);
        }

        /// <summary>
        /// π·len is the circumference for a diameter len; CallException and CancelInvocation feed
        /// it as a length into the cylinder helpers.
        /// </summary>
        private static double CalcLen(double len) {
            return Math.PI * len;
        }

        /// <summary>
        /// CalcCircLenMM and ContainInvocationMM do the same thing: each scales an inch value by
        /// the millimetres-per-inch factor from Measure.Convert.
        /// </summary>
        private static double CalcCircLenMM(double circ_len) {
            double config = Measure.Convert(UM.Inches, UM.MilliMeters, 1);
            return circ_len * config;
        }

        private static double ContainInvocationMM(double len) {
            double config = Measure.Convert(UM.Inches, UM.MilliMeters, 1);
            return len * config;
        }

        /// <summary>
        /// Only next is converted, so inp must already be in millimetres; with inp 100 and next 4
        /// the result is 100 plus four inches expressed in millimetres.
        /// </summary>
        private static double ExamineInvocationMM(double inp, double next) {
            double config = Measure.Convert(UM.Inches, UM.MilliMeters, 1);
            return (inp + next * config);
        }

        /// <summary>
        /// Every field must be assigned before a struct local can be returned. Here readerValue 0
        /// keeps AssetInvocation on its table, and _StatusValue 0 adds no extra length in
        /// CallException.
        /// </summary>
        public static WorkerValue VerifyException() {
            WorkerValue config;
            config.m_MessageValue = 1;
            config._ReponseValue = 1;
            config.utilsValue = 0.080;
            config.parserValue = 4;
            config._StatusValue = 0;
            config._IteratorValue = 4;
            config.codeValue = 6;
            config.publisherValue = 0.003;
            config.readerValue = 0;
            config.queueValue = 0.028;
            return config;
        }
        /// <summary>
        /// Sums the material volumes of the coil parts, each weighted by its material, and returns the total weight.
        /// </summary>
        public static double CallException(double spec, double token, double res, double task2, double col3, double var14, double info5, double v6, double t7, double reference8, double ord9, double param10, double result11, double value12,
        int t13_Position, int startvar114, int param15, int sum_x16, VI task17,
        VI visitor18, VI reg19, bool calclast20, WorkerValue def21) {
            // Three pairs of volume accumulators are weighted by three materials: d_err/d_warn by
            // reg19, error/warn by visitor18, and warnUsage5/warnUsage6 by task17. In each pair,
            // the second member holds shells one circArea wider in diameter.
            double error, warn;
            double an_err, an_warn, out_warn, d_err = 0, d_warn = 0;
            double inchToMM = Measure.Convert(UM.Inches, UM.MilliMeters, 1);
            double circArea = Measure.Convert(UM.Inches, UM.MilliMeters, def21.publisherValue);
            double tempresult;

            // The first term is param15 shells of length t7 between outer diameter res and inner
            // diameter task2, plus matching outer layers.
            d_err = param15 * SurfAreaInFree(res, task2, t7);
            d_warn = param15 * SurfAreaInFree(res + circArea, res, t7);

            // Each shell of length π·param10 is repeated t13_Position·startvar114 times; two more
            // per startvar114 follow, each _IteratorValue inches long.
            tempresult = CalcLen(param10);
            d_err = d_err + t13_Position * startvar114 * SurfAreaInFree(res, task2, tempresult);
            d_warn = d_warn + t13_Position * startvar114 * SurfAreaInFree(res + circArea, res, tempresult);

            double warnUsage1 = CalcCircLenMM(def21._IteratorValue);
            d_err = d_err + 2 * startvar114 * SurfAreaInFree(res, task2, warnUsage1);
            d_warn = d_warn + 2 * startvar114 * SurfAreaInFree(res + circArea, res, warnUsage1);

            // warnUsage2 is col3 in millimetres extended by parserValue inches, which defaults to
            // 4.
            double warnUsage2 = ExamineInvocationMM(col3, def21.parserValue);

            // AssetInvocation gives each diameter's wall thickness; the inner diameter of each
            // shell is the outer diameter minus twice that wall.
            double vel_bend = AssetInvocation(result11, def21);
            double vel_bend2 = AssetInvocation(ord9, def21);

            // Because of operator precedence, the 1.25 factor applies only to the result11 shell;
            // the ord9 shell and the d_warn terms are not scaled.
            if (calclast20) {
                tempresult = 1.25;
            } else {
                tempresult = 1;
            }
            d_err = d_err + tempresult * SurfAreaInFree(result11, result11 - 2 * vel_bend, warnUsage2) + SurfAreaInFree(ord9, ord9 - 2 * vel_bend2, warnUsage2);
            d_warn = d_warn + SurfAreaInFree(result11 + circArea, result11, warnUsage2) + SurfAreaInFree(ord9 + circArea, ord9, warnUsage2);

            warnUsage1 = ContainInvocationMM(def21.codeValue);
            d_err = d_err + SurfAreaInFree(result11, result11 - 2 * vel_bend, warnUsage1) + SurfAreaInFree(ord9, ord9 - 2 * vel_bend2, warnUsage1);
            d_warn = d_warn + SurfAreaInFree(result11 + circArea, result11, warnUsage1) + SurfAreaInFree(ord9 + circArea, ord9, warnUsage1);

            // warnUsage3 is the cross-section of param15 circles of diameter res. warnUsage4 is
            // the product reference8·v6·info5·spec minus that circle area, and it is multiplied by
            // value12 for error and by 2·circArea for warn.
            double warnUsage3 = param15 * Math.PI * Math.Pow(res / 2.0, 2);
            double warnUsage4 = reference8 * v6 * info5 * spec - warnUsage3;

            error = warnUsage4 * value12;
            warn = warnUsage4 * circArea * 2.0;


            // Adds a shell of length var14 around each of the param15 diameters res, with wall
            // value12, since its outer diameter is res + 2·value12.
            double warnUsage9 = res + value12 * 2;
            error = error + param15 * SurfAreaInFree(warnUsage9, res, var14);
            warn = warn + param15 * SurfAreaInFree(warnUsage9 + circArea, warnUsage9, var14);

            warnUsage2 = t7 + Measure.Convert(UM.Inches, UM.MilliMeters, def21._StatusValue);

            // warnUsage1 sums (2 + sum_x16) copies of token·v6 less the circle area,
            // 2·token·warnUsage2, and two terms scaled by four times the _ReponseValue or
            // m_MessageValue inches. It is then turned into one volume at utilsValue thickness and
            // another at 2·circArea.
            warnUsage1 = (2 + sum_x16) * (token * v6 - warnUsage3) +
                2 * token * warnUsage2 +
                warnUsage2 * 4 * def21._ReponseValue * inchToMM +
                v6 * 4 * def21.m_MessageValue * inchToMM;
            double warnUsage5 = def21.utilsValue * inchToMM * warnUsage1;
            double warnUsage6 = circArea * warnUsage1 * 2.0;

            // These calls reuse tempresult, warnUsage1 and warnUsage2 as outputs, which works only
            // because their earlier values are already consumed; moving the calls higher would
            // change the sums. The coating factor is 0 except for galvanized grades, so every
            // circArea term drops out for other materials.
            RunInvocation(reg19, out tempresult, out out_warn);
            RunInvocation(visitor18, out an_err, out an_warn);
            RunInvocation(task17, out warnUsage1, out warnUsage2);

            // Each volume is multiplied by its factor, and the total is divided by 1E9, the number
            // of cubic millimetres in a cubic metre.
            return ((d_err * tempresult) + (d_warn * out_warn) + (error * an_err) + (warn * an_warn) + (warnUsage5 * warnUsage1) + (warnUsage6 * warnUsage2)) / (1E9);
        }

        /// <summary>
        /// A missing, negative or NaN rule falls back to 1000, so attr is scaled by 1000/1E9; for
        /// example, v 5 and attr 2,000,000 give 7.
        /// </summary>
        public static double RevertException(double v, double attr, double rule = -1) {
            if (double.IsNaN(rule) || rule < 0) {
                rule = 1000;
            }
            return v + attr * rule / 1E9;
        }

        /// <summary>
        /// Internal volume of the tube circuits and headers.
        /// </summary>
        public static double CancelInvocation(VI config, double token, double res, double cust2, double col3, double col4, double task5, double attr6, double setup7, double ident8, int removePOL9At, int flags_cont10, int token11ID, int index_res12, int v13_start, bool outputivk14, WorkerValue selection15) {
            // v multiplies the zt length for each flags_cont10. It is 2 by default and 1 for
            // DirectExpansion, and it doubles when outputivk14 is set.
            int v = 2;

            // last keeps the caller's count because the outputivk14 branch doubles v13_start;
            // slast is reduced using the undoubled count.
            int last = v13_start;
            double sortv = CalcLen(attr6);
            double last_id = ContainInvocationMM(selection15.codeValue);
            double svel, slast;
            double zt = CalcCircLenMM(selection15._IteratorValue);
            // svel stays zero unless both the codeValue length and task5 are positive, and a zero
            // svel later skips every header term.
            svel = ((last_id > 0 && task5 > 0) ? ExamineInvocationMM(col3, selection15.parserValue) : 0);
            slast = svel;
            if (config == VI.DirectExpansion) {
                v = 1;
            }
            // With outputivk14 set, removePOL9At is zeroed, so the sortv term drops out of slen.
            if (outputivk14) {
                v13_start = v13_start * 2;
                removePOL9At = 0;
                v = (v * 2);
            }
            double sbvel = AssetInvocation(ident8, selection15);
            double sncvel = AssetInvocation(task5, selection15);

            // The test uses the possibly doubled count. For v13_start 1 with outputivk14,
            // v13_start becomes 2, svel drops by one (setup7 − cust2 − sbvel − sncvel), and slast
            // drops by zero.
            if (v13_start > 1) {
                svel = svel - ((v13_start - 1) * (setup7 - cust2 - sbvel - sncvel));
                slast = slast - ((last - 1) * (setup7 - cust2 - sbvel - sncvel));
            }

            // Inner volume of diameter cust2 over the total of the straight runs, the sortv
            // lengths and the zt lengths.
            double slen = CalcCircumf(cust2,
                (token11ID - index_res12) * col4 + flags_cont10 * removePOL9At * sortv + v * flags_cont10 * zt);

            // If the reductions above leave svel at zero or below, only the cust2 volume is
            // returned.
            if (svel > 0) {
                // DirectExpansion adds flags_cont10 cylinders of diameter token and length res,
                // plus one of inner diameter ident8 and length ident8. SteamDistributing adds only
                // a cylinder last_id long. Other types add a cylinder of length svel + last_id
                // plus a cap term.
                if (config == VI.DirectExpansion) {
                    slen = slen + (CalcCircumf(token, res) * flags_cont10) + CalcCircumf(ident8 - 2 * sbvel, ident8);
                }
                else if (config == VI.SteamDistributing) {
                    slen = slen + CalcCircumf(ident8 - 2 * sbvel, last_id);
                }
                else {
                    slen = slen + CalcCircumf(ident8 - 2 * sbvel, svel + last_id) + CalcCircumferenceCap(ident8 - 2 * sbvel);

                }
                // Every type gets the task5 cylinder and cap; outputivk14 adds a second one whose
                // length is slast.
                slen = slen + CalcCircumf(task5 - 2 * sncvel, svel + last_id) + CalcCircumferenceCap(task5 - 2 * sncvel);

                if (outputivk14) {
                    slen = slen + CalcCircumf(task5 - 2 * sncvel, slast) + CalcCircumferenceCap(task5 - 2 * sncvel);
                }
            }
            return slen;
        }

        /// <summary>
        /// init9 adds ident2·third/500000, subtracts previous_cust6·(def + 2·caller5)²/636688, adds
        /// (def + 2·caller5)·(previous_cust6 − positionvar17)·selection/318344, then scales by
        /// connection4. 636688 is exactly twice 318344, and the third term vanishes when
        /// previous_cust6 equals positionvar17.
        /// </summary>
        public static void NewInvocation(double def, double selection, double third, double ident2, double pred3, double connection4, double caller5, int previous_cust6, int positionvar17,
            out double info8, out double init9) {
            init9 = ident2 * third / 500000.0;
            init9 = init9 - (previous_cust6 * Math.Pow((def) + 2 * caller5, 2.0) / 636688.0);
            init9 = init9 + (def + 2 * caller5) * (previous_cust6 - positionvar17) * selection / 318344.0;
            init9 = init9 * (connection4);
            // Both products carry positionvar17, so info8 is zero when positionvar17 is zero.
            info8 = positionvar17 * def * pred3 - (positionvar17 * (connection4) * caller5 * (def - 2 * selection));
            info8 = info8 / 318344.0;
        }
        /// <summary>
        /// Both outputs scale linearly with sum_def6/318344, so a zero count gives zero. cust8
        /// multiplies result3 by c·(c − var1) + (cust² − c²)/2 + cust·var14, and var17 multiplies
        /// var1 by reg2 − result3·pred5.
        /// </summary>
        public static void ResetInvocation(double var1, double cust, double c, double reg2, double result3, double var14, double pred5, int sum_def6,
            out double var17, out double cust8) {
            cust8 = (result3) * sum_def6 / 318344.0 * (c * (c - var1) + ((Math.Pow(cust, 2.0) - Math.Pow(c, 2.0)) / 2.0) + cust * var14);
            var17 = var1 * sum_def6 / 318344.0 * (reg2 - (result3 * pred5));


        }
        /// <summary>
        /// key7 adds filter·result/500000, subtracts (init + 2·spec4)²/636688, adds (filter +
        /// result)·spec4/500000, and then scales by ident5_min·task3. info6 reuses the init +
        /// 2·spec4 term.
        /// </summary>
        public static void ReadInvocation(double init, double result, double filter, double cust2, double task3, double spec4,
            int ident5_min, out double info6, out double key7) {
            key7 = filter * result / 500000.0;
            key7 = key7 - Math.Pow(init + 2 * spec4, 2.0) / 636688.0;
            key7 = key7 + (filter + result) * spec4 / 500000.0;
            key7 = key7 * ident5_min * task3;
            info6 = (init + 2 * spec4) * ident5_min / 318344.0 * (cust2 - (task3 * spec4));
        }
        /// <summary>
        /// first7 is task2·versionkey5/636688 times map² − def² + 2·map·pol3, and value6 is
        /// def·versionkey5/318344 times proc − task2·spec4; both are zero when versionkey5 is zero.
        /// </summary>
        public static void ResolveInvocation(double def, double map, double proc, double task2, double pol3, double spec4, int versionkey5,
            out double value6, out double first7) {
            first7 = (task2 * versionkey5 / 636688.0 * (Math.Pow(map, 2.0) - Math.Pow(def, 2.0) + (2 * map * pol3)));
            value6 = def * versionkey5 / 318344.0 * (proc - (task2 * spec4));
        }


        /// <summary>
        /// Returns the per-material factor that CallException multiplies volumes by; each table
        /// value is scaled by 1000, so Copper returns 8890. Galvanized grades and unlisted
        /// materials such as Brass throw message 39266 with the material description, so galvanized
        /// types must go through RunInvocation.
        /// </summary>
        public static double FlushInvocation(VI key) {
            double two;
            switch (key) {
                case VI.Aluminum:
                case VI.AluminumAlloy1100TemperO:
                    two = 2.71;
                    break;
                case VI.AluminumAlloy3003TemperO:
                case VI.AluminumAlloy3003TemperH18:
                    two = 2.73;
                    break;
                case VI.Copper:
                case VI.CopperC11000:
                case VI.PointZeroSixThickCopper:
                case VI.PointZeroNineThickCopper:
                    two = 8.89;
                    break;
                case VI.CopperC12200:
                case VI.Cupronickel90and10PercentC70600:
                case VI.Cupronickel70and30PercentC71500:
                    two = 8.94;
                    break;
                case VI.RedBrass85and15PercentC23000:
                    two = 8.75;
                    break;
                case VI.AdmiraltyC44300C44400C44500:
                    two = 8.52;
                    break;
                case VI.StainlessSteel:
                case VI.StainlessSteel304and304Land316and316L:
                case VI.EighteenGaStainlessSteel:
                case VI.SixteenGaStainlessSteel:
                    two = 7.980;
                    break;
                case VI.StainlessSteel410and420:
                    two = 7.70;
                    break;
                case VI.StainlessSteel347and321:
                    two = 8.03;
                    break;
                case VI.Steel:
                case VI.SteelCarbonSae1020:
                    two = 7.870;
                    break;
                default:
                    throw new Exception(string.Format(ImporterMessageConfig.InvokeGlobal(39266), ValueId.GetDescription(key)));
            }
            return two * 1000;
        }

        /// <summary>
        /// Galvanized grades take the Steel factor for counter and 7140 for helper. Every other
        /// material gets its own factor and a helper of 0, and unsupported ones throw from
        /// FlushInvocation.
        /// </summary>
        public static void RunInvocation(VI spec, out double counter, out double helper) {
            helper = 0.0;
            switch (spec) {
                case VI.GalvanizedSteel:
                case VI.FourteenGaGalvSteel:
                case VI.SixteenGaGalvSteel:
                case VI.SixteenGaGalvSteelStd:
                case VI.EighteenGaGalvSteel:
                    counter = FlushInvocation(VI.Steel);
                    helper = 7140.0;
                    break;
                default:
                    counter = FlushInvocation(spec);
                    break;
            }
        }


        /// <summary>
        /// Returns a wall thickness in millimetres for a diameter in millimetres, and a readerValue
        /// above 0.001 wins for every diameter. Otherwise the diameter is converted to inches and
        /// rounded to three places. The index SerializerWrapperMap.CompareException returns over
        /// _RoleValue then selects the parallel m_ConfigurationValue entry, and an index of -1
        /// throws message 39334.
        /// </summary>
        public static double AssetInvocation(double info, WorkerValue cont) {
            if (cont.readerValue > 0.001) {
                return Measure.Convert(UM.Inches, UM.MilliMeters, cont.readerValue);
            }
            info = EventTestStatus.Round(Measure.Convert(UM.MilliMeters, UM.Inches, info), 3, RoundMethod.AwayFromZero);
            int res = SerializerWrapperMap.CompareException(info, CompareOp.Le, _RoleValue, 0);
            if (res == -1) { throw new Exception(ImporterMessageConfig.InvokeGlobal(39334)); }
            return Measure.Convert(UM.Inches, UM.MilliMeters, m_ConfigurationValue[res]);

        }
        /// <summary>
        /// Gauge-named materials become gauge lookups in ForgotInvocation, with
        /// SixteenGaGalvSteelStd reading the SixteenGaGalvSteel entry. The two copper types return
        /// fixed inch values, and all other materials throw message 39470.
        /// </summary>
        public static double SetInvocation(VI first) {
            switch (first) {
                case VI.FourteenGaGalvSteel:
                    return ForgotInvocation(VI.FourteenGaGalvSteel, 14);
                case VI.EighteenGaGalvSteel:
                    return ForgotInvocation(VI.EighteenGaGalvSteel, 18);
                case VI.EighteenGaStainlessSteel:
                    return ForgotInvocation(VI.EighteenGaStainlessSteel, 18);
                case VI.SixteenGaGalvSteel:
                case VI.SixteenGaGalvSteelStd:
                    return ForgotInvocation(VI.SixteenGaGalvSteel, 16);
                case VI.SixteenGaStainlessSteel:
                    return ForgotInvocation(VI.SixteenGaStainlessSteel, 16);
                case VI.PointZeroSixThickCopper:
                    return 0.06;
                case VI.PointZeroNineThickCopper:
                    return 0.09;
                default:
                    throw new Exception(string.Format(ImporterMessageConfig.InvokeGlobal(39470), ValueId.GetDescription(first)));
            }
        }


        /// <summary>
        /// Get Tube thickness
        /// </summary>
        /// <param name="value">Selected tube type</param>
        /// <param name="nextcounter">tube gauge</param>
        public static double ForgotInvocation(VI value, int nextcounter) {
            // Gauges run from 1 to 38, matching the 38 entries of each table, and gauge g reads
            // index g − 1.
            if (nextcounter < 1 || nextcounter > 38) { throw new Exception(ImporterMessageConfig.InvokeGlobal(39564)); }

            double tempWt;

            switch (value) {
                case VI.AluminumAlloy1100TemperO:
                case VI.AluminumAlloy3003TemperO:
                case VI.AluminumAlloy3003TemperH18:
                case VI.Aluminum:
                case VI.Copper:
                case VI.CopperC11000:
                case VI.CopperC12200:
                case VI.Cupronickel90and10PercentC70600:
                case VI.Cupronickel70and30PercentC71500:
                case VI.RedBrass85and15PercentC23000:
                case VI.Brass:
                case VI.AdmiraltyC44300C44400C44500:
                case VI.PointZeroSixThickCopper:
                case VI.PointZeroNineThickCopper:
                    tempWt = m_ParameterValue[nextcounter - 1];
                    break;
                case VI.StainlessSteel347and321:
                case VI.StainlessSteel410and420:
                case VI.EighteenGaStainlessSteel:
                case VI.SixteenGaStainlessSteel:
                    tempWt = connectionValue[nextcounter - 1];
                    break;
                case VI.SteelCarbonSae1020:
                    // rulesValue holds -99999 for gauges 1 and 2, so this steel supports gauges
                    // 3–38; gauge 3 returns 0.2391.
                    tempWt = rulesValue[nextcounter - 1];
                    break;
                case VI.EighteenGaGalvSteel:
                case VI.FourteenGaGalvSteel:
                case VI.SixteenGaGalvSteel:
                case VI.SixteenGaGalvSteelStd:
                    // m_RegistryValue holds -99999 for gauges 1–7 and 31–38, so galvanized grades
                    // support gauges 8–30; gauge 16 returns 0.0635.
                    tempWt = m_RegistryValue[nextcounter - 1];
                    break;
                default:
                    throw new Exception(string.Format(ImporterMessageConfig.InvokeGlobal(39594), ValueId.GetDescription(value)));
            }
            // -99999 marks a gauge the table has no value for, and reaching one throws message
            // 39640 instead of returning a negative thickness.
            if (tempWt == -99999) { throw new Exception(ImporterMessageConfig.InvokeGlobal(39640)); }

            return tempWt;
        }

        public static double DisableInvocation(VI last) {
            return Measure.Convert(UM.Inches, UM.MilliMeters, SetInvocation(last));
        }

        /// <summary>
        /// Performs the same lookup as ForgotInvocation converted from inches to millimetres, and
        /// throws in the same cases.
        /// </summary>
        public static double CollectInvocation(VI task, int ord) {
            return Measure.Convert(UM.Inches, UM.MilliMeters, ForgotInvocation(task, ord));
        }
        /// <param name="last">Selected tube type</param>
        public static double WriteInvocation(VI last) {
            double two;
            switch (last) {
                case VI.AluminumAlloy1100TemperO:

                    two = 221.7;
                    break;


                case VI.AluminumAlloy3003TemperO:

                    two = 193;
                    break;


                case VI.AluminumAlloy3003TemperH18:

                    two = 154.1;
                    break;

                case VI.CopperC11000:

                    two = 390.5;
                    break;

                case VI.CopperC12200:

                    two = 338.7;
                    break;

                case VI.RedBrass85and15PercentC23000:

                    two = 159;
                    break;

                case VI.Cupronickel90and10PercentC70600:

                    two = 44.9;
                    break;

                case VI.Cupronickel70and30PercentC71500:

                    two = 29.4;
                    break;

                case VI.AdmiraltyC44300C44400C44500:

                    two = 110.6;
                    break;

                case VI.SteelCarbonSae1020:

                    two = 51.8;
                    break;

                case VI.StainlessSteel304and304Land316and316L:

                    two = 16.2;
                    break;

                case VI.StainlessSteel410and420:

                    two = 24.9;
                    break;

                case VI.StainlessSteel347and321:

                    two = 16.1;
                    break;

                default:
                    throw new Exception(string.Format(ImporterMessageConfig.InvokeGlobal(39726), ValueId.GetDescription(last)));
            }
            return two;
        }
        /// <summary>
        /// Table indexed by gauge − 1, read by ForgotInvocation for SteelCarbonSae1020; its values
        /// decrease as the gauge number rises.
        /// </summary>
        private static double[] rulesValue = new double[] {
	-99999, -99999, 0.2391, 0.2242, 0.2092, 0.1943, 0.1793, 0.1644, 0.1495, 0.1345, 0.1196, 0.1046, 0.0897, 0.0747, 0.0673,
	0.0598, 0.0538, 0.0478, 0.0418, 0.0359, 0.0329, 0.0299, 0.0269, 0.0239, 0.0209, 0.0179, 0.0164, 0.0149, 0.0135, 0.0120,
	0.0105,	0.0097, 0.0090, 0.0082, 0.0075, 0.0067, 0.0064, 0.0060
};
        /// <summary>
        /// Table for galvanized grades, with -99999 entries at both ends marking unsupported
        /// gauges.
        /// </summary>
        private static double[] m_RegistryValue = new double[] {
	-99999,	-99999,	-99999,	-99999,	-99999,	-99999,	-99999,	0.1681, 0.1532, 0.1382, 0.1233, 0.1084, 0.0934, 0.0785, 0.0710,
	0.0635, 0.0575, 0.0516, 0.0456, 0.0396, 0.0366, 0.0336, 0.0306, 0.0276, 0.0247, 0.0217, 0.0202, 0.0187, 0.0172, 0.0157,
	-99999,	-99999,	-99999,	-99999,	-99999,	-99999,	-99999,	-99999
};
        /// <summary>
        /// Table for the stainless grades handled in ForgotInvocation, with a value for every
        /// gauge.
        /// </summary>
        private static double[] connectionValue = new double[] {
	0.2812, 0.2656, 0.2500, 0.2344, 0.2187, 0.2031, 0.1875, 0.17187, 0.15625, 0.14062, 0.1250, 0.10937, 0.09375, 0.07812, 0.07031,
	0.0625, 0.05625, 0.0500, 0.04375, 0.0375, 0.03437, 0.03125, 0.02812, 0.0250, 0.02187, 0.01875, 0.01718, 0.01562, 0.01406, 0.0125,
	0.0109, 0.0102, 0.0094, 0.0086, 0.0078, 0.0070, 0.0066, 0.0062
};
        /// <summary>
        /// Table shared by the aluminium, copper, cupronickel, brass and admiralty materials in
        /// ForgotInvocation, with a value for every gauge.
        /// </summary>
        private static double[] m_ParameterValue = new double[] {
	0.2893, 0.2576, 0.2294, 0.2043, 0.1819, 0.1620, 0.1443, 0.1285, 0.1144, 0.1019, 0.09074, 0.08081, 0.07196, 0.06408, 0.05707,
	0.05082, 0.04526, 0.0403, 0.03589, 0.03196, 0.02846, 0.02535, 0.02257, 0.0201, 0.0179, 0.01594,	0.0142, 0.01264, 0.01126, 0.01003, 0.0089,
	0.0080, 0.0071, 0.0063, 0.0056, 0.0050, 0.0045, 0.0040
};
        /// <summary>
        /// Thirteen ascending diameters in inches, searched by AssetInvocation after it rounds its
        /// diameter to three decimals.
        /// </summary>
        private static double[] _RoleValue = new double[] {
	0.375, 0.5,	0.625, 0.75, 0.875, 1.125, 1.375, 1.625, 2.125, 2.625, 3.125, 3.625, 4.125
};
        /// <summary>
        /// Parallel to _RoleValue: the entry at the matched index is the wall in inches that
        /// AssetInvocation converts, so both arrays must keep the same length and order.
        /// </summary>
        private static double[] m_ConfigurationValue = new double[] {
	0.035, 0.049, 0.049, 0.049, 0.065, 0.065, 0.065, 0.072, 0.083, 0.095, 0.109, 0.120, 0.134
};
    }//End class SetterMappingSerializer
}
