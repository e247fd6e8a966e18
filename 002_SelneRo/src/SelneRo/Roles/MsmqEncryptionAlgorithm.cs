namespace SelneRo.Roles
{
	// State of the licence handshake.
	public enum MsmqEncryptionAlgorithm
	{
		Idle,
		Requested,
		Confirmed
	}
}
