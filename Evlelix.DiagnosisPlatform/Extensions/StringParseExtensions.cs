using System;
using System.Globalization;

namespace Evlelix.DiagnosisPlatform.Extensions
{
    /// <summary>
    /// Parses the text values of the simulation file.
    /// </summary>
    internal static class StringParseExtensions
    {
        /// <summary>
        /// Parses an invariant integer; anything else throws <see cref="FormatException"/>.
        /// </summary>
        public static int ParseToInt(this string value)
        {
            return int.Parse(value, NumberStyles.Integer, CultureInfo.InvariantCulture);
        }

        /// <summary>
        /// Parses "true"/"false" in any case, or "1"/"0"; anything else throws <see cref="FormatException"/>.
        /// </summary>
        public static bool ParseToBoolean(this string value)
        {
            switch (value?.Trim())
            {
                case "1":
                    return true;
                case "0":
                    return false;
                default:
                    return bool.Parse(value);
            }
        }
    }
}
