namespace SelneRo.Identifiers
{
	public enum ScannerAttributeKind
	{
		Standard,
		Normal,
		Selected,
		Unselected
	}
}
