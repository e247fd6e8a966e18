using CoilSelectorAssembly.Mocks;
using CoilSelectorAssembly.Rules;
using SelneRo.States;

namespace SelneRo.Wrappers
{
    public partial class IdentifierExceptionWrapper
    {
        static System.Collections.Hashtable _RepositoryTest;

        /// <summary>
        /// Runs once per type, before first use; the table and handler registration happen only
        /// here.
        /// </summary>
        static IdentifierExceptionWrapper()
        {
            MockSerializerStatus.LoginTests();
            _RepositoryTest = new System.Collections.Hashtable();
            // Registers CancelIdentifier through AdapterIdentifierResolver so ErrorTestStatus can
            // call back into this class.
            ErrorTestStatus.UpdateIssuer(new CoilSelectorAssembly.Resolver.AdapterIdentifierResolver(CancelIdentifier));
        }

        /// <summary>
        /// The message for id. Most are format strings; the comment by each entry gives the
        /// arguments its callers pass. An id without an entry gives its own name.
        /// </summary>
        public static string ResetIdentifier(XlFilterAction id)
        {
            return _RepositoryTest[id] as string ?? id.ToString();
        }

        /// <summary>
        /// Makes sure the message table is loaded; ValueId calls it before any value is formatted.
        /// </summary>
        public static void NewIdentifier()
        {
            if (_RepositoryTest.Count == 0)
                CancelIdentifier(null, new DispatcherIssuerRule());
        }

        /// <summary>
        /// (Re)loads the message table.
        /// </summary>
        public static void CancelIdentifier(object sender, DispatcherIssuerRule e)
        {
            var table = _RepositoryTest;
            table.Clear();
            // {0} value name, {1} limit
            table[XlFilterAction.AboveMaximum] = "{0} is above the maximum of {1}.";
            table[XlFilterAction.BelowMinimum] = "{0} is below the minimum of {1}.";
            // {0} reason
            table[XlFilterAction.FAILED] = "Failed: {0}";
            table[XlFilterAction.NoTipAvailable] = "No tip available.";
            // {0}, {1} value names; exactly one of the two may be set
            table[XlFilterAction.NullMismatch] = "Exactly one of {0} and {1} must be given.";
            table[XlFilterAction.UnsupportedVersion] = "The file version is not supported.";
            // {0} value name
            table[XlFilterAction.ValueRequired] = "A value is required for {0}.";
            // RegistryTokenConfig reads these back by first character: only 't' or 'y' gives true.
            table[XlFilterAction.false_str] = "False";
            table[XlFilterAction.true_str] = "True";
            // {0} error code and detail
            table[XlFilterAction.get_string_shortage] = "Error {0} (no message text).";
            // Comparison rules, in CompareOp order Eq, Lt, Le, Gt, Ge, Ne (EventTestStatus.ExcludeInfo);
            // {0} value name, {1} the other value or the limit
            table[XlFilterAction.xlVisibleDisplayRows] = "{0} must be equal to {1}.";
            table[XlFilterAction.xlVisibleCells] = "{0} must be less than {1}.";
            table[XlFilterAction.xlVisibleIndexes] = "{0} must be less than or equal to {1}.";
            table[XlFilterAction.xlVisiblePreselection] = "{0} must be greater than {1}.";
            table[XlFilterAction.xlVisibleNames] = "{0} must be greater than or equal to {1}.";
            table[XlFilterAction.xlVisibleValues] = "{0} must not be equal to {1}.";
        }
    }
}
