/*
 * Classifies, splits, searches and reshapes strings, and reads day and month values using the
 * current culture. RevertIssuer turns a string into a short list of class tokens, one per
 * character class present, and most boolean tests here look for one or more of those tokens in
 * that list. CreatePolicy cuts text at separators and hands each piece to a callback;
 * CustomizePolicy collects the pieces into a list and PopPolicy collects them into a dictionary.
 * FillPolicy is the shared bounds-checked search that the substring helpers build on. The static
 * constructor fills two shared arrays: InterruptPolicy reads one, and ValidatePolicy and
 * WritePolicy use the other as separators.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using System.Security.Cryptography;
using CoilSelectorAssembly.Configurations;
using SelneRo.States;

namespace SelneRo.Serialization
{
	public partial class StateMappingSerializer
	{
		/// <summary>
		/// Callback that CreatePolicy calls for each piece; the object is the collection being
		/// filled, and each handler casts it to the type it needs.
		/// </summary>
		private delegate void ErrorException(object collection, string line);

		/// <summary>
		/// Word transform that TestPolicy applies to the words it selects; ReflectPolicy lowercases
		/// a word and VisitPolicy capitalizes it.
		/// </summary>
		private delegate string EventException(string s);

		private partial class AlgoTokenConfig
		{
			/// <summary>
			/// Returns the first character of the culture's short date pattern, uppercased, that
			/// appears in the InvokeGlobal(113750) string. If no character matches, the uppercased
			/// last character is returned, and 'M' if the pattern is empty.
			/// </summary>
			public static char InitPolicy()
			{
				char a = 'M';
				string shortDatePattern = DateTimeFormatInfo.CurrentInfo.ShortDatePattern;
				for (int i = 0; i < shortDatePattern.Length; i++)
				{
					char c = shortDatePattern[i];
					a = char.ToUpper(c);
					if (ImporterMessageConfig.InvokeGlobal(113750).IndexOf(a) >= 0)
					{
						break;
					}
				}
				return a;
			}

			/// <summary>
			/// When def starts with a digit and parses as an int, monthname is true, processed is
			/// false, and the number is returned. Otherwise processed is true and def is matched
			/// case-insensitively as a prefix of the culture's month names; the first hit sets
			/// monthname and returns its 1-based index. With English names, "mar" gives 3, and "1x"
			/// gives 0 with monthname false.
			/// </summary>
			public static int VerifyPolicy(string def, out bool processed, out bool monthname)
			{
				int result = 0;
				string[] monthNames = DateTimeFormatInfo.CurrentInfo.MonthNames;
				monthname = def != "" && char.IsDigit(def[0]) && RegisterPolicy(def, out result);
				processed = !monthname;
				if (processed && def != "")
				{
					def = def.ToUpper();
					for (int i = 0; i < monthNames.Length; i++)
					{
						if (monthNames[i].ToUpper().StartsWith(def))
						{
							monthname = true;
							result = i + 1;
							break;
						}
					}
				}
				return result;
			}

			public static int CallPolicy(string i)
			{
				return VerifyPolicy(i, out bool flag, out bool flag2);
			}

			public static bool RevertPolicy(string value)
			{
				VerifyPolicy(value, out bool flag, out bool flag2);
				return flag2;
			}

			/// <summary>
			/// True when the value is 1 to 12, whether it was given as digits or as a month-name
			/// prefix.
			/// </summary>
			public static bool CancelTask(string reference)
			{
				int num = CallPolicy(reference);
				return num >= 1 && num <= 12;
			}

			/// <summary>
			/// True only when the input parsed as an integer; empty input and name matches give
			/// false.
			/// </summary>
			public static bool NewTask(string first)
			{
				VerifyPolicy(first, out bool flag, out bool flag2);
				return !flag;
			}

			/// <summary>
			/// True only for digit input from 1 to 31; a month-name match is rejected because
			/// processed is set.
			/// </summary>
			public static bool ResetTask(string text)
			{
				int num = VerifyPolicy(text, out bool flag, out bool flag2);
				return !flag && num >= 1 && num <= 31;
			}

			/// <summary>
			/// Scans pool, skipping the three given indexes, and stores in config the index of the
			/// first entry that fits reg, then stops. For Month, an entry from 1 to 12 that is also
			/// a valid day does not stop the scan; only a month-name entry does. The first such
			/// entry is still recorded if config was -1, and res3_X is set so that index is skipped
			/// afterward. Example: {"5","Mar"} with config -1 first sets config to 0 at "5", then
			/// stops at "Mar" with config 1.
			/// </summary>
			public static void ReadTask(ref int config, PrereadIndexRangesGrbit reg, string[] pool, int max_cfg2, int res3_X, int token4_X)
			{
				bool flag = false;
				for (int i = 0; i < pool.Length; i++)
				{
					if (i != max_cfg2 && i != res3_X && i != token4_X)
					{
						switch (reg)
						{
						case PrereadIndexRangesGrbit.Day:
							flag = ResetTask(pool[i]);
							break;
						case PrereadIndexRangesGrbit.Month:
							if (CancelTask(pool[i]))
							{
								if (config == -1)
								{
									res3_X = (config = i);
								}
								if (!ResetTask(pool[i]))
								{
									flag = true;
								}
							}
							break;
						case PrereadIndexRangesGrbit.MonthName:
							flag = NewTask(pool[i]);
							break;
						}
						if (flag)
						{
							config = i;
							break;
						}
					}
				}
			}

			public AlgoTokenConfig()
			{
				MockSerializerStatus.LoginTests();
			}
		}

		/// <summary>
		/// Filled by the static constructor with 21 entries, so InterruptPolicy maps indexes 0 to
		/// 20.
		/// </summary>
		private static string[] _ConfigException;

		/// <summary>
		/// The three separators used by ValidatePolicy; IncludePolicy uses the first two strings
		/// and EnablePolicy strips the third.
		/// </summary>
		private static string[] stateException;

		/// <summary>
		/// Builds a token string from the classes of def's characters, adding each token at most
		/// once, in order of first appearance; empty input gives "". One character can add several
		/// tokens: '_' adds both the punctuation token and the 52574 token. The final branch adds
		/// the 35742 token for characters in none of the tested classes, such as letters that are
		/// neither upper nor lower case.
		/// </summary>
		public static string RevertIssuer(string def)
		{
			string text = "";
			for (int i = 0; i < def.Length; i++)
			{
				if (char.IsDigit(def[i]) && text.IndexOf(ImporterMessageConfig.InvokeGlobal(35730)) < 0)
				{
					text += ImporterMessageConfig.InvokeGlobal(35730);
				}
				if (ManagePolicy(def[i]) && text.IndexOf(ImporterMessageConfig.InvokeGlobal(8388)) < 0)
				{
					text += ImporterMessageConfig.InvokeGlobal(8388);
				}
				if (char.IsLower(def[i]) && text.IndexOf(ImporterMessageConfig.InvokeGlobal(79678)) < 0)
				{
					text += ImporterMessageConfig.InvokeGlobal(79678);
				}
				if (char.IsLetter(def[i]) && !ManagePolicy(def[i]) && text.IndexOf(ImporterMessageConfig.InvokeGlobal(27932)) < 0)
				{
					text += ImporterMessageConfig.InvokeGlobal(27932);
				}
				if (char.IsPunctuation(def[i]) && text.IndexOf(ImporterMessageConfig.InvokeGlobal(112978)) < 0)
				{
					text += ImporterMessageConfig.InvokeGlobal(112978);
				}
				if (char.IsSeparator(def[i]) && text.IndexOf(ImporterMessageConfig.InvokeGlobal(8474)) < 0)
				{
					text += ImporterMessageConfig.InvokeGlobal(8474);
				}
				if (char.IsWhiteSpace(def[i]) && text.IndexOf(ImporterMessageConfig.InvokeGlobal(27938)) < 0)
				{
					text += ImporterMessageConfig.InvokeGlobal(27938);
				}
				if (char.IsUpper(def[i]) && text.IndexOf(ImporterMessageConfig.InvokeGlobal(112984)) < 0)
				{
					text += ImporterMessageConfig.InvokeGlobal(112984);
				}
				if (char.IsSymbol(def[i]) && text.IndexOf(ImporterMessageConfig.InvokeGlobal(112990)) < 0)
				{
					text += ImporterMessageConfig.InvokeGlobal(112990);
				}
				if (def[i] == '_' && text.IndexOf(ImporterMessageConfig.InvokeGlobal(52574)) < 0)
				{
					text += ImporterMessageConfig.InvokeGlobal(52574);
				}
				if (!char.IsDigit(def[i]) && !char.IsLower(def[i]) && !char.IsPunctuation(def[i]) && !char.IsSeparator(def[i]) && !char.IsWhiteSpace(def[i]) && !char.IsUpper(def[i]) && !char.IsSymbol(def[i]) && def[i] != '_' && text.IndexOf(ImporterMessageConfig.InvokeGlobal(35742)) < 0)
				{
					text += ImporterMessageConfig.InvokeGlobal(35742);
				}
			}
			return text;
		}

		/// <summary>
		/// This and the wrappers below each run a full RevertIssuer scan and test for one token.
		/// </summary>
		public static bool CancelPolicy(string item)
		{
			return RevertIssuer(item).IndexOf(ImporterMessageConfig.InvokeGlobal(35730)) >= 0;
		}

		public static bool NewPolicy(string setup)
		{
			return RevertIssuer(setup).IndexOf(ImporterMessageConfig.InvokeGlobal(8388)) >= 0;
		}

		public static bool ResetPolicy(string item)
		{
			return RevertIssuer(item).IndexOf(ImporterMessageConfig.InvokeGlobal(79678)) >= 0;
		}

		public static bool ReadPolicy(string ident)
		{
			return RevertIssuer(ident).IndexOf(ImporterMessageConfig.InvokeGlobal(27932)) >= 0;
		}

		public static bool ResolvePolicy(string value)
		{
			return RevertIssuer(value).IndexOf(ImporterMessageConfig.InvokeGlobal(112978)) >= 0;
		}

		public static bool FlushPolicy(string key)
		{
			return RevertIssuer(key).IndexOf(ImporterMessageConfig.InvokeGlobal(8474)) >= 0;
		}

		public static bool RunPolicy(string spec)
		{
			return RevertIssuer(spec).IndexOf(ImporterMessageConfig.InvokeGlobal(27938)) >= 0;
		}

		public static bool AssetPolicy(string value)
		{
			return RevertIssuer(value).IndexOf(ImporterMessageConfig.InvokeGlobal(112984)) >= 0;
		}

		public static bool SetPolicy(string asset)
		{
			return RevertIssuer(asset).IndexOf(ImporterMessageConfig.InvokeGlobal(112990)) >= 0;
		}

		/// <summary>
		/// Runs the scan once and is true if either the uppercase token or the lowercase token is
		/// present.
		/// </summary>
		public static bool ForgotPolicy(string item)
		{
			string text = RevertIssuer(item);
			return text.IndexOf(ImporterMessageConfig.InvokeGlobal(112984)) >= 0 || text.IndexOf(ImporterMessageConfig.InvokeGlobal(79678)) >= 0;
		}

		/// <summary>
		/// Compares single characters of the token string against the InvokeGlobal(112996) set, not
		/// whole tokens. The result is true only when the input is non-empty and every token
		/// character is in that set.
		/// </summary>
		public static bool DisablePolicy(string asset)
		{
			string text = RevertIssuer(asset);
			bool flag = text.Length > 0;
			for (int i = 0; i < text.Length; i++)
			{
				flag = (flag && ImporterMessageConfig.InvokeGlobal(112996).IndexOf(text[i]) >= 0);
			}
			return flag;
		}

		/// <summary>
		/// Same all-in-set test against the InvokeGlobal(113006) set, and the first character of
		/// reference must also be a letter or '_'. The length check keeps reference[0] from being
		/// read on empty input.
		/// </summary>
		public static bool CollectPolicy(string reference)
		{
			string text = RevertIssuer(reference);
			bool flag = text.Length > 0;
			if (flag)
			{
				for (int i = 0; i < text.Length; i++)
				{
					flag = (flag && ImporterMessageConfig.InvokeGlobal(113006).IndexOf(text[i]) >= 0);
				}
				flag = (flag && (char.IsLetter(reference[0]) || reference[0] == '_'));
			}
			return flag;
		}

		/// <summary>
		/// Splits def into rows on any stateException separator, then splits each row on tabs,
		/// giving a jagged array.
		/// </summary>
		public static string[][] WritePolicy(string def)
		{
			string[] list = ValidatePolicy(def);
			return FindPolicy(list, '\t');
		}

		public static string[][] SearchPolicy(string task, char connection, char c)
		{
			string[] list = task.Split(connection);
			return FindPolicy(list, c);
		}

		/// <summary>
		/// Makes one row per input string; Split keeps empty fields, so "a\t\tb" yields three
		/// cells.
		/// </summary>
		public static string[][] FindPolicy(string[] ident, char result)
		{
			string[][] array = new string[ident.Length][];
			for (int i = 0; i < ident.Length; i++)
			{
				array[i] = ident[i].Split(result);
			}
			return array;
		}

		/// <summary>
		/// An ends-with test built on Right: ("abc","bc") is true. When reg is longer than param,
		/// Right returns param whole, so the result is true only if the two are equal.
		/// </summary>
		public static bool OrderPolicy(string param, string reg)
		{
			return Right(param, reg.Length) == reg;
		}

		/// <summary>
		/// Uppercases both strings with the current culture before the ends-with test.
		/// </summary>
		public static bool PushPolicy(string config, string map)
		{
			return OrderPolicy(config.ToUpper(), map.ToUpper());
		}

		/// <summary>
		/// Puts the InvokeGlobal(113020) string before every element and joins the elements with
		/// new lines; an empty collection gives "".
		/// </summary>
		public static string CalcPolicy(ICollection i)
		{
			string text = (i.Count > 0) ? ImporterMessageConfig.InvokeGlobal(113020) : "";
			return text + string.Join(Environment.NewLine + ImporterMessageConfig.InvokeGlobal(113020), ChangePolicy(i));
		}

		/// <summary>
		/// CopyTo into a string array throws when an element is not a string.
		/// </summary>
		public static string[] ChangePolicy(ICollection spec)
		{
			string[] array = new string[spec.Count];
			spec.CopyTo(array, 0);
			return array;
		}

		/// <summary>
		/// Null, empty or blank input gives false. Otherwise the trimmed, uppercased text is true
		/// when it starts with 1, T, Y or J, or when it equals the InvokeGlobal(113028) string. For
		/// example, " yes " is true and "0" is false.
		/// </summary>
		public static bool DestroyPolicy(string key)
		{
			bool result = false;
			if (key != null)
			{
				key = key.Trim().ToUpper();
				if (key.Length > 0)
				{
					result = (key[0] == '1' || key[0] == 'T' || key[0] == 'Y' || key[0] == 'J' || key.Equals(ImporterMessageConfig.InvokeGlobal(113028), StringComparison.OrdinalIgnoreCase));
				}
			}
			return result;
		}

		/// <summary>
		/// Drops leading characters up to the first ManagePolicy character or '_'. After that, each
		/// run of digits and ManagePolicy characters gets its first character uppercased and the
		/// rest lowercased. Each '_' emits the InvokeGlobal(52574) string, and any other character
		/// is dropped but starts a new run.
		/// </summary>
		public static string AwakePolicy(string info)
		{
			int length = info.Length;
			string text = "";
			int num = 0;
			while (num < length && !ManagePolicy(info[num]) && info[num] != '_')
			{
				num++;
			}
			bool flag = true;
			for (; num < length; num++)
			{
				if (info[num] == '_')
				{
					text += ImporterMessageConfig.InvokeGlobal(52574);
					flag = true;
					continue;
				}
				if (char.IsDigit(info[num]) || ManagePolicy(info[num]))
				{
					if (flag)
					{
						text = text + char.ToUpper(info[num]);
						flag = false;
					}
					else
					{
						text = text + char.ToLower(info[num]);
					}
					continue;
				}
				flag = true;
			}
			return text;
		}

		/// <summary>
		/// Returns the text after the last occurrence of result. It returns "" when result is
		/// absent or found only at index 0; for example, ("a.b.c", ".") gives "c".
		/// </summary>
		public static string ConcatPolicy(string ident, string result)
		{
			int num = ident.LastIndexOf(result);
			if (num > 0)
			{
				int startIndex = num + result.Length;
				return ident.Substring(startIndex, ident.Length - startIndex);
			}
			return "";
		}

		public static bool ManagePolicy(char reference)
		{
			return ImporterMessageConfig.InvokeGlobal(113036).IndexOf(reference) > -1;
		}

		/// <summary>
		/// Treats runs of letters and '-' as words. A word whose only uppercase letter is its first
		/// is lowercased; all other words and every non-word character are copied as they are. The
		/// loop runs one step past the end to flush the last word: "Hello World ABC" gives "hello
		/// world ABC". Checking num == 1 first keeps value[num2] from being read on empty input.
		/// </summary>
		public static string QueryPolicy(string value)
		{
			int num = 0;
			int num2 = 0;
			string text = "";
			for (int i = 0; i <= value.Length; i++)
			{
				if (i < value.Length && (char.IsLetter(value[i]) || value[i] == '-'))
				{
					if (num2 == -1)
					{
						num2 = i;
					}
					if (char.IsUpper(value[i]))
					{
						num++;
					}
					continue;
				}
				if (num2 != -1)
				{
					if (num == 1 && char.IsUpper(value[num2]))
					{
						text += value.Substring(num2, i - num2).ToLower();
					}
					else
					{
						text += value.Substring(num2, i - num2);
					}
					num = 0;
					num2 = -1;
				}
				if (i < value.Length)
				{
					text += value[i];
				}
			}
			return text;
		}

		/// <summary>
		/// When the culture's decimal separator is present, strips trailing zeros and then a
		/// separator left bare. With ".", "12.500" becomes "12.5" and "3.000" becomes "3".
		/// </summary>
		public static string PreparePolicy(string config)
		{
			string text = config;
			string numberDecimalSeparator = NumberFormatInfo.CurrentInfo.NumberDecimalSeparator;
			int num = config.IndexOf(numberDecimalSeparator);
			if (num != -1)
			{
				int num2 = text.Length - 1;
				while (text[num2] == '0')
				{
					num2--;
				}
				if (text.Substring(num2, numberDecimalSeparator.Length) == numberDecimalSeparator)
				{
					num2 -= numberDecimalSeparator.Length;
				}
				text = text.Substring(0, num2 + 1);
			}
			return text;
		}

		/// <summary>
		/// Parses the text before the first '.', so "12.txt" gives 12. It returns -1 when there is
		/// no dot, the dot is first, or the prefix does not parse.
		/// </summary>
		public static int ClonePolicy(string def)
		{
			int num = def.IndexOf('.');
			if (num > 0 && RegisterPolicy(def.Substring(0, num), out int cont))
			{
				return cont;
			}
			return -1;
		}

		/// <summary>
		/// Removes the last occurrence of info unless it is absent or at index 0; ('.', "1.234.5")
		/// gives "1.2345".
		/// </summary>
		public static string CountPolicy(char info, string result)
		{
			int num = result.LastIndexOf(info);
			if (num > 0)
			{
				string text = result.Substring(0, num);
				string text2 = "";
				if (num + 1 < result.Length)
				{
					text2 = result.Substring(num + 1, result.Length - num - 1);
				}
				result = text + text2;
			}
			return result;
		}

		/// <summary>
		/// Repeats task attr_max times; zero or a negative count gives "".
		/// </summary>
		public static string LoginPolicy(string task, int attr_max)
		{
			string text = "";
			while (attr_max-- > 0)
			{
				text += task;
			}
			return text;
		}

		public static string Left(string aString, int i)
		{
			if (i >= aString.Length)
			{
				return aString;
			}
			return aString.Substring(0, i);
		}

		/// <summary>
		/// Returns the last count characters. A count of at least the length returns the whole
		/// string, and a count of zero or less returns "".
		/// </summary>
		public static string Right(string str, int count)
		{
			return str.Remove(0, Math.Max(0, str.Length - count));
		}

		/// <summary>
		/// Parses with the current culture; any exception gives false and DateTime.MinValue.
		/// </summary>
		public static bool RemovePolicy(string task, out DateTime pol)
		{
			try
			{
				pol = DateTime.Parse(task);
				return true;
			}
			catch
			{
				pol = DateTime.MinValue;
				return false;
			}
		}

		/// <summary>
		/// Any parse failure, overflow included, gives false and 0.
		/// </summary>
		public static bool RegisterPolicy(string task, out int cont)
		{
			try
			{
				cont = int.Parse(task);
				return true;
			}
			catch
			{
				cont = 0;
				return false;
			}
		}

		/// <summary>
		/// Runs IncludePolicy first, so the 38318 string has already become the 7736 string before
		/// the 7736 string is replaced with pred.
		/// </summary>
		public static string InsertPolicy(string text, string pred)
		{
			return IncludePolicy(text).Replace(ImporterMessageConfig.InvokeGlobal(7736), pred);
		}

		/// <summary>
		/// The multi-character replace must run before '\r' is turned into '\n', or it could no
		/// longer match.
		/// </summary>
		public static string IncludePolicy(string init)
		{
			init = init.Replace(ImporterMessageConfig.InvokeGlobal(38318), ImporterMessageConfig.InvokeGlobal(7736));
			return init.Replace('\r', '\n');
		}

		/// <summary>
		/// Empty entries are kept, so adjacent separators produce "" rows.
		/// </summary>
		public static string[] ValidatePolicy(string task)
		{
			return task.Split(stateException, StringSplitOptions.None);
		}

		/// <summary>
		/// Splits on the given characters, or on '\n' when none are given, removes the
		/// InvokeGlobal(113144) string from each piece and parses the rest. "1,2,3" split on ','
		/// gives [1,2,3]. An empty piece, such as one left by a trailing separator, makes int.Parse
		/// throw.
		/// </summary>
		public static int[] EnablePolicy(string instance, params char[] separator)
		{
			string[] array;
			if (separator == null || separator.Length == 0)
			{
				array = instance.Split('\n');
			}
			else
			{
				array = instance.Split(separator);
			}
			int[] array2 = new int[array.Length];
			for (int i = 0; i < array2.Length; i++)
			{
				array2[i] = int.Parse(array[i].Replace(ImporterMessageConfig.InvokeGlobal(113144), ""));
			}
			return array2;
		}

		private static void PatchPolicy(object asset, string counter)
		{
			((List<string>)asset).Add(counter);
		}

		/// <summary>
		/// Splits at the first '=', so "a=b=c" gives key "a" and value "b=c". A piece without '='
		/// is ignored, and a repeated key makes Dictionary.Add throw.
		/// </summary>
		private static void InstantiatePolicy(object ident, string cfg)
		{
			int num = cfg.IndexOf('=');
			if (num >= 0)
			{
				((Dictionary<string, string>)ident).Add(cfg.Substring(0, num), cfg.Substring(num + 1));
			}
		}

		/// <summary>
		/// Passes each piece between separators to attr, then always passes the rest after the last
		/// separator. So n separators mean n+1 calls, empty input gives one "" piece, and a
		/// trailing separator gives a final "".
		/// </summary>
		private static void CreatePolicy(object instance, ErrorException attr, string serv, params char[] separator)
		{
			char[] array = new char[1]
			{
				'\n'
			};
			int num = 0;
			int num2 = (separator == null || separator.Length == 0) ? serv.IndexOfAny(array) : serv.IndexOfAny(separator);
			while (num2 >= 0)
			{
				// For CRLF input the '\r' in front of a found '\n' is cut from the piece. The num2
				// > num check keeps serv[num2 - 1] inside the current piece.
				if (num2 > num && serv[num2] == '\n' && serv[num2 - 1] == '\r')
				{
					attr(instance, serv.Substring(num, num2 - num - 1));
				}
				else
				{
					attr(instance, serv.Substring(num, num2 - num));
				}
				num = num2 + 1;
				num2 = ((separator == null || separator.Length == 0) ? serv.IndexOfAny(array, num) : serv.IndexOfAny(separator, num));
			}
			attr(instance, serv.Substring(num));
		}

		/// <summary>
		/// "a\r\nb\n" gives ["a","b",""]: the '\r' before each found '\n' is dropped and the
		/// trailing newline leaves an empty piece.
		/// </summary>
		public static List<string> CustomizePolicy(string setup, params char[] separator)
		{
			List<string> list = new List<string>();
			CreatePolicy(list, PatchPolicy, setup, separator);
			return list;
		}

		/// <summary>
		/// "x=1\ny=2" gives {x:"1", y:"2"}; a trailing empty piece has no '=' and adds nothing.
		/// </summary>
		public static Dictionary<string, string> PopPolicy(string info, params char[] separator)
		{
			Dictionary<string, string> dictionary = new Dictionary<string, string>();
			CreatePolicy(dictionary, InstantiatePolicy, info, separator);
			return dictionary;
		}

		/// <summary>
		/// Trims each entry in place and, when removepol is set, removes entries left empty. The
		/// loop runs backward so RemoveAt never shifts an entry it has not yet visited.
		/// </summary>
		public static void AddPolicy(List<string> value, bool removepol = true)
		{
			for (int num = value.Count - 1; num >= 0; num--)
			{
				value[num] = value[num].Trim();
				if (removepol && value[num].Length == 0)
				{
					value.RemoveAt(num);
				}
			}
		}

		/// <summary>
		/// True for null or empty input, or when the token string equals exactly one of three token
		/// strings. A string of tabs yields only the whitespace token, so it counts.
		/// </summary>
		public static bool ViewPolicy(string ident)
		{
			bool flag = string.IsNullOrEmpty(ident);
			if (!flag)
			{
				string text = RevertIssuer(ident);
				flag = (text == ImporterMessageConfig.InvokeGlobal(27938) || text == ImporterMessageConfig.InvokeGlobal(113150) || text == ImporterMessageConfig.InvokeGlobal(113158));
			}
			return flag;
		}

		/// <summary>
		/// Uses exact, case-sensitive equality; an empty array gives false.
		/// </summary>
		public static bool ComparePolicy(string info, string[] result)
		{
			for (int i = 0; i < result.Length; i++)
			{
				if (info.Equals(result[i]))
				{
					return true;
				}
			}
			return false;
		}

		/// <summary>
		/// Returns the text between the first ivk and the next serv after it; ("key=[v];", "[",
		/// "]") gives "v". The result is "" if either is missing or ivk ends the string.
		/// </summary>
		public static string ListPolicy(string item, string ivk, string serv)
		{
			int num = DeletePolicy(ivk, item);
			if (num >= 0)
			{
				return StartPolicy(item, num + ivk.Length, serv);
			}
			return "";
		}

		public static string StartPolicy(string asset, int cont_Position, string res)
		{
			int num = FillPolicy(res, asset, cont_Position);
			if (num >= 0)
			{
				return asset.Substring(cont_Position, num - cont_Position);
			}
			return "";
		}

		/// <summary>
		/// The argument order is reversed: it searches for param inside counter, from the start.
		/// </summary>
		public static int DeletePolicy(string param, string counter)
		{
			return FillPolicy(param, counter, 0);
		}

		/// <summary>
		/// Searches reg for instance starting at num_res. It returns -1 when reg is null or the
		/// start is outside 0 to Length-1, so a start equal to the length gives -1 even for an
		/// empty pattern.
		/// </summary>
		public static int FillPolicy(string instance, string reg, int num_res)
		{
			int result = -1;
			if (reg != null && num_res < reg.Length && num_res >= 0)
			{
				result = reg.IndexOf(instance, num_res);
			}
			return result;
		}

		/// <summary>
		/// Returns the smallest positive position of any of the first strings in connection.
		/// Matches at 0 are ignored and -1 means none; {"b","c"} in "abc" gives 1.
		/// </summary>
		public static int PostPolicy(string[] first, string connection, int next_template)
		{
			int num = -1;
			for (int i = 0; i < first.Length; i++)
			{
				int num2 = FillPolicy(first[i], connection, next_template);
				if ((num2 < num || num == -1) && num2 > 0)
				{
					num = num2;
				}
			}
			return num;
		}

		/// <summary>
		/// A length below 1 or a null string gives "" instead of an empty substring.
		/// </summary>
		public static string ConnectPolicy(string config, int pol_Y)
		{
			if (pol_Y >= 1 && config != null)
			{
				return config.Substring(0, pol_Y);
			}
			return "";
		}

		/// <summary>
		/// Returns the text of second before the first init at or after proclength; "" when not
		/// found or found at index 0.
		/// </summary>
		public static string SetupPolicy(string init, string second, int proclength)
		{
			return ConnectPolicy(second, FillPolicy(init, second, proclength));
		}

		public static string GetPolicy(string init, int end_reg)
		{
			if (end_reg >= 0 && init != null)
			{
				return init.Substring(end_reg);
			}
			return "";
		}

		/// <summary>
		/// Returns the text after the first occurrence of first in ord; ("=", "a=b") gives "b".
		/// </summary>
		public static string ExcludePolicy(string first, string ord, int end_role = 0)
		{
			int length = first.Length;
			int num = FillPolicy(first, ord, end_role);
			if (num >= 0)
			{
				return GetPolicy(ord, num + length);
			}
			return "";
		}

		public static int CalculatePolicy(string reference, char reg)
		{
			int num = 0;
			int num2 = 0;
			if (reference != null)
			{
				while ((num2 = reference.IndexOf(reg, num2)) != -1)
				{
					num2++;
					num++;
				}
			}
			return num;
		}

		/// <summary>
		/// Counts non-overlapping matches because the search resumes after each whole match: "aaaa"
		/// with "aa" gives 2. Null input or an empty map gives 0.
		/// </summary>
		public static int SelectPolicy(string def, string map, StringComparison comp = StringComparison.InvariantCulture)
		{
			int num = 0;
			int num2 = 0;
			if (def != null && map != null && map.Length > 0)
			{
				while ((num2 = def.IndexOf(map, num2, comp)) != -1)
				{
					num2 += map.Length;
					num++;
				}
			}
			return num;
		}

		/// <summary>
		/// Numbers entries in place from 1, placing the InvokeGlobal(113166) string between the
		/// number and the text.
		/// </summary>
		public static void StopPolicy(List<string> setup)
		{
			for (int i = 0; i < setup.Count; i++)
			{
				setup[i] = (i + 1) + ImporterMessageConfig.InvokeGlobal(113166) + setup[i];
			}
		}

		/// <summary>
		/// Joins with Environment.NewLine by default, or with cust, and adds nothing after the last
		/// item.
		/// </summary>
		public static string RatePolicy(List<string> first, string cust = null)
		{
			if (first.Count == 0)
			{
				return "";
			}
			System.Text.StringBuilder stringBuilder = new System.Text.StringBuilder();
			stringBuilder.Append(first[0]);
			for (int i = 1; i < first.Count; i++)
			{
				if (cust == null)
				{
					stringBuilder.AppendLine();
				}
				else
				{
					stringBuilder.Append(cust);
				}
				stringBuilder.Append(first[i]);
			}
			return stringBuilder.ToString();
		}

		/// <summary>
		/// Writes key, the InvokeGlobal(42094) string and value for each pair, in the dictionary's
		/// enumeration order.
		/// </summary>
		public static string MapPolicy(Dictionary<string, string> last, string caller = null)
		{
			if (last.Count == 0)
			{
				return "";
			}
			System.Text.StringBuilder stringBuilder = new System.Text.StringBuilder();
			bool flag = true;
			foreach (KeyValuePair<string, string> item in last)
			{
				if (flag)
				{
					flag = false;
				}
				else if (caller == null)
				{
					stringBuilder.AppendLine();
				}
				else
				{
					stringBuilder.Append(caller);
				}
				stringBuilder.Append(item.Key + ImporterMessageConfig.InvokeGlobal(42094) + item.Value);
			}
			return stringBuilder.ToString();
		}

		/// <summary>
		/// Inserts the InvokeGlobal(3792) string only where a lowercase letter is directly followed
		/// by an uppercase one. So "fooBarBaz" gets two insertions and "ABc" gets none.
		/// </summary>
		public static string InvokePolicy(string setup)
		{
			bool flag = false;
			string text = "";
			for (int i = 0; i < setup.Length; i++)
			{
				if (flag && char.IsUpper(setup[i]))
				{
					text += ImporterMessageConfig.InvokeGlobal(3792);
				}
				text += setup[i];
				flag = char.IsLower(setup[i]);
			}
			return text;
		}

		/// <summary>
		/// Indexes outside the 21-entry table come back as the number's own text.
		/// </summary>
		public static string InterruptPolicy(int param_high)
		{
			if (param_high < 0 || param_high >= _ConfigException.Length)
			{
				return param_high.ToString();
			}
			return _ConfigException[param_high];
		}

		/// <summary>
		/// Input equal to its uppercase form, including text with no letters, is returned
		/// unchanged. Otherwise it splits on spaces; a word matching the dictionary key adds the
		/// mapped value and is blanked. Each remaining word that starts with a letter, and whose
		/// wrapped lowercase form is not found in the InvokeGlobal(113196) string, adds its first
		/// letter uppercased.
		/// </summary>
		public static string MovePolicy(string key)
		{
			Dictionary<string, string> dictionary = new Dictionary<string, string>();
			dictionary[ImporterMessageConfig.InvokeGlobal(113174)] = ImporterMessageConfig.InvokeGlobal(113190);
			if (key == key.ToUpper())
			{
				return key;
			}
			string[] array = key.Split(' ');
			string text = "";
			for (int i = 0; i < array.Length; i++)
			{
				if (dictionary.ContainsKey(array[i].ToLower()))
				{
					text += dictionary[array[i].ToLower()];
					array[i] = "";
				}
				if (DeletePolicy(ImporterMessageConfig.InvokeGlobal(2494) + array[i].ToLower() + ImporterMessageConfig.InvokeGlobal(2494), ImporterMessageConfig.InvokeGlobal(113196)) < 0 && !(array[i] == "") && char.IsLetter(array[i][0]))
				{
					text += ConnectPolicy(array[i], 1).ToUpper();
				}
			}
			return text;
		}

		/// <summary>
		/// Appends the InvokeGlobal(1820) string unless the last character is in the
		/// InvokeGlobal(113280) set; empty input is returned unchanged.
		/// </summary>
		public static string DefinePolicy(string param)
		{
			string text = param;
			if (param.Length > 0 && ImporterMessageConfig.InvokeGlobal(113280).IndexOf(Right(param, 1)) < 0)
			{
				text += ImporterMessageConfig.InvokeGlobal(1820);
			}
			return text;
		}

		/// <summary>
		/// Replaces only the first occurrence; ("a-b-c", "-", "+") gives "a+b-c".
		/// </summary>
		public static string CheckPolicy(string i, string counter, string third)
		{
			int num = DeletePolicy(counter, i);
			if (num < 0)
			{
				return i;
			}
			return i.Substring(0, num) + third + i.Substring(num + counter.Length);
		}

		/// <summary>
		/// Array.IndexOf matches exactly; a missing value throws with a message formatted from
		/// InvokeGlobal(113290).
		/// </summary>
		public static int LogoutPolicy(string asset, string[] selection)
		{
			int num = Array.IndexOf(selection, asset);
			if (num < 0)
			{
				throw new Exception(string.Format(ImporterMessageConfig.InvokeGlobal(113290), asset));
			}
			return num;
		}

		public static int UpdatePolicy(string value, string[] cont)
		{
			for (int i = 0; i < cont.Length; i++)
			{
				if (value.Equals(cont[i], StringComparison.OrdinalIgnoreCase))
				{
					return i;
				}
			}
			return -1;
		}

		/// <summary>
		/// When selection is blank per ViewPolicy, the prefix becomes config's first word, taken
		/// from InvokePolicy's split. For "fooBar", when "foo" does not contain the 3792 string,
		/// the prefix is "foo" and the result is "Bar". With no split point the prefix is "" and
		/// config comes back unchanged.
		/// </summary>
		public static string RestartPolicy(string config, string selection)
		{
			string oldValue = selection;
			if (ViewPolicy(oldValue))
			{
				oldValue = SetupPolicy(ImporterMessageConfig.InvokeGlobal(3792), InvokePolicy(config), 0);
			}
			if (config.StartsWith(oldValue))
			{
				return config.Substring(oldValue.Length);
			}
			return config;
		}

		public static string PrintPolicy(string instance, string pred)
		{
			if (instance.EndsWith(pred))
			{
				return instance.Substring(0, instance.Length - pred.Length);
			}
			return instance;
		}

		private static string ReflectPolicy(string i)
		{
			return i.ToLower();
		}

		/// <summary>
		/// Works like QueryPolicy but passes the selected words through token. A word goes through
		/// token when it has no uppercase letter, or when its only uppercase letter is its first. A
		/// one-letter capital word must also be outside the InvokeGlobal(113382) set, compared
		/// ignoring case. So SortPolicy turns "Hello NASA" into "hello NASA".
		/// </summary>
		private static string TestPolicy(string task, EventException token)
		{
			int num = 0;
			int num2 = 0;
			string text = "";
			for (int i = 0; i <= task.Length; i++)
			{
				if (i < task.Length && (char.IsUpper(task[i]) || char.IsLower(task[i]) || task[i] == '-'))
				{
					if (num2 < 0)
					{
						num2 = i;
					}
					if (char.IsUpper(task[i]))
					{
						num++;
					}
					continue;
				}
				if (num2 >= 0 && num2 < task.Length)
				{
					bool flag = ImporterMessageConfig.InvokeGlobal(113382).IndexOf(task[num2].ToString(), StringComparison.OrdinalIgnoreCase) >= 0;
					bool flag2 = i - num2 > 1 || !flag;
					if ((num == 1 && char.IsUpper(task[num2]) && flag2) || num == 0)
					{
						text += token(task.Substring(num2, i - num2));
					}
					else
					{
						text += task.Substring(num2, i - num2);
					}
					num = 0;
					num2 = -1;
				}
				if (i < task.Length)
				{
					text += task[i];
				}
			}
			return text;
		}

		public static string SortPolicy(string config)
		{
			return TestPolicy(config, ReflectPolicy);
		}

		public static string ComputePolicy(string param)
		{
			return TestPolicy(param, VisitPolicy);
		}

		/// <summary>
		/// Reading text[i - 1] works because each step appends exactly one character, keeping text
		/// as long as i. Words from TestPolicy contain no spaces, so there only the first character
		/// changes; "hello" becomes "Hello".
		/// </summary>
		public static string VisitPolicy(string def)
		{
			string text = "";
			for (int i = 0; i < def.Length; i++)
			{
				if (i == 0 || text[i - 1] == ' ')
				{
					text += char.ToUpper(def[i]);
				}
				else
				{
					text += def[i];
				}
			}
			return text;
		}

		public StateMappingSerializer()
		{
			MockSerializerStatus.LoginTests();
		}

		/// <summary>
		/// Runs before any static member is used, so InterruptPolicy, ValidatePolicy and
		/// WritePolicy always find both arrays filled.
		/// </summary>
		static StateMappingSerializer()
		{
			MockSerializerStatus.LoginTests();
			_ConfigException = new string[21]
			{
				ImporterMessageConfig.InvokeGlobal(113434),
				ImporterMessageConfig.InvokeGlobal(113446),
				ImporterMessageConfig.InvokeGlobal(113456),
				ImporterMessageConfig.InvokeGlobal(113466),
				ImporterMessageConfig.InvokeGlobal(113480),
				ImporterMessageConfig.InvokeGlobal(113492),
				ImporterMessageConfig.InvokeGlobal(113504),
				ImporterMessageConfig.InvokeGlobal(113514),
				ImporterMessageConfig.InvokeGlobal(113528),
				ImporterMessageConfig.InvokeGlobal(113542),
				ImporterMessageConfig.InvokeGlobal(113554),
				ImporterMessageConfig.InvokeGlobal(113564),
				ImporterMessageConfig.InvokeGlobal(113580),
				ImporterMessageConfig.InvokeGlobal(113596),
				ImporterMessageConfig.InvokeGlobal(113616),
				ImporterMessageConfig.InvokeGlobal(113636),
				ImporterMessageConfig.InvokeGlobal(113654),
				ImporterMessageConfig.InvokeGlobal(113672),
				ImporterMessageConfig.InvokeGlobal(113694),
				ImporterMessageConfig.InvokeGlobal(113714),
				ImporterMessageConfig.InvokeGlobal(113734)
			};
			stateException = new string[3]
			{
				ImporterMessageConfig.InvokeGlobal(38318),
				ImporterMessageConfig.InvokeGlobal(7736),
				ImporterMessageConfig.InvokeGlobal(113144)
			};
		}
	}
}
