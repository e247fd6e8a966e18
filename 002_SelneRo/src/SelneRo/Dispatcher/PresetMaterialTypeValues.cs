/*
 * Two values; NONE is 0 and so the default of any new field.
 */
namespace SelneRo.Dispatcher
{
	public enum PresetMaterialTypeValues
	{
		NONE,
		HIIDENPOST
	}
}
