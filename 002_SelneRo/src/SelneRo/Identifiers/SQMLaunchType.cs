namespace SelneRo.Identifiers
{
	// Report kinds an item can make.
	public enum SQMLaunchType
	{
		HXT
	}
}
