namespace SelneRo.Candidates
{
	// Severity of a warning.
	public enum PropertyValue
	{
		Invalid,
		Entity
	}
}
