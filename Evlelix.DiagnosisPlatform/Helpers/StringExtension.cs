#region

using System;
using System.Globalization;
using Evlelix.DiagnosisPlatform.Exceptions;

#endregion

namespace Evlelix.DiagnosisPlatform.Helpers
{
    /// <summary>
    ///     Helper class for extensions to string.
    /// </summary>
    internal static class StringExtension
    {
        #region Methods

        /// <summary>
        ///     Converts date string to a custom form.
        ///     Example:
        ///     "20193107" (YYYYDDMM) will be converted to: 20190731 (YYYYMMDD)
        /// </summary>
        /// <param name="source">Source string that should be converted.</param>
        /// <returns>Converted long value in YYYYMMDD format.</returns>
        /// <exception cref="ArgumentNullException">source</exception>
        /// <exception cref="FormatException">
        ///     Thrown if source string could not be converted. It is NOT possible to convert "21900830" or "20190831" to date time
        ///     correctly.
        /// </exception>
        internal static long ConvertStringDateToCustomForm(this string source)
        {
            if (string.IsNullOrEmpty(source))
            {
                throw new ArgumentNullException("source", "String to convert cannot be null or empty.");
            }

            try
            {
                // The input is read as year, day, month. For example, "20193107" is 31 July 2019.
                // A month field above 12, as in "20190831", fails with a FormatException.
                var date = DateTime.ParseExact(source, "yyyyddMM", CultureInfo.InvariantCulture);
                // The date is reordered to yyyyMMdd and read as a number. For example, 31 July
                // 2019 becomes 20190731. Eight digits always fit in UInt32, whose maximum is
                // 4294967295.
                return Convert.ToUInt32(date.ToString("yyyyMMdd"));
            }
            catch (Exception e) when (e is ArgumentException || e is FormatException || e is OverflowException)
            {
                // The original exception is not attached. Only the source string and the expected
                // format reach the caller.
                throw new FormatException("Format error while reading string '" + source + "'. Expected format is 'YYYYDDMM'");
            }
        }

        /// <summary>
        ///     Converts a local date and time to seconds since 1970-01-01 UTC (Unix time).
        ///     Example: "03-15-2021 14:05:09" (MM-dd-yyyy HH:mm:ss, or HH.mm.ss, or the date alone) on a machine in UTC gives 1615817109.
        /// </summary>
        /// <param name="source">Source string that should be converted.</param>
        /// <returns>The Unix time in seconds.</returns>
        /// <exception cref="DiagnosisConfigurationException">Thrown if source string is not a date and time in that format.</exception>
        internal static long GetUtcUnixTimestamp(this string source)
        {
            if (!DateTime.TryParseExact(source, new[] { "MM-dd-yyyy HH:mm:ss", "MM-dd-yyyy HH.mm.ss", "MM-dd-yyyy" }, CultureInfo.InvariantCulture, DateTimeStyles.AssumeLocal, out var date))
            {
                throw new DiagnosisConfigurationException("Format error while reading string '" + source + "'. Expected format is 'MM-dd-yyyy HH:mm:ss'");
            }

            return new DateTimeOffset(date).ToUnixTimeSeconds();
        }

        #endregion
    }
}
