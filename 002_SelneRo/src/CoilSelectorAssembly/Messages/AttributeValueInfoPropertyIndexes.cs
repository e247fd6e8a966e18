using System;

namespace CoilSelectorAssembly.Messages
{
	// Flags of the shell's file-association query (AssocQueryString).
	[Flags]
	public enum AttributeValueInfoPropertyIndexes : uint
	{
		F_VERIFY = 0x40
	}
}
