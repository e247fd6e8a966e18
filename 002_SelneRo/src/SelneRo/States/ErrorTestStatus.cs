using CoilSelectorAssembly.Resolver;
using CoilSelectorAssembly.Rules;

namespace SelneRo.States
{
    /// <summary>
    /// Runs the loader a class registers for its message table.
    /// </summary>
    public static class ErrorTestStatus
    {
        /// <summary>
        /// Calls handler at once, so the table it fills is ready before the registering class is
        /// used.
        /// </summary>
        public static void UpdateIssuer(AdapterIdentifierResolver handler)
        {
            handler(null, new DispatcherIssuerRule());
        }
    }
}
