using System;

namespace SelneRo.States
{
	// Marks a method that reads or writes a saved variable.
	[AttributeUsage(AttributeTargets.Method)]
	public sealed class VariableSpecAccessorAttribute : Attribute
	{
	}
}
