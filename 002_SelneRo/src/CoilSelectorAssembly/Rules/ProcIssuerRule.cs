/*
 * Builds a table of 176 entries and hands out one shared instance of it. Each entry is an
 * AnnotationInvocation made from two values fetched through ImporterMessageConfig.InvokeGlobal and
 * an array of five doubles. Callers get the instance only through the static RunObserver, which
 * creates it on the first call and returns the same object afterwards; the private constructor
 * leaves no other way to build one. Length and the read-only indexer are the only ways to read the
 * table, so consumers reach entries by position from 0 to Length - 1.
 * MockSerializerStatus.LoginTests runs once from the static constructor and again inside the
 * instance constructor, before the table is filled.
 */
using CoilSelectorAssembly.Mocks;
using SelneRo.States;
using CoilSelectorAssembly.Configurations;

namespace CoilSelectorAssembly.Rules
{
    /// <summary>
    /// Entries are reached by position and never looked up by key, so the position of each row is
    /// the only address a caller has. Reordering, inserting or removing a row in the constructor
    /// shifts every later index, and any caller that keeps an index would then read a different
    /// row. The instance keeps no state besides its array, and the class keeps none besides the
    /// cached instance, so the table does not change once it is built.
    /// </summary>
    public class ProcIssuerRule
    {
        /// <summary>
        /// Cached shared instance. It stays null until RunObserver first completes a construction,
        /// and from then on every later call returns it unchanged. Nothing shown ever resets it to
        /// null, so the table built by that first successful call stays for as long as the type
        /// stays loaded, and no later call builds a second one.
        /// </summary>
        private static ProcIssuerRule m_BaseInvocation;
        /// <summary>
        /// Backing table, assigned once in the private constructor and never replaced or resized
        /// afterwards. Layout: index 0 is a standalone first row. Seven groups of 25 rows follow;
        /// all rows in a group share the first InvokeGlobal argument, and every group lists the
        /// same 25 second arguments in the same order. Row r (0-24) of group g (0-6) is therefore
        /// at index 1 + 25 * g + r. For example, g = 1 (first argument 37878) and r = 5 (second
        /// argument 120334) gives 1 + 25 + 5 = 31, which holds 0.54, 0.41, 0.32, 0.26, 0.
        /// </summary>
        private AnnotationInvocation[] m_CandidateInvocation;

        /// <summary>
        /// The runtime runs the static constructor once, before the first access to a static member
        /// or the first instance creation. Calling RunObserver therefore triggers it before the
        /// method body runs. The result is that LoginTests has already run once by the time the
        /// private constructor calls it a second time, during the same first RunObserver call.
        /// </summary>
        static ProcIssuerRule()
        {
            // Runs during type initialization. If this call throws, the runtime wraps the error in
            // a TypeInitializationException, and every later use of ProcIssuerRule in the same
            // application domain fails with that same exception. In that case RunObserver never
            // returns an instance and no table is ever built.
            MockSerializerStatus.LoginTests();
        }

        /// <summary>
        /// Number of entries, read straight from the backing array. The constructor always builds 1
        /// + 7 * 25 = 176 entries and nothing shown changes the array afterwards, so an instance
        /// from RunObserver always reports 176. Valid indexer arguments are therefore 0 through
        /// 175.
        /// </summary>
        public int Length
        {
            // The array is assigned inside the constructor before any instance reaches a caller.
            // This getter therefore never sees a null array on an instance obtained from
            // RunObserver.
            get { return m_CandidateInvocation.Length; }
        }

        /// <summary>
        /// Positional access with no setter, so callers cannot replace an entry through this
        /// member. The argument is an array index, not a key. A value below 0, or at or above
        /// Length (176), makes the array access throw IndexOutOfRangeException instead of returning
        /// null. For example, this[0] yields the standalone first row, whose numbers are 40, 20,
        /// 0.00001, -20, -40. this[175] yields the last row of the final group.
        /// </summary>
        public AnnotationInvocation this[int last]
        {
            // The element comes directly from the backing array. Index 175 resolves as 1 + 25 * 6
            // + 24, the 25th row of the seventh group: first argument 38066, second argument
            // 120478, numbers 33.60, 25.70, 20.20, 16.30, 13.50. Index 26 resolves as 1 + 25 * 1 +
            // 0, the first row of the 37878 group.
            get { return m_CandidateInvocation[last]; }
        }

        /// <summary>
        /// Private, so RunObserver is the only way to construct an instance; code outside the class
        /// cannot write new ProcIssuerRule(). All the work is done here, eagerly and in one pass.
        /// The constructor calls LoginTests, then makes 352 InvokeGlobal calls (two per entry) and
        /// builds all 176 entries. The first RunObserver call therefore bears the whole cost, and
        /// later calls bear none of it.
        /// </summary>
        private ProcIssuerRule()
        {

            // Runs before the array is built, so LoginTests finishes before any InvokeGlobal call
            // for the table is made. If it throws, the array is never assigned and the constructor
            // does not complete. RunObserver then leaves m_BaseInvocation null, so the next
            // RunObserver call attempts the whole construction again, including this call.
            MockSerializerStatus.LoginTests();
            // Every entry carries exactly five doubles. In each of the seven groups the first
            // column rises from row to row; in the 37802 group, for example, it runs 0.07, 0.11,
            // 0.18 up to 27.90. Every array in the first two groups (first arguments 37802 and
            // 37878) ends in 0, while the other five groups end in a positive value. Index 0
            // stands apart from all the others. Its first argument appears in no other row, its
            // numbers include negatives, and its middle value is 0.00001 rather than 0. Edit rows
            // with care: position is the only address.
            m_CandidateInvocation = new AnnotationInvocation[]{
        new AnnotationInvocation(ImporterMessageConfig.InvokeGlobal(37782), ImporterMessageConfig.InvokeGlobal(280), new double[]{40, 20, 0.00001, -20, -40}),
        new AnnotationInvocation(ImporterMessageConfig.InvokeGlobal(37802), ImporterMessageConfig.InvokeGlobal(120294), new double[]{0.07, 0.06, 0.05, 0.04, 0}),
        new AnnotationInvocation(ImporterMessageConfig.InvokeGlobal(37802), ImporterMessageConfig.InvokeGlobal(120304), new double[]{0.11, 0.09, 0.07, 0.06, 0}),
        new AnnotationInvocation(ImporterMessageConfig.InvokeGlobal(37802), ImporterMessageConfig.InvokeGlobal(120314), new double[]{0.18, 0.14, 0.11, 0.09, 0}),
        new AnnotationInvocation(ImporterMessageConfig.InvokeGlobal(37802), ImporterMessageConfig.InvokeGlobal(120324), new double[]{0.24, 0.18, 0.15, 0.12, 0}),
        new AnnotationInvocation(ImporterMessageConfig.InvokeGlobal(37802), ImporterMessageConfig.InvokeGlobal(86310), new double[]{0.33, 0.25, 0.20, 0.17, 0}),
        new AnnotationInvocation(ImporterMessageConfig.InvokeGlobal(37802), ImporterMessageConfig.InvokeGlobal(120334), new double[]{0.50, 0.38, 0.30, 0.25, 0}),
        new AnnotationInvocation(ImporterMessageConfig.InvokeGlobal(37802), ImporterMessageConfig.InvokeGlobal(120344), new double[]{0.67, 0.51, 0.41, 0.33, 0}),
        new AnnotationInvocation(ImporterMessageConfig.InvokeGlobal(37802), ImporterMessageConfig.InvokeGlobal(120350), new double[]{0.98, 0.74, 0.59, 0.48, 0}),
        new AnnotationInvocation(ImporterMessageConfig.InvokeGlobal(37802), ImporterMessageConfig.InvokeGlobal(120364), new double[]{1.34, 1.02, 0.81, 0.66, 0}),
        new AnnotationInvocation(ImporterMessageConfig.InvokeGlobal(37802), ImporterMessageConfig.InvokeGlobal(120370), new double[]{1.67, 1.27, 1.01, 0.83, 0}),
        new AnnotationInvocation(ImporterMessageConfig.InvokeGlobal(37802), ImporterMessageConfig.InvokeGlobal(120384), new double[]{2.01, 1.53, 1.21, 0.99, 0}),
        new AnnotationInvocation(ImporterMessageConfig.InvokeGlobal(37802), ImporterMessageConfig.InvokeGlobal(120390), new double[]{2.69, 2.05, 1.62, 1.33, 0}),
        new AnnotationInvocation(ImporterMessageConfig.InvokeGlobal(37802), ImporterMessageConfig.InvokeGlobal(120396), new double[]{3.32, 2.53, 2.00, 1.64, 0}),
        new AnnotationInvocation(ImporterMessageConfig.InvokeGlobal(37802), ImporterMessageConfig.InvokeGlobal(120402), new double[]{3.98, 3.03, 2.40, 1.97, 0}),
        new AnnotationInvocation(ImporterMessageConfig.InvokeGlobal(37802), ImporterMessageConfig.InvokeGlobal(120408), new double[]{4.79, 3.65, 2.89, 2.37, 0}),
        new AnnotationInvocation(ImporterMessageConfig.InvokeGlobal(37802), ImporterMessageConfig.InvokeGlobal(120414), new double[]{5.37, 4.09, 3.24, 2.66, 0}),
        new AnnotationInvocation(ImporterMessageConfig.InvokeGlobal(37802), ImporterMessageConfig.InvokeGlobal(41558), new double[]{6.63, 5.05, 4.00, 3.28, 0}),
        new AnnotationInvocation(ImporterMessageConfig.InvokeGlobal(37802), ImporterMessageConfig.InvokeGlobal(120422), new double[]{8.22, 6.26, 4.97, 4.07, 0}),
        new AnnotationInvocation(ImporterMessageConfig.InvokeGlobal(37802), ImporterMessageConfig.InvokeGlobal(120430), new double[]{9.20, 7.00, 5.55, 4.55, 0}),
        new AnnotationInvocation(ImporterMessageConfig.InvokeGlobal(37802), ImporterMessageConfig.InvokeGlobal(120438), new double[]{11.10, 8.44, 6.69, 5.48, 0}),
        new AnnotationInvocation(ImporterMessageConfig.InvokeGlobal(37802), ImporterMessageConfig.InvokeGlobal(120446), new double[]{13.90, 10.60, 8.42, 6.90, 0}),
        new AnnotationInvocation(ImporterMessageConfig.InvokeGlobal(37802), ImporterMessageConfig.InvokeGlobal(120454), new double[]{15.90, 12.10, 9.62, 7.88, 0}),
        new AnnotationInvocation(ImporterMessageConfig.InvokeGlobal(37802), ImporterMessageConfig.InvokeGlobal(120462), new double[]{19.20, 14.60, 11.60, 9.48, 0}),
        new AnnotationInvocation(ImporterMessageConfig.InvokeGlobal(37802), ImporterMessageConfig.InvokeGlobal(120470), new double[]{21.50, 16.40, 13.00, 10.60, 0}),
        new AnnotationInvocation(ImporterMessageConfig.InvokeGlobal(37802), ImporterMessageConfig.InvokeGlobal(120478), new double[]{27.90, 21.20, 16.80, 13.80, 0}),
        new AnnotationInvocation(ImporterMessageConfig.InvokeGlobal(37878), ImporterMessageConfig.InvokeGlobal(120294), new double[]{0.08, 0.06, 0.05, 0.04, 0}),
        new AnnotationInvocation(ImporterMessageConfig.InvokeGlobal(37878), ImporterMessageConfig.InvokeGlobal(120304), new double[]{0.12, 0.09, 0.07, 0.06, 0}),
        new AnnotationInvocation(ImporterMessageConfig.InvokeGlobal(37878), ImporterMessageConfig.InvokeGlobal(120314), new double[]{0.20, 0.15, 0.12, 0.10, 0}),
        new AnnotationInvocation(ImporterMessageConfig.InvokeGlobal(37878), ImporterMessageConfig.InvokeGlobal(120324), new double[]{0.26, 0.20, 0.15, 0.13, 0}),
        new AnnotationInvocation(ImporterMessageConfig.InvokeGlobal(37878), ImporterMessageConfig.InvokeGlobal(86310), new double[]{0.36, 0.27, 0.21, 0.17, 0}),
        new AnnotationInvocation(ImporterMessageConfig.InvokeGlobal(37878), ImporterMessageConfig.InvokeGlobal(120334), new double[]{0.54, 0.41, 0.32, 0.26, 0}),
        new AnnotationInvocation(ImporterMessageConfig.InvokeGlobal(37878), ImporterMessageConfig.InvokeGlobal(120344), new double[]{0.72, 0.54, 0.43, 0.35, 0}),
        new AnnotationInvocation(ImporterMessageConfig.InvokeGlobal(37878), ImporterMessageConfig.InvokeGlobal(120350), new double[]{1.05, 0.79, 0.63, 0.51, 0}),
        new AnnotationInvocation(ImporterMessageConfig.InvokeGlobal(37878), ImporterMessageConfig.InvokeGlobal(120364), new double[]{1.44, 1.09, 0.86, 0.70, 0}),
        new AnnotationInvocation(ImporterMessageConfig.InvokeGlobal(37878), ImporterMessageConfig.InvokeGlobal(120370), new double[]{1.79, 1.35, 1.07, 0.88, 0}),
        new AnnotationInvocation(ImporterMessageConfig.InvokeGlobal(37878), ImporterMessageConfig.InvokeGlobal(120384), new double[]{2.15, 1.63, 1.28, 1.05, 0}),
        new AnnotationInvocation(ImporterMessageConfig.InvokeGlobal(37878), ImporterMessageConfig.InvokeGlobal(120390), new double[]{2.88, 2.18, 1.72, 1.41, 0}),
        new AnnotationInvocation(ImporterMessageConfig.InvokeGlobal(37878), ImporterMessageConfig.InvokeGlobal(120396), new double[]{3.55, 2.68, 2.12, 1.74, 0}),
        new AnnotationInvocation(ImporterMessageConfig.InvokeGlobal(37878), ImporterMessageConfig.InvokeGlobal(120402), new double[]{4.26, 3.22, 2.54, 2.08, 0}),
        new AnnotationInvocation(ImporterMessageConfig.InvokeGlobal(37878), ImporterMessageConfig.InvokeGlobal(120408), new double[]{5.13, 3.88, 3.06, 2.51, 0}),
        new AnnotationInvocation(ImporterMessageConfig.InvokeGlobal(37878), ImporterMessageConfig.InvokeGlobal(120414), new double[]{5.75, 4.35, 3.43, 2.81, 0}),
        new AnnotationInvocation(ImporterMessageConfig.InvokeGlobal(37878), ImporterMessageConfig.InvokeGlobal(41558), new double[]{7.10, 5.37, 4.24, 3.47, 0}),
        new AnnotationInvocation(ImporterMessageConfig.InvokeGlobal(37878), ImporterMessageConfig.InvokeGlobal(120422), new double[]{8.81, 6.65, 5.25, 4.30, 0}),
        new AnnotationInvocation(ImporterMessageConfig.InvokeGlobal(37878), ImporterMessageConfig.InvokeGlobal(120430), new double[]{9.85, 7.44, 5.87, 4.81, 0}),
        new AnnotationInvocation(ImporterMessageConfig.InvokeGlobal(37878), ImporterMessageConfig.InvokeGlobal(120438), new double[]{11.90, 8.97, 7.08, 5.80, 0}),
        new AnnotationInvocation(ImporterMessageConfig.InvokeGlobal(37878), ImporterMessageConfig.InvokeGlobal(120446), new double[]{14.90, 11.30, 8.91, 7.30, 0}),
        new AnnotationInvocation(ImporterMessageConfig.InvokeGlobal(37878), ImporterMessageConfig.InvokeGlobal(120454), new double[]{17.10, 12.90, 10.20, 8.33, 0}),
        new AnnotationInvocation(ImporterMessageConfig.InvokeGlobal(37878), ImporterMessageConfig.InvokeGlobal(120462), new double[]{20.50, 15.50, 12.20, 10.00, 0}),
        new AnnotationInvocation(ImporterMessageConfig.InvokeGlobal(37878), ImporterMessageConfig.InvokeGlobal(120470), new double[]{23.00, 17.40, 13.70, 11.20, 0}),
        new AnnotationInvocation(ImporterMessageConfig.InvokeGlobal(37878), ImporterMessageConfig.InvokeGlobal(120478), new double[]{29.90, 22.50, 17.80, 14.60, 0}),
        new AnnotationInvocation(ImporterMessageConfig.InvokeGlobal(37942), ImporterMessageConfig.InvokeGlobal(120294), new double[]{0.14, 0.11, 0.09, 0.07, 0.06}),
        new AnnotationInvocation(ImporterMessageConfig.InvokeGlobal(37942), ImporterMessageConfig.InvokeGlobal(120304), new double[]{0.21, 0.16, 0.13, 0.11, 0.09}),
        new AnnotationInvocation(ImporterMessageConfig.InvokeGlobal(37942), ImporterMessageConfig.InvokeGlobal(120314), new double[]{0.34, 0.26, 0.21, 0.18, 0.15}),
        new AnnotationInvocation(ImporterMessageConfig.InvokeGlobal(37942), ImporterMessageConfig.InvokeGlobal(120324), new double[]{0.44, 0.34, 0.28, 0.23, 0.20}),
        new AnnotationInvocation(ImporterMessageConfig.InvokeGlobal(37942), ImporterMessageConfig.InvokeGlobal(86310), new double[]{0.61, 0.48, 0.38, 0.32, 0.27}),
        new AnnotationInvocation(ImporterMessageConfig.InvokeGlobal(37942), ImporterMessageConfig.InvokeGlobal(120334), new double[]{0.92, 0.72, 0.58, 0.48, 0.41}),
        new AnnotationInvocation(ImporterMessageConfig.InvokeGlobal(37942), ImporterMessageConfig.InvokeGlobal(120344), new double[]{1.23, 0.96, 0.78, 0.64, 0.55}),
        new AnnotationInvocation(ImporterMessageConfig.InvokeGlobal(37942), ImporterMessageConfig.InvokeGlobal(120350), new double[]{1.79, 1.40, 1.13, 0.94, 0.80}),
        new AnnotationInvocation(ImporterMessageConfig.InvokeGlobal(37942), ImporterMessageConfig.InvokeGlobal(120364), new double[]{2.46, 1.92, 1.55, 1.29, 1.10}),
        new AnnotationInvocation(ImporterMessageConfig.InvokeGlobal(37942), ImporterMessageConfig.InvokeGlobal(120370), new double[]{3.07, 2.39, 1.93, 1.60, 1.37}),
        new AnnotationInvocation(ImporterMessageConfig.InvokeGlobal(37942), ImporterMessageConfig.InvokeGlobal(120384), new double[]{3.68, 2.87, 2.32, 1.93, 1.65}),
        new AnnotationInvocation(ImporterMessageConfig.InvokeGlobal(37942), ImporterMessageConfig.InvokeGlobal(120390), new double[]{4.92, 3.84, 3.10, 2.58, 2.20}),
        new AnnotationInvocation(ImporterMessageConfig.InvokeGlobal(37942), ImporterMessageConfig.InvokeGlobal(120396), new double[]{6.07, 4.74, 3.83, 3.18, 2.72}),
        new AnnotationInvocation(ImporterMessageConfig.InvokeGlobal(37942), ImporterMessageConfig.InvokeGlobal(120402), new double[]{7.28, 5.68, 4.59, 3.81, 3.26}),
        new AnnotationInvocation(ImporterMessageConfig.InvokeGlobal(37942), ImporterMessageConfig.InvokeGlobal(120408), new double[]{8.77, 6.84, 5.52, 4.59, 3.93}),
        new AnnotationInvocation(ImporterMessageConfig.InvokeGlobal(37942), ImporterMessageConfig.InvokeGlobal(120414), new double[]{9.83, 7.67, 6.19, 5.15, 4.40}),
        new AnnotationInvocation(ImporterMessageConfig.InvokeGlobal(37942), ImporterMessageConfig.InvokeGlobal(41558), new double[]{12.10, 9.47, 7.65, 6.36, 5.43}),
        new AnnotationInvocation(ImporterMessageConfig.InvokeGlobal(37942), ImporterMessageConfig.InvokeGlobal(120422), new double[]{15.10, 11.70, 9.48, 7.88, 6.74}),
        new AnnotationInvocation(ImporterMessageConfig.InvokeGlobal(37942), ImporterMessageConfig.InvokeGlobal(120430), new double[]{16.80, 13.10, 10.60, 8.81, 7.54}),
        new AnnotationInvocation(ImporterMessageConfig.InvokeGlobal(37942), ImporterMessageConfig.InvokeGlobal(120438), new double[]{20.30, 15.80, 12.80, 10.60, 9.08}),
        new AnnotationInvocation(ImporterMessageConfig.InvokeGlobal(37942), ImporterMessageConfig.InvokeGlobal(120446), new double[]{25.50, 19.90, 16.10, 13.40, 11.40}),
        new AnnotationInvocation(ImporterMessageConfig.InvokeGlobal(37942), ImporterMessageConfig.InvokeGlobal(120454), new double[]{29.20, 22.80, 18.40, 15.30, 13.10}),
        new AnnotationInvocation(ImporterMessageConfig.InvokeGlobal(37942), ImporterMessageConfig.InvokeGlobal(120462), new double[]{35.10, 27.40, 22.10, 18.40, 15.70}),
        new AnnotationInvocation(ImporterMessageConfig.InvokeGlobal(37942), ImporterMessageConfig.InvokeGlobal(120470), new double[]{39.30, 30.70, 24.80, 20.60, 17.60}),
        new AnnotationInvocation(ImporterMessageConfig.InvokeGlobal(37942), ImporterMessageConfig.InvokeGlobal(120478), new double[]{51.00, 39.80, 32.10, 26.70, 22.80}),
        new AnnotationInvocation(ImporterMessageConfig.InvokeGlobal(37954), ImporterMessageConfig.InvokeGlobal(120294), new double[]{0.11, 0.08, 0.07, 0.06, 0.05}),
        new AnnotationInvocation(ImporterMessageConfig.InvokeGlobal(37954), ImporterMessageConfig.InvokeGlobal(120304), new double[]{0.17, 0.13, 0.10, 0.09, 0.07}),
        new AnnotationInvocation(ImporterMessageConfig.InvokeGlobal(37954), ImporterMessageConfig.InvokeGlobal(120314), new double[]{0.27, 0.21, 0.17, 0.14, 0.12}),
        new AnnotationInvocation(ImporterMessageConfig.InvokeGlobal(37954), ImporterMessageConfig.InvokeGlobal(120324), new double[]{0.35, 0.27, 0.22, 0.18, 0.15}),
        new AnnotationInvocation(ImporterMessageConfig.InvokeGlobal(37954), ImporterMessageConfig.InvokeGlobal(86310), new double[]{0.48, 0.38, 0.30, 0.25, 0.21}),
        new AnnotationInvocation(ImporterMessageConfig.InvokeGlobal(37954), ImporterMessageConfig.InvokeGlobal(120334), new double[]{0.73, 0.57, 0.46, 0.38, 0.32}),
        new AnnotationInvocation(ImporterMessageConfig.InvokeGlobal(37954), ImporterMessageConfig.InvokeGlobal(120344), new double[]{0.97, 0.76, 0.61, 0.50, 0.43}),
        new AnnotationInvocation(ImporterMessageConfig.InvokeGlobal(37954), ImporterMessageConfig.InvokeGlobal(120350), new double[]{1.41, 1.10, 0.89, 0.73, 0.62}),
        new AnnotationInvocation(ImporterMessageConfig.InvokeGlobal(37954), ImporterMessageConfig.InvokeGlobal(120364), new double[]{1.94, 1.51, 1.22, 1.01, 0.86}),
        new AnnotationInvocation(ImporterMessageConfig.InvokeGlobal(37954), ImporterMessageConfig.InvokeGlobal(120370), new double[]{2.42, 1.89, 1.52, 1.25, 1.07}),
        new AnnotationInvocation(ImporterMessageConfig.InvokeGlobal(37954), ImporterMessageConfig.InvokeGlobal(120384), new double[]{2.90, 2.26, 1.82, 1.50, 1.28}),
        new AnnotationInvocation(ImporterMessageConfig.InvokeGlobal(37954), ImporterMessageConfig.InvokeGlobal(120390), new double[]{3.88, 3.03, 2.44, 2.01, 1.71}),
        new AnnotationInvocation(ImporterMessageConfig.InvokeGlobal(37954), ImporterMessageConfig.InvokeGlobal(120396), new double[]{4.79, 3.74, 3.01, 2.48, 2.11}),
        new AnnotationInvocation(ImporterMessageConfig.InvokeGlobal(37954), ImporterMessageConfig.InvokeGlobal(120402), new double[]{5.74, 4.48, 3.60, 2.98, 2.53}),
        new AnnotationInvocation(ImporterMessageConfig.InvokeGlobal(37954), ImporterMessageConfig.InvokeGlobal(120408), new double[]{6.91, 5.40, 4.34, 3.59, 3.05}),
        new AnnotationInvocation(ImporterMessageConfig.InvokeGlobal(37954), ImporterMessageConfig.InvokeGlobal(120414), new double[]{7.75, 6.05, 4.86, 4.02, 3.42}),
        new AnnotationInvocation(ImporterMessageConfig.InvokeGlobal(37954), ImporterMessageConfig.InvokeGlobal(41558), new double[]{9.57, 7.47, 6.01, 4.97, 4.22}),
        new AnnotationInvocation(ImporterMessageConfig.InvokeGlobal(37954), ImporterMessageConfig.InvokeGlobal(120422), new double[]{11.90, 9.27, 7.45, 6.16, 5.24}),
        new AnnotationInvocation(ImporterMessageConfig.InvokeGlobal(37954), ImporterMessageConfig.InvokeGlobal(120430), new double[]{13.30, 10.40, 8.33, 6.89, 5.86}),
        new AnnotationInvocation(ImporterMessageConfig.InvokeGlobal(37954), ImporterMessageConfig.InvokeGlobal(120438), new double[]{16.00, 12.50, 10.00, 8.30, 7.06}),
        new AnnotationInvocation(ImporterMessageConfig.InvokeGlobal(37954), ImporterMessageConfig.InvokeGlobal(120446), new double[]{20.10, 15.70, 12.60, 10.40, 8.88}),
        new AnnotationInvocation(ImporterMessageConfig.InvokeGlobal(37954), ImporterMessageConfig.InvokeGlobal(120454), new double[]{23.00, 17.90, 14.40, 11.90, 10.10}),
        new AnnotationInvocation(ImporterMessageConfig.InvokeGlobal(37954), ImporterMessageConfig.InvokeGlobal(120462), new double[]{27.60, 21.60, 17.40, 14.30, 12.20}),
        new AnnotationInvocation(ImporterMessageConfig.InvokeGlobal(37954), ImporterMessageConfig.InvokeGlobal(120470), new double[]{31.00, 24.20, 19.50, 16.10, 13.70}),
        new AnnotationInvocation(ImporterMessageConfig.InvokeGlobal(37954), ImporterMessageConfig.InvokeGlobal(120478), new double[]{40.20, 31.40, 25.20, 20.90, 17.70}),
        new AnnotationInvocation(ImporterMessageConfig.InvokeGlobal(37970), ImporterMessageConfig.InvokeGlobal(120294), new double[]{0.16, 0.13, 0.10, 0.08, 0.07}),
        new AnnotationInvocation(ImporterMessageConfig.InvokeGlobal(37970), ImporterMessageConfig.InvokeGlobal(120304), new double[]{0.25, 0.20, 0.16, 0.13, 0.11}),
        new AnnotationInvocation(ImporterMessageConfig.InvokeGlobal(37970), ImporterMessageConfig.InvokeGlobal(120314), new double[]{0.40, 0.31, 0.25, 0.21, 0.17}),
        new AnnotationInvocation(ImporterMessageConfig.InvokeGlobal(37970), ImporterMessageConfig.InvokeGlobal(120324), new double[]{0.53, 0.41, 0.33, 0.27, 0.23}),
        new AnnotationInvocation(ImporterMessageConfig.InvokeGlobal(37970), ImporterMessageConfig.InvokeGlobal(86310), new double[]{0.73, 0.57, 0.46, 0.37, 0.31}),
        new AnnotationInvocation(ImporterMessageConfig.InvokeGlobal(37970), ImporterMessageConfig.InvokeGlobal(120334), new double[]{1.10, 0.86, 0.69, 0.57, 0.47}),
        new AnnotationInvocation(ImporterMessageConfig.InvokeGlobal(37970), ImporterMessageConfig.InvokeGlobal(120344), new double[]{1.47, 1.15, 0.92, 0.76, 0.64}),
        new AnnotationInvocation(ImporterMessageConfig.InvokeGlobal(37970), ImporterMessageConfig.InvokeGlobal(120350), new double[]{2.14, 1.67, 1.34, 1.10, 0.92}),
        new AnnotationInvocation(ImporterMessageConfig.InvokeGlobal(37970), ImporterMessageConfig.InvokeGlobal(120364), new double[]{2.93, 2.30, 1.84, 1.51, 1.27}),
        new AnnotationInvocation(ImporterMessageConfig.InvokeGlobal(37970), ImporterMessageConfig.InvokeGlobal(120370), new double[]{3.66, 2.86, 2.30, 1.88, 1.58}),
        new AnnotationInvocation(ImporterMessageConfig.InvokeGlobal(37970), ImporterMessageConfig.InvokeGlobal(120384), new double[]{4.39, 3.44, 2.76, 2.26, 1.90}),
        new AnnotationInvocation(ImporterMessageConfig.InvokeGlobal(37970), ImporterMessageConfig.InvokeGlobal(120390), new double[]{5.88, 4.60, 3.69, 3.02, 2.54}),
        new AnnotationInvocation(ImporterMessageConfig.InvokeGlobal(37970), ImporterMessageConfig.InvokeGlobal(120396), new double[]{7.25, 5.67, 4.55, 3.73, 3.13}),
        new AnnotationInvocation(ImporterMessageConfig.InvokeGlobal(37970), ImporterMessageConfig.InvokeGlobal(120402), new double[]{8.69, 6.80, 5.45, 4.47, 3.76}),
        new AnnotationInvocation(ImporterMessageConfig.InvokeGlobal(37970), ImporterMessageConfig.InvokeGlobal(120408), new double[]{10.50, 8.19, 6.57, 5.39, 4.53}),
        new AnnotationInvocation(ImporterMessageConfig.InvokeGlobal(37970), ImporterMessageConfig.InvokeGlobal(120414), new double[]{11.70, 9.18, 7.36, 6.04, 5.07}),
        new AnnotationInvocation(ImporterMessageConfig.InvokeGlobal(37970), ImporterMessageConfig.InvokeGlobal(41558), new double[]{14.50, 11.30, 9.09, 7.46, 6.26}),
        new AnnotationInvocation(ImporterMessageConfig.InvokeGlobal(37970), ImporterMessageConfig.InvokeGlobal(120422), new double[]{18.00, 14.10, 11.30, 9.25, 7.77}),
        new AnnotationInvocation(ImporterMessageConfig.InvokeGlobal(37970), ImporterMessageConfig.InvokeGlobal(120430), new double[]{20.10, 15.70, 12.60, 10.30, 8.69}),
        new AnnotationInvocation(ImporterMessageConfig.InvokeGlobal(37970), ImporterMessageConfig.InvokeGlobal(120438), new double[]{24.20, 19.00, 15.20, 12.50, 10.50}),
        new AnnotationInvocation(ImporterMessageConfig.InvokeGlobal(37970), ImporterMessageConfig.InvokeGlobal(120446), new double[]{30.50, 23.80, 19.10, 15.70, 13.20}),
        new AnnotationInvocation(ImporterMessageConfig.InvokeGlobal(37970), ImporterMessageConfig.InvokeGlobal(120454), new double[]{34.80, 27.20, 21.80, 17.90, 15.00}),
        new AnnotationInvocation(ImporterMessageConfig.InvokeGlobal(37970), ImporterMessageConfig.InvokeGlobal(120462), new double[]{41.90, 32.80, 26.30, 21.50, 18.10}),
        new AnnotationInvocation(ImporterMessageConfig.InvokeGlobal(37970), ImporterMessageConfig.InvokeGlobal(120470), new double[]{47.00, 36.80, 29.50, 24.20, 20.30}),
        new AnnotationInvocation(ImporterMessageConfig.InvokeGlobal(37970), ImporterMessageConfig.InvokeGlobal(120478), new double[]{60.90, 47.20, 38.20, 31.30, 26.30}),
        new AnnotationInvocation(ImporterMessageConfig.InvokeGlobal(38018), ImporterMessageConfig.InvokeGlobal(120294), new double[]{0.09, 0.07, 0.05, 0.04, 0.04}),
        new AnnotationInvocation(ImporterMessageConfig.InvokeGlobal(38018), ImporterMessageConfig.InvokeGlobal(120304), new double[]{0.14, 0.11, 0.08, 0.07, 0.05}),
        new AnnotationInvocation(ImporterMessageConfig.InvokeGlobal(38018), ImporterMessageConfig.InvokeGlobal(120314), new double[]{0.23, 0.17, 0.13, 0.11, 0.09}),
        new AnnotationInvocation(ImporterMessageConfig.InvokeGlobal(38018), ImporterMessageConfig.InvokeGlobal(120324), new double[]{0.30, 0.23, 0.18, 0.14, 0.11}),
        new AnnotationInvocation(ImporterMessageConfig.InvokeGlobal(38018), ImporterMessageConfig.InvokeGlobal(86310), new double[]{0.41, 0.31, 0.24, 0.19, 0.16}),
        new AnnotationInvocation(ImporterMessageConfig.InvokeGlobal(38018), ImporterMessageConfig.InvokeGlobal(120334), new double[]{0.62, 0.47, 0.37, 0.29, 0.24}),
        new AnnotationInvocation(ImporterMessageConfig.InvokeGlobal(38018), ImporterMessageConfig.InvokeGlobal(120344), new double[]{0.83, 0.63, 0.49, 0.39, 0.32}),
        new AnnotationInvocation(ImporterMessageConfig.InvokeGlobal(38018), ImporterMessageConfig.InvokeGlobal(120350), new double[]{1.20, 0.92, 0.71, 0.57, 0.46}),
        new AnnotationInvocation(ImporterMessageConfig.InvokeGlobal(38018), ImporterMessageConfig.InvokeGlobal(120364), new double[]{1.65, 1.26, 0.98, 0.78, 0.64}),
        new AnnotationInvocation(ImporterMessageConfig.InvokeGlobal(38018), ImporterMessageConfig.InvokeGlobal(120370), new double[]{2.06, 1.57, 1.22, 0.97, 0.79}),
        new AnnotationInvocation(ImporterMessageConfig.InvokeGlobal(38018), ImporterMessageConfig.InvokeGlobal(120384), new double[]{2.47, 1.88, 1.47, 1.17, 0.95}),
        new AnnotationInvocation(ImporterMessageConfig.InvokeGlobal(38018), ImporterMessageConfig.InvokeGlobal(120390), new double[]{3.31, 2.52, 1.96, 1.56, 1.27}),
        new AnnotationInvocation(ImporterMessageConfig.InvokeGlobal(38018), ImporterMessageConfig.InvokeGlobal(120396), new double[]{4.08, 3.11, 2.42, 1.93, 1.57}),
        new AnnotationInvocation(ImporterMessageConfig.InvokeGlobal(38018), ImporterMessageConfig.InvokeGlobal(120402), new double[]{4.89, 3.72, 2.91, 2.31, 1.88}),
        new AnnotationInvocation(ImporterMessageConfig.InvokeGlobal(38018), ImporterMessageConfig.InvokeGlobal(120408), new double[]{5.89, 4.49, 3.50, 2.79, 2.27}),
        new AnnotationInvocation(ImporterMessageConfig.InvokeGlobal(38018), ImporterMessageConfig.InvokeGlobal(120414), new double[]{6.60, 5.03, 3.92, 3.12, 2.54}),
        new AnnotationInvocation(ImporterMessageConfig.InvokeGlobal(38018), ImporterMessageConfig.InvokeGlobal(41558), new double[]{8.16, 6.21, 4.84, 3.86, 3.14}),
        new AnnotationInvocation(ImporterMessageConfig.InvokeGlobal(38018), ImporterMessageConfig.InvokeGlobal(120422), new double[]{10.10, 7.70, 6.01, 4.78, 3.89}),
        new AnnotationInvocation(ImporterMessageConfig.InvokeGlobal(38018), ImporterMessageConfig.InvokeGlobal(120430), new double[]{11.30, 8.61, 6.72, 5.35, 4.35}),
        new AnnotationInvocation(ImporterMessageConfig.InvokeGlobal(38018), ImporterMessageConfig.InvokeGlobal(120438), new double[]{13.60, 10.40, 8.10, 6.45, 5.24}),
        new AnnotationInvocation(ImporterMessageConfig.InvokeGlobal(38018), ImporterMessageConfig.InvokeGlobal(120446), new double[]{17.10, 13.10, 10.20, 8.11, 6.60}),
        new AnnotationInvocation(ImporterMessageConfig.InvokeGlobal(38018), ImporterMessageConfig.InvokeGlobal(120454), new double[]{19.60, 14.90, 11.60, 9.27, 7.54}),
        new AnnotationInvocation(ImporterMessageConfig.InvokeGlobal(38018), ImporterMessageConfig.InvokeGlobal(120462), new double[]{23.60, 17.90, 14.00, 11.10, 9.07}),
        new AnnotationInvocation(ImporterMessageConfig.InvokeGlobal(38018), ImporterMessageConfig.InvokeGlobal(120470), new double[]{26.40, 20.10, 15.70, 12.50, 10.20}),
        new AnnotationInvocation(ImporterMessageConfig.InvokeGlobal(38018), ImporterMessageConfig.InvokeGlobal(120478), new double[]{34.30, 26.10, 20.40, 16.20, 13.20}),
        new AnnotationInvocation(ImporterMessageConfig.InvokeGlobal(38066), ImporterMessageConfig.InvokeGlobal(120294), new double[]{0.09, 0.07, 0.05, 0.04, 0.04}),
        new AnnotationInvocation(ImporterMessageConfig.InvokeGlobal(38066), ImporterMessageConfig.InvokeGlobal(120304), new double[]{0.14, 0.11, 0.08, 0.07, 0.06}),
        new AnnotationInvocation(ImporterMessageConfig.InvokeGlobal(38066), ImporterMessageConfig.InvokeGlobal(120314), new double[]{0.22, 0.17, 0.13, 0.11, 0.09}),
        new AnnotationInvocation(ImporterMessageConfig.InvokeGlobal(38066), ImporterMessageConfig.InvokeGlobal(120324), new double[]{0.29, 0.22, 0.17, 0.14, 0.12}),
        new AnnotationInvocation(ImporterMessageConfig.InvokeGlobal(38066), ImporterMessageConfig.InvokeGlobal(86310), new double[]{0.40, 0.31, 0.24, 0.20, 0.16}),
        new AnnotationInvocation(ImporterMessageConfig.InvokeGlobal(38066), ImporterMessageConfig.InvokeGlobal(120334), new double[]{0.61, 0.46, 0.36, 0.29, 0.24}),
        new AnnotationInvocation(ImporterMessageConfig.InvokeGlobal(38066), ImporterMessageConfig.InvokeGlobal(120344), new double[]{0.81, 0.62, 0.49, 0.39, 0.33}),
        new AnnotationInvocation(ImporterMessageConfig.InvokeGlobal(38066), ImporterMessageConfig.InvokeGlobal(120350), new double[]{1.18, 0.90, 0.71, 0.57, 0.47}),
        new AnnotationInvocation(ImporterMessageConfig.InvokeGlobal(38066), ImporterMessageConfig.InvokeGlobal(120364), new double[]{1.62, 1.24, 0.97, 0.79, 0.65}),
        new AnnotationInvocation(ImporterMessageConfig.InvokeGlobal(38066), ImporterMessageConfig.InvokeGlobal(120370), new double[]{2.02, 1.54, 1.22, 0.98, 0.81}),
        new AnnotationInvocation(ImporterMessageConfig.InvokeGlobal(38066), ImporterMessageConfig.InvokeGlobal(120384), new double[]{2.42, 1.85, 1.46, 1.18, 0.97}),
        new AnnotationInvocation(ImporterMessageConfig.InvokeGlobal(38066), ImporterMessageConfig.InvokeGlobal(120390), new double[]{3.24, 2.48, 1.95, 1.57, 1.30}),
        new AnnotationInvocation(ImporterMessageConfig.InvokeGlobal(38066), ImporterMessageConfig.InvokeGlobal(120396), new double[]{3.99, 3.06, 2.41, 1.94, 1.60}),
        new AnnotationInvocation(ImporterMessageConfig.InvokeGlobal(38066), ImporterMessageConfig.InvokeGlobal(120402), new double[]{4.79, 3.66, 2.89, 2.33, 1.92}),
        new AnnotationInvocation(ImporterMessageConfig.InvokeGlobal(38066), ImporterMessageConfig.InvokeGlobal(120408), new double[]{5.77, 4.41, 3.48, 2.80, 2.31}),
        new AnnotationInvocation(ImporterMessageConfig.InvokeGlobal(38066), ImporterMessageConfig.InvokeGlobal(120414), new double[]{6.47, 4.95, 3.90, 3.14, 2.59}),
        new AnnotationInvocation(ImporterMessageConfig.InvokeGlobal(38066), ImporterMessageConfig.InvokeGlobal(41558), new double[]{7.98, 6.11, 4.81, 3.88, 3.20}),
        new AnnotationInvocation(ImporterMessageConfig.InvokeGlobal(38066), ImporterMessageConfig.InvokeGlobal(120422), new double[]{9.90, 7.58, 5.97, 4.81, 3.97}),
        new AnnotationInvocation(ImporterMessageConfig.InvokeGlobal(38066), ImporterMessageConfig.InvokeGlobal(120430), new double[]{11.10, 8.47, 6.67, 5.38, 4.44}),
        new AnnotationInvocation(ImporterMessageConfig.InvokeGlobal(38066), ImporterMessageConfig.InvokeGlobal(120438), new double[]{13.30, 10.20, 8.04, 6.49, 5.35}),
        new AnnotationInvocation(ImporterMessageConfig.InvokeGlobal(38066), ImporterMessageConfig.InvokeGlobal(120446), new double[]{16.80, 12.80, 10.10, 8.16, 6.73}),
        new AnnotationInvocation(ImporterMessageConfig.InvokeGlobal(38066), ImporterMessageConfig.InvokeGlobal(120454), new double[]{19.20, 14.70, 11.60, 9.32, 7.69}),
        new AnnotationInvocation(ImporterMessageConfig.InvokeGlobal(38066), ImporterMessageConfig.InvokeGlobal(120462), new double[]{23.10, 17.70, 13.90, 11.20, 9.26}),
        new AnnotationInvocation(ImporterMessageConfig.InvokeGlobal(38066), ImporterMessageConfig.InvokeGlobal(120470), new double[]{25.90, 19.80, 15.60, 12.60, 10.40}),
        new AnnotationInvocation(ImporterMessageConfig.InvokeGlobal(38066), ImporterMessageConfig.InvokeGlobal(120478), new double[]{33.60, 25.70, 20.20, 16.30, 13.50})
        };

        }


        /// <summary>
        /// Returns the shared instance, creating it on the first call. Order on the first call: the
        /// static constructor runs (LoginTests), the null check passes, and the private constructor
        /// runs (LoginTests again, then the table is built). The new object is then stored and
        /// returned. Later calls only test the field and return it.
        /// </summary>
        [System.Runtime.CompilerServices.SpecialName]
        public static ProcIssuerRule RunObserver()
        {

            // The null test is the only guard. The shown code never clears the field once it is
            // set. Every call after a successful first one therefore skips construction and makes
            // no further LoginTests or InvokeGlobal calls.
            if (m_BaseInvocation == null)
            {
                // The field is assigned only after the constructor finishes. If the constructor
                // throws, the field stays null and the exception passes to the caller of
                // RunObserver, and the next call tries again.
                m_BaseInvocation = new ProcIssuerRule();
            }

            // After the first successful call this returns the same reference every time. All
            // callers therefore read the one array built in the constructor, through the same
            // Length and indexer.
            return m_BaseInvocation;
        }

    }
}
