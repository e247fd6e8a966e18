namespace CoilSelectorAssembly.Consumers
{
	public partial class InterpreterIssuerConsumer
	{
		// Step kinds of the selection and circuiting search.
		public enum WorkflowStepKind
		{
			ClientTask,
			Complete,
			FnCalculateBranch,
			Mixed,
			PassesChange,
			Presentations,
			Products,
			Properties,
			ReverseCheck,
			Summary,
			_3Fan
		}
	}
}
