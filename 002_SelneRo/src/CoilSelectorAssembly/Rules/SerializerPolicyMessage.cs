/*
 * Seven values numbered 0 to 6; None, being 0, is the default.
 */
namespace CoilSelectorAssembly.Rules
{
	// Coil application method.
	public enum SerializerPolicyMessage
	{
		None,
		DirectExpansion,
		CoolingWater,
		CoolingGlycole,
		HeatingWater,
		HeatingGlycole,
		Steam
	}
}
