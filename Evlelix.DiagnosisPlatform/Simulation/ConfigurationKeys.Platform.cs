/*
 * Holds the string keys used to look up simulated platform values, such as the OS, hardware ids,
 * versions, country and language codes, and device-type checks. The value of each constant equals
 * its own name, so the key text and the member name always match.
 */
namespace Evlelix.DiagnosisPlatform.Simulation
{
    internal static partial class ConfigurationKeys
    {
        /// <summary>
        /// Because these are const, their values are compiled into each calling assembly, so
        /// changing a key's text requires rebuilding every caller that uses it.
        /// </summary>
        public const string GetCurrentOS = "GetCurrentOS";

        public const string GetPlatform = "GetPlatform";

        public const string GetHardwareId = "GetHardwareId";

        public const string GetImageVersion = "GetImageVersion";

        public const string GetLanguageISO = "GetLanguageISO";

        public const string GetLicenseHardwareId = "GetLicenseHardwareId";

        public const string GetOldHardwareId = "GetOldHardwareId";

        public const string GetPlatformName = "GetPlatformName";

        public const string GetRecoveryVersion = "GetRecoveryVersion";

        public const string GetSystemId = "GetSystemId";

        public const string GetSystemName = "GetSystemName";

        public const string GetSystemSerialNo = "GetSystemSerialNo";

        public const string GetCountryISO = "GetCountryISO";

        public const string IsInstallDirAvailable = "IsInstallDirAvailable";

        public const string IsXentryConnect = "IsXentryConnect";

        public const string IsXentryTab = "IsXentryTab";

        public const string IsOpenShell = "IsOpenShell";

        public const string IsXentryStandardPC = "IsXentryStandardPC";

        public const string IsXentryDiagnosis = "IsXentryDiagnosis";

        public const string IsXentryDiagnosisPad1 = "IsXentryDiagnosisPad1";

        public const string IsXentryDiagnosisPad2 = "IsXentryDiagnosisPad2";

        public const string GetAppType = "GetAppType";
    }
}
