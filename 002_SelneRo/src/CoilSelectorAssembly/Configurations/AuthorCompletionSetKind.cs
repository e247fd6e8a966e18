/*
 * A single-member enum: Custom, with the underlying value 0.
 */
namespace CoilSelectorAssembly.Configurations
{
	public enum AuthorCompletionSetKind
	{
		Custom
	}
}
