/*
 * Tests StrLib's lenient parsers (dates, yes/no booleans, integers and a leading number) and its
 * mixed text-and-number comparison. Date tests go through InvariantDate, which switches the
 * thread's CurrentCulture to the invariant culture, parses, formats the result as yyyy-MM-dd, and
 * restores the old culture in a finally block.
 */
using System;
using System.Globalization;
using System.Threading;
using PelmeBex.Select.General;
using Xunit;

namespace Tests.StrLibTests
{
	// Job 5: lenient parsing. Dates are read under the invariant culture (month first, English names).
	public class ParseTests
	{
		private static string InvariantDate(string s)
		{
			CultureInfo old = Thread.CurrentThread.CurrentCulture;
			// The culture change applies to the whole thread, so it is undone even if parsing
			// throws, leaving other tests on the thread unaffected.
			Thread.CurrentThread.CurrentCulture = CultureInfo.InvariantCulture;
			try
			{
				return StrLib.ForgivingStrToDate(s).ToString("yyyy-MM-dd", CultureInfo.InvariantCulture);
			}
			finally
			{
				Thread.CurrentThread.CurrentCulture = old;
			}
		}

		[Fact]
		public void ForgivingStrToDateReadsDateAmongNoise()
		{
			Assert.Equal("2024-03-15", InvariantDate("2024 xyz mar 15"));
		}

		/// <summary>
		/// With the invariant culture, "12 2" reads month first as 2 December; 13 cannot be a
		/// month, so "13 5" becomes 13 May; day 31 in February 2023 is clamped to 28; a missing day
		/// becomes 1; the two-digit year 07 becomes 2007; and text with no date gives
		/// DateTime.MinValue.
		/// </summary>
		[Theory]
		[InlineData("2024-03-15", "2024-03-15")]
		[InlineData("12 2 2020 q", "2020-12-02")]
		[InlineData("13 5 2020 q", "2020-05-13")]
		[InlineData("31 feb 2023 zz", "2023-02-28")]
		[InlineData("feb 2023 q", "2023-02-01")]
		[InlineData("mar 15 07 q", "2007-03-15")]
		[InlineData("zzz", "0001-01-01")]
		public void ForgivingStrToDateOrdersClampsAndDefaultsParts(string s, string expected)
		{
			Assert.Equal(expected, InvariantDate(s));
		}

		[Theory]
		[InlineData(" yes", true)]
		[InlineData("On", true)]
		[InlineData("off", false)]
		[InlineData("  ", false)]
		[InlineData(null, false)]
		public void ForgivingStrToBoolReadsLooseYesNo(string s, bool expected)
		{
			Assert.Equal(expected, StrLib.ForgivingStrToBool(s));
		}

		[Fact]
		public void TryParseDateTimeFailsOnBlankOrBadText()
		{
			DateTime d;
			Assert.True(StrLib.TryParseDateTime("2024-03-15", out d));
			Assert.Equal(new DateTime(2024, 3, 15), d);
			// On failure the out value is reset to DateTime.MinValue, or to 0 for TryParseInt.
			Assert.False(StrLib.TryParseDateTime(" ", out d));
			Assert.Equal(DateTime.MinValue, d);
			Assert.False(StrLib.TryParseDateTime("not a date", out d));
			Assert.Equal(DateTime.MinValue, d);
		}

		[Fact]
		public void TryParseIntGivesZeroOnFailure()
		{
			int n;
			Assert.True(StrLib.TryParseInt("42", out n));
			Assert.Equal(42, n);
			Assert.False(StrLib.TryParseInt("4x", out n));
			Assert.Equal(0, n);
		}

		[Theory]
		[InlineData("12.abc", 12)]
		[InlineData("12", -1)]
		[InlineData("x.5", -1)]
		public void ParseLeadingNumberReadsIntegerBeforeFirstPeriod(string s, int expected)
		{
			Assert.Equal(expected, StrLib.ParseLeadingNumber(s));
		}

		[Theory]
		[InlineData("Abc2", "Abc10", -1)]
		[InlineData("abc", "ABC", 0)]
		[InlineData("10", "9", 1)]
		[InlineData("a10b", "a10c", -1)]
		public void CompareStrNumMixComparesDigitRunsAsNumbers(string a, string b, int sign)
		{
			Assert.Equal(sign, Math.Sign(StrLib.CompareStrNumMix(a, b)));
		}
	}
}
