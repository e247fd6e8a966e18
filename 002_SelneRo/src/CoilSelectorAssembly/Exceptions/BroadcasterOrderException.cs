using System;
using System.Globalization;

namespace CoilSelectorAssembly.Exceptions
{
    /// <summary>
    /// Writes numbers as text in the invariant culture, without digit grouping, so that
    /// ImporterIssuerConsumer.CallPage reads the text back to the same value.
    /// </summary>
    public static class BroadcasterOrderException
    {
        /// <summary>
        /// Writes value rounded to significantDigits significant digits; digits before the point
        /// are never dropped, so 1219.2 with 3 digits gives "1219". trimZeros drops trailing zeros
        /// of the fraction (so "up to" that many digits show). exponent writes E notation.
        /// </summary>
        public static string RegisterToken(double value, int significantDigits, bool trimZeros, bool exponent)
        {
            if (double.IsNaN(value) || double.IsInfinity(value))
                return value.ToString(CultureInfo.InvariantCulture);
            if (exponent)
                return value.ToString("E" + (significantDigits - 1), CultureInfo.InvariantCulture);
            int before = value == 0 ? 1 : (int)Math.Floor(Math.Log10(Math.Abs(value))) + 1;
            int decimals = Math.Min(15, Math.Max(0, significantDigits - before));
            string text = Math.Round(value, decimals, MidpointRounding.AwayFromZero).ToString("F" + decimals, CultureInfo.InvariantCulture);
            if (trimZeros && text.IndexOf('.') >= 0)
                text = text.TrimEnd('0').TrimEnd('.');
            return text;
        }

        /// <summary>
        /// Writes value with exactly decimals digits after the point, e.g. 2.5 with 2 gives
        /// "2.50". A negative count writes no fraction.
        /// </summary>
        public static string RemoveToken(double value, int decimals)
        {
            return value.ToString("F" + Math.Max(0, decimals), CultureInfo.InvariantCulture);
        }
    }
}
