/*
 * Two members: Variable is 0 and the default, LocalizedLabel is 1.
 */
namespace CoilSelectorAssembly.Mocks
{
	public enum DeviceContextType
	{
		Variable,
		LocalizedLabel
	}
}
