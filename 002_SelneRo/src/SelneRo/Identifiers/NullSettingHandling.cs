/*
 * A single value, Standard, which is 0 and so every default.
 */
namespace SelneRo.Identifiers
{
	public enum NullSettingHandling
	{
		Standard
	}
}
