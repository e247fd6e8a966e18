using System;
using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using System.Media;
using System.Text;
using System.Text.RegularExpressions;


namespace PelmeBex.Select.General
{
	public class StrLib
	{
		public const string BulletPrefix = "- ";

		public static readonly string[] AllNewLineConventions = { "\r\n", "\n", "\r" };


		// Decodes str into an alphabetical beginning (begstr) and a trailing
		// integer (num) that's returned as a numerical value, not wrapped in a
		// string.  This can be used to compare and sort a mixture of names and
		// numbers; i.e. "Octave 12" and "Octave 1".  If str doesn't have a numerical
		// suffix, num will be 0.
		public static void DivideStrInt(string str, out string begStr, out int num)
		{
			// Counts trailing digits: "Octave 12" gives "Octave " and 12. If the digit run is too
			// large for an int, num becomes 0.
			int numDigits = 0;
			int i = str.Length - 1;
			while (i >= 0)
			{
				if (!(char.IsDigit(str[i])))
				{
					break;
				}
				--i;
				++numDigits;
			}
			if (numDigits == 0)
			{
				num = 0;
				begStr = str;
			}                
			else
			{
				begStr = str.Substring(0, str.Length - numDigits);
				if (!(int.TryParse(str.Substring(str.Length - numDigits), out num)))
				{
					num = 0;
				}
			}
		}


		// Examines s and return a string containing one or more single letter
		// codes that identify every "type" of character it contains.
		// 
		// Total 11 possible character type codes returned in this string:
		// D=digit, E=a-zA-Z, L=lower case and other lower case letters
		// N=letter but not A-Za-z, P=punctuation, S=blank, W=all white space,
		// U=upper case and other upper case letters, Y=symbol, _=underscore ("_")
		// X=none of the above
		//
		// Each character type code appears in the returned string at
		// most one time.  Finally, the order of the codes in the returned string
		// is the order in which they are first found in s.
		// A blank string ("") means that s is empty.
		// For a description of subtle but important differences between L, N, and
		// Y, see the description of char.IsLetter.
		public static string ExamineString(string s)
		{
			string T = "";
			char c;

			for (int i = 0; i < s.Length; i++)
			{
				c = s[i];
				if (char.IsDigit(c) && T.IndexOf('D') < 0)
					T += "D";
				if (IsEnglishLetter(c) && T.IndexOf('E') < 0)
					T += "E";
				if (char.IsLower(c) && T.IndexOf('L') < 0)
					T += "L";
				if (char.IsLetter(c) && !IsEnglishLetter(c) && T.IndexOf('N') < 0)
					T += "N";
				if (char.IsPunctuation(c) && c != '_' && T.IndexOf('P') < 0)
					T += "P";
				if (char.IsSeparator(c) && T.IndexOf('S') < 0)
					T += "S";
				if (char.IsWhiteSpace(c) && T.IndexOf('W') < 0)
					T += "W";
				if (char.IsUpper(c) && T.IndexOf('U') < 0)
					T += "U";
				if (char.IsSymbol(c) && T.IndexOf('Y') < 0)
					T += "Y";
				if (c == '_' && T.IndexOf('_') < 0)
					T += "_";
				// Non-Latin letters that are neither upper nor lower case fall through to 'X'.
				if (!char.IsDigit(c) && !char.IsLower(c) && !char.IsPunctuation(c) && !char.IsSeparator(c) && !char.IsWhiteSpace(c) && !char.IsUpper(c) && !char.IsSymbol(c) && c != '_' && T.IndexOf('X') < 0)
					T += "X";


			}
			return T;
		}


		// Works as it's supposed to only if each string has no embedded spaces -
		// treats a left string "Abc123 xyz" as being before right string
		// "Abc 123 xyz" even though the space in the right string sorts lower than
		// numerals.  Necessary because string.Compare doesn't handle strings with
		// both alphabetical and numerical data the way
		// a person would.  Returns a number < 0 if a is less than b, > 0 if a is
		// greater than b, or == 0 if a equals b.
		public static int CompareStrNumMix(string a, string b)
		{
			int i = 0; // indexes a
			int j = 0; // ... b

			int numCompare;

			// An empty a sorts before anything, including an empty b. It returns 0 once either
			// string runs out of characters, so "Abc" and "Abc1" compare equal.
			if (a.Length == 0)
				return -1;

			// The comparison then alternates between digit runs and non-digit runs, based on a's
			// first character. When b has no run of that kind at that point, int.Parse("") throws.
			bool compareAsNum = char.IsDigit(a[0]); // Determines initial compare type for remainder of "while" execution

			while (i < a.Length && j < b.Length)
			{
				int k = i;
				int l = j;

				// Look ahead in a until we find a difference between a numeral and
				// a non-numeral.
				while (k < a.Length && char.IsDigit(a[k]) == compareAsNum)
					++k;

				// Look in b for same type of characters that a had above.
				while (l < b.Length && char.IsDigit(b[l]) == compareAsNum)
					++l;

				// Compare as integers, or as potentially mixed alphabetical/numerical data
				if (compareAsNum)
					numCompare = int.Parse(a.Substring(i, k - i)) - int.Parse(b.Substring(j, l - j));
				else
					numCompare = string.Compare(a.Substring(i, k - i), b.Substring(j, l - j), true, CultureInfo.InvariantCulture);

				if (numCompare != 0)
					return numCompare;

				i = k;
				j = l;

				compareAsNum = !compareAsNum;
			}

			return 0;
		}


		public static bool ContainsDigit(string s)
		{
			return ExamineString(s).IndexOf('D') >= 0;
		}


		public static bool ContainsEnglishLetter(string s)
		{
			return ExamineString(s).IndexOf('E') >= 0;
		}


		public static bool ContainsLower(string s)
		{
			return ExamineString(s).IndexOf('L') >= 0;
		}


		public static bool ContainsNonEnglishLetter(string s)
		{
			return ExamineString(s).IndexOf('N') >= 0;
		}


		public static bool ContainsPunctuation(string s)
		{
			return ExamineString(s).IndexOf('P') >= 0;
		}


		public static bool ContainsSeparator(string s)
		{
			return ExamineString(s).IndexOf('S') >= 0;
		}


		public static bool ContainsWhiteSpace(string s)
		{
			return ExamineString(s).IndexOf('W') >= 0;
		}


		public static bool ContainsUpper(string s)
		{
			return ExamineString(s).IndexOf('U') >= 0;
		}


		public static bool ContainsSymbol(string s)
		{
			return ExamineString(s).IndexOf('Y') >= 0;
		}


		public static bool ContainsLetter(string s)
		{
			string T = ExamineString(s);
			return (T.IndexOf('U') >= 0) || (T.IndexOf('L') >= 0);
		}


		public static bool IsAlphaNum(string s)
		{
			int i;
			string T = ExamineString(s);

			bool r = (T.Length > 0);
			for (i = 0; i < T.Length; i++)
				r = r && ("DELU".IndexOf(T[i]) >= 0);

			return r;
		}

		public static bool IsIdentifier(string s)
		{
			int i;
			string T = ExamineString(s);
			bool r = (T.Length > 0);

			if (r)
			{
				for (i = 0; i < T.Length; i++)
					r = r && ("DELU_".IndexOf(T[i]) >= 0);

				// The first character must also be a letter or "_", so "1abc" is rejected.
				r = r && (char.IsLetter(s[0]) || s[0] == '_');
			}

			return r;
		}


		// Splits s into one or more lines (into an array of strings) and then splits each
		// line into one or more "columns" (into an array of an array of strings).
		public static string[][] SplitTwice(string s)
		{
			return SplitEach(SplitLines(s), '\t');
		}


		public static string[][] SplitTwice(string s, char topLevelDelim, char subLevelDelim)
		{
			return SplitEach(s.Split(topLevelDelim), subLevelDelim);
		}


		public static string[][] SplitEach(string[] listOfStrings, char delim)
		{
			string[][] A = new string[listOfStrings.Length][];
			for (int i = 0; i < listOfStrings.Length; i++)
				A[i] = listOfStrings[i].Split(delim);
			return A;
		}


		public static bool EndsWith(string aString, string endString)
		{
			return Right(aString, endString.Length) == endString;
		}


		public static string FirstCharToUpper(string input)
		{
			if (string.IsNullOrEmpty(input))
				return string.Empty;
			return Regex.Replace(input, "^[a-z]", (c) => { return c.Value.ToUpper(); });
		}


		public static bool TextEndsWith(string text, string endText)
		{
			return EndsWith(text.ToUpper(), endText.ToUpper());
		}


		public static string ListToBulletedString(ICollection list)
		{
			return (list.Count > 0 ? BulletPrefix : "") + string.Join(Environment.NewLine + BulletPrefix, ListToStringArray(list));
		}


		public static string[] ListToStringArray(ICollection list)
		{
			string[] sa = new string[list.Count];
			list.CopyTo(sa, 0);
			return sa;
		}


		public static DateTime ForgivingStrToDate(string dateStr)
		{
			int i;
			int yearPos, monthPos, dayPos, year, month, day;
			char order;
			DateTime result;

			// The lenient parse runs only when DateTime.TryParse fails with the current culture.
			if (DateTime.TryParse(dateStr, out result))
				return result;

			Calendar cal = DateTimeFormatInfo.CurrentInfo.Calendar;

			string[] dateParts = new string[3];
			for (i = 0; i < dateParts.Length; i++)
				dateParts[i] = "";

			// Split the date string up into sets of "valid parts".
			int datePartIndex = 0;
			// Builds up to three parts, each the longest run that DateFuncs.ValidPart still
			// accepts: digits, or a prefix of a month name. When a character ends a part it is
			// tried as the start of the next part; otherwise it is skipped. Reading stops once
			// three parts are full.
			for (i = 0; i < dateStr.Length; i++)
			{
				if (DateFuncs.ValidPart(dateParts[datePartIndex] + dateStr[i]))
				{
					dateParts[datePartIndex] += dateStr[i];
				}
				else if (DateFuncs.ValidPart(dateParts[datePartIndex]))
				{
					datePartIndex++;
					if (datePartIndex >= dateParts.Length)
						break;
					if (DateFuncs.ValidPart(dateParts[datePartIndex] + dateStr[i]))
						dateParts[datePartIndex] += dateStr[i];
				}
			} // for

			// First the positions implied by the culture's short date pattern are tried. If they
			// do not fit, each kind of part is searched for among the parts not yet taken.
			order = DateFuncs.GetDateOrder();
			switch (order)
			{
				case 'Y':
					yearPos = 0;
					monthPos = 1;
					dayPos = 2;
					break;
				case 'D':
					yearPos = 2;
					monthPos = 1;
					dayPos = 0;
					break;
				default:
					yearPos = 2;
					monthPos = 0;
					dayPos = 1;
					break;
			}
			// Find acceptible year, month, and day among all the "valid parts of date" above.
			if (!DateFuncs.IsYear(dateParts[yearPos]) ||
				!DateFuncs.IsMonth(dateParts[monthPos]) ||
				!DateFuncs.IsDay(dateParts[dayPos]))
			{
				// Month is searched first so that a value like "13" can still become a day or
				// year. A value from 1 to 12 is held as the month only when no other part fits
				// better.
				yearPos = -1; monthPos = -1; dayPos = -1;
				DateFuncs.Find(ref monthPos, DateFuncs.DatePart.Month, dateParts, dayPos, monthPos, yearPos);
				DateFuncs.Find(ref dayPos, DateFuncs.DatePart.Day, dateParts, dayPos, monthPos, yearPos);
				DateFuncs.Find(ref yearPos, DateFuncs.DatePart.Year, dateParts, dayPos, monthPos, yearPos);
				if (yearPos == -1 && monthPos == -1 && dayPos == -1)
					return DateTime.MinValue;
			}

			// Missing parts default to the current year, the current month and day 1.
			year = DateTime.Today.Year;
			month = DateTime.Today.Month;
			day = 1;
			if (yearPos != -1) year = DateFuncs.SimplePartToInt(dateParts[yearPos]);
			if (monthPos != -1) month = DateFuncs.SimplePartToInt(dateParts[monthPos]);
			if (dayPos != -1) day = DateFuncs.SimplePartToInt(dateParts[dayPos]);

			// Two-digit years are widened by the calendar's two-digit-year rule.
			if (year < 100)
				year = cal.ToFourDigitYear(year);

			// Clamps the day to the month's length, so "2/31" turns into the last day of February.
			day = Math.Min(day, cal.GetDaysInMonth(year, month));

			return new DateTime(year, month, day);
		}


		public static bool ForgivingStrToBool(string boolStr)
		{
			bool result = false;
			if (boolStr != null)
			{
				boolStr = boolStr.Trim().ToUpper();
				if (boolStr.Length > 0)
					result = (boolStr[0] == '1' || boolStr[0] == 'T' || boolStr[0] == 'Y' || boolStr[0] == 'J' || boolStr.Equals("on", StringComparison.OrdinalIgnoreCase));
			}
			return result;
		}


		public static string FormatAsIdentifier(string s)
		{
			int sLen = s.Length;
			string newS = "";
			int i = 0;

			// Skips leading characters until a Latin letter or "_". After that, each run of
			// letters and digits is Pascal-cased and other characters are dropped, so "my
			// var-name" becomes "MyVarName".
			while (i < sLen && !(IsEnglishLetter(s[i]) || s[i] == (char)'_'))
				++i;

			bool capIt = true;
			while (i < sLen)
			{
				if (s[i] == '_')
				{
					newS += "_";
					capIt = true;
				}
				else if (char.IsDigit(s[i]) || IsEnglishLetter(s[i]))
				{
					if (capIt)
					{
						newS += char.ToUpper(s[i]);
						capIt = false;
					}
					else
						newS += char.ToLower(s[i]);
				}
				else
					capIt = true;

				i++;
			}

			return newS;
		}


		public static string GetSubstringAfterToken(string s, string token)
		{
			int tokenPos = s.LastIndexOf(token, StringComparison.Ordinal);
			// The token must come after index 0; a token only at position 0 returns "".
			if (tokenPos > 0)
			{
				int pos = tokenPos + token.Length;
				return s.Substring(pos, s.Length - pos);
			}
			return "";
		}


		public static bool IsEnglishLetter(char c)
		{
			return "abcdefghijklmnopqrstuvwxyzABCDEFGHIJKLMNOPQRSTUVWXYZ".IndexOf(c) > -1;
		}


		public static string LowerCaseNonAcronyms(string s)
		{
			int upperCaseCount = 0;
			// This starts at 0, so a non-letter at position 0 flushes an empty word and then
			// appends the character as usual.
			int wordBegPos = 0;
			string s2 = "";
			int i;

			// The loop runs to i == s.Length so the last word is flushed. A word is a run of
			// letters or hyphens, and only words with exactly one capital, placed first, are
			// lowered.
			for (i = 0; i <= s.Length; i++)
			{
				if (i < s.Length && (char.IsLetter(s[i]) || s[i] == '-'))
				{
					if (wordBegPos == -1)
						wordBegPos = i;
					if (char.IsUpper(s[i]))
						upperCaseCount++;
					continue;
				}
				else if (wordBegPos != -1)
				{
					if (upperCaseCount == 1 && char.IsUpper(s[wordBegPos]))
						s2 += s.Substring(wordBegPos, i - wordBegPos).ToLower();
					else
						s2 += s.Substring(wordBegPos, i - wordBegPos);
					upperCaseCount = 0;
					wordBegPos = -1;
				}


				if (i < s.Length)
					s2 += s[i];
			}

			return s2;
		}


		// Returns s with any trailing fractional zeros removed.
		public static string DropTrailingZeros(string s)
		{
			string result = s;
			string dec = NumberFormatInfo.CurrentInfo.NumberDecimalSeparator;

			if (s.IndexOf(dec, StringComparison.Ordinal) != -1)
			{
				int i = result.Length - 1;
				// Walks back over trailing zeros. If the separator is then reached it is removed
				// too, so "1.500" becomes "1.5" and "2.0" becomes "2".
				for(; result[i] == '0'; i--);
				if (result.Substring(i, dec.Length) == dec)
					i -= dec.Length;
				result = result.Substring(0, i + 1);
			}

			return result;
		}


		public static int ParseLeadingNumber(string s)
		{
			int periodPos = s.IndexOf('.');
			int n;

			if (periodPos > 0 && int.TryParse(s.Substring(0, periodPos), out n))
				return n;
			else
				return -1;
		}


		public static string RemoveLastOccurenceOfChar(char c, string str)
		{
			int i;
			string left;
			string right = "";

			i = str.LastIndexOf(c);
			// An occurrence at index 0 is left in place.
			if (i > 0)
			{
				left = str.Substring(0, i);
				if (i + 1 < str.Length)
					right = str.Substring(i + 1, str.Length - i - 1);
				str = left + right;
			}

			return str;
		}


		// Duplicates str count times.
		// I.e. Repeat("Hi", 3) returns HiHiHi
		public static string Repeat(string str, int count)
		{
			string strList = "";
			while (count-- > 0) strList += str;
			return strList;
		}


		// The first i chars of aString.
		public static string Left(string aString, int i)
		{
			if (i >= aString.Length)
				return aString;
			else
				return aString.Substring(0, i);
		}


		public static string Right(string str, int count)
		{
			return str.Remove(0, Math.Max(0, str.Length - count));
		}


		public static bool TryParseDateTime(string s, out DateTime result)
		{
			if (IsBlank(s))
			{
				result = DateTime.MinValue;
				return false;
			}
			else
				try
				{
					result = DateTime.Parse(s);
					return true;
				}
				catch
				{
					result = DateTime.MinValue;
					return false;
				}
		}


		public static bool TryParseInt(string s, out int result)
		{
			try
			{
				result = int.Parse(s);
				return true;
			}
			catch
			{
				result = 0;
				return false;
			}
		}


		public static string NormalizeLineBreaks(string s, string desiredLineConvention = null)
		{
			StringBuilder sb = new StringBuilder();
			int pos = 0;
			// Finds the earliest break of any kind. A "\r\n" pair is stepped over as one break,
			// but "\n\n" is not merged.
			int i = PosAfter(AllNewLineConventions, s, 0);
			while (i >= 0)
			{
				if (desiredLineConvention == null)
					sb.AppendLine(s.Substring(pos, i - pos));
				else
				{
					sb.Append(s.Substring(pos, i - pos));
					sb.Append(desiredLineConvention);
				}
				pos = i + 1;
				if (pos < s.Length && s[pos] == '\n' && s[pos] != s[pos - 1])
					++pos;
				i = PosAfter(AllNewLineConventions, s, pos);
			}
			sb.Append(s.Substring(pos));
			return sb.ToString();
		}


		public static string[] SplitLines(string contents)
		{
			return contents.Split(AllNewLineConventions, StringSplitOptions.None);
		}


		public static int[] SplitToIntArray(string s, params char[] separator)
		{
			string[] delimITems;
			if (separator == null || separator.Length == 0)
				delimITems = s.Split('\n');
			else
				delimITems = s.Split(separator);
			int[] numbers = new int[delimITems.Length];
			for (int i = 0; i < numbers.Length; i++)
				numbers[i] = int.Parse(delimITems[i].Replace( "\r", ""));
			return numbers;
		}


		private static void AddToStringList(object stringList, string line)
		{
			((List<string>)stringList).Add(line);
		}


		private static void AddToStringDict(object stringList, string line)
		{
			int pos = line.IndexOf('=');
			// Lines without "=" are skipped. A duplicate key throws from Dictionary.Add.
			if (pos >= 0)
				((Dictionary<string, string>)stringList).Add(line.Substring(0, pos), line.Substring(pos + 1));
		}


		delegate void AddLineFunc(object collection, string line);
		private static void SplitToCollection(
			object collection, AddLineFunc addLineFunc, string s, params char[] separator)
		{
			char[] defaultSeparator = new char[] { '\n' };
			int pos;
			int lastPos = 0;
			if (separator == null || separator.Length == 0)
				pos = s.IndexOfAny(defaultSeparator);
			else
				pos = s.IndexOfAny(separator);

			while (pos >= 0)
			{
				// A "\r" just before "\n" is left out of the line; pos > lastPos keeps that "\r"
				// inside the current line.
				if (pos > lastPos && s[pos] == '\n' && s[pos - 1] == '\r')
					addLineFunc.Invoke(collection, s.Substring(lastPos, (pos - lastPos) - 1));
				else
					addLineFunc.Invoke(collection, s.Substring(lastPos, (pos - lastPos)));
				lastPos = pos + 1;
				if (separator == null || separator.Length == 0)
					pos = s.IndexOfAny(defaultSeparator, lastPos);
				else
					pos = s.IndexOfAny(separator, lastPos);
			}

			addLineFunc.Invoke(collection, s.Substring(lastPos));
		}


		public static List<string> SplitToStringList(string s, params char[] separator)
		{
			List<string> list = new List<string>();
			SplitToCollection(list, AddToStringList, s, separator);
			return list;
		}


		public static Dictionary<string, string> SplitToStringDictionary(string s, params char[] separator)
		{
			Dictionary<string, string> dict = new Dictionary<string, string>();
			SplitToCollection(dict, AddToStringDict, s, separator);
			return dict;
		}


		// This removes leading and trailing spaces from each 
		// string elements of s.
		public static void TrimStringList(
			List<string> s, bool trimBlankElementsAlso=true)
		{
			for (int i = s.Count - 1; i >= 0; i--)
			{
				s[i] = s[i].Trim();
				if (trimBlankElementsAlso && s[i].Length == 0)
					s.RemoveAt(i);
			}
		}


		// Returns true below when string s is null or contains
		// only white space (or no characters at all).  Note that
		// white space includes any character where char.IsWhiteSpace
		// is true including space, \n, \t, and many more.
		public static bool IsBlank(string s)
		{
			bool result = string.IsNullOrEmpty(s);
			if (!result)
			{
				string T = ExamineString(s);
				// Whitespace only gives "W", or "WS"/"SW" when separators such as spaces are
				// present.
				result = T == "W" || T == "WS" || T == "SW";
			}
			return result;
		}


		public static bool IsInArray(string s, string[] arr)
		{
			for (int i = 0; i < arr.Length; i++)
				if (s.Equals(arr[i]))
					return true;
			return false;
		}


		public static bool IsInArrayAsStr(
			string s, string arr, string delimiter = "\t", StringComparison sc = StringComparison.OrdinalIgnoreCase)
		{
			// A value that contains the delimiter can never match one whole element.
			if (s.Contains(delimiter))
				return false;
			if (s.Equals(arr, sc))
				return true;
			if (arr.StartsWith(s + delimiter, sc))
				return true;
			if (arr.EndsWith(delimiter + s, sc))
				return true;
			return arr.IndexOf(delimiter + s + delimiter, sc) >= 0;
		}


		// Returns the part of s between before and after or
		// an empty string ("") when before or after are not
		// found in s.
		public static string GetStringBetween(string s, string before, string after)
		{
			int pos = Pos(before, s);
			if (pos >= 0)
				return GetStringBetween(s, pos + before.Length, after);
			else
				return "";
		}


		public static string GetStringBetween(string s, int startingAtPos, string after)
		{
			int pos = PosAfter(after, s, startingAtPos);
			if (pos >= 0)
				return s.Substring(startingAtPos, pos - startingAtPos);
			else
				return "";
		}


		// Returns the first position of subStr in s, or -1 when subStr is not in s.
		public static int Pos(string subStr, string s)
		{
			return PosAfter(subStr, s, 0);
		}


		// Returns the first position of subStr in s starting at startingAt, or -1 when subStr is
		// not in s at/after startingAt.
		public static int PosAfter(string subStr, string s, int startingAt)
		{
			int result = -1;
			if (s != null && startingAt < s.Length && startingAt >= 0)
				result = s.IndexOf(subStr, startingAt, StringComparison.Ordinal);
			return result;
		}


		// Returns the lowest position of any of subStr in s starting at startingAt, or -1 if none of
		// the substrings are in s at/after s.  Note that subStr() can have mixed string lengths.
		public static int PosAfter(string[] subStrs, string s, int startingAt)
		{
			int result = -1;
			for (int i = 0; i < subStrs.Length; i++)
			{
				int pos = PosAfter(subStrs[i], s, startingAt);
				if ((pos < result || result == -1) && pos >= 0)
					result = pos;
			}
			return result;
		}


		public static string StrBefore(string str, int endingBefore)
		{
			if (endingBefore >= 1 && str != null)
				return str.Substring(0, endingBefore);
			else
				return "";
		}


		public static string StrBefore(string subStr, string str, int searchStartingAt)
		{
			return StrBefore(str, PosAfter(subStr, str, searchStartingAt));
		}


		public static string StrAfter(string str, int startingAt)
		{
			if (startingAt >= 0 && str != null)
				return str.Substring(startingAt);
			else
				return "";
		}


		public static string StrAfter(string subStr, string str, int startingAt = 0)
		{
			int subStrLen = subStr.Length;
			int pos = PosAfter(subStr, str, startingAt);
			if (pos >= 0)
				return StrAfter(str, pos + subStrLen);
			else
				return "";
		}


		public static int CountChar(string s, char c)
		{
			int numFound = 0;
			int pos = 0;
			
			if (s != null)
				while ((pos = s.IndexOf(c, pos)) != -1)
				{
					pos++;
					numFound++;
				}

			return numFound;
		}


		public static int CountSubStr(string s, string subStr, StringComparison stringComparisionMode = StringComparison.InvariantCulture)
		{
			int numFound = 0;
			int pos = 0;

			if (s != null && subStr != null && subStr.Length > 0)
				while ((pos = s.IndexOf(subStr, pos, stringComparisionMode)) != -1)
				{
					pos += subStr.Length;
					numFound++;
				}

			return numFound;
		}


		public static void Numerate(List<string> stringList)
		{
			for (int i = 0; i < stringList.Count; i++)
				stringList[i] = (i + 1).ToString() + ". " + stringList[i];
		}


		public static string Join(List<string> stringList, string delim = null)
		{
			if (stringList.Count == 0)
				return "";

			StringBuilder sb = new StringBuilder();
			sb.Append(stringList[0]);
			for (int i = 1; i < stringList.Count; i++)
			{
				if (delim == null)
					sb.AppendLine();
				else
					sb.Append(delim);
				sb.Append(stringList[i]);
			}

			return sb.ToString();
		}

		public static string Join(Dictionary<string, string> dict, string delim = null)
		{
			if (dict.Count == 0)
				return "";

			StringBuilder sb = new StringBuilder();
			bool firstElement = true;
			foreach (var elem in dict)
			{
				if (firstElement)
					firstElement = false;
				else
				{
					if (delim == null)
						sb.AppendLine();
					else
						sb.Append(delim);
				}
				sb.Append(elem.Key + "=" + elem.Value);
			}

			return sb.ToString();
		}


		public static string InsertNeededSpacesIntoTitleCaseName(string s)
		{
			bool lastWasLower = false;
			string newS = "";

			for (int i = 0; i < s.Length; i++)
			{
				if (lastWasLower && char.IsUpper(s[i]))
					newS += " ";

				newS += s[i];

				lastWasLower = char.IsLower(s[i]);
			}

			return newS;
		}


		private static readonly string[] NumberNames = {
													   "zero", "one", "two", "three", "four", "five", "six", "seven", "eight", "nine", "ten",
													   "eleven", "twelve", "thirteen", "fourteen", "fifteen", "sixteen", "seventeen", "eighteen",
													   "nineteen", "twenty"
												   };


		public static string IntToWord(int i)
		{
			if (i < 0 || i >= NumberNames.Length)
				return i.ToString();

			return NumberNames[i];
		}


		public static string PhraseToAcronym(string s)
		{
			Dictionary<string, string> specials = new Dictionary<string, string>();

			specials["number"] = "#";

			// Text that is already all upper case is returned as is. "number" maps to "#", and
			// short function words are skipped.
			if (s == s.ToUpper())
				return s;

			string[] parts = s.Split(' ');
			string name = "";
			for (int i = 0; i < parts.Length; i++)
			{
				if (specials.ContainsKey(parts[i].ToLower()))
				{
					name += specials[parts[i].ToLower()];
					parts[i] = "";
				} // if
				// Commas around the word make the list match whole words only.
				if (Pos("," + parts[i].ToLower() + ",", ",a,the,to,for,from,in,at,with,toward,of,") < 0 && 
					parts[i] != "" && char.IsLetter(parts[i][0]))
					name += StrBefore(parts[i], 1).ToUpper();
			} // for

			return name;
		}


		public static string TerminateSentence(string str)
		{
			string result = str;

			if (str.Length > 0 && ".!?".IndexOf(Right(str, 1), StringComparison.Ordinal) < 0)
				result += ".";

			return result;
		}


		public static string ReplaceFirst(string text, string search, string replace)
		{
			int pos = Pos(search, text);
			if (pos < 0)
				return text;
			return text.Substring(0, pos) + replace + text.Substring(pos + search.Length);
		}


		// Tries to look up s in a, a string array - returns a value >=0 when s is
		// in a, otherwise throws an exception.
		public static int LookupOrdStr(string s, string[] a)
		{
			int result = Array.IndexOf(a, s);
			if (result < 0)
				throw new Exception(
					string.Format("Unable to lookup ordinal string value: \"{0}\"", s));
			return result;
		}


		// Tries to look up s in a, a string array - returns a value >=0 when s is
		// in a, otherwise returns -1.
		public static int LookupOrdStrSafe(string s, string[] a)
		{
			for (int i = 0; i < a.Length; i++)
				if (s.Equals(a[i], StringComparison.OrdinalIgnoreCase))
					return i;
			return -1;
		}


		// Returns s without prefix at the front of s - when prefix is blank "Prefix" will
		// be removed from "PrefixTheRest" giving "TheRest", i.e. strip off prefixes that
		// are themselves made up of buildup identifier names.
		public static string StripPrefix(string s, string prefix)
		{
			string fullPrefix = prefix;

			// With a blank prefix, the first title-case word of s is removed.
			if (IsBlank(fullPrefix))
				fullPrefix = StrBefore(" ", InsertNeededSpacesIntoTitleCaseName(s), 0);

			if (s.StartsWith(fullPrefix))
				return s.Substring(fullPrefix.Length);
			else
				return s;
		}


		// Returns s without suffix at end of s.
		public static string StripSuffix(string s, string suffix)
		{
			if (s.EndsWith(suffix))
				return s.Substring(0, s.Length - suffix.Length);
			else
				return s;
		}


		delegate string StringFormatFunc(string s);

		private static string LowerCase(string s)
		{
			return s.ToLower();
		}


		// Applies FormatFunc to every word of s that isn't an acronym;
		// all other characters are left alone.
		private static string AnsiAdjustCaseNonAcronyms(string s, StringFormatFunc FormatFunc)
		{
			int upperCaseCount = 0;
			int wordBegPos = -1;
			string s2 = "";
			int i;

			// The loop runs to i == s.Length so the last word is flushed at the end of the string.
			for (i = 0; i <= s.Length; i++)
			{
				if (i < s.Length && (char.IsUpper(s[i]) || char.IsLower(s[i]) || s[i] == '-'))
				{
					if (wordBegPos < 0)
						wordBegPos = i;
					if (char.IsUpper(s[i]))
						upperCaseCount++;
					continue;
				}
				else if (wordBegPos >= 0)
				{
					// A word that is one letter other than "a" or "o" (either case) is treated as
					// an acronym and left as is; for a single "a" or "o", "more" stays true and
					// the word is formatted.
					bool twoCharAcronym = "bcdefghijklmnpqrstuvwxyz".IndexOf(s[wordBegPos].ToString(), StringComparison.OrdinalIgnoreCase) >= 0;
					bool more = i-wordBegPos>1 || !twoCharAcronym;
					// A word is formatted when it has no capitals, or only a capital first letter
					// and is not a lone-letter acronym; words with more than one capital are kept,
					// so "NASA" stays and "The" changes.
					if (upperCaseCount == 1 && char.IsUpper(s[wordBegPos]) && more || upperCaseCount == 0)
						s2 += FormatFunc(s.Substring(wordBegPos, i - wordBegPos));
					else
						s2 += s.Substring(wordBegPos, i - wordBegPos);
					upperCaseCount = 0;
					wordBegPos = -1;
				}


				if (i < s.Length)
					s2 += s[i];
			}

			return s2;
		}


		public static string AnsiLowerCaseNonAcronyms(string s)
		{
			return AnsiAdjustCaseNonAcronyms(s, LowerCase);
		}


		// This adjusts the case of s so that s is Title-cased - except for acronyms
		// left as is.
		public static string AnsiTitleCaseNonAcronyms(string s)
		{
			return AnsiAdjustCaseNonAcronyms(s, AnsiTitleCase);
		}

		public static string AnsiTitleCase(string s)
		{
			string newS = "";

			for (int i = 0; i < s.Length; i++)
				if (i == 0 || newS[i - 1] == ' ')
					newS += char.ToUpper(s[i]);
				else
					newS += s[i];

			return newS;

		}

		public static string DisguiseTabsAndLinefeeds(string s)
		{
			// Text with none of these characters is returned unchanged without building a new
			// string.
			if (Pos(".", s) < 0 && Pos(":", s) < 0 && Pos("\r", s) < 0 && Pos("\n", s) < 0 && Pos("\t", s) < 0)
				return s;

			StringBuilder sb = new StringBuilder();
			int repeatCount = 1;
			for (int i = 0; i < s.Length; i++)
			{
				// A tab becomes "::" and a line break "..."; a space is added on each side that is
				// not the start or end of the string, and the "\n" of a "\r\n" newline is dropped.
				// Dots and colons that are already there are padded so the encoding can be undone:
				// a third dot in a run and a second colon in a run each get one extra.
				if (s[i] == '\t')
					sb.Append((i > 0 ? " " : "") + "::" + (i + 1 < s.Length ? " " : ""));
				else if (s[i] == Environment.NewLine[0])
					sb.Append(( (i > 0 ? " " : "") + "..." + (i + 1 < s.Length ? " " : "") ));
				else if (s[i] != Environment.NewLine[Environment.NewLine.Length - 1])
				{
					sb.Append(s[i]);
					if (i > 0 && s[i] == s[i - 1])
					{
						repeatCount++;
						if (s[i]=='.' && repeatCount==3)
							sb.Append('.');
						else if (s[i] == ':' && repeatCount == 2)
							sb.Append(':');
					}
					else
						repeatCount = 1;
				}
			}
			return sb.ToString();
		}


		public static string UndisguiseTabsAndLinefeeds(string s)
		{
			if (Pos(".", s) < 0 && Pos(":", s) < 0)
				return s;

			StringBuilder sb = new StringBuilder();
			// Pads a token at the very start or end with a space so the spaced replacements below
			// also match it.
			if (s.StartsWith(":: ", StringComparison.Ordinal) || s.Equals("::", StringComparison.Ordinal) ||
				s.StartsWith("... ", StringComparison.Ordinal) || s.Equals("...", StringComparison.Ordinal))
				s =  " " + s;
			if (s.EndsWith(" ::", StringComparison.Ordinal) || s.EndsWith(" ...", StringComparison.Ordinal))
				s += " ";
			s = s.Replace(" :: ", "\t");
			s = s.Replace(" ... ", Environment.NewLine);

			// Takes out the padding that DisguiseTabsAndLinefeeds added by dropping the fourth dot
			// and the third colon of a run.
			int repeatCount = 1;
			for (int i = 0; i < s.Length; i++)
			{
				if (i > 0 && s[i] == s[i - 1])
				{
					repeatCount++;
					if ((s[i] == '.' && repeatCount == 4) || (s[i] == ':' && repeatCount == 3))
						continue;
				}
				else
					repeatCount = 1;
				sb.Append(s[i]);
			}

			return sb.ToString();
		}


		// The state machine constants used by RemoveParentheticalSubString().
		private enum SF
		{
			TrailingSpace, RightParen, LeftParen, LeadingSpace, Rest
		}

		// This returns S reduced by any parentheticalsubstrings in S.
		public static string RemoveParentheticalSubString(string S)
		{
			// Scans from the end through a small state machine: skip trailing spaces, find ")",
			// find the matching "(", then decide which spaces on either side to remove along with
			// the parenthetical. Only the last parenthetical in S is looked at.
			int parenBegPos = -1;
			int trailingBlankEndPos = -1;
			SF state = SF.TrailingSpace;
			int i;

			// Note:  the loop variable must be signed so that "i >= 0" can detect
			// when the loop has reached the beginning of S.
			// We go backwards to make examining trailing white space easier.
			for (i = S.Length - 1; i >= 0; i--)
				switch (state)
				{
					case SF.TrailingSpace:
						// Keep track of where trailing white space at end of S ended.
						trailingBlankEndPos = i;

						// States in this state machine:  SF.TrailingSpace, the state we're
						// in before looking at any characters.  Sometimes S will contain
						// trailing white space at the end (i.e. S = "AAA (BBB) " contains
						// a space after the right paren) - we need to detect and skip over
						// the trailing white space.

						// SF.RightParen, the state we're in when we've skipped any trailing
						// blank space found in state SF.TrailingSpace and haven't seen a
						// right paren ")" yet.

						// State SF.LeftParen, We've skipped any blank space after a right
						// paren, now we're looking for a left paren "(".

						// State SF.LeadingSpace means we've found a left paren and a right
						// paren and a matched pair of parens that constrain a substring
						// we need to remove from S in S's final result.

						// If a left paren is never found, we don't have to do anything,
						// S can be returned unchanged.

						// Once parens are identified, we have to further determine if
						// there's blank space on the left or right or both sides of the parens
						// that needs to be removed in addition to the parens and text between
						// the parens.

						// State SF.Rest means we've got a sub string identified that we need to
						// remove from S in the final result but don't need to mess with leading
						// or trailing white space.
						if (S[i] == ' ')
							state = SF.RightParen;
						else if (S[i] == ')')
							state = SF.LeftParen;
						break;
					case SF.RightParen:
						if (S[i] == ')')
							state = SF.LeftParen;
						else if (S[i] != ' ')
							state = SF.TrailingSpace;
						break;
					case SF.LeftParen:
						if (S[i] == '(')
						{
							state = SF.LeadingSpace;
							parenBegPos = i;
						}
						break;
					case SF.LeadingSpace:
						if (S[i] == ' ')
						{
							// When S ends in ")" with nothing after it, the spaces before "(" are
							// removed too, so "AAA (BBB)" becomes "AAA".
							if (trailingBlankEndPos == S.Length - 1)
								parenBegPos = i;
						}
						else
						{
							state = SF.Rest;
							// When one space is found both before "(" and after ")", only one of
							// the two is kept, so "AAA (BBB) CCC" becomes "AAA CCC".
							if (i == parenBegPos - 1 && S[trailingBlankEndPos] == ' ' && trailingBlankEndPos != S.Length - 1)
								trailingBlankEndPos--;
						}
						break;
				}

			// Only spaces were left before "(", so everything from the start of S up to the end of
			// the parenthetical is dropped.
			if (state == SF.LeadingSpace)
				parenBegPos = 0;

			if (parenBegPos < 0)
				return S;
			else
				return (StrBefore(S, parenBegPos) + StrAfter(S, trailingBlankEndPos + 1));
		}


		// Parses ifthen statements such as "{xx??abc::abc&def}" and either returns "abc"
		// when "xx" is in string list flags or returns "abc&def" when xx isn't in flags.
		// This routine works on nested ifthen statements and might not give you correct
		// results when the statements aren't syntactically valid.
		public static string ParseIfThens(string s, List<string> flags)
		{
			// Walks backwards so the rightmost innermost {flag??then::else} is found first; "}"
			// raises level and "{" lowers it, and only level-1 markers are recorded. A level-1
			// block is replaced only when "??" comes before "::"; any other level-1 block is left
			// in place. Replacing text before index i does not move anything at index i or lower,
			// so the backwards walk goes on correctly.
			int level = 0; // A one based nesting level
			int rightCurley = -1;
			int testFlagBegPos = -1;
			int colonsPos = -1;
			int i;

			// We iterate backwards to find the "innermost" nested if/thens and
			// replace them first so that the nesting stuff works out.
			for (i = s.Length - 1; i >= 0; i--)
				if (s[i] == '}')    // '}' starts an if/then by my count
				{
					level++;
					if (level == 1)   // if this is the "rightmost" if/then we've encountered
					{
						rightCurley = i;
						testFlagBegPos = -1;
						colonsPos = -1;
					}
				}
				else if (s[i] == '?' && level == 1 && s[i + 1] == '?')
					testFlagBegPos = i;
				else if (s[i] == ':' && level == 1 && s[i + 1] == ':')
					colonsPos = i;
				else if (s[i] == '{')   // '{' ends an if/then by my count - we're processing them backwards
				{
					if (level == 1 && testFlagBegPos >= 0 && colonsPos >= 0 && testFlagBegPos < colonsPos)
					{
						// For "{xx??abc::d}" with "{" at 0, "??" at 3, "::" at 8 and "}" at 11,
						// testFlag is "xx", result1 is "abc" and result2 is "d".
						string testFlag = s.Substring(i + 1, testFlagBegPos - i - 1);
						string result1 = s.Substring(testFlagBegPos + 2, colonsPos - testFlagBegPos - 2);
						string result2 = s.Substring(colonsPos + 2, rightCurley - colonsPos - 2);
						bool foundIt = false;
						foreach (string flag in flags)
							if (flag.Equals(testFlag, StringComparison.OrdinalIgnoreCase))
							{
								foundIt = true;
								break;
							}
						// The chosen branch is parsed again on its own, so any block nested inside
						// it is resolved with the same flags.
						if (foundIt)
							s = s.Substring(0, i) + ParseIfThens(result1, flags) + s.Substring(rightCurley + 1);
						else
							s = s.Substring(0, i) + ParseIfThens(result2, flags) + s.Substring(rightCurley + 1);
					}
					level--;
				}

			return s;
		}


		private class DateFuncs
		{
			public enum DatePart
			{
				Day, Month, Year
			}


			// Returns 'Y', 'M' or 'D' for the first date part in the current short date pattern.
			public static char GetDateOrder()
			{
				char order = 'M';
				string pattern = DateTimeFormatInfo.CurrentInfo.ShortDatePattern;
				for (int i = 0; i < pattern.Length; i++)
				{
					order = char.ToUpper(pattern[i]);
					if ("YMD".IndexOf(order) >= 0)
						break;
				}
				return order;
			}


			public static int PartToInt(string datePart, out bool isMonth, out bool isValid)
			{
				int result = 0;
				string[] monthNames = DateTimeFormatInfo.CurrentInfo.MonthNames;
				// Text that does not start with a digit is matched as a case-insensitive prefix of
				// a current-culture month name, and its month number is returned. Because an empty
				// prefix is not tried, "" is never valid.
				isValid = datePart != "" && char.IsDigit(datePart[0]) && int.TryParse(datePart, out result);
				isMonth = !isValid;
				if (isMonth && datePart != "")
				{
					datePart = datePart.ToUpper();
					for (int i = 0; i < monthNames.Length; i++)
						if (monthNames[i].ToUpper().StartsWith(datePart))
						{
							isValid = true;
							result = i + 1;
							break;
						}
				}
				return result;
			}


			public static int SimplePartToInt(string datePart)
			{
				bool isMonth, isValid;
				return PartToInt(datePart, out isMonth, out isValid);
			}


			public static bool ValidPart(string datePart)
			{
				bool isMonth, isValid;
				PartToInt(datePart, out isMonth, out isValid);
				return isValid;
			}


			public static bool IsMonth(string testStr)
			{
				int n = SimplePartToInt(testStr);
				return n >= 1 && n <= 12;
			}


			/// <summary>
			/// Any numeric part counts as a year; only month-name text is rejected.
			/// </summary>
			public static bool IsYear(string testStr)
			{
				bool isMonth, isValid;
				PartToInt(testStr, out isMonth, out isValid);
				return !isMonth;
			}


			public static bool IsDay(string testStr)
			{
				bool isMonth, isValid;
				int n = PartToInt(testStr, out isMonth, out isValid);
				return !isMonth && n >= 1 && n <= 31;
			}


			// Looks for a part of the given kind among the parts not yet taken and
			// stores its index in pos.
			public static void Find(ref int pos, DatePart datePart, string[] parts, int dayPos, int monthPos, int yearPos)
			{
				bool found = false;
				for (int i = 0; i < parts.Length; i++)
				{
					if (i != dayPos && i != monthPos && i != yearPos)
					{
						switch (datePart)
						{
							case DatePart.Day:
								found = IsDay(parts[i]);
								break;
							case DatePart.Month:
								if (IsMonth(parts[i]))
								{
									// The first month-range candidate is kept as a fallback. The
									// search goes on for one that cannot also be a day, which is
									// taken right away.
									if (pos == -1)
										monthPos = pos = i;
									if (!IsDay(parts[i]))
										found = true;
								}
								break;
							case DatePart.Year:
								found = IsYear(parts[i]);
								break;
						}
						if (found)
						{
							pos = i;
							return;
						}
					}
				}
			}
		}
	}
}
