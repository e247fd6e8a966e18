/*
 * Checks StrLib's naming and case helpers (acronyms, identifiers, capitalisation, sentence
 * endings, number words, repetition and trailing zeros) against worked examples.
 */
using System.Globalization;
using PelmeBex.Select.General;
using Xunit;

namespace Tests.StrLibTests
{
	// Job 4: case and presentation.
	public class CaseTests
	{
		[Fact]
		public void PhraseToAcronymAndFormatAsIdentifierBuildNames()
		{
			// Each word contributes its first letter in upper case: heat, transfer, coefficient →
			// HTC.
			Assert.Equal("HTC", StrLib.PhraseToAcronym("heat transfer coefficient"));
			Assert.Equal("MyVarName", StrLib.FormatAsIdentifier("my var-name"));
		}

		/// <summary>
		/// "number" becomes "#" and "of" is dropped, so "number of heat transfer" gives #HT. In "a
		/// 1x at the Thing", "a", "1x", "at" and "the" all drop out, leaving T. An all-capital word
		/// such as ABC is kept whole.
		/// </summary>
		[Theory]
		[InlineData("number of heat transfer", "#HT")]
		[InlineData("ABC", "ABC")]
		[InlineData("a 1x at the Thing", "T")]
		public void PhraseToAcronymMapsNumberAndSkipsSmallWords(string s, string expected)
		{
			Assert.Equal(expected, StrLib.PhraseToAcronym(s));
		}

		[Fact]
		public void FormatAsIdentifierDropsLeadingNonLettersAndKeepsUnderscores()
		{
			// The leading "9 " is dropped, "VAR" becomes "Var", the hyphen goes, and the
			// underscore stays before "X2".
			Assert.Equal("MyVarName_X2", StrLib.FormatAsIdentifier("9 my VAR-name_x2"));
		}

		[Fact]
		public void FirstCharToUpperChangesOnlyALeadingLowerLetter()
		{
			Assert.Equal("Abc", StrLib.FirstCharToUpper("abc"));
			Assert.Equal("1bc", StrLib.FirstCharToUpper("1bc"));
			// Null gives an empty string rather than an exception.
			Assert.Equal("", StrLib.FirstCharToUpper(null));
		}

		/// <summary>
		/// Words with one leading capital are lowered. Words with more capitals, such as NASA and
		/// A-Team, are kept, and the leading space survives.
		/// </summary>
		[Theory]
		[InlineData("The NASA Rocket A-Team x", "the NASA rocket A-Team x")]
		[InlineData(" Hello", " hello")]
		public void LowerCaseNonAcronymsLowersWordsWithOneLeadingCapital(string s, string expected)
		{
			Assert.Equal(expected, StrLib.LowerCaseNonAcronyms(s));
		}

		[Fact]
		public void AnsiCaseNonAcronymsKeepAcronymsAndLoneCapitalsOtherThanAAndO()
		{
			// Lone capitals are kept except A and O, which are lowered; mixed-case iPhone is kept.
			Assert.Equal("the NASA rocket a B o x iPhone", StrLib.AnsiLowerCaseNonAcronyms("The NASA Rocket A B O x iPhone"));
			Assert.Equal("The NASA Rocket B iPhone", StrLib.AnsiTitleCaseNonAcronyms("the NASA rocket b iPhone"));
			Assert.Equal("", StrLib.AnsiLowerCaseNonAcronyms(""));
		}

		[Fact]
		public void AnsiTitleCaseUpperCasesFirstLetterOfEachWord()
		{
			Assert.Equal("Hello Big  WORLD", StrLib.AnsiTitleCase("hello big  WORLD"));
		}

		[Fact]
		public void InsertNeededSpacesIntoTitleCaseNameSplitsAfterLowerCase()
		{
			// A space goes in only where a capital follows a lower-case letter, so ABC stays
			// together.
			Assert.Equal("Coil Size ABC", StrLib.InsertNeededSpacesIntoTitleCaseName("CoilSizeABC"));
		}

		[Theory]
		[InlineData("Done", "Done.")]
		[InlineData("Done?", "Done?")]
		[InlineData("", "")]
		public void TerminateSentenceAddsPeriodUnlessEndPunctuated(string s, string expected)
		{
			Assert.Equal(expected, StrLib.TerminateSentence(s));
		}

		[Theory]
		[InlineData(20, "twenty")]
		[InlineData(21, "21")]
		[InlineData(-1, "-1")]
		public void IntToWordSpellsZeroToTwenty(int i, string expected)
		{
			Assert.Equal(expected, StrLib.IntToWord(i));
		}

		[Fact]
		public void RepeatDuplicatesCountTimes()
		{
			Assert.Equal("HiHiHi", StrLib.Repeat("Hi", 3));
			Assert.Equal("", StrLib.Repeat("Hi", 0));
		}

		[Theory]
		[InlineData("1.500", "1.5")]
		[InlineData("10.00", "10")]
		[InlineData("100", "100")]
		public void DropTrailingZerosRemovesOnlyFractionalZeros(string s, string expected)
		{
			// The current culture's decimal separator is used, so the test passes under any
			// culture.
			string dec = NumberFormatInfo.CurrentInfo.NumberDecimalSeparator;
			Assert.Equal(expected.Replace(".", dec), StrLib.DropTrailingZeros(s.Replace(".", dec)));
		}
	}
}
