namespace SelneRo.Identifiers
{
	// Header shape of the rating (PrinterID.RunFilter); the standard shape is the normal one.
	public enum ScannerAttributeKind
	{
		Standard,
		Normal = Standard,
		Selected,
		Unselected
	}
}
