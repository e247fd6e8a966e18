namespace SelneRo.Identifiers
{
	// Geometry configurations of the rating (PrinterID.RunFilter) and correlation states; the
	// standard configuration is the first that RunFilter computes.
	public enum SAPIErrorCodes
	{
		Standard,
		Custom,
		Alternate,
		BER = Standard,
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
