namespace CoilSelectorAssembly.Mocks
{
	// Hand of a connection.
	public enum ClientIssuerConsumer
	{
		Lefthand,
		Righthand,
		Both
	}
}
