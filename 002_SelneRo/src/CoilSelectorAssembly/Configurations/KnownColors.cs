namespace CoilSelectorAssembly.Configurations
{
	// Coil styles and table markers. The first two values are the plain coil styles (InterpreterIssuerConsumer.FluidFlowSearch.cs: debug file, dropped tubes).
	public enum KnownColors
	{
		CoilsAndCoolingPower,
		Normal,
		ActiveBorder,
		ActiveCaption,
		Black,
		DarkGray,
		DarkOrange,
		FirstHighRadius,
		FirstLowRadius,
		HighFirst,
		NonInputExcel,
		Orange,
		Piped_1,
		Red,
		Teal,
		Unknown
	}
}
