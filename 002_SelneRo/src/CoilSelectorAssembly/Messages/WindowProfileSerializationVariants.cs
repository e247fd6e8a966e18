namespace CoilSelectorAssembly.Messages
{
	// The string asked of the shell's file-association query (AssocQueryString).
	public enum WindowProfileSerializationVariants
	{
		ASSOCSTR_EXECUTABLE = 2
	}
}
