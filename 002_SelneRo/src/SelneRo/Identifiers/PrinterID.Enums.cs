namespace SelneRo.Identifiers
{
	public partial class PrinterID
	{
		// Which header length GetHeaderDiameter gives.
		public enum BitsErrorCondition
		{
			NoBitsError,
			TSStructrure,
			HeaderDiameter,
			Experimental,
			EndCapNetMassOnly,
			InsertionLengthNetMassOnly,
			Return,
			Supply
		}

		// Outcome of the circuiting iteration.
		public enum AttributeContext
		{
			None,
			VelocityLimit,
			CalculationError,
			NoImprovement,
			DesignLimit
		}
	}
}
