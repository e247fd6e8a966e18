/*
 * Checks StrLib's round trip between text with tabs and line breaks and its disguised one-line
 * form, and the {flag??then::else} template choice.
 */
using System;
using System.Collections.Generic;
using PelmeBex.Select.General;
using Xunit;

namespace Tests.StrLibTests
{
	// Job 6: escaping and templating.
	public class EscapeTemplateTests
	{
		private static readonly string NL = Environment.NewLine;

		[Fact]
		public void DisguiseHidesTabsAndLineBreaksAndUndisguiseRestoresThem()
		{
			string s = "Name\tValue" + NL + "x";
			string disguised = StrLib.DisguiseTabsAndLinefeeds(s);
			// A tab becomes " :: " and a line break becomes " ... ".
			Assert.Equal("Name :: Value ... x", disguised);
			Assert.Equal(s, StrLib.UndisguiseTabsAndLinefeeds(disguised));
		}

		/// <summary>
		/// A tab at an end gets padding only on its inner side. Existing runs of dots or colons
		/// gain one character, so undisguising can tell them from the codes.
		/// </summary>
		[Theory]
		[InlineData("\tx", ":: x")]
		[InlineData("x\t", "x ::")]
		[InlineData("a...b", "a....b")]
		[InlineData("a::b", "a:::b")]
		[InlineData("plain", "plain")]
		public void DisguisePadsEndsAndExistingDotsAndColons(string s, string expected)
		{
			Assert.Equal(expected, StrLib.DisguiseTabsAndLinefeeds(s));
			Assert.Equal(s, StrLib.UndisguiseTabsAndLinefeeds(expected));
		}

		[Theory]
		[InlineData("a ... b")]
		[InlineData("a.\t\tb:")]
		[InlineData("x{0}{0}y")]
		[InlineData("{0}.. ::")]
		public void DisguiseRoundTripsTextThatLooksLikeItsOwnCodes(string pattern)
		{
			string s = string.Format(pattern, NL);
			Assert.Equal(s, StrLib.UndisguiseTabsAndLinefeeds(StrLib.DisguiseTabsAndLinefeeds(s)));
		}

		/// <summary>
		/// A flag in the list picks the then-branch and any other picks the else-branch, ignoring
		/// case and working inside nested braces. Text not in the form {flag??then::else} is left
		/// as it is.
		/// </summary>
		[Theory]
		[InlineData("x{a??A::B}y{b??C::D}z", "xAyDz")]
		[InlineData("{a??{b??AB::A}::N}", "A")]
		[InlineData("{b??Y::{A??a::n}}", "a")]
		[InlineData("{a::b??c}", "{a::b??c}")]
		[InlineData("{plain}", "{plain}")]
		public void ParseIfThensPicksBranchByFlagIgnoringCase(string s, string expected)
		{
			Assert.Equal(expected, StrLib.ParseIfThens(s, new List<string> { "a" }));
		}
	}
}
