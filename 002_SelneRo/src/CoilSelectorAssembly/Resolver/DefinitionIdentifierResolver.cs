/*
 * Generic VI comparer that compares by plain equality and hashes through
 * SetterOrderException.AddSpecification; ValueId's lookup dictionaries use it.
 */
using SelneRo.Select.Values;
using System.Collections.Generic;
using CoilSelectorAssembly.Exceptions;
using SelneRo.States;

namespace CoilSelectorAssembly.Resolver
{
	public class DefinitionIdentifierResolver : IEqualityComparer<VI>
	{
		public bool Equals(VI var1, VI reg)
		{
			return var1 == reg;
		}

		public int GetHashCode(VI i)
		{
			return SetterOrderException.AddSpecification(i);
		}

		public DefinitionIdentifierResolver()
		{
			MockSerializerStatus.LoginTests();
		}
	}
}
