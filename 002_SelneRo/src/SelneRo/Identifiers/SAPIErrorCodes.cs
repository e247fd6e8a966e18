namespace SelneRo.Identifiers
{
	// Heat-transfer correlation choices and states.
	public enum SAPIErrorCodes
	{
		Standard,
		Custom,
		Alternate,
		BER,
		MSBER,
		MSKML,
		MSTT2Nieto,
		TT2Nieto,
		NotReady,
		CorrelationManagement,
		CorrelationComplete,
		CorrelationFailed,
		CorrelationDisabled
	}
}
