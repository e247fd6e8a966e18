/*
 * Two members: Writeln is 0 and the default, File is 1.
 */
namespace CoilSelectorAssembly.Mocks
{
	public enum FollowedContentExceptionCode
	{
		Writeln,
		File
	}
}
