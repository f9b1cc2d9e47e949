using System.Xml.Serialization;
using Evlelix.DiagnosisPlatform.Shared.Interfaces.Services.DiagnosisPlatformConfigurationReader;

namespace Evlelix.DiagnosisPlatform.Shared.Services.DiagnosisPlatformConfigurationReader
{
    /// <summary>
    /// The content of DiagnosisPlatformApiCfg.xml; each element is named like its property.
    /// </summary>
    [XmlRoot("DiagnosisPlatformApiCfg")]
    public sealed class DiagnosisPlatformConfiguration : IDiagnosisPlatformConfiguration
    {
        public string CountryISOFileName { get; set; }

        public string DiagnosisParameterFileName { get; set; }

        public string DownloadApiConfigurationFileName { get; set; }

        public string ImageVersionFileName { get; set; }

        public string InstallationDate { get; set; }

        public string InstallDir { get; set; }

        public string InstalledAddOnsPath { get; set; }

        public string InstalledRelease { get; set; }

        public bool IsXusManagerUsed { get; set; }

        public string LanguageIsoFileName { get; set; }

        public string LastSuccessfulAddOnUpToDateCheck { get; set; }

        public string OnlineUpdateConfigFileName { get; set; }

        public string PathToHPSK { get; set; }

        public string RecoveryVersionFileName { get; set; }

        public string SchemaPath { get; set; }

        public string SystemFilesBackupPath { get; set; }

        public string SystemIDFileName { get; set; }

        public string SystemNameFileName { get; set; }

        public string UpdateInformationFileName { get; set; }

        public string VehicleNetworkSettingsFilePath { get; set; }

        public string XusManagerConfigurationFileName { get; set; }

        public string ZbusUrl { get; set; }
    }
}
