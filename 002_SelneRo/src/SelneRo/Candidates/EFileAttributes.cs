namespace SelneRo.Candidates
{
	// Refrigerant constants: molar mass (Hidden) and critical pressure (Compressed).
	public enum EFileAttributes
	{
		Hidden,
		Compressed
	}
}
