/*
 * Declares a read-only set of platform settings and a service that exposes that set through one
 * property. Most settings are file names and paths; the rest are install data, a bus URL and one
 * flag. Every member is a getter, so consumers can only read values, and loading them is left to
 * implementations.
 */
namespace Evlelix.DiagnosisPlatform.Shared.Interfaces.Services.DiagnosisPlatformConfigurationReader
{
    public interface IDiagnosisPlatformConfiguration
    {
        string CountryISOFileName { get; }
        string DiagnosisParameterFileName { get; }

        string DownloadApiConfigurationFileName { get; }
        string ImageVersionFileName { get; }

        /// <summary>
        /// Held as a string, not a date type, so any caller that compares or sorts dates must parse
        /// it first.
        /// </summary>
        string InstallationDate { get; }

        string InstallDir { get; }

        string InstalledAddOnsPath { get; }

        string InstalledRelease { get; }

        bool IsXusManagerUsed { get; }

        string LanguageIsoFileName { get; }

        string LastSuccessfulAddOnUpToDateCheck { get; }

        string OnlineUpdateConfigFileName { get; }

        string PathToHPSK { get; }
        string RecoveryVersionFileName { get; }

        string SchemaPath { get; }

        string SystemFilesBackupPath { get; }

        string SystemIDFileName { get; }

        string SystemNameFileName { get; }
        
        string UpdateInformationFileName { get; }

        /// <summary>
        /// Returns the file path to the Vehicle network configurations.
        /// </summary>
        string VehicleNetworkSettingsFilePath { get; }

        string XusManagerConfigurationFileName { get; }

        string ZbusUrl { get; }
    }

    public interface IDiagnosisPlatformConfigurationReaderService
    {
        IDiagnosisPlatformConfiguration DiagnosisPlatformConfiguration { get; }
    }
}
