/*
 * A single-member enum: Exact, which is also its default value 0.
 */
namespace CoilSelectorAssembly.Messages
{
	public enum ModelPolicyMessage
	{
		Exact
	}
}
