namespace CoilSelectorAssembly.Consumers
{
	// State of a selection run.
	public enum PublisherMapping
	{
		Start,
		Loading,
		Accepted,
		Warning,
		Insufficient
	}
}
