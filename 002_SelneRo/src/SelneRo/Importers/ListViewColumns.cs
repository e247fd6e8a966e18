namespace SelneRo.Importers
{
	// Alignment and kind of a table column.
	public enum ListViewColumns
	{
		DefaultColumn,
		Model,
		Right
	}
}
