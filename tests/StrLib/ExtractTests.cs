/*
 * Tests StrLib's methods for finding positions and cutting substrings out of text. Each test calls
 * a static StrLib method on small literal strings and asserts the exact result. The tests pin down
 * the edge cases as well: a missing marker, a search with no match, or an out-of-range position
 * gives an empty string or -1 rather than an exception. No state is shared, so the tests can run
 * in any order.
 */
using PelmeBex.Select.General;
using Xunit;

namespace Tests.StrLibTests
{
	// Job 3: find and extract substrings.
	public class ExtractTests
	{
		[Fact]
		public void GetStringBetweenTakesTextBetweenMarkers()
		{
			Assert.Equal("Coil", StrLib.GetStringBetween("name=[Coil] size=[2]", "[", "]"));
		}

		[Fact]
		public void DivideStrIntSplitsTrailingNumber()
		{
			string beg;
			int num;
			// The trailing digit run becomes the number and the text before it is kept as it is,
			// including the space, so "Octave 12" gives "Octave " and 12; text with no digits
			// comes back whole with 0.
			StrLib.DivideStrInt("Octave 12", out beg, out num);
			Assert.Equal("Octave ", beg);
			Assert.Equal(12, num);
			StrLib.DivideStrInt("Octave", out beg, out num);
			Assert.Equal("Octave", beg);
			Assert.Equal(0, num);
			// "99999999999" is larger than int.MaxValue (2147483647), yet the digits are still cut
			// from beg while num is expected to stay 0.
			StrLib.DivideStrInt("Id99999999999", out beg, out num);
			Assert.Equal("Id", beg);
			Assert.Equal(0, num);
		}

		[Fact]
		public void PosAndPosAfterReturnMinusOneOutsideTheString()
		{
			// Positions are zero-based: the first "b" in "abcb" is at 1, and searching from 2
			// finds the second one at 3.
			Assert.Equal(1, StrLib.Pos("b", "abcb"));
			Assert.Equal(3, StrLib.PosAfter("b", "abcb", 2));
			// A start equal to the length (4), a negative start and a null string are all expected
			// to give -1, not to throw.
			Assert.Equal(-1, StrLib.PosAfter("b", "abcb", 4));
			Assert.Equal(-1, StrLib.PosAfter("b", "abcb", -1));
			Assert.Equal(-1, StrLib.PosAfter("b", null, 0));
			Assert.Equal(-1, StrLib.Pos("x", "abcb"));
		}

		[Fact]
		public void PosAfterWithSeveralSubStringsReturnsLowestMatch()
		{
			// Among the candidates, the lowest match at or after the start wins: from 0, "ab" at 0
			// beats "c" at 2; from 1, "ab" lies before the start, so "c" at 2 is returned.
			Assert.Equal(0, StrLib.PosAfter(new[] { "c", "x", "ab" }, "abc", 0));
			Assert.Equal(2, StrLib.PosAfter(new[] { "c", "x", "ab" }, "abc", 1));
			Assert.Equal(-1, StrLib.PosAfter(new[] { "x", "y" }, "abc", 0));
		}

		[Fact]
		public void StrBeforeAndStrAfterCutAtPositionOrSubString()
		{
			// The position form keeps the characters before the index, so 0 gives "".
			Assert.Equal("ab", StrLib.StrBefore("abc", 2));
			Assert.Equal("", StrLib.StrBefore("abc", 0));
			// Searching from 3 skips the first "c" at 2 and stops at the "c" at 5, leaving
			// "abcab"; with no match the result is "".
			Assert.Equal("abcab", StrLib.StrBefore("c", "abcabc", 3));
			Assert.Equal("", StrLib.StrBefore("x", "abc", 0));
			// The position form keeps the character at the index ("abc", 1 gives "bc"); the
			// substring form cuts after the first match found from the start index, so starting at
			// 2 in "a=b=c" uses the "=" at 3 and gives "c".
			Assert.Equal("bc", StrLib.StrAfter("abc", 1));
			Assert.Equal("", StrLib.StrAfter("abc", -1));
			Assert.Equal("b=c", StrLib.StrAfter("=", "a=b=c"));
			Assert.Equal("c", StrLib.StrAfter("=", "a=b=c", 2));
			Assert.Equal("", StrLib.StrAfter("x", "a=b=c"));
		}

		[Fact]
		public void GetStringBetweenGivesEmptyWhenAMarkerIsMissing()
		{
			Assert.Equal("", StrLib.GetStringBetween("a [b", "[", "]"));
			Assert.Equal("", StrLib.GetStringBetween("a b]", "[", "]"));
			// The integer overload reads from index 1 up to the ";" at 3, giving "bc".
			Assert.Equal("bc", StrLib.GetStringBetween("abc;d", 1, ";"));
		}

		[Fact]
		public void GetSubstringAfterTokenUsesLastToken()
		{
			// The cut is made after the last ".", not the first; text without the token gives "".
			Assert.Equal("c", StrLib.GetSubstringAfterToken("a.b.c", "."));
			Assert.Equal("", StrLib.GetSubstringAfterToken("abc", "."));
		}

		[Fact]
		public void LeftAndRightReturnWholeStringWhenCountIsLonger()
		{
			// A count longer than the string returns the whole string rather than throwing.
			Assert.Equal("ab", StrLib.Left("abc", 2));
			Assert.Equal("abc", StrLib.Left("abc", 5));
			Assert.Equal("bc", StrLib.Right("abc", 2));
			Assert.Equal("abc", StrLib.Right("abc", 5));
		}

		/// <summary>
		/// An empty or blank prefix removes the first title-case word, so "PrefixTheRest" becomes
		/// "TheRest", while "Prefix" alone has no second capital and stays as it is; a prefix that
		/// is not at the start changes nothing.
		/// </summary>
		[Theory]
		[InlineData("PrefixTheRest", "Prefix", "TheRest")]
		[InlineData("PrefixTheRest", "", "TheRest")]
		[InlineData("PrefixTheRest", " ", "TheRest")]
		[InlineData("Prefix", "", "Prefix")]
		[InlineData("TheRest", "Prefix", "TheRest")]
		public void StripPrefixRemovesGivenOrFirstTitleCaseWord(string s, string prefix, string expected)
		{
			Assert.Equal(expected, StrLib.StripPrefix(s, prefix));
		}

		[Fact]
		public void StripSuffixAndReplaceFirstChangeOnlyWhatMatches()
		{
			// Only an exact trailing match is removed, and ReplaceFirst replaces only the first
			// "-" of "a-b-c".
			Assert.Equal("Coil", StrLib.StripSuffix("CoilSize", "Size"));
			Assert.Equal("Coil", StrLib.StripSuffix("Coil", "Size"));
			Assert.Equal("a+b-c", StrLib.ReplaceFirst("a-b-c", "-", "+"));
			Assert.Equal("abc", StrLib.ReplaceFirst("abc", "-", "+"));
		}

		[Fact]
		public void RemoveLastOccurenceOfCharRemovesOnlyTheLastOne()
		{
			// Only the last "x" goes, whether it is in the middle or at the end; a string without
			// "x" is returned unchanged.
			Assert.Equal("axbc", StrLib.RemoveLastOccurenceOfChar('x', "axbxc"));
			Assert.Equal("ab", StrLib.RemoveLastOccurenceOfChar('x', "abx"));
			Assert.Equal("abc", StrLib.RemoveLastOccurenceOfChar('x', "abc"));
		}

		/// <summary>
		/// The last parenthesised group is removed together with one neighbouring space, so "AAA
		/// (B) (C)" keeps "(B)", a trailing space disappears too, and an unclosed "(" leaves the
		/// text untouched.
		/// </summary>
		[Theory]
		[InlineData("AAA (BBB) CCC", "AAA CCC")]
		[InlineData("AAA(BBB) CCC", "AAA CCC")]
		[InlineData("AAA (BBB)", "AAA")]
		[InlineData("AAA (BBB) ", "AAA")]
		[InlineData("(BBB) CCC", "CCC")]
		[InlineData("AAA (B) (C)", "AAA (B)")]
		[InlineData("AAA (BBB", "AAA (BBB")]
		public void RemoveParentheticalSubStringDropsLastParenthesesAndOneSpace(string s, string expected)
		{
			Assert.Equal(expected, StrLib.RemoveParentheticalSubString(s));
		}
	}
}
