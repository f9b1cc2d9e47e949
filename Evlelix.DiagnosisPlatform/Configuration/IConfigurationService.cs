using Evlelix.DiagnosisPlatform.Configuration.Data;
using Evlelix.DiagnosisPlatform.Configuration.Data.UpdateCenterDto;
using Evlelix.DiagnosisPlatform.Simulation;
using Evlelix.DiagnosisPlatform.Shared.Interfaces.Services.DiagnosisPlatformConfigurationReader;

namespace Evlelix.DiagnosisPlatform.Configuration
{
    /// <summary>
    /// Reads release, add-on and diagnose parameter settings for the platform. The three release
    /// properties are read-only strings, so any parsing of dates or versions is left to callers.
    /// The load methods take file paths, and LoadUpdateInformation also takes the schema location
    /// used to validate the XML.
    /// </summary>
    internal interface IConfigurationService
    {
        /// <summary>
        /// Gets the current release.
        /// </summary>
        /// <value>
        /// The current release.
        /// </value>
        string CurrentRelease { get;}

        /// <summary>
        /// Gets the current release installation date.
        /// </summary>
        /// <value>
        /// The current release installation date.
        /// </value>
        string CurrentReleaseInstallationDate { get;}

        /// <summary>
        /// Gets the last successful add on up to date check.
        /// </summary>
        /// <value>
        /// The last successful add on up to date check.
        /// </value>
        string LastSuccessfulAddOnUpToDateCheck { get;}
        /// <summary>
        /// Loads the diagnose parameter.
        /// </summary>
        /// <param name="fileName">Name of the file.</param>
        /// <returns></returns>
        DiagnoseParameterConfiguration LoadDiagnoseParameter(string fileName);

        /// <summary>
        /// Loads the update information.
        /// </summary>
        /// <param name="fileName">Name of the file.</param>
        /// <param name="schemaPath"></param>
        /// <returns></returns>
        UpdateInformation LoadUpdateInformation(string fileName, string schemaPath);

        /// <summary>
        /// Load DiagnoseApi configurations
        /// </summary>
        /// <returns>default configuration for diagnose-api</returns>
        IDiagnosisPlatformConfiguration LoadDiagnoseApiConfiguration();
    }
}
