/*
 * Tests StrLib's conversions from text to rows, lists, integers and dictionaries, the joins back
 * to text, and helpers that edit lists in place. NL holds Environment.NewLine because the joins
 * without a delimiter use it, so the expected strings match the running platform.
 */
using System;
using System.Collections.Generic;
using PelmeBex.Select.General;
using Xunit;

namespace Tests.StrLibTests
{
	// Job 2: split, join and list conversion.
	public class SplitJoinTests
	{
		private static readonly string NL = Environment.NewLine;

		[Fact]
		public void SplitTwiceThenJoinGivesRowsAndColumns()
		{
			// By default rows are split on CRLF and columns on tab.
			string[][] rows = StrLib.SplitTwice("a\tb\r\nc\td");
			Assert.Equal(new[] { "a", "b" }, rows[0]);
			Assert.Equal(new[] { "c", "d" }, rows[1]);
			Assert.Equal("a+b", StrLib.Join(new List<string>(rows[0]), "+"));
		}

		[Fact]
		public void SplitTwiceWithDelimitersUsesTopThenSubLevel()
		{
			// ';' separates rows and '=' separates columns, so rows can have different lengths.
			string[][] rows = StrLib.SplitTwice("a=1;b=2=3", ';', '=');
			Assert.Equal(new[] { "a", "1" }, rows[0]);
			Assert.Equal(new[] { "b", "2", "3" }, rows[1]);
		}

		[Fact]
		public void SplitLinesTakesCrLfAsOneBreakAndLoneCrOrLfAsBreaks()
		{
			// The two LFs in a row give an empty line between "c" and "d".
			Assert.Equal(new[] { "a", "b", "c", "", "d" }, StrLib.SplitLines("a\r\nb\rc\n\nd"));
		}

		[Fact]
		public void SplitToIntArraySplitsOnLfByDefaultAndDropsCr()
		{
			// The default splits on LF and drops CR, so "1\r\n2" still parses; a piece that is not
			// a number throws FormatException.
			Assert.Equal(new[] { 1, 2, 3 }, StrLib.SplitToIntArray("1\r\n2\n3"));
			Assert.Equal(new[] { 4, -5 }, StrLib.SplitToIntArray("4;-5", ';'));
			Assert.Throws<FormatException>(() => StrLib.SplitToIntArray("1,x", ','));
		}

		[Fact]
		public void SplitToStringListCutsCrBeforeLfAndKeepsEmptyPieces()
		{
			// The single-argument form removes only a CR directly before an LF, so "b\rc" stays
			// whole, and a trailing LF adds an empty last item; with both '\r' and '\n' as
			// separators, a CRLF yields an empty piece; empty input gives one empty item.
			Assert.Equal(new List<string> { "a", "b\rc", "" }, StrLib.SplitToStringList("a\r\nb\rc\n"));
			Assert.Equal(new List<string> { "a", "b", "c" }, StrLib.SplitToStringList("a,b;c", ',', ';'));
			Assert.Equal(new List<string> { "a", "", "b" }, StrLib.SplitToStringList("a\r\nb", '\r', '\n'));
			Assert.Equal(new List<string> { "" }, StrLib.SplitToStringList(""));
		}

		[Fact]
		public void SplitToStringDictionarySplitsAtFirstEqualsAndSkipsOtherLines()
		{
			// Each line is split at its first "=", lines without one are skipped, and a repeated
			// key throws ArgumentException.
			Dictionary<string, string> d = StrLib.SplitToStringDictionary("a=1\r\nb=2=3\nnoeq");
			Assert.Equal(2, d.Count);
			Assert.Equal("1", d["a"]);
			Assert.Equal("2=3", d["b"]);
			Assert.Throws<ArgumentException>(() => StrLib.SplitToStringDictionary("a=1;a=2", ';'));
		}

		[Fact]
		public void JoinUsesNewLineWhenNoDelimiterAndGivesEmptyForNoItems()
		{
			// No items give ""; dictionaries are written as key=value pairs in enumeration order.
			Assert.Equal("a" + NL + "b", StrLib.Join(new List<string> { "a", "b" }));
			Assert.Equal("", StrLib.Join(new List<string>(), ","));
			var d = new Dictionary<string, string> { { "a", "1" }, { "b", "2" } };
			Assert.Equal("a=1;b=2", StrLib.Join(d, ";"));
			Assert.Equal("a=1" + NL + "b=2", StrLib.Join(d));
			Assert.Equal("", StrLib.Join(new Dictionary<string, string>()));
		}

		[Fact]
		public void ListToBulletedStringPrefixesEveryItem()
		{
			// Each item gets a "- " prefix and the lines are joined with NewLine.
			Assert.Equal("- a" + NL + "- b", StrLib.ListToBulletedString(new[] { "a", "b" }));
			Assert.Equal("", StrLib.ListToBulletedString(new string[0]));
		}

		[Fact]
		public void NormalizeLineBreaksTurnsEachBreakIntoTheWantedOne()
		{
			// Each CRLF, LF or lone CR becomes one "|", so "\n\n" gives two.
			Assert.Equal("a|b|c|d||e", StrLib.NormalizeLineBreaks("a\r\nb\nc\rd\n\ne", "|"));
			Assert.Equal("a" + NL + "b", StrLib.NormalizeLineBreaks("a\r\nb"));
			Assert.Equal("ab", StrLib.NormalizeLineBreaks("ab", "|"));
		}

		[Fact]
		public void TrimStringListTrimsAndOptionallyDropsBlankItems()
		{
			// The list is changed in place; by default items that are blank after trimming are
			// removed, while false keeps them as "".
			var list = new List<string> { " a ", "  ", "b", "" };
			StrLib.TrimStringList(list);
			Assert.Equal(new List<string> { "a", "b" }, list);
			list = new List<string> { " a ", "  " };
			StrLib.TrimStringList(list, false);
			Assert.Equal(new List<string> { "a", "" }, list);
		}

		[Fact]
		public void NumerateNumbersItemsFromOne()
		{
			var list = new List<string> { "x", "y" };
			// Items are renumbered in place from 1 as "n. item".
			StrLib.Numerate(list);
			Assert.Equal(new List<string> { "1. x", "2. y" }, list);
		}
	}
}
