/*
 * Tests StrLib's predicates that classify characters, plus its counting, lookup and suffix
 * helpers. The ContainsFlags helper joins one letter for each Contains predicate that is true, in
 * a fixed order, so a single expected string checks ten predicates at once. The remaining tests
 * assert booleans, counts or indexes for chosen edge inputs: null, empty, case differences and
 * delimiters inside the search text.
 */
using System;
using PelmeBex.Select.General;
using Xunit;

namespace Tests.StrLibTests
{
	// Job 1: classify and inspect text.
	public class InspectTests
	{
		[Fact]
		public void ExamineStringListsEachClassOnceInOrderFound()
		{
			// Each class is reported once, in the order it first appears: "a" adds E and L, "B"
			// adds only U, the space adds S and W, "_" has its own letter, and the tab adds
			// nothing because W is already listed.
			Assert.Equal("ELUDSW_PYNX", StrLib.ExamineString("aB1 _.+\t\u00e9\u0001"));
			Assert.Equal("", StrLib.ExamineString(""));
		}

		/// <summary>
		/// The order is D E L N P S W U Y *, where * means ContainsLetter; a letter is absent when
		/// its predicate is false.
		/// </summary>
		private static string ContainsFlags(string s)
		{
			return (StrLib.ContainsDigit(s) ? "D" : "") + (StrLib.ContainsEnglishLetter(s) ? "E" : "") +
				(StrLib.ContainsLower(s) ? "L" : "") + (StrLib.ContainsNonEnglishLetter(s) ? "N" : "") +
				(StrLib.ContainsPunctuation(s) ? "P" : "") + (StrLib.ContainsSeparator(s) ? "S" : "") +
				(StrLib.ContainsWhiteSpace(s) ? "W" : "") + (StrLib.ContainsUpper(s) ? "U" : "") +
				(StrLib.ContainsSymbol(s) ? "Y" : "") + (StrLib.ContainsLetter(s) ? "*" : "");
		}

		[Theory]
		[InlineData("a", "EL*")]
		[InlineData("\u00c91", "DNU*")]
		[InlineData(" .+", "PSWY")]
		[InlineData("\t", "W")]
		public void ContainsFunctionsEachReportTheirOwnClass(string s, string flags)
		{
			Assert.Equal(flags, ContainsFlags(s));
		}

		[Theory]
		[InlineData("abc123", true)]
		[InlineData("a_1", false)]
		[InlineData("", false)]
		public void IsAlphaNumAcceptsOnlyLettersAndDigits(string s, bool expected)
		{
			Assert.Equal(expected, StrLib.IsAlphaNum(s));
		}

		[Theory]
		[InlineData("_my_Var2", true)]
		[InlineData("1abc", false)]
		[InlineData("a-b", false)]
		[InlineData("", false)]
		public void IsIdentifierNeedsLetterOrUnderscoreFirstAndWordCharsAfter(string s, bool expected)
		{
			Assert.Equal(expected, StrLib.IsIdentifier(s));
		}

		[Theory]
		[InlineData(null, true)]
		[InlineData("\t\r\n", true)]
		[InlineData(" \t", true)]
		[InlineData("\t ", true)]
		[InlineData(" a", false)]
		public void IsBlankIsTrueOnlyForNullEmptyOrWhiteSpace(string s, bool expected)
		{
			Assert.Equal(expected, StrLib.IsBlank(s));
		}

		[Fact]
		public void CountCharAndCountSubStrCountNonOverlappingMatches()
		{
			Assert.Equal(3, StrLib.CountChar("a,b,,c", ','));
			Assert.Equal(0, StrLib.CountChar(null, ','));
			// Matches do not overlap, so "aa" occurs in "aaaa" 2 times rather than 3; the default
			// comparison is case-sensitive, and an empty search string gives 0.
			Assert.Equal(2, StrLib.CountSubStr("aaaa", "aa"));
			Assert.Equal(1, StrLib.CountSubStr("AaA", "a"));
			Assert.Equal(3, StrLib.CountSubStr("AaA", "a", StringComparison.OrdinalIgnoreCase));
			Assert.Equal(0, StrLib.CountSubStr(null, "a"));
			Assert.Equal(0, StrLib.CountSubStr("abc", ""));
		}

		[Fact]
		public void LookupOrdStrIsExactAndThrowsWhileSafeFormIgnoresCase()
		{
			string[] names = { "low", "mid", "high" };
			Assert.Equal(1, StrLib.LookupOrdStr("mid", names));
			// Assert.Throws requires exactly System.Exception here; the safe form ignores case and
			// returns -1 instead of throwing.
			Assert.Throws<Exception>(() => StrLib.LookupOrdStr("MID", names));
			Assert.Equal(1, StrLib.LookupOrdStrSafe("MID", names));
			Assert.Equal(-1, StrLib.LookupOrdStrSafe("none", names));
		}

		/// <summary>
		/// The array is a tab-separated string; a match must be a whole element, compared without
		/// case, so "x" does not match "xb" and a search text that itself contains a tab never
		/// matches.
		/// </summary>
		[Theory]
		[InlineData("b", "a\tb\tc", true)]
		[InlineData("A", "a\tb", true)]
		[InlineData("c", "a\tb\tc", true)]
		[InlineData("b", "b", true)]
		[InlineData("a\tb", "a\tb", false)]
		[InlineData("x", "a\txb", false)]
		public void IsInArrayAsStrMatchesWholeElementsOnly(string s, string arr, bool expected)
		{
			Assert.Equal(expected, StrLib.IsInArrayAsStr(s, arr));
		}

		[Fact]
		public void IsInArrayIsCaseSensitive()
		{
			Assert.True(StrLib.IsInArray("b", new[] { "a", "b" }));
			Assert.False(StrLib.IsInArray("B", new[] { "a", "b" }));
		}

		[Fact]
		public void EndsWithIsExactAndTextEndsWithIgnoresCase()
		{
			Assert.True(StrLib.EndsWith("CoilSize", "Size"));
			Assert.False(StrLib.EndsWith("CoilSize", "SIZE"));
			// A suffix longer than the text gives false.
			Assert.False(StrLib.EndsWith("Size", "CoilSize"));
			Assert.True(StrLib.TextEndsWith("CoilSIZE", "size"));
		}
	}
}
