/*
 * Builds and serves one shared, fixed table of 154 SingletonValueDispatcher records. ResetTest
 * creates the single ValueValue on its first call. The private constructor then fills the table
 * once from literal arguments, fetching each first argument through
 * ImporterMessageConfig.InvokeGlobal with a numeric key. Later calls return the same object.
 * Callers read the table only through Length and the positional indexer, so a row is found by its
 * array position, not by the group number passed as its second argument.
 * MockSerializerStatus.LoginTests runs in the static constructor and again at the start of the
 * instance constructor, before any row is built.
 */
using SelneRo.Dispatcher;
using SelneRo.States;

namespace SelneRo.Candidates
{
    /// <summary>
    /// Keeps the table in a private array that has no setter and no mutating method, so once built
    /// its rows can only be read, and the set of rows changes only by editing the constructor. Both
    /// constructors are private, so within the language ResetTest is the sole way to obtain an
    /// instance.
    /// </summary>
    public class ValueValue
    {
        /// <summary>
        /// Cached instance that ResetTest returns; it stays null until a ResetTest call has run the
        /// private constructor to completion, and no shown code clears it afterwards.
        /// </summary>
        private static ValueValue attrValue;
        /// <summary>
        /// The 154-entry table behind Length and the indexer; it is assigned once, as the last step
        /// of the instance constructor, and never replaced.
        /// </summary>
        private SingletonValueDispatcher[] _ExceptionValue;

        /// <summary>
        /// Fills the table in one pass. Rows come in consecutive groups that share the second
        /// argument, in group order 0, 1, 2, 13, 3, 4, 14, 15, 7, 10, 12, 11, 9, 8, 16, 6, 5, then
        /// 17 to 22. Because that order is not numeric and group sizes differ, a row's index cannot
        /// be computed from its second argument, and inserting or removing a row shifts the index
        /// of every row after it.
        /// </summary>
        private ValueValue()
        {
            // Runs before any InvokeGlobal call below; by the time this executes the static
            // constructor has already run it once, since a static constructor completes before the
            // first instance is created.
            MockSerializerStatus.LoginTests();
            // The size must match the assignments: each index from 0 to 153 is set exactly once,
            // so no slot is left null. Adding a row means raising this size too, or the new index
            // throws IndexOutOfRangeException.
            SingletonValueDispatcher[] vErrorHandler = new SingletonValueDispatcher[154];
            // Groups 0, 1, 2 and 13 have four rows each, keyed 36692, 36728, 36764, 36798 in that
            // order. Across the whole table the fifth argument is 1 for keys 36692, 36764, 36866,
            // 36900 and 36942 and 2 for every other key, which holds row by row.
            vErrorHandler[0] = new SingletonValueDispatcher(CoilSelectorAssembly.Configurations.ImporterMessageConfig.InvokeGlobal(36692), 0, 0.75, 1, 1);
            vErrorHandler[1] = new SingletonValueDispatcher(CoilSelectorAssembly.Configurations.ImporterMessageConfig.InvokeGlobal(36728), 0, 0.75, 1, 2);
            vErrorHandler[2] = new SingletonValueDispatcher(CoilSelectorAssembly.Configurations.ImporterMessageConfig.InvokeGlobal(36764), 0, 0.75, 1, 1);
            vErrorHandler[3] = new SingletonValueDispatcher(CoilSelectorAssembly.Configurations.ImporterMessageConfig.InvokeGlobal(36798), 0, 0.75, 1, 2);
            // In group 1 the 36728 and 36798 rows differ from group 0, with third 1 and fourth 2
            // instead of 0.75 and 1, while the 36692 and 36764 rows keep group 0's values. The
            // value 0.75 appears only in groups 0, 1 and 4.
            vErrorHandler[4] = new SingletonValueDispatcher(CoilSelectorAssembly.Configurations.ImporterMessageConfig.InvokeGlobal(36692), 1, 0.75, 1, 1);
            vErrorHandler[5] = new SingletonValueDispatcher(CoilSelectorAssembly.Configurations.ImporterMessageConfig.InvokeGlobal(36728), 1, 1, 2, 2);
            vErrorHandler[6] = new SingletonValueDispatcher(CoilSelectorAssembly.Configurations.ImporterMessageConfig.InvokeGlobal(36764), 1, 0.75, 1, 1);
            vErrorHandler[7] = new SingletonValueDispatcher(CoilSelectorAssembly.Configurations.ImporterMessageConfig.InvokeGlobal(36798), 1, 1, 2, 2);
            // Group 2 sets the fourth argument to 2 for all four keys, the first group where the
            // 36692 and 36764 rows reach 2; group 13 goes back to 1 for those two keys.
            vErrorHandler[8] = new SingletonValueDispatcher(CoilSelectorAssembly.Configurations.ImporterMessageConfig.InvokeGlobal(36692), 2, 1, 2, 1);
            vErrorHandler[9] = new SingletonValueDispatcher(CoilSelectorAssembly.Configurations.ImporterMessageConfig.InvokeGlobal(36728), 2, 1, 2, 2);
            vErrorHandler[10] = new SingletonValueDispatcher(CoilSelectorAssembly.Configurations.ImporterMessageConfig.InvokeGlobal(36764), 2, 1, 2, 1);
            vErrorHandler[11] = new SingletonValueDispatcher(CoilSelectorAssembly.Configurations.ImporterMessageConfig.InvokeGlobal(36798), 2, 1, 2, 2);
            // Group 13 sits between groups 2 and 3 in the array, so its rows occupy indices 12 to
            // 15 and group 3 starts at index 16.
            vErrorHandler[12] = new SingletonValueDispatcher(CoilSelectorAssembly.Configurations.ImporterMessageConfig.InvokeGlobal(36692), 13, 1, 1, 1);
            vErrorHandler[13] = new SingletonValueDispatcher(CoilSelectorAssembly.Configurations.ImporterMessageConfig.InvokeGlobal(36728), 13, 1, 2, 2);
            vErrorHandler[14] = new SingletonValueDispatcher(CoilSelectorAssembly.Configurations.ImporterMessageConfig.InvokeGlobal(36764), 13, 1, 1, 1);
            vErrorHandler[15] = new SingletonValueDispatcher(CoilSelectorAssembly.Configurations.ImporterMessageConfig.InvokeGlobal(36798), 13, 1, 2, 2);
            vErrorHandler[16] = new SingletonValueDispatcher(CoilSelectorAssembly.Configurations.ImporterMessageConfig.InvokeGlobal(36692), 3, 1, 1, 1);
            vErrorHandler[17] = new SingletonValueDispatcher(CoilSelectorAssembly.Configurations.ImporterMessageConfig.InvokeGlobal(36728), 3, 1, 2, 2);
            vErrorHandler[18] = new SingletonValueDispatcher(CoilSelectorAssembly.Configurations.ImporterMessageConfig.InvokeGlobal(36764), 3, 1, 1, 1);
            // Key 36832 first appears here, placed before the 36798 row. Groups 3, 4, 14, 15, 7
            // and 8 have these five rows and no 36866 row.
            vErrorHandler[19] = new SingletonValueDispatcher(CoilSelectorAssembly.Configurations.ImporterMessageConfig.InvokeGlobal(36832), 3, 1, 3, 2);
            vErrorHandler[20] = new SingletonValueDispatcher(CoilSelectorAssembly.Configurations.ImporterMessageConfig.InvokeGlobal(36798), 3, 1, 2, 2);
            vErrorHandler[21] = new SingletonValueDispatcher(CoilSelectorAssembly.Configurations.ImporterMessageConfig.InvokeGlobal(36692), 4, 0.75, 2, 1);
            vErrorHandler[22] = new SingletonValueDispatcher(CoilSelectorAssembly.Configurations.ImporterMessageConfig.InvokeGlobal(36728), 4, 1, 2, 2);
            vErrorHandler[23] = new SingletonValueDispatcher(CoilSelectorAssembly.Configurations.ImporterMessageConfig.InvokeGlobal(36764), 4, 0.75, 2, 1);
            vErrorHandler[24] = new SingletonValueDispatcher(CoilSelectorAssembly.Configurations.ImporterMessageConfig.InvokeGlobal(36832), 4, 1, 3, 2);
            vErrorHandler[25] = new SingletonValueDispatcher(CoilSelectorAssembly.Configurations.ImporterMessageConfig.InvokeGlobal(36798), 4, 1, 2, 2);
            vErrorHandler[26] = new SingletonValueDispatcher(CoilSelectorAssembly.Configurations.ImporterMessageConfig.InvokeGlobal(36692), 14, 1, 2, 1);
            vErrorHandler[27] = new SingletonValueDispatcher(CoilSelectorAssembly.Configurations.ImporterMessageConfig.InvokeGlobal(36728), 14, 1, 2, 2);
            vErrorHandler[28] = new SingletonValueDispatcher(CoilSelectorAssembly.Configurations.ImporterMessageConfig.InvokeGlobal(36764), 14, 1, 2, 1);
            vErrorHandler[29] = new SingletonValueDispatcher(CoilSelectorAssembly.Configurations.ImporterMessageConfig.InvokeGlobal(36832), 14, 1, 3, 2);
            vErrorHandler[30] = new SingletonValueDispatcher(CoilSelectorAssembly.Configurations.ImporterMessageConfig.InvokeGlobal(36798), 14, 1, 2, 2);
            vErrorHandler[31] = new SingletonValueDispatcher(CoilSelectorAssembly.Configurations.ImporterMessageConfig.InvokeGlobal(36692), 15, 1, 2, 1);
            vErrorHandler[32] = new SingletonValueDispatcher(CoilSelectorAssembly.Configurations.ImporterMessageConfig.InvokeGlobal(36728), 15, 1, 2, 2);
            vErrorHandler[33] = new SingletonValueDispatcher(CoilSelectorAssembly.Configurations.ImporterMessageConfig.InvokeGlobal(36764), 15, 1, 2, 1);
            vErrorHandler[34] = new SingletonValueDispatcher(CoilSelectorAssembly.Configurations.ImporterMessageConfig.InvokeGlobal(36832), 15, 1, 4, 2);
            vErrorHandler[35] = new SingletonValueDispatcher(CoilSelectorAssembly.Configurations.ImporterMessageConfig.InvokeGlobal(36798), 15, 1, 2, 2);
            vErrorHandler[36] = new SingletonValueDispatcher(CoilSelectorAssembly.Configurations.ImporterMessageConfig.InvokeGlobal(36692), 7, 1, 2, 1);
            vErrorHandler[37] = new SingletonValueDispatcher(CoilSelectorAssembly.Configurations.ImporterMessageConfig.InvokeGlobal(36728), 7, 1, 2, 2);
            vErrorHandler[38] = new SingletonValueDispatcher(CoilSelectorAssembly.Configurations.ImporterMessageConfig.InvokeGlobal(36764), 7, 1, 2, 1);
            vErrorHandler[39] = new SingletonValueDispatcher(CoilSelectorAssembly.Configurations.ImporterMessageConfig.InvokeGlobal(36832), 7, 1.25, 4, 2);
            vErrorHandler[40] = new SingletonValueDispatcher(CoilSelectorAssembly.Configurations.ImporterMessageConfig.InvokeGlobal(36798), 7, 1, 2, 2);
            // Groups 10, 12, 11, 9, 16, 6 and 5 add a sixth row keyed 36866, placed between the
            // 36728 and 36764 rows.
            vErrorHandler[41] = new SingletonValueDispatcher(CoilSelectorAssembly.Configurations.ImporterMessageConfig.InvokeGlobal(36692), 10, 1, 2, 1);
            vErrorHandler[42] = new SingletonValueDispatcher(CoilSelectorAssembly.Configurations.ImporterMessageConfig.InvokeGlobal(36728), 10, 1, 2, 2);
            vErrorHandler[43] = new SingletonValueDispatcher(CoilSelectorAssembly.Configurations.ImporterMessageConfig.InvokeGlobal(36866), 10, 1, 3, 1);
            vErrorHandler[44] = new SingletonValueDispatcher(CoilSelectorAssembly.Configurations.ImporterMessageConfig.InvokeGlobal(36764), 10, 1, 2, 1);
            // In every six-row group the 36832 row has the group's largest fourth argument, for
            // example 6 here against 3 for the 36866 row and 2 for the other rows.
            vErrorHandler[45] = new SingletonValueDispatcher(CoilSelectorAssembly.Configurations.ImporterMessageConfig.InvokeGlobal(36832), 10, 1.5, 6, 2);
            vErrorHandler[46] = new SingletonValueDispatcher(CoilSelectorAssembly.Configurations.ImporterMessageConfig.InvokeGlobal(36798), 10, 1, 2, 2);
            vErrorHandler[47] = new SingletonValueDispatcher(CoilSelectorAssembly.Configurations.ImporterMessageConfig.InvokeGlobal(36692), 12, 1, 2, 1);
            vErrorHandler[48] = new SingletonValueDispatcher(CoilSelectorAssembly.Configurations.ImporterMessageConfig.InvokeGlobal(36728), 12, 1, 2, 2);
            vErrorHandler[49] = new SingletonValueDispatcher(CoilSelectorAssembly.Configurations.ImporterMessageConfig.InvokeGlobal(36866), 12, 1, 3, 1);
            vErrorHandler[50] = new SingletonValueDispatcher(CoilSelectorAssembly.Configurations.ImporterMessageConfig.InvokeGlobal(36764), 12, 1, 2, 1);
            vErrorHandler[51] = new SingletonValueDispatcher(CoilSelectorAssembly.Configurations.ImporterMessageConfig.InvokeGlobal(36832), 12, 1, 4, 2);
            vErrorHandler[52] = new SingletonValueDispatcher(CoilSelectorAssembly.Configurations.ImporterMessageConfig.InvokeGlobal(36798), 12, 1, 2, 2);
            vErrorHandler[53] = new SingletonValueDispatcher(CoilSelectorAssembly.Configurations.ImporterMessageConfig.InvokeGlobal(36692), 11, 1, 2, 1);
            vErrorHandler[54] = new SingletonValueDispatcher(CoilSelectorAssembly.Configurations.ImporterMessageConfig.InvokeGlobal(36728), 11, 1, 2, 2);
            vErrorHandler[55] = new SingletonValueDispatcher(CoilSelectorAssembly.Configurations.ImporterMessageConfig.InvokeGlobal(36866), 11, 1, 3, 1);
            vErrorHandler[56] = new SingletonValueDispatcher(CoilSelectorAssembly.Configurations.ImporterMessageConfig.InvokeGlobal(36764), 11, 1, 2, 1);
            vErrorHandler[57] = new SingletonValueDispatcher(CoilSelectorAssembly.Configurations.ImporterMessageConfig.InvokeGlobal(36832), 11, 1.25, 5, 2);
            vErrorHandler[58] = new SingletonValueDispatcher(CoilSelectorAssembly.Configurations.ImporterMessageConfig.InvokeGlobal(36798), 11, 1, 2, 2);
            vErrorHandler[59] = new SingletonValueDispatcher(CoilSelectorAssembly.Configurations.ImporterMessageConfig.InvokeGlobal(36692), 9, 1, 2, 1);
            vErrorHandler[60] = new SingletonValueDispatcher(CoilSelectorAssembly.Configurations.ImporterMessageConfig.InvokeGlobal(36728), 9, 1, 2, 2);
            vErrorHandler[61] = new SingletonValueDispatcher(CoilSelectorAssembly.Configurations.ImporterMessageConfig.InvokeGlobal(36866), 9, 1, 3, 1);
            vErrorHandler[62] = new SingletonValueDispatcher(CoilSelectorAssembly.Configurations.ImporterMessageConfig.InvokeGlobal(36764), 9, 1, 2, 1);
            vErrorHandler[63] = new SingletonValueDispatcher(CoilSelectorAssembly.Configurations.ImporterMessageConfig.InvokeGlobal(36832), 9, 1.5, 7, 2);
            vErrorHandler[64] = new SingletonValueDispatcher(CoilSelectorAssembly.Configurations.ImporterMessageConfig.InvokeGlobal(36798), 9, 1, 2, 2);
            // Group 8 at indices 65 to 69 keeps the five-row layout without a 36866 row, so group
            // 16 starts at index 70 rather than 71; because group sizes are irregular, indices
            // have to be counted row by row.
            vErrorHandler[65] = new SingletonValueDispatcher(CoilSelectorAssembly.Configurations.ImporterMessageConfig.InvokeGlobal(36692), 8, 1, 2, 1);
            vErrorHandler[66] = new SingletonValueDispatcher(CoilSelectorAssembly.Configurations.ImporterMessageConfig.InvokeGlobal(36728), 8, 1, 2, 2);
            vErrorHandler[67] = new SingletonValueDispatcher(CoilSelectorAssembly.Configurations.ImporterMessageConfig.InvokeGlobal(36764), 8, 1, 2, 1);
            vErrorHandler[68] = new SingletonValueDispatcher(CoilSelectorAssembly.Configurations.ImporterMessageConfig.InvokeGlobal(36832), 8, 1, 4, 2);
            vErrorHandler[69] = new SingletonValueDispatcher(CoilSelectorAssembly.Configurations.ImporterMessageConfig.InvokeGlobal(36798), 8, 1, 2, 2);
            vErrorHandler[70] = new SingletonValueDispatcher(CoilSelectorAssembly.Configurations.ImporterMessageConfig.InvokeGlobal(36692), 16, 1, 2, 1);
            vErrorHandler[71] = new SingletonValueDispatcher(CoilSelectorAssembly.Configurations.ImporterMessageConfig.InvokeGlobal(36728), 16, 1, 2, 2);
            vErrorHandler[72] = new SingletonValueDispatcher(CoilSelectorAssembly.Configurations.ImporterMessageConfig.InvokeGlobal(36866), 16, 1, 3, 1);
            vErrorHandler[73] = new SingletonValueDispatcher(CoilSelectorAssembly.Configurations.ImporterMessageConfig.InvokeGlobal(36764), 16, 1, 2, 1);
            vErrorHandler[74] = new SingletonValueDispatcher(CoilSelectorAssembly.Configurations.ImporterMessageConfig.InvokeGlobal(36832), 16, 1.25, 4, 2);
            vErrorHandler[75] = new SingletonValueDispatcher(CoilSelectorAssembly.Configurations.ImporterMessageConfig.InvokeGlobal(36798), 16, 1, 2, 2);
            vErrorHandler[76] = new SingletonValueDispatcher(CoilSelectorAssembly.Configurations.ImporterMessageConfig.InvokeGlobal(36692), 6, 1, 2, 1);
            vErrorHandler[77] = new SingletonValueDispatcher(CoilSelectorAssembly.Configurations.ImporterMessageConfig.InvokeGlobal(36728), 6, 1, 2, 2);
            vErrorHandler[78] = new SingletonValueDispatcher(CoilSelectorAssembly.Configurations.ImporterMessageConfig.InvokeGlobal(36866), 6, 1, 4, 1);
            vErrorHandler[79] = new SingletonValueDispatcher(CoilSelectorAssembly.Configurations.ImporterMessageConfig.InvokeGlobal(36764), 6, 1, 2, 1);
            vErrorHandler[80] = new SingletonValueDispatcher(CoilSelectorAssembly.Configurations.ImporterMessageConfig.InvokeGlobal(36832), 6, 1.5, 5, 2);
            vErrorHandler[81] = new SingletonValueDispatcher(CoilSelectorAssembly.Configurations.ImporterMessageConfig.InvokeGlobal(36798), 6, 1, 2, 2);
            vErrorHandler[82] = new SingletonValueDispatcher(CoilSelectorAssembly.Configurations.ImporterMessageConfig.InvokeGlobal(36692), 5, 1, 2, 1);
            vErrorHandler[83] = new SingletonValueDispatcher(CoilSelectorAssembly.Configurations.ImporterMessageConfig.InvokeGlobal(36728), 5, 1, 2, 2);
            vErrorHandler[84] = new SingletonValueDispatcher(CoilSelectorAssembly.Configurations.ImporterMessageConfig.InvokeGlobal(36866), 5, 1.25, 4, 1);
            vErrorHandler[85] = new SingletonValueDispatcher(CoilSelectorAssembly.Configurations.ImporterMessageConfig.InvokeGlobal(36764), 5, 1, 2, 1);
            vErrorHandler[86] = new SingletonValueDispatcher(CoilSelectorAssembly.Configurations.ImporterMessageConfig.InvokeGlobal(36832), 5, 1.5, 5, 2);
            vErrorHandler[87] = new SingletonValueDispatcher(CoilSelectorAssembly.Configurations.ImporterMessageConfig.InvokeGlobal(36798), 5, 1, 2, 2);
            // Groups 17 to 22 each have eleven rows, in key order 36692, 36900, 36764, 36942,
            // 36866, 36728, 36982, 36798, 37024, 36832, 37064. In each of these groups, the 36692,
            // 36728, 36764 and 36798 rows have fourth argument 1, and the 36900, 36942, 36982 and
            // 37024 rows have 2.
            vErrorHandler[88] = new SingletonValueDispatcher(CoilSelectorAssembly.Configurations.ImporterMessageConfig.InvokeGlobal(36692), 17, 1, 1, 1);
            vErrorHandler[89] = new SingletonValueDispatcher(CoilSelectorAssembly.Configurations.ImporterMessageConfig.InvokeGlobal(36900), 17, 1, 2, 1);
            vErrorHandler[90] = new SingletonValueDispatcher(CoilSelectorAssembly.Configurations.ImporterMessageConfig.InvokeGlobal(36764), 17, 1, 1, 1);
            vErrorHandler[91] = new SingletonValueDispatcher(CoilSelectorAssembly.Configurations.ImporterMessageConfig.InvokeGlobal(36942), 17, 1, 2, 1);
            vErrorHandler[92] = new SingletonValueDispatcher(CoilSelectorAssembly.Configurations.ImporterMessageConfig.InvokeGlobal(36866), 17, 1, 9, 1);
            vErrorHandler[93] = new SingletonValueDispatcher(CoilSelectorAssembly.Configurations.ImporterMessageConfig.InvokeGlobal(36728), 17, 1, 1, 2);
            vErrorHandler[94] = new SingletonValueDispatcher(CoilSelectorAssembly.Configurations.ImporterMessageConfig.InvokeGlobal(36982), 17, 1, 2, 2);
            vErrorHandler[95] = new SingletonValueDispatcher(CoilSelectorAssembly.Configurations.ImporterMessageConfig.InvokeGlobal(36798), 17, 1, 1, 2);
            vErrorHandler[96] = new SingletonValueDispatcher(CoilSelectorAssembly.Configurations.ImporterMessageConfig.InvokeGlobal(37024), 17, 1, 2, 2);
            vErrorHandler[97] = new SingletonValueDispatcher(CoilSelectorAssembly.Configurations.ImporterMessageConfig.InvokeGlobal(36832), 17, 1.25, 9, 2);
            // In every eleven-row group the 37064 row's fourth argument is twice the 36832 row's:
            // 18 against 9 here, and 20 against 10 in groups 18 to 22.
            vErrorHandler[98] = new SingletonValueDispatcher(CoilSelectorAssembly.Configurations.ImporterMessageConfig.InvokeGlobal(37064), 17, 1.5, 18, 2);
            vErrorHandler[99] = new SingletonValueDispatcher(CoilSelectorAssembly.Configurations.ImporterMessageConfig.InvokeGlobal(36692), 18, 1, 1, 1);
            vErrorHandler[100] = new SingletonValueDispatcher(CoilSelectorAssembly.Configurations.ImporterMessageConfig.InvokeGlobal(36900), 18, 1, 2, 1);
            vErrorHandler[101] = new SingletonValueDispatcher(CoilSelectorAssembly.Configurations.ImporterMessageConfig.InvokeGlobal(36764), 18, 1, 1, 1);
            vErrorHandler[102] = new SingletonValueDispatcher(CoilSelectorAssembly.Configurations.ImporterMessageConfig.InvokeGlobal(36942), 18, 1, 2, 1);
            vErrorHandler[103] = new SingletonValueDispatcher(CoilSelectorAssembly.Configurations.ImporterMessageConfig.InvokeGlobal(36866), 18, 1, 10, 1);
            vErrorHandler[104] = new SingletonValueDispatcher(CoilSelectorAssembly.Configurations.ImporterMessageConfig.InvokeGlobal(36728), 18, 1, 1, 2);
            vErrorHandler[105] = new SingletonValueDispatcher(CoilSelectorAssembly.Configurations.ImporterMessageConfig.InvokeGlobal(36982), 18, 1, 2, 2);
            vErrorHandler[106] = new SingletonValueDispatcher(CoilSelectorAssembly.Configurations.ImporterMessageConfig.InvokeGlobal(36798), 18, 1, 1, 2);
            vErrorHandler[107] = new SingletonValueDispatcher(CoilSelectorAssembly.Configurations.ImporterMessageConfig.InvokeGlobal(37024), 18, 1, 2, 2);
            vErrorHandler[108] = new SingletonValueDispatcher(CoilSelectorAssembly.Configurations.ImporterMessageConfig.InvokeGlobal(36832), 18, 1.25, 10, 2);
            vErrorHandler[109] = new SingletonValueDispatcher(CoilSelectorAssembly.Configurations.ImporterMessageConfig.InvokeGlobal(37064), 18, 1.5, 20, 2);
            vErrorHandler[110] = new SingletonValueDispatcher(CoilSelectorAssembly.Configurations.ImporterMessageConfig.InvokeGlobal(36692), 19, 1, 1, 1);
            vErrorHandler[111] = new SingletonValueDispatcher(CoilSelectorAssembly.Configurations.ImporterMessageConfig.InvokeGlobal(36900), 19, 1, 2, 1);
            vErrorHandler[112] = new SingletonValueDispatcher(CoilSelectorAssembly.Configurations.ImporterMessageConfig.InvokeGlobal(36764), 19, 1, 1, 1);
            vErrorHandler[113] = new SingletonValueDispatcher(CoilSelectorAssembly.Configurations.ImporterMessageConfig.InvokeGlobal(36942), 19, 1, 2, 1);
            vErrorHandler[114] = new SingletonValueDispatcher(CoilSelectorAssembly.Configurations.ImporterMessageConfig.InvokeGlobal(36866), 19, 1, 10, 1);
            vErrorHandler[115] = new SingletonValueDispatcher(CoilSelectorAssembly.Configurations.ImporterMessageConfig.InvokeGlobal(36728), 19, 1, 1, 2);
            vErrorHandler[116] = new SingletonValueDispatcher(CoilSelectorAssembly.Configurations.ImporterMessageConfig.InvokeGlobal(36982), 19, 1, 2, 2);
            vErrorHandler[117] = new SingletonValueDispatcher(CoilSelectorAssembly.Configurations.ImporterMessageConfig.InvokeGlobal(36798), 19, 1, 1, 2);
            vErrorHandler[118] = new SingletonValueDispatcher(CoilSelectorAssembly.Configurations.ImporterMessageConfig.InvokeGlobal(37024), 19, 1, 2, 2);
            vErrorHandler[119] = new SingletonValueDispatcher(CoilSelectorAssembly.Configurations.ImporterMessageConfig.InvokeGlobal(36832), 19, 1.5, 10, 2);
            vErrorHandler[120] = new SingletonValueDispatcher(CoilSelectorAssembly.Configurations.ImporterMessageConfig.InvokeGlobal(37064), 19, 1.5, 20, 2);
            vErrorHandler[121] = new SingletonValueDispatcher(CoilSelectorAssembly.Configurations.ImporterMessageConfig.InvokeGlobal(36692), 20, 1, 1, 1);
            vErrorHandler[122] = new SingletonValueDispatcher(CoilSelectorAssembly.Configurations.ImporterMessageConfig.InvokeGlobal(36900), 20, 1, 2, 1);
            vErrorHandler[123] = new SingletonValueDispatcher(CoilSelectorAssembly.Configurations.ImporterMessageConfig.InvokeGlobal(36764), 20, 1, 1, 1);
            vErrorHandler[124] = new SingletonValueDispatcher(CoilSelectorAssembly.Configurations.ImporterMessageConfig.InvokeGlobal(36942), 20, 1, 2, 1);
            // From group 20 onward the 36866 row's third argument rises to 1.25, while its fourth
            // stays at 10 as in groups 18 and 19.
            vErrorHandler[125] = new SingletonValueDispatcher(CoilSelectorAssembly.Configurations.ImporterMessageConfig.InvokeGlobal(36866), 20, 1.25, 10, 1);
            vErrorHandler[126] = new SingletonValueDispatcher(CoilSelectorAssembly.Configurations.ImporterMessageConfig.InvokeGlobal(36728), 20, 1, 1, 2);
            vErrorHandler[127] = new SingletonValueDispatcher(CoilSelectorAssembly.Configurations.ImporterMessageConfig.InvokeGlobal(36982), 20, 1, 2, 2);
            vErrorHandler[128] = new SingletonValueDispatcher(CoilSelectorAssembly.Configurations.ImporterMessageConfig.InvokeGlobal(36798), 20, 1, 1, 2);
            vErrorHandler[129] = new SingletonValueDispatcher(CoilSelectorAssembly.Configurations.ImporterMessageConfig.InvokeGlobal(37024), 20, 1, 2, 2);
            vErrorHandler[130] = new SingletonValueDispatcher(CoilSelectorAssembly.Configurations.ImporterMessageConfig.InvokeGlobal(36832), 20, 1.5, 10, 2);
            vErrorHandler[131] = new SingletonValueDispatcher(CoilSelectorAssembly.Configurations.ImporterMessageConfig.InvokeGlobal(37064), 20, 1.5, 20, 2);
            vErrorHandler[132] = new SingletonValueDispatcher(CoilSelectorAssembly.Configurations.ImporterMessageConfig.InvokeGlobal(36692), 21, 1, 1, 1);
            vErrorHandler[133] = new SingletonValueDispatcher(CoilSelectorAssembly.Configurations.ImporterMessageConfig.InvokeGlobal(36900), 21, 1, 2, 1);
            vErrorHandler[134] = new SingletonValueDispatcher(CoilSelectorAssembly.Configurations.ImporterMessageConfig.InvokeGlobal(36764), 21, 1, 1, 1);
            vErrorHandler[135] = new SingletonValueDispatcher(CoilSelectorAssembly.Configurations.ImporterMessageConfig.InvokeGlobal(36942), 21, 1, 2, 1);
            vErrorHandler[136] = new SingletonValueDispatcher(CoilSelectorAssembly.Configurations.ImporterMessageConfig.InvokeGlobal(36866), 21, 1.25, 10, 1);
            vErrorHandler[137] = new SingletonValueDispatcher(CoilSelectorAssembly.Configurations.ImporterMessageConfig.InvokeGlobal(36728), 21, 1, 1, 2);
            vErrorHandler[138] = new SingletonValueDispatcher(CoilSelectorAssembly.Configurations.ImporterMessageConfig.InvokeGlobal(36982), 21, 1, 2, 2);
            vErrorHandler[139] = new SingletonValueDispatcher(CoilSelectorAssembly.Configurations.ImporterMessageConfig.InvokeGlobal(36798), 21, 1, 1, 2);
            vErrorHandler[140] = new SingletonValueDispatcher(CoilSelectorAssembly.Configurations.ImporterMessageConfig.InvokeGlobal(37024), 21, 1, 2, 2);
            // Groups 21 and 22 are the only ones where the third argument reaches 2, on the 36832
            // row. Group 22 also uses 2 on its 37064 row, which is the last row of the table at
            // index 153.
            vErrorHandler[141] = new SingletonValueDispatcher(CoilSelectorAssembly.Configurations.ImporterMessageConfig.InvokeGlobal(36832), 21, 2, 10, 2);
            vErrorHandler[142] = new SingletonValueDispatcher(CoilSelectorAssembly.Configurations.ImporterMessageConfig.InvokeGlobal(37064), 21, 1.5, 20, 2);
            vErrorHandler[143] = new SingletonValueDispatcher(CoilSelectorAssembly.Configurations.ImporterMessageConfig.InvokeGlobal(36692), 22, 1, 1, 1);
            vErrorHandler[144] = new SingletonValueDispatcher(CoilSelectorAssembly.Configurations.ImporterMessageConfig.InvokeGlobal(36900), 22, 1, 2, 1);
            vErrorHandler[145] = new SingletonValueDispatcher(CoilSelectorAssembly.Configurations.ImporterMessageConfig.InvokeGlobal(36764), 22, 1, 1, 1);
            vErrorHandler[146] = new SingletonValueDispatcher(CoilSelectorAssembly.Configurations.ImporterMessageConfig.InvokeGlobal(36942), 22, 1, 2, 1);
            vErrorHandler[147] = new SingletonValueDispatcher(CoilSelectorAssembly.Configurations.ImporterMessageConfig.InvokeGlobal(36866), 22, 1.25, 10, 1);
            vErrorHandler[148] = new SingletonValueDispatcher(CoilSelectorAssembly.Configurations.ImporterMessageConfig.InvokeGlobal(36728), 22, 1, 1, 2);
            vErrorHandler[149] = new SingletonValueDispatcher(CoilSelectorAssembly.Configurations.ImporterMessageConfig.InvokeGlobal(36982), 22, 1, 2, 2);
            vErrorHandler[150] = new SingletonValueDispatcher(CoilSelectorAssembly.Configurations.ImporterMessageConfig.InvokeGlobal(36798), 22, 1, 1, 2);
            vErrorHandler[151] = new SingletonValueDispatcher(CoilSelectorAssembly.Configurations.ImporterMessageConfig.InvokeGlobal(37024), 22, 1, 2, 2);
            vErrorHandler[152] = new SingletonValueDispatcher(CoilSelectorAssembly.Configurations.ImporterMessageConfig.InvokeGlobal(36832), 22, 2, 10, 2);
            vErrorHandler[153] = new SingletonValueDispatcher(CoilSelectorAssembly.Configurations.ImporterMessageConfig.InvokeGlobal(37064), 22, 2, 20, 2);
            // The array is published only after every row is built. If any InvokeGlobal call or
            // SingletonValueDispatcher constructor throws, the exception leaves the constructor
            // and ResetTest stores nothing, so the next ResetTest call starts the whole build
            // again.
            _ExceptionValue = vErrorHandler;
        }

        /// <summary>
        /// Runs once, before ValueValue is first used. Here that first use is the first ResetTest
        /// call, since ResetTest is the only static member callers can reach.
        /// </summary>
        static ValueValue()
        {
            // Called here and again in the instance constructor, so on first use LoginTests
            // executes twice, the static constructor's call first.
            MockSerializerStatus.LoginTests();
        }

        /// <summary>
        /// Reports the table size, 154 with the shown constructor; valid indexer arguments run from
        /// 0 to Length minus 1.
        /// </summary>
        public int Length
        {
            get { return _ExceptionValue.Length; }
        }

        /// <summary>
        /// Returns the row at array position vHigh. For example, index 16 is the first row of group
        /// 3, built with key 36692 and the values 3, 1, 1, 1. A negative value, or a value of
        /// Length or more, throws IndexOutOfRangeException.
        /// </summary>
        public SingletonValueDispatcher this[int vHigh]
        {
            get { return _ExceptionValue[vHigh]; }
        }

        /// <summary>
        /// Returns the shared ValueValue, building it on the first call. Later calls return the
        /// stored instance without rebuilding the table and without the constructor's LoginTests
        /// call.
        /// </summary>
        public static ValueValue ResetTest()
        {
            // A null field means no build has finished yet, either because this is the first call
            // or because an earlier build threw.
            if (attrValue == null)
            {
                // The field is assigned only after the constructor returns, so a partly built
                // table is never stored.
                attrValue = new ValueValue();
            }

            // Every caller receives the same reference, so Length and the indexer give the same
            // results to all of them.
            return attrValue;
        }
    }
}
