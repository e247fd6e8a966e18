/*
 * Keeps a fixed lookup table of 64 entries and shares it through a single instance. Each entry
 * pairs two values returned by ImporterMessageConfig.InvokeGlobal with a five-element array of
 * doubles. Callers get the instance from CloneException, which builds it on the first call and
 * returns the same object after that. They then read entries by position through the indexer,
 * using Length as the bound. The private constructor fills the table once, and nothing in the
 * class changes it afterwards, so every caller sees the same entries in the same order.
 */
using SelneRo.States;
using CoilSelectorAssembly.Configurations;
using CoilSelectorAssembly.Mocks;

namespace SelneRo.Roles {
    /// <summary>
    /// The only instance constructor is private, so CloneException is the only way to get an
    /// instance. An entry's index is its position in the constructor's list, so inserting, removing
    /// or reordering a row shifts the index of every row after it.
    /// </summary>
    public class ReponseAttrRole {

        /// <summary>
        /// Cached shared instance. It is null until CloneException first runs, and nothing in the
        /// class resets it afterwards.
        /// </summary>
        private static ReponseAttrRole expressionValue;

        /// <summary>
        /// The entries in constructor order. The indexer and Length both read this array directly,
        /// so each entry's array position is also its public index.
        /// </summary>
        private AuthenticationValue[] serverValue;

        /// <summary>
        /// The runtime runs this once, before the first access to a static member such as
        /// CloneException. So LoginTests has already run by the time the instance constructor calls
        /// it again.
        /// </summary>
        static ReponseAttrRole()
        {
            MockSerializerStatus.LoginTests();
        }

        /// <summary>
        /// Runs at most once through CloneException, since the cached field stops later calls from
        /// reaching it. It calls LoginTests a second time and then builds the 64-entry array.
        /// </summary>
        private ReponseAttrRole()
        {
            MockSerializerStatus.LoginTests();

            // The table begins with one lone row. Then come fifteen runs of four rows, each run
            // sharing its first key, and each run cycles the second key through 37814, 37830,
            // 37846 and 37862 in that order. The last run, for 38094, has only three rows and
            // stops after 37846. Every array holds five values in descending order. The first row
            // is the only one with negative values, going from 40 through 0.00001 down to -40. In
            // the first five runs of four, each array ends in 0; in the later runs, each ends
            // above 0.
            serverValue = new AuthenticationValue[] {
            new AuthenticationValue( ImporterMessageConfig.InvokeGlobal(37782), ImporterMessageConfig.InvokeGlobal(280), new double[]{40d, 20d, 0.00001, -20d, -40d}),
			new AuthenticationValue( ImporterMessageConfig.InvokeGlobal(37802), ImporterMessageConfig.InvokeGlobal(37814), new double[]{0.28, 0.2, 0.16, 0.12, 0}),
            new AuthenticationValue( ImporterMessageConfig.InvokeGlobal(37802), ImporterMessageConfig.InvokeGlobal(37830), new double[]{0.8, 0.59, 0.45, 0.35, 0}),
            new AuthenticationValue( ImporterMessageConfig.InvokeGlobal(37802), ImporterMessageConfig.InvokeGlobal(37846), new double[]{1.62, 1.2, 0.91, 0.71, 0}),
            new AuthenticationValue( ImporterMessageConfig.InvokeGlobal(37802), ImporterMessageConfig.InvokeGlobal(37862), new double[]{2.92, 2.16, 1.64, 1.27, 0}),
            new AuthenticationValue( ImporterMessageConfig.InvokeGlobal(37878), ImporterMessageConfig.InvokeGlobal(37814), new double[]{0.3, 0.21, 0.16, 0.12, 0}),
            new AuthenticationValue( ImporterMessageConfig.InvokeGlobal(37878), ImporterMessageConfig.InvokeGlobal(37830), new double[]{0.85, 0.62, 0.47, 0.36, 0}),
            new AuthenticationValue( ImporterMessageConfig.InvokeGlobal(37878), ImporterMessageConfig.InvokeGlobal(37846), new double[]{1.73, 1.26, 0.95, 0.73, 0}),
            new AuthenticationValue( ImporterMessageConfig.InvokeGlobal(37878), ImporterMessageConfig.InvokeGlobal(37862), new double[]{3.12, 2.27, 1.71, 1.32, 0}),
            new AuthenticationValue( ImporterMessageConfig.InvokeGlobal(37894), ImporterMessageConfig.InvokeGlobal(37814), new double[]{0.33, 0.26, 0.20, 0.16, 0}),
            new AuthenticationValue( ImporterMessageConfig.InvokeGlobal(37894), ImporterMessageConfig.InvokeGlobal(37830), new double[]{0.96, 0.73, 0.57, 0.46, 0}),
            new AuthenticationValue( ImporterMessageConfig.InvokeGlobal(37894), ImporterMessageConfig.InvokeGlobal(37846), new double[]{1.94, 1.48, 1.16, 0.93, 0}),
            new AuthenticationValue( ImporterMessageConfig.InvokeGlobal(37894), ImporterMessageConfig.InvokeGlobal(37862), new double[]{3.47, 2.65, 2.07, 1.66, 0}),
            new AuthenticationValue( ImporterMessageConfig.InvokeGlobal(37910), ImporterMessageConfig.InvokeGlobal(37814), new double[]{0.34, 0.26, 0.20, 0.16, 0}),
            new AuthenticationValue( ImporterMessageConfig.InvokeGlobal(37910), ImporterMessageConfig.InvokeGlobal(37830), new double[]{0.96, 0.74, 0.58, 0.47, 0}),
            new AuthenticationValue( ImporterMessageConfig.InvokeGlobal(37910), ImporterMessageConfig.InvokeGlobal(37846), new double[]{1.95, 1.50, 1.18, 0.94, 0}),
            new AuthenticationValue( ImporterMessageConfig.InvokeGlobal(37910), ImporterMessageConfig.InvokeGlobal(37862), new double[]{3.51, 2.69, 2.10, 1.69, 0}),
            new AuthenticationValue( ImporterMessageConfig.InvokeGlobal(37926), ImporterMessageConfig.InvokeGlobal(37814), new double[]{0.27, 0.2, 0.16, 0.12, 0}),
            new AuthenticationValue( ImporterMessageConfig.InvokeGlobal(37926), ImporterMessageConfig.InvokeGlobal(37830), new double[]{0.77, 0.58, 0.45, 0.36, 0}),
            new AuthenticationValue( ImporterMessageConfig.InvokeGlobal(37926), ImporterMessageConfig.InvokeGlobal(37846), new double[]{1.57, 1.19, 0.92, 0.72, 0}),
            new AuthenticationValue( ImporterMessageConfig.InvokeGlobal(37926), ImporterMessageConfig.InvokeGlobal(37862), new double[]{2.84, 2.14, 1.65, 1.30, 0}),
            new AuthenticationValue( ImporterMessageConfig.InvokeGlobal(37942), ImporterMessageConfig.InvokeGlobal(37814), new double[]{0.40, 0.30, 0.23, 0.18, 0.14}),
            new AuthenticationValue( ImporterMessageConfig.InvokeGlobal(37942), ImporterMessageConfig.InvokeGlobal(37830), new double[]{1.15, 0.86, 0.66, 0.51, 0.40}),
            new AuthenticationValue( ImporterMessageConfig.InvokeGlobal(37942), ImporterMessageConfig.InvokeGlobal(37846), new double[]{2.33, 1.75, 1.34, 1.04, 0.82}),
            new AuthenticationValue( ImporterMessageConfig.InvokeGlobal(37942), ImporterMessageConfig.InvokeGlobal(37862), new double[]{4.21, 3.16, 2.42, 1.88, 1.48}),
            new AuthenticationValue( ImporterMessageConfig.InvokeGlobal(37954), ImporterMessageConfig.InvokeGlobal(37814), new double[]{0.32, 0.23, 0.18, 0.14, 0.11}),
            new AuthenticationValue( ImporterMessageConfig.InvokeGlobal(37954), ImporterMessageConfig.InvokeGlobal(37830), new double[]{0.91, 0.68, 0.51, 0.40, 0.31}),
            new AuthenticationValue( ImporterMessageConfig.InvokeGlobal(37954), ImporterMessageConfig.InvokeGlobal(37846), new double[]{1.86, 1.38, 1.05, 0.80, 0.63}),
            new AuthenticationValue( ImporterMessageConfig.InvokeGlobal(37954), ImporterMessageConfig.InvokeGlobal(37862), new double[]{3.36, 2.50, 1.89, 1.45, 1.14}),
            new AuthenticationValue( ImporterMessageConfig.InvokeGlobal(37970), ImporterMessageConfig.InvokeGlobal(37814), new double[]{0.42, 0.31, 0.23, 0.18, 0.14}),
            new AuthenticationValue( ImporterMessageConfig.InvokeGlobal(37970), ImporterMessageConfig.InvokeGlobal(37830), new double[]{1.21, 0.9, 0.68, 0.52, 0.40}),
            new AuthenticationValue( ImporterMessageConfig.InvokeGlobal(37970), ImporterMessageConfig.InvokeGlobal(37846), new double[]{2.46, 1.83, 1.39, 1.06, 0.81}),
            new AuthenticationValue( ImporterMessageConfig.InvokeGlobal(37970), ImporterMessageConfig.InvokeGlobal(37862), new double[]{4.44, 3.32, 2.51, 1.91, 1.47}),
            new AuthenticationValue( ImporterMessageConfig.InvokeGlobal(37986), ImporterMessageConfig.InvokeGlobal(37814), new double[]{0.28, 0.20, 0.15, 0.12, 0.09}),
            new AuthenticationValue( ImporterMessageConfig.InvokeGlobal(37986), ImporterMessageConfig.InvokeGlobal(37830), new double[]{0.80, 0.59, 0.44, 0.33, 0.26}),
            new AuthenticationValue( ImporterMessageConfig.InvokeGlobal(37986), ImporterMessageConfig.InvokeGlobal(37846), new double[]{1.63, 1.2, 0.90, 0.68, 0.52}),
            new AuthenticationValue( ImporterMessageConfig.InvokeGlobal(37986), ImporterMessageConfig.InvokeGlobal(37862), new double[]{2.953, 2.17, 1.62, 1.22, 0.94}),
            new AuthenticationValue( ImporterMessageConfig.InvokeGlobal(38002), ImporterMessageConfig.InvokeGlobal(37814), new double[]{0.32, 0.23, 0.18, 0.13, 0.11}),
            new AuthenticationValue( ImporterMessageConfig.InvokeGlobal(38002), ImporterMessageConfig.InvokeGlobal(37830), new double[]{0.91, 0.68, 0.51, 0.39, 0.31}),
            new AuthenticationValue( ImporterMessageConfig.InvokeGlobal(38002), ImporterMessageConfig.InvokeGlobal(37846), new double[]{1.86, 1.38, 1.04, 0.79, 0.62}),
            new AuthenticationValue( ImporterMessageConfig.InvokeGlobal(38002), ImporterMessageConfig.InvokeGlobal(37862), new double[]{3.36, 2.49, 1.87, 1.43, 1.12}),
            new AuthenticationValue( ImporterMessageConfig.InvokeGlobal(38018), ImporterMessageConfig.InvokeGlobal(37814), new double[]{0.28, 0.21, 0.15, 0.12, 0.09}),
            new AuthenticationValue( ImporterMessageConfig.InvokeGlobal(38018), ImporterMessageConfig.InvokeGlobal(37830), new double[]{0.82, 0.59, 0.44, 0.33, 0.26}),
            new AuthenticationValue( ImporterMessageConfig.InvokeGlobal(38018), ImporterMessageConfig.InvokeGlobal(37846), new double[]{1.66, 1.21, 0.90, 0.68, 0.52}),
            new AuthenticationValue( ImporterMessageConfig.InvokeGlobal(38018), ImporterMessageConfig.InvokeGlobal(37862), new double[]{3.00, 2.19, 1.62, 1.22, 0.94}),
            new AuthenticationValue( ImporterMessageConfig.InvokeGlobal(38034), ImporterMessageConfig.InvokeGlobal(37814), new double[]{0.34, 0.25, 0.19, 0.14, 0.11}),
            new AuthenticationValue( ImporterMessageConfig.InvokeGlobal(38034), ImporterMessageConfig.InvokeGlobal(37830), new double[]{0.99, 0.72, 0.54, 0.41, 0.32}),
            new AuthenticationValue( ImporterMessageConfig.InvokeGlobal(38034), ImporterMessageConfig.InvokeGlobal(37846), new double[]{2.02, 1.48, 1.10, 0.83, 0.65}),
            new AuthenticationValue( ImporterMessageConfig.InvokeGlobal(38034), ImporterMessageConfig.InvokeGlobal(37862), new double[]{3.66, 2.68, 2.00, 1.51, 1.17}),
            new AuthenticationValue( ImporterMessageConfig.InvokeGlobal(38050), ImporterMessageConfig.InvokeGlobal(37814), new double[]{0.37, 0.27, 0.21, 0.16, 0.12}),
            new AuthenticationValue( ImporterMessageConfig.InvokeGlobal(38050), ImporterMessageConfig.InvokeGlobal(37830), new double[]{1.07, 0.79, 0.6, 0.46, 0.36}),
            new AuthenticationValue( ImporterMessageConfig.InvokeGlobal(38050), ImporterMessageConfig.InvokeGlobal(37846), new double[]{2.18, 1.61, 1.22, 0.93, 0.72}),
            new AuthenticationValue( ImporterMessageConfig.InvokeGlobal(38050), ImporterMessageConfig.InvokeGlobal(37862), new double[]{3.94, 2.92, 2.20, 1.68, 1.30}),
            new AuthenticationValue( ImporterMessageConfig.InvokeGlobal(38066), ImporterMessageConfig.InvokeGlobal(37814), new double[]{0.27, 0.20, 0.15, 0.11, 0.09}),
            new AuthenticationValue( ImporterMessageConfig.InvokeGlobal(38066), ImporterMessageConfig.InvokeGlobal(37830), new double[]{0.78, 0.58, 0.43, 0.33, 0.25}),
            new AuthenticationValue( ImporterMessageConfig.InvokeGlobal(38066), ImporterMessageConfig.InvokeGlobal(37846), new double[]{1.58, 1.17, 0.88, 0.67, 0.52}),
            new AuthenticationValue( ImporterMessageConfig.InvokeGlobal(38066), ImporterMessageConfig.InvokeGlobal(37862), new double[]{2.86, 2.12, 1.59, 1.21, 0.93}),
            new AuthenticationValue( ImporterMessageConfig.InvokeGlobal(38080), ImporterMessageConfig.InvokeGlobal(37814), new double[]{0.28, 0.20, 0.15, 0.11, 0.09}),
            new AuthenticationValue( ImporterMessageConfig.InvokeGlobal(38080), ImporterMessageConfig.InvokeGlobal(37830), new double[]{0.81, 0.59, 0.44, 0.33, 0.25}),
            new AuthenticationValue( ImporterMessageConfig.InvokeGlobal(38080), ImporterMessageConfig.InvokeGlobal(37846), new double[]{1.65, 1.21, 0.89, 0.67, 0.50}),
            new AuthenticationValue( ImporterMessageConfig.InvokeGlobal(38080), ImporterMessageConfig.InvokeGlobal(37862), new double[]{2.99, 2.18, 1.61, 1.20, 0.91}),
            new AuthenticationValue( ImporterMessageConfig.InvokeGlobal(38094), ImporterMessageConfig.InvokeGlobal(37814), new double[]{1.79, 1.27, 0.9466666666666667, 0.72, 0.48}),
            new AuthenticationValue( ImporterMessageConfig.InvokeGlobal(38094), ImporterMessageConfig.InvokeGlobal(37830), new double[]{4.52, 3.2, 2.39, 1.82, 1.22}),
            new AuthenticationValue( ImporterMessageConfig.InvokeGlobal(38094), ImporterMessageConfig.InvokeGlobal(37846), new double[]{9.73, 6.9, 5.1533333333333333, 3.93, 2.61}),
            };
        }

        /// <summary>
        /// Returns 64 for the table built in the constructor. Valid indexer positions are 0 through
        /// Length - 1, that is, 0 to 63.
        /// </summary>
        public int Length
        {
            get { return serverValue.Length; }
        }

        /// <summary>
        /// Returns the stored entry at that position without checking bounds itself. A position
        /// below 0, or at or above Length, makes the array access throw IndexOutOfRangeException.
        /// Positions follow the table layout: 0 is the lone first row, and the run starting at 1 +
        /// 4k holds the k-th four-row group. For example, position 5 gives the row built from 37878
        /// and 37814, and positions 61 to 63 give the three 38094 rows.
        /// </summary>
        public AuthenticationValue this[int firstPosition]
        {
            get { return serverValue[firstPosition]; }
        
        }

        /// <summary>
        /// Copies nothing. The first call constructs the table and stores it in expressionValue,
        /// and every later call returns that same stored object. This is why callers share one
        /// table.
        /// </summary>
        public static ReponseAttrRole CloneException()
        {
            // The field is null only on the first call. Later calls skip construction, so neither
            // LoginTests in the instance constructor nor the array build runs again.
            if (expressionValue == null)
            {
                expressionValue = new ReponseAttrRole();
            }
            // Every caller receives the same reference, so changes made through one caller are
            // visible to all others.
            return expressionValue;
        }




    }


}
