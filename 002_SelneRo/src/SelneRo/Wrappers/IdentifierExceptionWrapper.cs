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
    }
}
