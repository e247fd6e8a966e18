using System;

namespace CoilSelectorAssembly
{
	// Marks a saved field whose value may change on its own between saves.
	[AttributeUsage(AttributeTargets.Field | AttributeTargets.Property)]
	public sealed class ValueVolatileAttribute : Attribute
	{
	}
}
