namespace SelneRo.Candidates
{
	// Refrigerant property basis: per mass or per volume.
	public enum EFileAttributes
	{
		Hidden,
		Compressed
	}
}
