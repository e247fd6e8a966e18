/*
 * Non-generic equality comparer for boxed VI values, with a lazily filled per-value hash cache in
 * a static array. Both Equals arguments must be boxed VI.
 */
using SelneRo.Select.Values;
using System;
using System.Collections;
using SelneRo.Maps;
using SelneRo.States;

namespace CoilSelectorAssembly.Exceptions
{
	public class SetterOrderException : IEqualityComparer
	{
		public bool Equals(object def, object token)
		{
			return (VI)def == (VI)token;
		}

		private static void PopSpecification()
		{
			SerializerWrapperMap.MoveException<int>(ref SetterOrderException.candidateAttr, Enum.GetNames(typeof(VI)).Length);
		}

		public int GetHashCode(object config)
		{
			return SetterOrderException.AddSpecification((VI)config);
		}

		/// <summary>
		/// candidateAttr is indexed by the numeric VI value. A stored 0 means not yet computed, so
		/// a zero name hash is raised to 1 to stay distinguishable.
		/// </summary>
		public static int AddSpecification(VI item)
		{
			if (SetterOrderException.candidateAttr == null)
			{
				SetterOrderException.PopSpecification();
			}
			int num = SetterOrderException.candidateAttr[(int)item];
			if (num == 0)
			{
				num = item.ToString().GetHashCode();
				if (num == 0)
				{
					num++;
				}
				SetterOrderException.candidateAttr[(int)item] = num;
			}
			return num;
		}

		public SetterOrderException()
		{
			MockSerializerStatus.LoginTests();
		}

		static SetterOrderException()
		{
			MockSerializerStatus.LoginTests();
		}

		private static int[] candidateAttr = null;
	}
}
