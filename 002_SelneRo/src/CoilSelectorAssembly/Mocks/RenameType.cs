/*
 * Declares no named members, so its default value 0 has no name.
 */
namespace CoilSelectorAssembly.Mocks
{
	public enum RenameType
	{

	}
}
