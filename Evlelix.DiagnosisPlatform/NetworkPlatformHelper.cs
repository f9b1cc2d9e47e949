/*
 * Answers whether a platform name belongs to one of two fixed lists, one for application proxy use
 * and one for current user proxy use. Names are compared ignoring case.
 */
using Evlelix.DiagnosisPlatform.Exceptions;
using System;
using System.Linq;

namespace Evlelix.DiagnosisPlatform
{
    internal static class NetworkPlatformHelper
    {
        /// <summary>
        /// The names are compared with OrdinalIgnoreCase, so "openshell" in any letter case matches
        /// the same entry.
        /// </summary>
        private static readonly string[] ValidPlatformsApplicationProxy = { Platform.PLATFORMNAMEOPENSHELL, Platform.PLATFORMNAMEXENTRYCONNECT };

        private static readonly string[] ValidPlatformsCurrentUserProxy =
        {
            Platform.PLATFORMNAMEXENTRYDIAGNOSISPAD,
            Platform.PLATFORMNAMEXENTRYDIAGNOSISPAD2,
            Platform.PLATFORMNAMEXENTRYSTANDARDPC,
            Platform.PLATFORMNAMEXENTRYTAB
        };

        public static bool IsValidPlatformForApplicationProxy(string platformName)
        {
            // Empty strings are rejected along with null, and the method throws instead of
            // returning false, so callers must always supply a name.
            if(!string.IsNullOrEmpty(platformName))
            {
                return ValidPlatformsApplicationProxy.Contains(platformName, StringComparer.OrdinalIgnoreCase);
            }
            throw new NetworkPlatformException("Platform name parameter cannot be null");
        }

        public static bool IsValidPlatformForCurrentUserProxy(string platformName)
        {
            if (!string.IsNullOrEmpty(platformName))
            {
                return ValidPlatformsCurrentUserProxy.Contains(platformName, StringComparer.OrdinalIgnoreCase);
            }
            throw new NetworkPlatformException("Platform name parameter cannot be null");
        }
    }
}
