using CoilSelectorAssembly.Rules;

namespace CoilSelectorAssembly.Resolver
{
    /// <summary>
    /// Adapter identifier resolver.
    /// </summary>
    public delegate void AdapterIdentifierResolver(object sender ,DispatcherIssuerRule e);
}
