using System;

namespace CoilSelectorAssembly.Rules
{
	// Event data of AdapterIdentifierResolver.
	public class DispatcherIssuerRule : EventArgs
	{
	}
}
