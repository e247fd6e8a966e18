/*
 * Declares three named values, In, Out and LocalizedMessage, numbered 0 to 2.
 */
namespace CoilSelectorAssembly.Rules
{
	public enum EditValidationValues
	{
		In,
		Out,
		LocalizedMessage
	}
}
