/*
 * Derives circuit counts, tube rows, connection-size ranges, fin thickness limits and default
 * temperatures for a coil selection. It reads and writes the selection state through
 * InstantiateWrapper(), indexed by VI keys. The small flag methods (PopMapping, ViewMapping,
 * AddMapping, ConnectMapping and others) classify the style, application and header, and the
 * larger methods combine these flags to pick circuit counts, layout tags and split-circuit text.
 * GetMapping can fill in NumberOfCircuitsOut itself by probing the circuit choice list. The
 * per-tube-size tables throw for any size outside their five cases. The static helpers work only
 * on their arguments, so they can be tested without any selection state.
 */
using System;
using CoilSelectorAssembly.Configurations;
using System.Collections.Generic;
using SelneRo.Identifiers;
using SelneRo.States;
using SelneRo.Select.General;
using SelneRo.Select.Values;
using SelneRo.Select.ProductItems;
using SelneRo.Listeners;
using SelneRo.Dispatcher;
using SelneRo.Maps;

namespace CoilSelectorAssembly.Consumers
{
    public partial class InterpreterIssuerConsumer : PrinterID, IProductItem
    {
        /// <summary>
        /// columnfirst is concatenated into the format pattern itself rather than passed as an
        /// argument, so it becomes part of the pattern text; counter is the only formatting
        /// argument.
        /// </summary>
        private string InsertMapping(int columnfirst, double counter)
        {
            return string.Format(ImporterMessageConfig.InvokeGlobal(26182) + columnfirst + ImporterMessageConfig.InvokeGlobal(26194), counter);
        }

        /// <summary>
        /// Builds a two-part text whose value, when read back by RegisterMapping, equals
        /// config_Low. Each pass uses one more as the number that InsertMapping puts into the
        /// pattern, starting at 0. After 11 failed passes (0 through 10) the twelfth pass throws,
        /// so a count that no pattern reproduces ends in an exception rather than an endless loop.
        /// </summary>
        private string IncludeMapping(int config_Low)
        {
            // A circuit count of zero or less returns a fixed message, which also keeps the
            // division below from dividing by zero.
            if (GetMapping() <= 0)
            {
                return ImporterMessageConfig.InvokeGlobal(23288);
            }
            int num = -1;
            string text;
            do
            {
                num++;
                if (num > 10)
                {
                    throw new Exception(string.Format(ImporterMessageConfig.InvokeGlobal(26200), config_Low, GetMapping()));
                }
                // The division runs in double, so the percentage keeps its fraction: 100 * 7 / 12
                // gives 58.33, not 58. Because config_Low does not change
                // inside the loop, this value is the same on every pass.
                double counter = 100.0 * config_Low / GetMapping();
                text = InsertMapping(num, counter);
                // The complement is taken from what the formatted first share reads back as, not
                // from counter, so the two shares written into the text add up to 100 as they
                // appear.
                double map2 = 100 - ImporterIssuerConsumer.CallPage(text, -1, -1);
                // The complement share comes first, then the separator, then the config_Low share.
                text = InsertMapping(num, map2) + ImporterMessageConfig.InvokeGlobal(26158) + text;
            }
            while (RegisterMapping(text) != config_Low);
            return text;
        }

        /// <summary>
        /// Splits a count into two near-equal parts, with the smaller part first: 7 gives 3 and 4,
        /// and 6 gives 3 and 3. Integer division truncates toward zero, so -3 gives -1 and -2.
        /// </summary>
        private static string ValidateMapping(int instance)
        {
            int num = instance / 2;
            int num2 = instance - num;
            return num + ImporterMessageConfig.InvokeGlobal(26164) + num2;
        }

        /// <summary>
        /// Describes how the circuits divide between the remainder (GetMapping() - spec_Low) and
        /// the spec_Low portion, shaped by the Split layout. For example, with 12 circuits,
        /// spec_Low 5 and IntertwinedAndFace, the remainder 7 becomes 3 and 4 and the portion 5
        /// becomes 2 and 3. With ThreeCircuitFace and spec_Low 4, the remainder 8 becomes two
        /// separate numbers, 4 and 4.
        /// </summary>
        private string EnableMapping(int spec_Low)
        {
            string text;
            string text2;
            string text3;
            bool flag = false;
            string text4 = ImporterMessageConfig.InvokeGlobal(26328);
            // The three-circuit and four-circuit intertwined layouts set flag and use the short
            // form built further down; IntertwinedAndFace does not.
            if (InstantiateWrapper()[VI.Split].AsId == VI.ThreeCircuitIntertwined)
            {
                flag = true;
                text = ValidateMapping(GetMapping() - spec_Low);
                text2 = "";
                text3 = spec_Low.ToString();
            }
            else if (InstantiateWrapper()[VI.Split].AsId == VI.IntertwinedAndFace || InstantiateWrapper()[VI.Split].AsId == VI.FourCircuitIntertwined)
            {
                flag = InstantiateWrapper()[VI.Split].AsId == VI.FourCircuitIntertwined;
                text = ValidateMapping(GetMapping() - spec_Low);
                text2 = "";
                text3 = ValidateMapping(spec_Low);
            }
            else if (InstantiateWrapper()[VI.Split].AsId == VI.ThreeCircuitFace)
            {
                // Only this branch fills text2, so only ThreeCircuitFace produces a middle
                // segment; it also replaces the suffix text4.
                int num = (GetMapping() - spec_Low) / 2;
                int num2 = GetMapping() - spec_Low - num;
                text = num.ToString();
                text2 = num2.ToString();
                text3 = spec_Low.ToString();
                text4 = ImporterMessageConfig.InvokeGlobal(3792);
            }
            else
            {
                text = (GetMapping() - spec_Low).ToString();
                text2 = "";
                text3 = spec_Low.ToString();
            }
            string result;
            if (flag)
            {
                result = text + ImporterMessageConfig.InvokeGlobal(26164) + text3 + ImporterMessageConfig.InvokeGlobal(26346);
            }
            else
            {
                string text5 = ImporterMessageConfig.InvokeGlobal(26362);
                string text6 = ImporterMessageConfig.InvokeGlobal(26372);
                // Intertwined keeps the long form but swaps in its own pair of labels.
                if (InstantiateWrapper()[VI.Split].AsId == VI.Intertwined)
                {
                    text5 = ImporterMessageConfig.InvokeGlobal(26388);
                    text6 = ImporterMessageConfig.InvokeGlobal(26406);
                }
                result = text + ImporterMessageConfig.InvokeGlobal(26328) + text5 + ImporterMessageConfig.InvokeGlobal(26422);
                // text2 is empty in every branch except ThreeCircuitFace.
                if (text2 != "")
                {
                    result = result + text2 + text4 + ImporterMessageConfig.InvokeGlobal(26432);
                }
                result = result + text3 + text4 + text6;
            }
            return result;
        }

        /// <summary>
        /// A linear map: reference / 24 steps of 0.125 added to 0.375. For example, 48 gives 2
        /// steps and 0.625, and 0 gives 0.375.
        /// </summary>
        private static double PatchMapping(double reference)
        {
            double num = reference / 2.0 / 12.0;
            return 0.375 + num * 0.125;
        }

        /// <summary>
        /// Chooses 12 or 10 when ViewMapping holds and 4.5 or 5.0 otherwise; FiveEighths coil type
        /// takes the first value of each pair.
        /// </summary>
        private double InstantiateMapping()
        {
            if (ViewMapping())
            {
                return (InstantiateWrapper()[VI.CoilType].AsId == VI.FiveEighths) ? 12 : 10;
            }
            if (InstantiateWrapper()[VI.CoilType].AsId == VI.FiveEighths)
            {
                return 4.5;
            }
            return 5.0;
        }

        public bool CreateMapping()
        {
            return InstantiateWrapper()[VI.EnteringWetBulb].Null || InitWrapper();
        }

        public bool CustomizeMapping()
        {
            return CreateMapping() || ForgotMapping();
        }

        /// <summary>
        /// True only for Custom style when AddMapping is false, so Custom combined with a
        /// HotWaterBooster application does not count.
        /// </summary>
        public bool PopMapping()
        {
            return InstantiateWrapper()[VI.Style].AsId == VI.Custom && !AddMapping();
        }

        /// <summary>
        /// True for Booster style whatever the application, and for any style when the application
        /// is HotWaterBooster.
        /// </summary>
        public bool AddMapping()
        {
            if (InstantiateWrapper()[VI.Style].AsId != VI.Booster)
            {
                return InstantiateWrapper()[VI.Application].AsId == VI.HotWaterBooster;
            }
            return true;
        }

        public bool ViewMapping()
        {
            return InstantiateWrapper()[VI.Style].AsId == VI.Thermicoil;
        }

        public bool CompareMapping()
        {
            VI asId = InstantiateWrapper()[VI.Application].AsId;
            if (asId != VI.Condenser)
            {
                return asId == VI.HotGasReheat;
            }
            return true;
        }

        /// <summary>
        /// Every non-Custom case passes; the Custom case passes only with SameEndOnly or SameEnd
        /// connections.
        /// </summary>
        public bool ListMapping()
        {
            return !PopMapping() || ValueId.InArray(InstantiateWrapper()[VI.Connections].AsId, VI.SameEndOnly, VI.SameEnd);
        }

        public bool StartMapping()
        {
            return PopMapping() || ViewMapping();
        }

        public bool DeleteMapping()
        {
            return FillMapping(InstantiateWrapper()[VI.ConnectionType].AsId);
        }

        /// <summary>
        /// A SteamDistributing application or a Universal connection hand gives false whatever last
        /// is; otherwise only Victaulic gives false.
        /// </summary>
        public bool FillMapping(VI last)
        {
            if (InstantiateWrapper()[VI.Application].AsId != VI.SteamDistributing && InstantiateWrapper()[VI.ConnectionHand].AsId != VI.Universal)
            {
                return last != VI.Victaulic;
            }
            return false;
        }

        /// <summary>
        /// Needs CancelFilter() or a Desaturation application first, and then the same style test
        /// as StartMapping.
        /// </summary>
        public bool PostMapping()
        {
            if (!CancelFilter() && InstantiateWrapper()[VI.Application].AsId != VI.Desaturation)
            {
                return false;
            }
            return PopMapping() || ViewMapping();
        }

        /// <summary>
        /// With a header present this is always true; with no header it is the inverse of
        /// DeleteMapping.
        /// </summary>
        public bool ConnectMapping()
        {
            if (InstantiateWrapper()[VI.Header].AsId == VI.None)
            {
                return !DeleteMapping();
            }
            return true;
        }

        public bool SetupMapping()
        {
            return VisitWrapper() && ConnectMapping();
        }

        /// <summary>
        /// Returns the first of three sources that applies. The first is the entered
        /// NumberOfCircuits, when ExcludeMapping holds and that value is nonzero. The second is the
        /// stored NumberOfCircuitsOut. The third, reached only when the stored value is 0 and
        /// isvalue is true, is the first workable entry of the circuit choice list. Passing false
        /// skips the probing and can return 0.
        /// </summary>
        public int GetMapping(bool isvalue = true)
        {
            if (ExcludeMapping() && InstantiateWrapper()[VI.NumberOfCircuits].AsInt != 0)
            {
                return InstantiateWrapper()[VI.NumberOfCircuits].AsInt;
            }
            int asInt = InstantiateWrapper()[VI.NumberOfCircuitsOut].AsInt;
            if (asInt == 0 && isvalue)
            {
                bool haveDuplicates = false;
                List<string> list = new List<string>();
                // The user's split ratio is saved here so that it can be put back after each
                // probe, whether the probe succeeds or fails.
                string asString = InstantiateWrapper()[VI.SplitRatio].AsString;
                List<string> list2 = new List<string>();
                // Choices are listed in the EnglishIp system whatever units the selection uses.
                FillChoiceList(VI.NumberOfCircuits, Measure.System.EnglishIp, list2, ref haveDuplicates);
                for (int i = 0; i < list2.Count; i++)
                {
                    try
                    {
                        int num = ImporterIssuerConsumer.SortPage(list2[i], -1, -1);
                        // The candidate is stored before the zero check, because the split ratio
                        // choices listed below depend on it.
                        InstantiateWrapper()[VI.NumberOfCircuitsOut].AsInt = num;
                        if (num == 0)
                        {
                            continue;
                        }
                        list.Clear();
                        FillChoiceList(VI.SplitRatio, Measure.System.EnglishIp, list, ref haveDuplicates);
                        if (list.Count == 0)
                        {
                            // A count with no listed split ratio gets an empty ratio for the
                            // ResetWrapper call.
                            InstantiateWrapper()[VI.SplitRatio].AsString = "";
                        }
                        else
                        {
                            InstantiateWrapper()[VI.SplitRatio].AsString = list[0];
                        }
                        // ResetWrapper runs while the first listed ratio is in place; the user's
                        // ratio is restored only afterwards.
                        ResetWrapper(false, null);
                        InstantiateWrapper()[VI.SplitRatio].AsString = asString;
                        return num;
                    }
                    catch
                    {
                        // A candidate that throws is skipped, and the next choice is tried with
                        // the original ratio restored.
                        InstantiateWrapper()[VI.SplitRatio].AsString = asString;
                    }
                }
            }
            // When no choice yields a nonzero count, the stored value, here 0, is returned.
            return asInt;
        }

        /// <summary>
        /// True only for Custom-type or Thermicoil styles when RevertWrapper() is false and the
        /// Size is not Auto; this is when the entered circuit count takes precedence in GetMapping.
        /// </summary>
        private bool ExcludeMapping()
        {
            if (PopMapping() || ViewMapping())
            {
                if (!RevertWrapper())
                {
                    return InstantiateWrapper()[VI.Size].AsId != VI.Auto;
                }
                return false;
            }
            return false;
        }

        /// <summary>
        /// The tube rows from the fin height, minus what LogoutFilter() reserves.
        /// </summary>
        private int CalculateMapping()
        {
            return ReflectMapping(InstantiateWrapper()[VI.CoilType].AsId, InstantiateWrapper()[VI.FinHeight].AsDouble) - LogoutFilter();
        }

        protected override int GetTubesHighInput()
        {
            return SelectMapping();
        }

        private int SelectMapping()
        {
            return ReflectMapping(InstantiateWrapper()[VI.CoilType].AsId, InstantiateWrapper()[VI.FinHeight].AsDouble);
        }

        /// <summary>
        /// flags_ord divided by the tubes left after subtracting v2_High. Because the division is
        /// done in double, a zero denominator gives infinity or NaN rather than an exception.
        /// </summary>
        public static double StopMapping(VI instance, int flags_ord, double tag, int v2_High)
        {
            int num = ReflectMapping(instance, tag) - v2_High;
            return (double)flags_ord / (double)num;
        }

        /// <summary>
        /// Only the Custom-type and Thermicoil styles use the entered coils per bank; all others
        /// count as one.
        /// </summary>
        private int RateMapping()
        {
            if (PopMapping() || ViewMapping())
            {
                return InstantiateWrapper()[VI.CoilsPerBank].AsInt;
            }
            return 1;
        }

        /// <summary>
        /// custreguired short-circuits to isinit. Otherwise any length_vis5 above 0 gives false.
        /// More than one circuit is allowed only with 1 or 2 rows, and isselection2 forces rows to
        /// 3, so it allows only a single circuit. For example, 2 rows and 2 circuits give true, or
        /// false when iscontrol demands a single circuit.
        /// </summary>
        public static bool MapMapping(bool isinit, bool custreguired, bool iscontrol, bool isselection2, int mean_map3, int param4low, int length_vis5)
        {
            if (custreguired)
            {
                return isinit;
            }
            if (isselection2)
            {
                mean_map3 = 3;
            }
            if ((param4low > 1 && mean_map3 != 1 && mean_map3 != 2) || length_vis5 > 0)
            {
                return false;
            }
            if (iscontrol)
            {
                return param4low == 1;
            }
            return param4low == 1 || param4low == 2;
        }

        public bool InvokeMapping()
        {
            bool isselection = _InterceptorMapping || _SchemaMapping || InstantiateWrapper()[VI.Application].AsId == VI.Desaturation;
            // GetMapping() here may run the choice-list probe and write NumberOfCircuitsOut.
            return MapMapping(AddMapping(), InstantiateWrapper()[VI.Application].AsId == VI.SteamDistributing, VisitWrapper(), isselection, InstantiateWrapper()[VI.Rows].AsInt, GetMapping(), LogoutFilter());
        }

        /// <summary>
        /// Picks a layout tag at three levels. Feed coils are chosen when LogoutFilter() is
        /// positive and ConnectMapping holds, and they get face variants only for the Custom-type
        /// or Thermicoil styles. Next come the split variants for those styles. Everything else is
        /// a single coil.
        /// </summary>
        public TagMapping InterruptMapping()
        {
            bool flag = StartMapping();
            TagMapping result;
            if (LogoutFilter() > 0 && ConnectMapping())
            {
                if (InstantiateWrapper()[VI.Split].AsId == VI.Face && flag)
                {
                    result = TagMapping.TFeedCoilFaceSplit;
                }
                else if (InstantiateWrapper()[VI.Split].AsId == VI.ThreeCircuitFace && flag)
                {
                    result = TagMapping.TFeedCoilFaceSplitTriple;
                }
                else
                {
                    result = TagMapping.TFeedCoil;
                }
            }
            else if (flag && ConnectMapping())
            {
                // A split layout that is not listed falls back to a single coil.
                switch (InstantiateWrapper()[VI.Split].AsId)
                {
                    case VI.Face:
                        result = TagMapping.TSplitCoilFace;
                        break;
                    case VI.Intertwined:
                        result = TagMapping.TSplitCoilIntertwined;
                        break;
                    case VI.IntertwinedAndFace:
                        result = TagMapping.TSplitCoilIntertwinedAndFace;
                        break;
                    case VI.ThreeCircuitFace:
                        result = TagMapping.TSplitCoilTripleFace;
                        break;
                    case VI.ThreeCircuitIntertwined:
                        result = TagMapping.TSplitCoilTripleIntertwined;
                        break;
                    case VI.FourCircuitIntertwined:
                        result = TagMapping.TSplitCoilFourCircuit;
                        break;
                    default:
                        result = TagMapping.TSingleCoil;
                        break;
                }
            }
            else
            {
                result = TagMapping.TSingleCoil;
            }
            return result;
        }

        /// <summary>
        /// Sets the connection size range: result2 is the lower bound and vis3 is the upper bound.
        /// Victaulic is fixed at 2.0 to 999. For other connection types, ignoretemplate opens the
        /// upper bound to 999 instead of 1.0, and Sweat lowers the 0.5 floor to 0.375 for OneHalf
        /// or 0.25 for ThreeEighths.
        /// </summary>
        public static void MoveMapping(VI i, VI attr, bool ignoretemplate, out double result2, out double vis3)
        {
            vis3 = (ignoretemplate ? 999.0 : 1.0);
            if (i == VI.Victaulic)
            {
                vis3 = 999.0;
                result2 = 2.0;
                return;
            }
            result2 = 0.5;
            if (i == VI.Sweat)
            {
                VI vI = attr;
                if (vI == VI.OneHalf)
                {
                    result2 = 0.375;
                }
                else if (vI == VI.ThreeEighths)
                {
                    result2 = 0.25;
                }
            }
        }

        /// <summary>
        /// Keeps the entries of importerMapping that fall inside the inclusive range from
        /// MoveMapping, in table order. For example, Sweat with OneHalf and iskey false keeps the
        /// values from 0.375 to 1.0.
        /// </summary>
        public static double[] DefineMapping(bool iskey, VI col, VI control)
        {
            double num;
            double num2;
            MoveMapping(col, control, iskey, out num, out num2);
            double[] array = null;
            // The array is handled by MoveException with the table length before the loop and with
            // the match count num3 after it.
            SerializerWrapperMap.MoveException(ref array, importerMapping.Length);
            int num3 = 0;
            for (int i = 0; i < importerMapping.Length; i++)
            {
                double num4 = importerMapping[i];
                if (num4 >= num && num4 <= num2)
                {
                    array[num3] = num4;
                    num3++;
                }
            }
            SerializerWrapperMap.MoveException(ref array, num3);
            return array;
        }

        /// <summary>
        /// Raises a thickness to a floor based on col. The first threshold that matches wins: below
        /// 4.5 the floor is 0.016, below 6.5 it is 0.008, and below 8.5 it is 0.0075, the last only
        /// when isasset2. appendserv turns off every floor. For example, col 7 with 0.006 gives
        /// 0.0075 when isasset2 and 0.006 otherwise.
        /// </summary>
        private static double CheckMapping(double i, double col, bool appendserv, bool isasset2)
        {
            if (col < 4.5 && i < 0.016 && !appendserv)
            {
                return 0.016;
            }
            if (col < 6.5 && i < 0.008 && !appendserv)
            {
                return 0.008;
            }
            if (col < 8.5 && i < 0.0075 && !appendserv && isasset2)
            {
                return 0.0075;
            }
            return i;
        }

        public static void LogoutMapping(ConsumerInvocation last, double cust)
        {
            double asDouble = last[VI.FinThickness].AsDouble;
            double num = CheckMapping(asDouble, cust, last[VI.FinMaterial].AsId == VI.Copper, last[VI.CoilType].AsId == VI.FiveSixteenths);
            // The 0.0001 tolerance means a value raised to 0.008 or 0.016 passes, and only a value
            // raised to the 0.0075 floor throws; values left unchanged never throw.
            if (asDouble != num && ((num + 0.0001) < 0.008))
            {
                throw new Exception(ImporterMessageConfig.InvokeGlobal(26454));
            }
            // The result goes to FinThicknessOut; the entered FinThickness is left as it was.
            last[VI.FinThicknessOut].AsDouble = num;
        }

        /// <summary>
        /// For example, 10 and 4 give 12.
        /// </summary>
        public static int UpdateMapping(int offsetvar1, int row_map)
        {
            return (offsetvar1 - row_map) * 2;
        }

        /// <summary>
        /// Integer division truncates: 10, 4 and 3 give (18 - 4) / 2 = 7, and 10, 4 and 1 give 1.
        /// </summary>
        public static int RestartMapping(int value_size, int length_selection, int thirdPosition)
        {
            return ((value_size - length_selection) * thirdPosition - 4) / 2;
        }

        /// <summary>
        /// When setcontrol is true, an odd product is lowered to the even number below it: 3 × 5 =
        /// 15 becomes 14. A negative odd product has a remainder of -1 in C#, so it is left as is.
        /// </summary>
        public static int PrintMapping(int last_counter, int attrsize, bool setcontrol)
        {
            int num = attrsize * last_counter;
            if (num % 2 == 1 && setcontrol)
            {
                num--;
            }
            return num;
        }

        /// <summary>
        /// Counts whole tube rows that fit in a height, using the spacing from CallMapping. The
        /// 0.01 added before flooring lets a height a hair short of a whole multiple still count
        /// it. For example, 30 with OneHalf gives 24.01, which floors to 24.
        /// </summary>
        public static int ReflectMapping(VI value, double connection)
        {
            return EventTestStatus.DefineInfo(connection / CallMapping(value) + 0.01, RoundMethod.Floor);
        }

        /// <summary>
        /// Booster cases use the entered count; a coil with no header has one circuit; any other
        /// case defers to the base rule.
        /// </summary>
        protected override int GetSteamCircuitCount()
        {
            if (AddMapping())
            {
                return InstantiateWrapper()[VI.NumberOfCircuits].AsInt;
            }
            if (InstantiateWrapper()[VI.Header].AsId == VI.None)
            {
                return 1;
            }
            return base.GetSteamCircuitCount();
        }

        public static int TestMapping(VI def, VI ivk, double util, int size_attr2)
        {
            double num;
            return ComputeMapping(def, ivk, util, size_attr2, out num);
        }

        /// <summary>
        /// Other returns the caller's count unchanged instead of computing one.
        /// </summary>
        public static int SortMapping(VI ident, VI pred, int consumerend, double result2, int selection3_size)
        {
            if (pred == VI.Other)
            {
                return consumerend;
            }
            return TestMapping(ident, pred, result2, selection3_size);
        }

        /// <summary>
        /// The single, double and triple feeds return fixed counts with zero deviation. Any other
        /// pattern maps the available rows through EnableFilter and throws when that gives 0. The
        /// deviation is the distance between count ÷ rows and InstantiateFilter(pred), and it stays
        /// 0 when no rows are left.
        /// </summary>
        public static int ComputeMapping(VI key, VI pred, double dic, int init2Low, out double first3)
        {
            first3 = 0.0;
            switch (pred)
            {
                case VI.SingleFeed:
                    return 1;
                case VI.DoubleFeed:
                    return 2;
                case VI.TripleFeed:
                    return 3;
                default:
                    {
                        int num = ReflectMapping(key, dic) - init2Low;
                        int num2 = EnableFilter(pred, num);
                        if (num2 == 0)
                        {
                            throw new Exception(ImporterMessageConfig.InvokeGlobal(26538) + ValueId.GetDescription(pred));
                        }
                        if (num != 0)
                        {
                            double num3 = InstantiateFilter(pred);
                            first3 = Math.Abs((double)num2 / (double)num - num3);
                        }
                        return num2;
                    }
            }
        }

        /// <summary>
        /// Returns the first feed pattern that reproduces connection2amount within a deviation of
        /// 0.05, trying the fixed feeds first when validatedef3 is true, and returns Other when
        /// none matches. A pattern whose EnableFilter count is 0 throws out of the search.
        /// </summary>
        public static VI VisitMapping(VI i, double b, int rolelow, int connection2amount, bool validatedef3 = true)
        {
            VI[] array = PatchFilter();
            if (validatedef3)
            {
                array = ValueId.CombineArrays(new VI[] { VI.SingleFeed, VI.DoubleFeed, VI.TripleFeed }, array);
            }
            for (int i2 = 0; i2 < array.Length; i2++)
            {
                double first;
                if (connection2amount == ComputeMapping(i, array[i2], b, rolelow, out first) && first < 0.05)
                {
                    return array[i2];
                }
            }
            return VI.Other;
        }

        /// <summary>
        /// Writes default conditions by application, checked in this order: Condenser,
        /// HotGasReheat, InitWrapper(), and then the remaining case. Only the last branch writes
        /// the wet bulb values.
        /// </summary>
        public void InitMapping()
        {
            if (InstantiateWrapper()[VI.Application].AsId == VI.Condenser)
            {
                InstantiateWrapper()[VI.EnteringDryBulb].AsDouble = 95.0;
                InstantiateWrapper()[VI.LeavingDryBulb].AsDouble = 115.0;
            }
            else if (InstantiateWrapper()[VI.Application].AsId == VI.HotGasReheat)
            {
                InstantiateWrapper()[VI.EnteringDryBulb].AsDouble = 55.0;
                InstantiateWrapper()[VI.LeavingDryBulb].AsDouble = 65.0;
            }
            else if (InitWrapper())
            {
                InstantiateWrapper()[VI.EnteringDryBulb].AsDouble = 55.0;
                InstantiateWrapper()[VI.LeavingDryBulb].AsDouble = 95.0;
                InstantiateWrapper()[VI.FluidDeltaTemp].AsDouble = 20.0;
                InstantiateWrapper()[VI.EnteringFluidTemp].AsDouble = 180.0;
            }
            else
            {
                InstantiateWrapper()[VI.EnteringDryBulb].AsDouble = 80.0;
                InstantiateWrapper()[VI.EnteringWetBulb].AsDouble = 67.0;
                InstantiateWrapper()[VI.LeavingDryBulb].AsDouble = 55.0;
                InstantiateWrapper()[VI.LeavingWetBulb].AsDouble = 55.0;
                InstantiateWrapper()[VI.FluidDeltaTemp].AsDouble = 10.0;
                InstantiateWrapper()[VI.EnteringFluidTemp].AsDouble = 45.0;
            }
        }

        /// <summary>
        /// Scales element 0 by tube size, and element 1 as well for FiveEighths. It then multiplies
        /// element 0 by a factor from the tube interior and the mass flux m_AttrWrapper, converted
        /// to pounds per second per square foot, times 3600, divided by 1000. var1 must have at
        /// least two elements, and four on the _InterceptorMapping path.
        /// </summary>
        protected override void AdjustCalculatedFpdComponents(ref double[] var1, double attr, double filter)
        {
            VI vI = StopValue();
            switch (vI)
            {
                case VI.FiveSixteenths:
                case VI.ThreeEighths:
                    var1[0] = var1[0] * 1.2;
                    break;
                case VI.FiveEighths:
                    var1[0] = var1[0] * 1.1;
                    var1[1] = var1[1] * 0.85;
                    break;
            }
            double num = Measure.Convert(UM.KiloGramsPerSecondSquareMeter, UM.PoundsPerSecondSquareFoot, m_AttrWrapper) * 60.0 * 60.0 / 1000.0;
            var1[0] = var1[0] * LogoutValue(InstantiateWrapper()[VI.TubeInterior].AsId, num);
            if (_InterceptorMapping)
            {
                var1[2] = 0.0;
                var1[3] = 0.0;
            }
            else if (_SchemaMapping)
            {
                // With algoFilter 2, element 1 grows by (2 + 1) / 2 = 1.5; an algoFilter of zero
                // throws instead of dividing by zero.
                if (algoFilter == 0)
                {
                    throw new Exception(ImporterMessageConfig.InvokeGlobal(26608));
                }
                double num2 = var1[1];
                num2 *= (algoFilter + 1.0) / algoFilter;
                var1[1] = num2;
            }
        }

        /// <summary>
        /// Convergence is decided by the base class alone.
        /// </summary>
        protected override bool CheckIfConverged(int reference_Low, double map)
        {
            return base.CheckIfConverged(reference_Low, map);
        }

        /// <summary>
        /// Per-tube-size constants; any size other than these five throws.
        /// </summary>
        public static double VerifyMapping(VI v)
        {
            switch (v)
            {
                case VI.FiveSixteenths:
                    return 0.625;
                case VI.ThreeEighths:
                    return 0.866;
                case VI.OneHalf:
                    return 1.08;
                case VI.FiveEighths:
                    return 1.3;
                case VI.OneInch:
                    return 2.0;
                default:
                    throw new Exception(ImporterMessageConfig.InvokeGlobal(26866) + ValueId.GetDescription(v));
            }
        }

        /// <summary>
        /// This is the row spacing that ReflectMapping divides by; FiveSixteenths and ThreeEighths
        /// share 1.0.
        /// </summary>
        public static double CallMapping(VI ident)
        {
            switch (ident)
            {
                case VI.FiveSixteenths:
                case VI.ThreeEighths:
                    return 1.0;
                case VI.OneHalf:
                    return 1.25;
                case VI.FiveEighths:
                    return 1.5;
                case VI.OneInch:
                    return 3.0;
                default:
                    throw new Exception(ImporterMessageConfig.InvokeGlobal(26866) + ValueId.GetDescription(ident));
            }
        }

        /// <summary>
        /// Constants for the same five tube sizes; other sizes throw.
        /// </summary>
        private double RevertMapping(VI reference)
        {
            switch (reference)
            {
                case VI.FiveSixteenths:
                    return 0.315;
                case VI.ThreeEighths:
                    return 0.393;
                case VI.OneHalf:
                    return 0.522;
                case VI.FiveEighths:
                    return 0.652;
                case VI.OneInch:
                    return 0.995;
                default:
                    throw new Exception(ImporterMessageConfig.InvokeGlobal(26950) + ValueId.GetDescription(reference));
            }
        }

        /// <summary>
        /// A second set of constants for the five tube sizes; other sizes throw.
        /// </summary>
        private double CancelValue(VI info)
        {
            switch (info)
            {
                case VI.FiveSixteenths:
                    return 0.335;
                case VI.ThreeEighths:
                    return 0.397;
                case VI.OneHalf:
                    return 0.52;
                case VI.FiveEighths:
                    return 0.651;
                case VI.OneInch:
                    return 1.028;
                default:
                    throw new Exception(ImporterMessageConfig.InvokeGlobal(26950) + ValueId.GetDescription(info));
            }
        }

        /// <summary>
        /// Maps a fin type to the VI value used elsewhere, for example Lanced to Slit; any other
        /// fin type throws.
        /// </summary>
        private VI NewValue(VI i)
        {
            switch (i)
            {
                case VI.Flat:
                    return VI.Flat;
                case VI.Lanced:
                    return VI.Slit;
                case VI.Corrugated:
                    return VI.SmoothWavyA;
                case VI.SineWave:
                    return VI.SmoothWavyB;
                default:
                    throw new Exception(ImporterMessageConfig.InvokeGlobal(27024) + ValueId.GetDescription(i));
            }
        }

        /// <summary>
        /// Maps a basic material to its specific alloy value; any other material throws.
        /// </summary>
        private VI ResetValue(VI item)
        {
            switch (item)
            {
                case VI.Aluminum:
                    return VI.AluminumAlloy1100TemperO;
                case VI.Copper:
                    return VI.CopperC12200;
                case VI.Steel:
                    return VI.SteelCarbonSae1020;
                default:
                    throw new Exception(ImporterMessageConfig.InvokeGlobal(27096) + ValueId.GetDescription(item));
            }
        }
    }
}
