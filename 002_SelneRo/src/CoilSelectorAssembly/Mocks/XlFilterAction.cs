/*
 * Sixteen members numbered 0 to 15 in declared order; inserting or reordering members renumbers
 * every member after the change.
 */
namespace CoilSelectorAssembly.Mocks
{
	// Message ids for IdentifierExceptionWrapper.ResetIdentifier.
	public enum XlFilterAction
	{
		AboveMaximum,
		BelowMinimum,
		FAILED,
		NoTipAvailable,
		NullMismatch,
		UnsupportedVersion,
		ValueRequired,
		false_str,
		true_str,
		get_string_shortage,
		xlVisibleCells,
		xlVisibleDisplayRows,
		xlVisibleIndexes,
		xlVisibleNames,
		xlVisiblePreselection,
		xlVisibleValues
	}
}
