/*
 * Static helpers for VI values: numeric equivalents, names, descriptions and parsing. ToXml caches
 * each value's enum name in an array indexed by the numeric value. GetDescription first raises
 * LookupDescription so handlers can supply text and otherwise uses that name. The description
 * lookups scan every VI value and order ties with the nested comparer. ParseXml maps text back to
 * a VI and returns InvalidId for names it cannot parse.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using CoilSelectorAssembly.Resolver;
using CoilSelectorAssembly.Consumers;
using SelneRo.Serialization;
using SelneRo.Maps;
using SelneRo.Roles;
using CoilSelectorAssembly.Messages;
using SelneRo.Wrappers;
using SelneRo.States;
using PelmeBex.Select.General;

namespace SelneRo.Select.Values
{
	public class ValueId
	{
		public class DecoratorSpecificationManager : IComparer<VI>
		{
			public DecoratorSpecificationManager(bool valuereguired = false)
			{
				MockSerializerStatus.LoginTests();
				this.paramsAttr = valuereguired;
			}

			/// <summary>
			/// When one text is a case-insensitive prefix of the other, the longer one sorts after
			/// it (AirFlow before AirFlowOut); otherwise ordering falls to string.CompareTo, which
			/// is culture-sensitive.
			/// </summary>
			public int Compare(VI x, VI y)
			{
				string text;
				string text2;

				if (paramsAttr)
				{
					text = ToXml(x);
					text2 = ToXml(y);
				}
				else
				{
					text = GetDescription(x);
					text2 = GetDescription(y);
				}

				if (text.Length > text2.Length)
				{
					if (text.StartsWith(text2, StringComparison.OrdinalIgnoreCase))
					{
						return 1;
					}
				}
				else if (text2.Length > text.Length && text2.StartsWith(text, StringComparison.OrdinalIgnoreCase))
				{
					return -1;
				}

				return text.CompareTo(text2);
			}

			private bool paramsAttr;
		}

		static ValueId()
		{
			MockSerializerStatus.LoginTests();
			ValueId.ValueIdAsXmlCache = null;
			ValueId.UnitedStatesTextInfo = CultureInfo.InvariantCulture.TextInfo;
			IdentifierExceptionWrapper.NewIdentifier();
		}

		/// <summary>
		/// Both tables are built on first use and keyed with DefinitionIdentifierResolver.
		/// </summary>
		private static void InitIntEquivalents()
		{
			if (ValueId.IntEquivalents == null)
			{
				ValueId.IntEquivalents = new Dictionary<VI, int>(new DefinitionIdentifierResolver());
				ValueId.IntEquivalents.Add(VI.Full, 1);
				ValueId.IntEquivalents.Add(VI.Double, 2);
				ValueId.IntEquivalents.Add(VI.None, 0);
			}
		}

		private static void InitDoubleEquivalents()
		{
			if (ValueId.DoubleEquivalents == null)
			{
				ValueId.DoubleEquivalents = new Dictionary<VI, double>(new DefinitionIdentifierResolver());
				ValueId.DoubleEquivalents.Add(VI.Quarter, 0.25);
				ValueId.DoubleEquivalents.Add(VI.Half, 0.5);
				ValueId.DoubleEquivalents.Add(VI.ThreeQuarters, 0.75);
				ValueId.DoubleEquivalents.Add(VI.OneAndAHalf, 1.5);
				ValueId.DoubleEquivalents.Add(VI.FiveEighths, 0.625);
				ValueId.DoubleEquivalents.Add(VI.FiveSixteenths, 0.3125);
				ValueId.DoubleEquivalents.Add(VI.ThreeEighths, 0.375);
				ValueId.DoubleEquivalents.Add(VI.OneHalf, 0.5);
			}
		}

		public static int ToInt(VI id)
		{
			ValueId.InitIntEquivalents();
			if (ValueId.IntEquivalents.ContainsKey(id))
			{
				return ValueId.IntEquivalents[id];
			}
			return int.MaxValue;
		}

		/// <summary>
		/// Integer table first, then fractions: Double gives 2.0 and Quarter gives 0.25. Values in
		/// neither table return EventTestStatus.FindReg().
		/// </summary>
		public static double ToDouble(VI id)
		{
			int num = ValueId.ToInt(id);
			if (num == int.MaxValue)
			{
				ValueId.InitDoubleEquivalents();
				if (ValueId.DoubleEquivalents.ContainsKey(id))
				{
					return ValueId.DoubleEquivalents[id];
				}
				return EventTestStatus.FindReg();
			}
			else
			{
				return (double)num;
			}
		}

		public static int Compare(VI a, VI b)
		{
			string xml = ValueId.ToXml(a);
			string xml2 = ValueId.ToXml(b);
			return xml.CompareTo(xml2);
		}

		/// <summary>
		/// Handlers get a null sender and a shared InstanceAttr, so each sees any Description an
		/// earlier handler set, and the last value set wins.
		/// </summary>
		public static string GetDescription(VI id)
		{
			string text = null;
			if (ValueId.lookupDescriptionHandler != null)
			{
				InstanceAttr promotionMessage = new InstanceAttr(id, null);
				ValueId.lookupDescriptionHandler(null, promotionMessage);
				text = promotionMessage.Description;
			}
			if (text == null)
			{
				text = ValueId.ToXml(id);
			}
			return text;
		}

		public static VI GetIdForDescription(string description)
		{
			// Returns VI.None when nothing matches, otherwise the first value after the
			// prefix-aware sort.
			List<VI> allPossibleIdsForDescription = ValueId.GetAllPossibleIdsForDescription(description);
			if (allPossibleIdsForDescription.Count == 0)
			{
				return VI.None;
			}
			return allPossibleIdsForDescription[0];
		}

		public static List<VI> GetAllPossibleIdsForDescription(string description)
		{
			List<VI> list = new List<VI>();
			VI[] array = (VI[])Enum.GetValues(typeof(VI));
			foreach (VI id in array)
			{
				if (ValueId.GetDescription(id).Equals(description, StringComparison.OrdinalIgnoreCase))
				{
					list.Add(id);
				}
			}
			if (list.Count > 1)
			{
				// Ties are sorted by enum names (flag true), not descriptions, because the
				// descriptions are all equal here.
				list.Sort(new ValueId.DecoratorSpecificationManager(true));
			}
			return list;
		}

		public static VI ParseXml(string tag)
		{
			VI result;
			try
			{
				// Two special tags are checked case-insensitively before the enum parse.
				if (tag.Equals(global::CoilSelectorAssembly.Configurations.ImporterMessageConfig.InvokeGlobal(56536), StringComparison.OrdinalIgnoreCase))
				{
					result = VI.AirFlow;
				}
				else
				{
					if (tag.Equals(global::CoilSelectorAssembly.Configurations.ImporterMessageConfig.InvokeGlobal(56554), StringComparison.OrdinalIgnoreCase))
					{
						result = VI.AirFlowOut;
					}
					else
					{
						// For a digit-led tag, SortPage's result num replaces as many leading
						// characters as num has digits with StrLib.IntToWord(num) in invariant
						// title case, since enum names cannot start with a digit.
						if (tag.Length > 0 && char.IsDigit(tag[0]))
						{
							int num = ImporterIssuerConsumer.SortPage(tag, -1, -1);
							tag = ValueId.UnitedStatesTextInfo.ToTitleCase(StrLib.IntToWord(num)) + tag.Substring(num.ToString().Length);
						}
						// Enum.Parse is case-sensitive here; unknown names throw
						// ArgumentException, which becomes InvalidId.
						result = (VI)Enum.Parse(typeof(VI), tag);
					}
				}
			}
			catch (ArgumentException)
			{
				result = VI.InvalidId;
			}
			return result;
		}

		public static string ToXml(VI id)
		{
			if (ValueId.ValueIdAsXmlCache == null)
			{
				// The cache has one slot per VI name and is indexed by the numeric value; each
				// null slot is filled with id.ToString() the first time that value is asked for.
				SerializerWrapperMap.MoveException<string>(ref ValueId.ValueIdAsXmlCache, Enum.GetNames(typeof(VI)).Length);
			}
			string text = ValueId.ValueIdAsXmlCache[(int)id];
			if (text == null)
			{
				text = id.ToString();
				ValueId.ValueIdAsXmlCache[(int)id] = text;
			}
			return text;
		}

		/// <summary>
		/// Linear scan; an empty array gives false.
		/// </summary>
		public static bool InArray(VI id, params VI[] array)
		{
			VI[] array2 = array;
			for (int i = 0; i < array2.Length; i++)
			{
				if (array2[i] == id)
				{
					return true;
				}
			}
			return false;
		}

		/// <summary>
		/// Elements of a come first, then b, in their original order.
		/// </summary>
		public static VI[] CombineArrays(VI[] a, VI[] b)
		{
			VI[] array = new VI[a.Length + b.Length];
			for (int i = 0; i < a.Length; i++)
			{
				array[i] = a[i];
			}
			for (int j = 0; j < b.Length; j++)
			{
				array[j + a.Length] = b[j];
			}
			return array;
		}

		public static event StrategyAttr LookupDescription
		{
			add
			{
				// Lock-free subscribe: the combined delegate is stored only if the field still
				// holds the snapshot, and the loop retries when another thread changed it in
				// between.
				StrategyAttr eventHandler = ValueId.lookupDescriptionHandler;
				StrategyAttr eventHandler2;
				do
				{
					eventHandler2 = eventHandler;
					StrategyAttr value2 = (StrategyAttr)Delegate.Combine(eventHandler2, value);
					eventHandler = System.Threading.Interlocked.CompareExchange<StrategyAttr>(ref ValueId.lookupDescriptionHandler, value2, eventHandler2);
				}
				while ((object)eventHandler != (object)eventHandler2);
			}
			remove
			{
				StrategyAttr eventHandler = ValueId.lookupDescriptionHandler;
				StrategyAttr eventHandler2;
				do
				{
					eventHandler2 = eventHandler;
					StrategyAttr value2 = (StrategyAttr)Delegate.Remove(eventHandler2, value);
					eventHandler = System.Threading.Interlocked.CompareExchange<StrategyAttr>(ref ValueId.lookupDescriptionHandler, value2, eventHandler2);
				}
				while ((object)eventHandler != (object)eventHandler2);
			}
		}

		public ValueId()
		{
			MockSerializerStatus.LoginTests();
		}

		private static string[] ValueIdAsXmlCache;

		private static TextInfo UnitedStatesTextInfo;

		private static Dictionary<VI, int> IntEquivalents;

		private static Dictionary<VI, double> DoubleEquivalents;

		private static StrategyAttr lookupDescriptionHandler;
	}
}
