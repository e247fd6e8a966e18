namespace SelneRo.Database
{
	// Base of the library's static entry class CoilSelectorAssembly.
	public class ListenerException
	{
	}
}
