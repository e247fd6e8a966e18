namespace SelneRo.Shared
{
	// Kind of a CSV column.
	public enum FieldWrapperMap
	{
		Usual,
		Adapt,
		Alert
	}
}
