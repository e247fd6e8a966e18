namespace CoilSelectorAssembly.Consumers
{
	public partial class InterpreterIssuerConsumer
	{
		// Step kinds of the selection and circuiting search. Callers name the same step in
		// several ways; the names of one step share its value. The four steps are the four
		// counts ClientOrderException keeps: circuits, passes after the tripod, subcooler tubes
		// in face and subcooler passes (PatchValue and the indexer read them so).
		public enum WorkflowStepKind
		{
			ClientTask = 0,
			Complete = 3,
			FnCalculateBranch = 1,
			Mixed = 4,
			PassesChange = 2,
			Presentations = 2,
			Products = 1,
			Properties = 0,
			ReverseCheck = 3,
			Summary = 3,
			_3Fan = 0
		}
	}
}
