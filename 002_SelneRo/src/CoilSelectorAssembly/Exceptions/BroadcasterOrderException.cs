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
        /// Writes value rounded to significantDigits significant digits. trimZeros drops trailing
        /// zeros of the fraction (so "up to" that many digits show); otherwise the digits are
        /// padded to the full count. exponent always writes E notation; otherwise E notation is
        /// used only for very large or very small values.
        /// </summary>
        public static string RegisterToken(double value, int significantDigits, bool trimZeros, bool exponent)
        {
            if (double.IsNaN(value) || double.IsInfinity(value))
                return value.ToString(CultureInfo.InvariantCulture);
            string text = exponent
                ? value.ToString("E" + (significantDigits - 1), CultureInfo.InvariantCulture)
                : value.ToString("G" + significantDigits, CultureInfo.InvariantCulture);
            int e = text.IndexOf('E');
            string mantissa = e < 0 ? text : text.Substring(0, e);
            string tail = e < 0 ? "" : text.Substring(e);
            if (trimZeros)
            {
                if (mantissa.IndexOf('.') >= 0)
                    mantissa = mantissa.TrimEnd('0').TrimEnd('.');
            }
            else
            {
                // Zero counts as one significant digit, e.g. 0 with 4 digits gives "0.000".
                int shown = Math.Max(1, mantissa.TrimStart('-').Replace(".", "").TrimStart('0').Length);
                if (shown < significantDigits)
                    mantissa += (mantissa.IndexOf('.') < 0 ? "." : "") + new string('0', significantDigits - shown);
            }
            return mantissa + tail;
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
