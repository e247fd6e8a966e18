/*
 * Numeric and text helpers shared through static methods. One group does floating-point work:
 * splitting a double into significand and exponent, comparing with tolerances, rounding,
 * interpolating linearly and in log space, evaluating polynomials and raising to integer powers.
 * Table lookups build on this: 1D and 2D tables stored as flat arrays, with a marker value for
 * missing cells and a bisection search that inverts a 2D lookup. A second group parses a text
 * expression into operand and operator parts and renders them through a pluggable delegate. The
 * tolerance field is set in the static constructor and read by MapInfo and InvokeInfo.
 */
using SelneRo.Maps;
using SelneRo.Select.General;
using SelneRo.Serialization;
using SelneRo.Structs;
using SelneRo.Wrappers;
using System;
using System.Collections.Generic;
using System.Linq;
using PelmeBex.Select.General;

namespace SelneRo.States
{
    public class EventTestStatus
    {
        #region _math

        /// <summary>
        /// Absolute tolerance (1e-12) used as the default by MapInfo and as the floor of
        /// InvokeInfo's equality band; it is assigned in the static constructor.
        /// </summary>
        private static double listenerInvocation;

        /// <summary>
        /// Math.Sqrt of a negative number yields double.NaN, so this always returns NaN.
        /// </summary>
        public static double WriteReg()
        {
            return Math.Sqrt(-1);
        }

        /// <summary>
        /// float.MaxValue is about 3.4e38, and its eighth power is about 1.8e308, close to but
        /// below double.MaxValue, so the result is a very large finite double.
        /// </summary>
        public static double FindReg()
        {
            return Math.Pow(float.MaxValue, 8);
        }

        /// <summary>
        /// Splits the value with GetInfo and tests the parts. NaN and infinities get exponent -1,
        /// and negative values get a negative significand, so only large positive finite values can
        /// return true.
        /// </summary>
        public static bool DeleteInfo(double value)
        {
            double significand;
            int exponent;
            GetInfo(value, out significand, out exponent);
            // The exponent must equal 1024 (1 << 10), so the magnitude lies in [2^1023, 2^1024),
            // and the significand must be at or above the threshold, which keeps only the top of
            // that range.
            return exponent == (1 << 10) && significand >= 0.9999995231629410;
        }

        public static string FillInfo(CompareOp def)
        {
            // Each comparison operator maps to its own message text; any other enum value throws
            // with the value appended.
            switch (def)
            {
                case CompareOp.Eq:
                    return CoilSelectorAssembly.Configurations.ImporterMessageConfig.InvokeGlobal(117316);
                case CompareOp.Lt:
                    return CoilSelectorAssembly.Configurations.ImporterMessageConfig.InvokeGlobal(117336);
                case CompareOp.Le:
                    return CoilSelectorAssembly.Configurations.ImporterMessageConfig.InvokeGlobal(117358);
                case CompareOp.Gt:
                    return CoilSelectorAssembly.Configurations.ImporterMessageConfig.InvokeGlobal(117404);
                case CompareOp.Ge:
                    return CoilSelectorAssembly.Configurations.ImporterMessageConfig.InvokeGlobal(117432);
                case CompareOp.Ne:
                    return CoilSelectorAssembly.Configurations.ImporterMessageConfig.InvokeGlobal(117484);
                default:
                    throw new Exception(CoilSelectorAssembly.Configurations.ImporterMessageConfig.InvokeGlobal(117512) + def);
            }
        }

        /// <summary>
        /// Compares two ints under the given operator by building a bit set of which relations hold
        /// and masking it.
        /// </summary>
        public static bool PostInfo(int asset_max, int position_caller, CompareOp serv)
        {
            // Exactly one term is nonzero: 4 when greater, 2 when less, 1 when equal. For example
            // 3 vs 5 gives r = 2.
            var r = (asset_max > position_caller ? 4 : 0) + (asset_max < position_caller ? 2 : 0) +
                       (asset_max == position_caller ? 1 : 0);
            // The operator's integer value plus one is used as a bit mask over r, so the enum's
            // numeric values decide which relations pass. For example, a mask of 3 accepts "less"
            // (2) and "equal" (1) but not "greater" (4).
            return ((r & ((int) serv + 1)) != 0);
        }

        /// <summary>
        /// Same bit-mask test as PostInfo for doubles, except that equality is tolerant: InvokeInfo
        /// decides it, with setup2 as its tolerance (0 selects the default band). Equality is
        /// checked first, so values within tolerance never count as less or greater.
        /// </summary>
        public static bool ConnectInfo(double var1, double map, CompareOp dic, double setup2 = 0)
        {
            int r;
            if (InvokeInfo(var1, map, setup2))
                r = 1;
            else if (var1 < map)
                r = 2;
            else
                r = 4;
            return ((r & ((int) dic + 1)) != 0);
        }

        /// <summary>
        /// Counts the significant digits of var1 when shown with insert_PREDAt significant digits,
        /// ignoring trailing zeros. The precision must be from 1 to 16.
        /// </summary>
        public static int SetupInfo(double var1, int insert_PREDAt)
        {
            if (insert_PREDAt < 1 || insert_PREDAt > 16)
                throw new GetterExceptionStruct(1011, insert_PREDAt.ToString());
            // Exponent format with n-1 decimals gives n significant digits. For example, 1.5 with
            // precision 4 becomes "1.500e+000".
            var s = var1.ToString("e" + (insert_PREDAt - 1));
            int count = 0;
            bool digit = false;
            // Scans from the last mantissa character back to the start. A zero only counts once a
            // nonzero digit has been seen, so trailing zeros are dropped. For "1.500e+000" the
            // three zeros are skipped, then 5 and 1 count, giving 2.
            for (var i = s.IndexOf('e') - 1; i >= 0; i--)
            {
                var curDigit = s[i] >= '1' && s[i] <= '9';
                digit = digit || curDigit;
                // Non-digit characters such as the sign or the decimal separator are skipped,
                // whatever the culture's separator is.
                if (curDigit || s[i] == '0')
                    if (digit)
                        count++;
            }

            return count;
        }

        /// <summary>
        /// Splits var1 into result * 2^role with |result| in [0.5, 1), keeping the sign on result.
        /// Zero gives (0, 0), NaN gives (NaN, -1) and an infinity gives (itself, -1). Example: 12
        /// becomes 0.75 and 4, since 0.75 * 16 = 12.
        /// </summary>
        public static void GetInfo(double var1, out double result, out int role)
        {
            role = 0;
            result = 0;

            // Dissect into exponent and significand
            if (var1 == 0.0 || var1 == -0.0)
                return;

            if (double.IsNaN(var1))
            {
                result = double.NaN;
                role = -1;
                return;
            }

            if (double.IsInfinity(var1))
            {
                result = var1;
                role = -1;
                return;
            }

            result = var1;
            role = 0;
            int sign = 1;
            if (result < 0)
            {
                sign = -1;
                result = -result;
            }

            // Values below 0.5 are doubled until they reach [0.5, 1). For example, 0.1 is doubled
            // four times to 0.8, with role = -4.
            while (result < 0.5)
            {
                result *= 2.0;
                role--;
            }

            // Values at or above 1 are halved until they fall below 1. The two loops never both
            // run, because after the first one result is already in [0.5, 1).
            while (result >= 1.0)
            {
                result *= 0.5;
                role++;
            }

            result *= sign;
        }

        public static double Distance(double xDelta, double yDelta)
        {
            return Math.Sqrt(xDelta * xDelta + yDelta * yDelta);
        }

        public static double Distance(double x1, double y1, double x2, double y2)
        {
            return Distance(x2 - x1, y2 - y1);
        }

        /// <summary>
        /// Integer version: the square root is truncated toward zero, so (3, 4) gives 5 but (1, 1)
        /// gives 1.
        /// </summary>
        public static int Distance(int xDelta, int yDelta)
        {
            return (int) Math.Sqrt(xDelta * xDelta + yDelta * yDelta);
        }

        public static int Distance(int x1, int y1, int x2, int y2)
        {
            return Distance(x2 - x1, y2 - y1);
        }

        /// <summary>
        /// Returns the identifier text for the operator by using its integer value as an index into
        /// a six-entry array built on every call. Enum values outside 0-5 throw
        /// IndexOutOfRangeException.
        /// </summary>
        public static string ExcludeInfo(CompareOp param)
        {
            string[] typeParamsInfo =
            {
                (IdentifierExceptionWrapper.ResetIdentifier(CoilSelectorAssembly.Mocks.XlFilterAction.xlVisibleDisplayRows)),
                (IdentifierExceptionWrapper.ResetIdentifier(CoilSelectorAssembly.Mocks.XlFilterAction.xlVisibleCells)),
                (IdentifierExceptionWrapper.ResetIdentifier(CoilSelectorAssembly.Mocks.XlFilterAction.xlVisibleIndexes)),
                (IdentifierExceptionWrapper.ResetIdentifier(CoilSelectorAssembly.Mocks.XlFilterAction.xlVisiblePreselection)),
                (IdentifierExceptionWrapper.ResetIdentifier(CoilSelectorAssembly.Mocks.XlFilterAction.xlVisibleNames)),
                (IdentifierExceptionWrapper.ResetIdentifier(CoilSelectorAssembly.Mocks.XlFilterAction.xlVisibleValues)),
            };
            return (typeParamsInfo[(int) param]);
        }

        public static bool CalculateInfo(double task, double ord, double dir)
        {
            var EPSILON = 0.00001;
            return SelectInfo(task, ord, dir, EPSILON);
        }

        /// <summary>
        /// Range test with relative slack pol2: the lower bound is scaled down and the upper bound
        /// up. With ivk = 10, tag = 20 and pol2 = 1e-5, it accepts 9.9999 to 20.0002. For negative
        /// bounds the scaling moves them the other way.
        /// </summary>
        public static bool SelectInfo(double setup, double ivk, double tag, double pol2)
        {
            return (ivk * (1 - pol2)) <= setup && setup <= (tag * (1 + pol2));
        }

        public static bool StopInfo(double spec, double cfg)
        {
            var DEFAULT_TOLERANCE = 0.000001;
            return RateInfo(spec, cfg, DEFAULT_TOLERANCE);
        }

        /// <summary>
        /// Relative equality: the difference is divided by ivk, or by var1 when ivk is zero. Two
        /// zeros always count as equal. When exactly one value is zero the relative difference is
        /// 1, so the test only passes if control exceeds 1. Example: 100.00005 vs 100 gives 5e-7,
        /// which passes the 1e-6 default used by StopInfo.
        /// </summary>
        public static bool RateInfo(double var1, double ivk, double control)
        {
            double relF1, diff;
            if (ivk != 0)
            {
                diff = var1 - ivk;
                relF1 = (diff) / ivk;
            }
            else if (var1 != 0)
            {
                diff = var1 - ivk;
                relF1 = (diff) / var1;
            }
            else
                return true;

            return Math.Abs(relF1) < control;
        }

        /// <summary>
        /// Near-zero test. A map of 0 means "use the default" (1e-12), so a tolerance of exactly
        /// zero cannot be requested.
        /// </summary>
        public static bool MapInfo(double last, double map = 0)
        {
            if (map == 0)
                map = listenerInvocation;
            return Math.Abs(last) <= map;
        }

        /// <summary>
        /// Absolute equality within serv. When serv is 0 the band is the smaller magnitude times
        /// 1e-12, but never below 1e-12. Example: 1e6 vs 1e6 + 1e-7 gives a band of 1e-6, so they
        /// are equal.
        /// </summary>
        public static bool InvokeInfo(double key, double ivk, double serv = 0)
        {
            if (serv == 0)
                serv = Math.Max(Math.Min(Math.Abs(key), Math.Abs(ivk)) * listenerInvocation, listenerInvocation);
            if (key > ivk)
                return key - ivk <= serv;
            else
                return ivk - key <= serv;
        }

        /// <summary>
        /// Three-way compare built on InvokeInfo: 0 when within tolerance, otherwise 1 if instance
        /// is larger and -1 if smaller.
        /// </summary>
        public static int InterruptInfo(double instance, double pred, double filter = 0)
        {
            return InvokeInfo(instance, pred, filter) ? 0 : instance > pred ? 1 : -1;
        }

        // interpolate between (x0, y0) and (x1, y1) to find the y value at x.
        public static double MoveInfo(double setup, double cust, double template, double last2, double col3)
        {
            // The argument order is x0, y0, x1, y1, x. Points outside [x0, x1] are extrapolated
            // along the same line. Example: (0, 10) and (2, 20) at x = 1 give 10 - (-1)(-10)/(-2)
            // = 15. When x0 equals x1 the division is by zero.
            return cust - (setup - col3) * (cust - last2) / (setup - template);
        }

        /// <summary>
        /// Rounds to zero decimals and then converts. Convert.ToInt32 throws OverflowException
        /// outside the int range, and it rounds half to even for any method that Round leaves
        /// unrounded.
        /// </summary>
        public static int DefineInfo(double item, RoundMethod visitor)
        {
            return Convert.ToInt32(Round(item, 0, visitor));
        }

        /// <summary>
        /// Scales by 10^decimals, applies the rounding method and scales back. Methods other than
        /// the three handled leave the scaled value unchanged.
        /// </summary>
        public static double Round(double val, int decimals, RoundMethod roundMethod)
        {
            double num = Math.Pow(10, decimals);
            double val2 = val * num;
            switch (roundMethod)
            {
                case RoundMethod.AwayFromZero:
                    // Math.Sign throws on NaN, hence the guard. Halves go away from zero: -2.5
                    // with 0 decimals gives floor(3.0) * -1 = -3.
                    if (!double.IsNaN(val2))
                        val2 = Math.Floor(Math.Abs(val2) + 0.5) * Math.Sign(val2);
                    break;
                case RoundMethod.Ceiling:
                    val2 = Math.Ceiling(val2);
                    break;
                case RoundMethod.Floor:
                    val2 = Math.Floor(val2);
                    break;
            }

            return val2 / num;
        }

        /// <summary>
        /// Inverts the 2D table lookup PrintInfo: bisects over the range given by the first and
        /// last caller3 entries to find the reg value where the lookup equals connection. It gives
        /// up after 40 iterations.
        /// </summary>
        public static double CheckInfo(double reference, double connection, double serv, double[] pred2, double[] caller3,
            double[] var14)
        {
            // Taking max/min of the two end entries lets the axis be stored ascending or
            // descending.
            var highBoundX = Math.Max(caller3[0], caller3[caller3.Length - 1]);
            var lowBoundX = Math.Min(caller3[0], caller3[caller3.Length - 1]);
            // The lookup value at the low end tells which way the function runs, and that drives
            // the bisection choice below.
            var limit = PrintInfo(reference, lowBoundX, serv, pred2, caller3, var14);
            var iter = 0;
            double midX;
            double midY;
            while (true)
            {
                iter++;
                if (iter > 40)
                    throw new PolicyExceptionWrapper(CoilSelectorAssembly.Configurations.ImporterMessageConfig.InvokeGlobal(117598));

                midX = (highBoundX + lowBoundX) / 2;
                midY = PrintInfo(reference, midX, serv, pred2, caller3, var14);
                // Stops when midY is within a relative 2e-6 of the target. The test divides by
                // connection, so a target of zero gives a non-finite ratio and never stops this
                // way.
                if (Math.Abs(1 - (midY / connection)) < 0.000002)
                    break;
                // If the function rises from the low end (limit < midY) and midY is still below
                // the target, the root lies higher, so the low bound moves up. If the function
                // falls and midY is at or above the target, the root also lies higher. Otherwise
                // the high bound moves down.
                if ((midY < connection) == (limit < midY))
                    lowBoundX = midX;
                else
                    highBoundX = midX;
            }

            return midX;
        }

        /// <summary>
        /// Direction angle of the segment from (i, token) to (helper, cfg2). Asin gives [-pi/2,
        /// pi/2] from the vertical rise over the length, and points to the left are mirrored.
        /// Coincident points give 0/0 = NaN.
        /// </summary>
        public static double LogoutInfo(double i, double token, double helper, double cfg2)
        {
            var ydif = cfg2 - token;
            var dist = Distance(i, token, helper, cfg2);
            var angle = Math.Asin(ydif / dist);
            // Mirroring to pi - angle puts leftward directions in (pi/2, 3pi/2]. Example: (0, 0)
            // to (-1, 1) gives asin(1/sqrt 2) = pi/4, which becomes 3pi/4.
            if (helper < i)
                angle = Math.PI - angle;
            return angle;
        }

        /// <summary>
        /// Returns the logical negation of the operator, for example "less than" becomes "greater
        /// or equal". Values outside the six throw.
        /// </summary>
        public static CompareOp UpdateInfo(CompareOp value)
        {
            switch (value)
            {
                case CompareOp.Lt:
                    return CompareOp.Ge;
                case CompareOp.Le:
                    return CompareOp.Gt;
                case CompareOp.Eq:
                    return CompareOp.Ne;
                case CompareOp.Ne:
                    return CompareOp.Eq;
                case CompareOp.Ge:
                    return CompareOp.Lt;
                case CompareOp.Gt:
                    return CompareOp.Le;
                default:
                    throw new PolicyExceptionWrapper(CoilSelectorAssembly.Configurations.ImporterMessageConfig.InvokeGlobal(117720));
            }
        }

        /// <summary>
        /// Interpolates in log-log space, so power laws come out exact. Example: (1, 1) and (100,
        /// 10000) at 10 give exp(ln 100) = 100, matching y = x^2. Inputs must be positive, or
        /// Math.Log yields NaN or -infinity.
        /// </summary>
        public static double RestartInfo(double info, double caller, double dic, double t2, double value3)
        {
            return Math.Exp(MoveInfo(Math.Log(info), Math.Log(caller), Math.Log(dic), Math.Log(t2),
                Math.Log(value3)));
        }

        /// <summary>
        /// 2D table lookup. second4 is a flat grid where row gt (from the result3 axis, matched
        /// against reg) and column innerLen (from the value2 axis, matched against last) sit at gt
        /// * value2.Length + innerLen. consumer is a marker for missing cells, and hitting it
        /// throws.
        /// </summary>
        public static double PrintInfo(double last, double reg, double consumer, double[] value2, double[] result3,
            double[] second4)
        {
            // The grid must hold exactly one cell per pair of axis entries.
            if (second4.Length != value2.Length * result3.Length)
                throw new PolicyExceptionWrapper(CoilSelectorAssembly.Configurations.ImporterMessageConfig.InvokeGlobal(117772));

            int gt = SerializerWrapperMap.ListException(reg, consumer, result3);
            if (gt == -1)
                throw new PolicyExceptionWrapper(CoilSelectorAssembly.Configurations.ImporterMessageConfig.InvokeGlobal(117876));

            double val;
            // When reg is not itself a grid line, the method looks up both neighbouring rows by
            // recursing with their exact axis values, then interpolates between them in reg.
            if (result3[gt] != reg)
            {
                double y0 = PrintInfo(last, result3[gt - 1], consumer, value2, result3, second4);
                double y1 = PrintInfo(last, result3[gt], consumer, value2, result3, second4);
                val = MoveInfo(result3[gt - 1], y0, result3[gt], y1, reg);
            }
            else
            {
                int innerLen = SerializerWrapperMap.ListException(last, consumer, value2);
                if (innerLen == -1)
                    throw new PolicyExceptionWrapper(CoilSelectorAssembly.Configurations.ImporterMessageConfig.InvokeGlobal(117876));

                // Row-major index: for value2 of length 3, row 2 and column 1 give cell 7.
                int index = gt * value2.Length + innerLen;
                // A cell holding the marker is treated as missing, and the lookup fails instead of
                // interpolating through it.
                if (second4[index] == consumer)
                    throw new PolicyExceptionWrapper(CoilSelectorAssembly.Configurations.ImporterMessageConfig.InvokeGlobal(117876));

                if (last == value2[innerLen])
                    val = second4[index];
                else
                {
                    // Between columns the value comes from interpolating the cell to the left and
                    // this cell in last; the left cell must not be missing either.
                    var r1 = second4[index - 1];
                    if (second4[index - 1] == consumer)
                        throw new PolicyExceptionWrapper(CoilSelectorAssembly.Configurations.ImporterMessageConfig.InvokeGlobal(117876));

                    var val2 = second4[index];
                    val = MoveInfo(value2[innerLen - 1], r1, value2[innerLen], val2, last);
                }
            }

            return val;
        }

        /// <summary>
        /// 1D table lookup: locates the entry for instance with selection as the search argument,
        /// then interpolates x2 over the serv axis.
        /// </summary>
        public static double ReflectInfo(double instance, double selection, double[] serv, double[] x2)
        {
            int item_start;
            TestInfo(instance, selection, serv, out item_start);

            return CancelReg(item_start, instance, selection, serv, x2);
        }

        /// <summary>
        /// Wraps the index search and turns its -1 result into an exception, so callers always get
        /// a usable index.
        /// </summary>
        public static void TestInfo(double last, double connection, double[] proc, out int visitor2)
        {
            visitor2 = SerializerWrapperMap.ListException(last, connection, proc);
            if (visitor2 == -1)
                throw new PolicyExceptionWrapper(CoilSelectorAssembly.Configurations.ImporterMessageConfig.InvokeGlobal(117876));
        }

        /// <summary>
        /// Finds the two end indices of the axis with two searches using the not-equal operator
        /// against spec. It fails when no index is found or both ends hold the same value, since
        /// such an axis has zero span.
        /// </summary>
        private static void SortInfo(double spec, double[] map, out int pool, out int res2)
        {
            pool = SerializerWrapperMap.CompareException(spec, CompareOp.Ne, map);
            res2 = SerializerWrapperMap.StartException(spec, CompareOp.Ne, map);
            if (pool == -1 || map[pool] == map[res2])
                throw new PolicyExceptionWrapper(CoilSelectorAssembly.Configurations.ImporterMessageConfig.InvokeGlobal(117916));
        }

        /// <summary>
        /// Classifies init against the axis. Inside the span, task4 is the located index and pred6
        /// is false. Outside, task4 is the upper index of the edge pair nearest init, t5 is that
        /// nearest end, and pred6 is true to flag extrapolation.
        /// </summary>
        private static void ComputeInfo(double init, double ord, double[] third, out int reg2, out int task3, out int task4,
            out int t5, out bool pred6)
        {
            SortInfo(ord, third, out reg2, out task3);

            // Min/max make the inside test work whichever end holds the larger value.
            if (Math.Min(third[reg2], third[task3]) <= init && Math.Max(third[reg2], third[task3]) >= init)
            {
                TestInfo(init, ord, third, out task4);
                t5 = int.MinValue;
                pred6 = false;
            }
            else if (Math.Abs(third[reg2] - init) < Math.Abs(third[task3] - init))
            {
                // reg2 + 1 pairs the nearer end with its neighbour, so extrapolation reuses the
                // edge segment. For example, with axis [0, 1, 2], reg2 = 0, task3 = 2 and init =
                // 3, the nearer end is index 2 and task4 = 2.
                task4 = reg2 + 1;
                t5 = reg2;
                pred6 = true;
            }
            else
            {
                task4 = task3;
                t5 = task3;
                pred6 = true;
            }
        }

        /// <summary>
        /// Row-major cell access: column pool_length in row remove_TASK2At of a grid whose width is
        /// index_counter.
        /// </summary>
        private static double VisitInfo(double[] last, int index_counter, int pool_length, int remove_TASK2At)
        {
            return last[remove_TASK2At * index_counter + pool_length];
        }

        /// <summary>
        /// Tests a candidate cell shifted by (mean_ord6, no__result7) from (cont8, setup9). The
        /// column must lie in (version_dir, flags_t2] and the row in (start_counter3, info4], so
        /// the column and row one below are still in range. All four corners must differ from the
        /// marker pred5.
        /// </summary>
        private static bool InitInfo(double[] spec, int previouscounter, int version_dir, int flags_t2, int start_counter3,
            int info4, double pred5, int mean_ord6, int no__result7, ref int cont8, ref int setup9, ref bool info10)
        {
            var i1Cur = cont8 + mean_ord6;
            var i2Cur = setup9 + no__result7;
            // All four corners are needed because the caller interpolates over the cell whose
            // upper-right corner is the candidate.
            var r1 = i1Cur > version_dir && i1Cur <= flags_t2 && i2Cur > start_counter3 && i2Cur <= info4 &&
                     VisitInfo(spec, previouscounter, i1Cur, i2Cur) != pred5 &&
                     VisitInfo(spec, previouscounter, i1Cur - 1, i2Cur) != pred5 &&
                     VisitInfo(spec, previouscounter, i1Cur, i2Cur - 1) != pred5 &&
                     VisitInfo(spec, previouscounter, i1Cur - 1, i2Cur - 1) != pred5;
            // found is sticky across calls, and the position moves only on success. A failed probe
            // therefore leaves the start cell in place, so each search offset is measured from it.
            info10 = info10 || r1;
            if (r1)
            {
                cont8 = i1Cur;
                setup9 = i2Cur;
            }

            return r1;
        }

        // Finds the value in the table by interpolating from nearby values.
        public static double VerifyInfo(double res, double ord, double state, double[] res2, double[] reg3, double[] key4,
            out double config5)
        {
            // init
            var width = res2.Length;
            // The flat grid must hold one value per (x, y) pair, with width taken from the x axis.
            if (key4.Length != width * reg3.Length)
                throw new PolicyExceptionWrapper(CoilSelectorAssembly.Configurations.ImporterMessageConfig.InvokeGlobal(117976));

            // compute i0,i2,i1
            int i0x, i1x, i2x, i0y, i1y, i2y, nearestX, nearestY;
            bool hasX, hasY;
            // Both axes use state as the value passed to SortInfo; the same value is the
            // missing-cell marker in the grid tests below.
            ComputeInfo(res, state, res2, out i0x, out i1x, out i2x, out nearestX, out hasX);
            ComputeInfo(ord, state, reg3, out i0y, out i1y, out i2y, out nearestY, out hasY);

            // To deal with matrices of variable size and avoid special cases.
            if (i2x == i0x)
                i2x++;
            // The upper corner index must sit above the lower one, or the cell test rejects it.
            // Bumping it also covers an axis located at its first entry.
            if (i2y == i0y)
                i2y++;

            var found = false;

            // When the first cell has a missing corner, probes widen step by step, trying +y, +x,
            // -y and -x at each distance, and stop at the first complete cell.
            if (!InitInfo(key4, width, i0x, i1x, i0y, i1y, state, 0, 0, ref i2x, ref i2y, ref found))
            {
                for (var delta = 1; delta < Math.Max(width, reg3.Length); delta++)
                {
                    if (InitInfo(key4, width, i0x, i1x, i0y, i1y, state, 0, delta, ref i2x, ref i2y, ref found))
                        break;
                    if (InitInfo(key4, width, i0x, i1x, i0y, i1y, state, delta, 0, ref i2x, ref i2y, ref found))
                        break;
                    if (InitInfo(key4, width, i0x, i1x, i0y, i1y, state, 0, -delta, ref i2x, ref i2y, ref found))
                        break;
                    if (InitInfo(key4, width, i0x, i1x, i0y, i1y, state, -delta, 0, ref i2x, ref i2y, ref found))
                        break;
                }
            }

            if (!found)
                throw new PolicyExceptionWrapper(CoilSelectorAssembly.Configurations.ImporterMessageConfig.InvokeGlobal(118090));

            // first interpolate for the value at X-1, then X
            var r0 = MoveInfo(reg3[i2y - 1], VisitInfo(key4, width, i2x - 1, i2y - 1), reg3[i2y], VisitInfo(key4, width, i2x - 1, i2y), ord);
            var r1 = MoveInfo(reg3[i2y - 1], VisitInfo(key4, width, i2x, i2y - 1), reg3[i2y], VisitInfo(key4, width, i2x, i2y), ord);
            var interpolatedValue = MoveInfo(res2[i2x - 1], r0, res2[i2x], r1, res);

            // compute the relative distance to the target point summing the relative x and y contribution
            config5 = 0;
            // config5 sums, over each axis flagged as outside, the distance past the nearest end
            // divided by the axis span. Example: axis 0..10 and x = 12 give 2/10 = 0.2, and an
            // axis inside its span adds nothing.
            if (hasX)
                config5 += Math.Abs(res2[nearestX] - res) / Math.Abs(res2[i0x] - res2[i1x]);
            if (hasY)
                config5 += Math.Abs(reg3[nearestY] - ord) / Math.Abs(reg3[i0y] - reg3[i1y]);

            return interpolatedValue;
        }

        // Finds the value in the table by interpolating from nearby values.
        public static double CallInfo(double def, double map, double[] role, double[] item2, out double value3)
        {
            int item_start;
            // value3 receives RevertInfo's relative distance outside the axis, and the index
            // drives the 1D interpolation.
            RevertInfo(def, map, role, out item_start, out value3);
            return CancelReg(item_start, def, map, role, item2);
        }

        /// <summary>
        /// Locates first on the axis and reports how far outside the axis it lies, relative to the
        /// axis span; the distance is 0 when inside.
        /// </summary>
        public static void RevertInfo(double first, double result, double[] pool, out int init2, out double attr3)
        {
            int i0, i1, i2;
            bool revertedFromTranspuse;
            ComputeInfo(first, result, pool, out i0, out i1, out init2, out i2, out revertedFromTranspuse);
            // The ComputeInfo flag marks the extrapolated case, where the nearest end index is
            // valid.
            if (revertedFromTranspuse)
                attr3 = Math.Abs(pool[i2] - first) / Math.Abs(pool[i0] - pool[i1]);
            else
                attr3 = 0;
        }

        // Finds the value in the table by interpolating from nearby values.
        public static double CancelReg(int item_start, double cont, double role, double[] token2, double[] vis3)
        {
            // init
            if (vis3.Length != token2.Length)
                throw new PolicyExceptionWrapper(CoilSelectorAssembly.Configurations.ImporterMessageConfig.InvokeGlobal(118160));

            // role is the missing-value marker: an endpoint equal to it cannot be used.
            if (vis3[item_start] == role)
                throw new PolicyExceptionWrapper(CoilSelectorAssembly.Configurations.ImporterMessageConfig.InvokeGlobal(117876));

            double r1;
            // An exact hit on the axis returns the stored value without interpolating.
            if (cont == token2[item_start])
                r1 = vis3[item_start];
            else
            {
                // Otherwise the result comes from interpolating the previous entry and this entry
                // at cont. Example: axis [0, 1, 2], values [0, 10, 20], index 2, cont 3 gives 30
                // by extending the last segment.
                var r0 = vis3[item_start - 1];
                if (vis3[item_start - 1] == role)
                    throw new PolicyExceptionWrapper(CoilSelectorAssembly.Configurations.ImporterMessageConfig.InvokeGlobal(117876));

                var r2 = vis3[item_start];
                r1 = MoveInfo(token2[item_start - 1], r0, token2[item_start], r2, cont);
            }

            return r1;
        }

        /// <summary>
        /// Arithmetic evaluation of a polynomial. Coefficients are
        /// given in ascending order of the power.
        /// </summary>
        public static double NewReg(double v, double[] visitor)
        {
            // naive method
            var i = 0;
            // The array must be non-empty. Example: [1, 2, 3] at 2 gives 1 + 4 + 12 = 17.
            double val = visitor[0];
            for (i = 1; i < visitor.Length; i++)
            {
                val += visitor[i] * Math.Pow(v, i);
            }

            return val;
        }

        /// <summary>
        /// Horner's method.
        /// Arithmetic evaluation of a polynomial. Coefficients are
        /// given in descending order of the power.
        /// </summary>
        public static double ResetReg(double config, double[] map)
        {
            // horner's method
            var i = 0;
            // Multiplies and adds once per coefficient. Example: [3, 2, 1] at 2 runs 3, 8, 17, the
            // same polynomial as the ascending example for NewReg.
            var val = map[0];
            for (i = 1; i < map.Length; i++)
            {
                val = (val * config) + map[i];
            }

            return val;
        }

        /// <summary>
        /// Swaps two values.
        /// </summary>
        public static void ReadReg<T>(ref T res, ref T cont)
        {
            var temp = res;
            res = cont;
            cont = temp;
        }

        /// <summary>
        /// Rounds the a number to a certain increment
        /// eg
        /// precision = 25
        /// 201 -> 200
        /// 224 -> 225
        /// 226 -> 225
        /// </summary>
        /// <param name="first"></param>
        /// <param name="connection"></param>
        public static double ResolveReg(double first, double connection)
        {
            // Rounds to the nearest multiple, with halves going up toward positive infinity.
            // Example: 212.5 with 25 gives floor(9.0) * 25 = 225, and -12.5 gives 0.
            var result = Math.Floor((first / connection) + 0.5) * connection;
            return result;
        }

        /// <summary>
        /// Rounds up to a multiple of caller_Low. Example: 201 with 25 has remainder 1, so the
        /// result is 201 + 24 = 225. A caller_Low of zero throws DivideByZeroException.
        /// </summary>
        public static int FlushReg(int indexOf_init, int caller_Low)
        {
            var factor = indexOf_init % caller_Low;
            return factor == 0 ? indexOf_init : indexOf_init + caller_Low - factor;
        }

        /// <summary>
        /// Raises i to an integer power. A zero exponent gives 1, and negative exponents take the
        /// reciprocal of the positive power.
        /// </summary>
        public static double RunReg(double i, int selectionID)
        {
            // Calculate exponentiation by squaring by hand.
            var exponent = Math.Abs(selectionID);
            var currentVal = i;
            double result = 1;
            while (exponent > 0)
            {
                // Squares the base for each trailing zero bit, then multiplies one factor into the
                // result. For 5: result = i and 4 remains, two squarings give i^4, and the result
                // becomes i^5.
                while ((exponent & 1) == 0)
                {
                    exponent >>= 1;
                    currentVal *= currentVal;
                }

                exponent -= 1;
                result *= currentVal;
            }

            if (selectionID < 0)
                result = 1.0 / result;

            return result;
        }

        #endregion

        #region _serializer

        /// <summary>
        /// Renders one bracketed group from its name, opening and closing characters and the
        /// already rendered parts.
        /// </summary>
        public delegate string WriterIssuerRule(string FuncName, char OpenChar, char CloseChar, List<string> Parts);

        /// <summary>
        /// Default renderer: writes the name, the opening character, the joined parts and the
        /// closing character.
        /// </summary>
        private static string AssetReg(string key, char reg, char res, List<string> counter2)
        {
            return key + reg +
                   StrLib.Join(counter2) + res;
        }

        /// <summary>
        /// Regroups parsed parts around separators. Parts alternate operand and operator, so only
        /// operator runs at odd indices are checked for the separator text. Each group between
        /// separators is rendered and trimmed, and then the whole list is rendered under the outer
        /// name and brackets.
        /// </summary>
        private static string SetReg(string v, char ivk, char rule, List<string> reference2, WriterIssuerRule token3)
        {
            var parts = new List<string>();
            var subParts = new List<string>();

            for (var i = 0; i < reference2.Count; i++)
                if ((i%2) != 0 && reference2[i].IndexOf(CoilSelectorAssembly.Configurations.ImporterMessageConfig.InvokeGlobal(2494)) >= 0)
                {
                    // Closes the current group and emits the separator as a part of its own.
                    parts.Add(token3("", ' ', '\n', subParts).Trim());
                    parts.Add(CoilSelectorAssembly.Configurations.ImporterMessageConfig.InvokeGlobal(2494));
                    subParts.Clear();

                    // Two specific operator runs also seed the next group with two fixed
                    // sub-parts. Any other run that contains the separator but is not exactly it
                    // throws.
                    if (reference2[i] == CoilSelectorAssembly.Configurations.ImporterMessageConfig.InvokeGlobal(118250))
                    {
                        subParts.Add(CoilSelectorAssembly.Configurations.ImporterMessageConfig.InvokeGlobal(280));
                        subParts.Add(CoilSelectorAssembly.Configurations.ImporterMessageConfig.InvokeGlobal(26164));
                    }
                    else if (reference2[i] == CoilSelectorAssembly.Configurations.ImporterMessageConfig.InvokeGlobal(118258))
                    {
                        subParts.Add(CoilSelectorAssembly.Configurations.ImporterMessageConfig.InvokeGlobal(280));
                        subParts.Add(CoilSelectorAssembly.Configurations.ImporterMessageConfig.InvokeGlobal(2878));
                    }
                    else if (reference2[i] != CoilSelectorAssembly.Configurations.ImporterMessageConfig.InvokeGlobal(2494))
                        throw new Exception(CoilSelectorAssembly.Configurations.ImporterMessageConfig.InvokeGlobal(118266) + reference2[i]);
                }
                else
                    subParts.Add(reference2[i]);

            // The last group has no trailing separator, so it is flushed here.
            parts.Add(token3("", ' ', '\n', subParts).Trim());

            return token3(v, ivk, rule, parts);
        }

        /// <summary>
        /// Reads a quoted literal: the text up to the next matching quote becomes the single part,
        /// the quote character is used as both bracket characters, and the remaining input starts
        /// after the closing quote. An unterminated literal throws.
        /// </summary>
        private static string ForgotReg(string info, char pol, char template, WriterIssuerRule token2, ref string second3)
        {
            var closingIndex = second3.IndexOf(template);
            if (closingIndex < 0)
                throw new Exception(CoilSelectorAssembly.Configurations.ImporterMessageConfig.InvokeGlobal(118358));

            var parts = new List<string>();
            parts.Add(second3.Substring(0, closingIndex));
            second3 = second3.Substring(closingIndex + 1);

            return token2(info, pol, template, parts);
        }

        /// <summary>
        /// Recursive parser over ord3, which it shortens as it reads, up to the close character
        /// res. Letters, digits, '_', '.' and '@' build operands, other non-space characters build
        /// operator runs, and the two alternate in partsList. Quotes and brackets recurse, with the
        /// operand read so far becoming the nested group's name, so "f(x)" renders as a group named
        /// f.
        /// </summary>
        private static string DisableReg(string value, char pol, char res, WriterIssuerRule param2, ref string ord3)
        {
            var partsList = new List<string>();
            var fCommo = false;
            var fSet = false;
            var curPart = "";

            // Whitespace is skipped without ending the current part, so "a b" reads as the single
            // operand "ab". Without a close character the loop simply reaches the end.
            for (var i = 0; i < ord3.Length; i++)
            {
                var c = ord3[i];
                if (c == res)
                {
                    // consume close letter;
                    ord3 = ord3.Substring(i + 1);
                    break;
                }

                // check for nested opening letters ( [ {
                if (c == '"' || c == '\'')
                {
                    // An operator run in progress ends when a new operand starts.
                    if (fSet)
                    {
                        partsList.Add(curPart);
                        curPart = "";
                        fSet = false;
                    }

                    // consume letter;
                    ord3 = ord3.Substring(i + 1);
                    curPart = ForgotReg(curPart, c, c, param2, ref ord3);
                    // The input was cut at the nested element's end, so the scan restarts at index
                    // 0 of what remains.
                    i = -1;
                }
                else if (c == '(' || c == '[' || c == '{')
                {
                    if (fSet)
                    {
                        partsList.Add(curPart);
                        curPart = "";
                        fSet = false;
                    }

                    // consume open letter;
                    ord3 = ord3.Substring(i + 1);
                    // The closing bracket is the character following the opening one in that
                    // lookup string.
                    curPart = DisableReg(curPart, c, CoilSelectorAssembly.Configurations.ImporterMessageConfig.InvokeGlobal(118414)[CoilSelectorAssembly.Configurations.ImporterMessageConfig.InvokeGlobal(118414).IndexOf(c) + 1], param2, ref ord3);
                    i = -1;
                }
                else if (char.IsLetterOrDigit(c) || c == '_' || c == '.' || c == '@')
                {
                    if (fSet)
                    {
                        partsList.Add(curPart);
                        curPart = "";
                        fSet = false;
                    }

                    curPart = curPart + c;
                }
                else
                {
                    if (!char.IsWhiteSpace(c))
                    {
                        if (!fSet)
                        {
                            if (partsList.Count == 0)
                            {
                                if (curPart == "")
                                {
                                    if (c == '+' || c == '-')
                                        curPart = CoilSelectorAssembly.Configurations.ImporterMessageConfig.InvokeGlobal(280);
                                    else
                                        throw new Exception(CoilSelectorAssembly.Configurations.ImporterMessageConfig.InvokeGlobal(118430));
                                }
                            }

                            // Pushes the finished operand and starts an operator run.
                            partsList.Add(curPart);
                            curPart = "";
                            fSet = true;
                        }

                        curPart = curPart + c;
                        // A comma anywhere in this level sends the parts through SetReg, which
                        // splits them into groups.
                        if (c == ',')
                            fCommo = true;
                    }
                }
            }

            // Flushes the last operand or operator run, even if it is empty.
            partsList.Add(curPart);

            if (fCommo)
                return SetReg(value, pol, res, partsList, param2);

            return param2(value, pol, res, partsList);
        }

        /// <summary>
        /// Entry point: parses the whole string at top level, with newline as the close character.
        /// It works on a copy because DisableReg shortens its input.
        /// </summary>
        public static string CollectReg(string instance, WriterIssuerRule col = null)
        {
            var order = instance;

            if (col == null)
                return DisableReg("", ' ', '\n', AssetReg, ref order).Trim();
            return DisableReg("", ' ', '\n', col, ref order).Trim();
        }

        /// <summary>
        /// Does no work itself: the first call runs the static constructor, so the tolerance
        /// MapInfo and InvokeInfo fall back on is set before the caller needs it.
        /// </summary>
        public static void Connect()
        {
        }

        /// <summary>
        /// Every instance runs this call again; the static constructor has already run it once.
        /// </summary>
        public EventTestStatus()
        {
            MockSerializerStatus.LoginTests();
        }

        static EventTestStatus()
        {
            MockSerializerStatus.LoginTests();
            // Sets the tolerance used by MapInfo and InvokeInfo; until this line runs it is zero.
            listenerInvocation = 0.000000000001;
        }
    }

    #endregion
}
