namespace Evlelix.DiagnosisPlatform.Configuration
{
    using System;
    using System.Linq;

    using Evlelix.DiagnosisPlatform.Configuration.Data;
    using Evlelix.DiagnosisPlatform.Configuration.Data.UpdateCenterDto;
    using Evlelix.DiagnosisPlatform.Exceptions;
    using Evlelix.DiagnosisPlatform.Shared.Interfaces.Services.DiagnosisPlatformConfigurationReader;

    using Helpers;

    /// <summary>
    /// Provides a configuration service to reader the DiagnosisPlatform configurations from file system.
    /// </summary>
    internal class ConfigurationService : IConfigurationService
    {
        private readonly IDiagnosisPlatformConfigurationReaderService diagnosisPlatformConfigurationReaderService;

        /// <summary>
        /// Initializes a new instance of the <see cref="ConfigurationService"/> class.
        /// </summary>
        /// <param name="diagnosisPlatformConfigurationReaderService">
        /// The diagnosis platform configuration reader service.
        /// </param>
        public ConfigurationService(IDiagnosisPlatformConfigurationReaderService diagnosisPlatformConfigurationReaderService)
        {
            this.diagnosisPlatformConfigurationReaderService = diagnosisPlatformConfigurationReaderService ?? throw new ArgumentNullException(nameof(diagnosisPlatformConfigurationReaderService));
        }

        /// <inheritdoc/>
        public string CurrentRelease { get; private set; }

        /// <inheritdoc/>
        public string CurrentReleaseInstallationDate { get; private set; }

        /// <inheritdoc/>
        public string LastSuccessfulAddOnUpToDateCheck { get; private set; }

        /// <summary>
        /// Loads the settings for the DiagnoseAPI.
        /// </summary>
        /// <returns>
        /// Returns the current settings as <see cref="IDiagnosisPlatformConfiguration" />.
        /// </returns>
        public IDiagnosisPlatformConfiguration LoadDiagnoseApiConfiguration()
        {
            return this.diagnosisPlatformConfigurationReaderService.DiagnosisPlatformConfiguration;
        }

        /// <summary>
        /// Reads the Diagnose parameter configuration from the given file and returns it as a dto
        /// </summary>
        /// <param name="fileName">Name and path of the DiagnoseParameterConfiguration.xml</param>
        /// <exception cref="DiagnosisConfigurationException">
        /// Thrown when the file with the file name <paramref name="fileName"/>
        /// cannot be found
        /// </exception>
        /// <returns>The diagnose parameter configuration DTO</returns>
        public DiagnoseParameterConfiguration LoadDiagnoseParameter(string fileName)
        {
            // A new reader is built on every call, so the file is read again each time and nothing
            // is cached between calls.
            var diagnoseParameterConfigurationReader = new DiagnoseParameterConfigurationReader(fileName);
            // The cast back to the concrete type relies on the reader always storing a
            // DiagnoseParameterConfiguration instance.
            return (DiagnoseParameterConfiguration)diagnoseParameterConfigurationReader.DiagnoseParameterConfigurationData;
        }

        /// <summary>
        /// Loads the update information settings from the given file.
        /// </summary>
        /// <param name="fileName">The name and location of the file <see cref="UpdateInformationReader" />.</param>
        /// <param name="schemaPath">The path to the xsd file for the xml validation</param>
        /// <returns>
        /// Returns the values for the update information from file as <see cref="UpdateInformation" />.
        /// </returns>
        public UpdateInformation LoadUpdateInformation(string fileName, string schemaPath)
        {
            // A null file name means no update information, and null is returned without touching
            // the properties. An empty name counts as a configuration error.
            if (fileName == null)
            {
                return null;
            }

            if (fileName == string.Empty)
            {
                throw new DiagnosisConfigurationException($"Update information file '{fileName}' is not available.");
            }

            // Every failure is wrapped, including a missing active release and a bad lastSync
            // format. A DiagnosisConfigurationException from a deeper call therefore arrives
            // nested inside another one.
            try
            {
                var updateInformationReader = new UpdateInformationReader(fileName, schemaPath);
                var current = (UpdateInformation)updateInformationReader.UpdateInformationData;
                // Validation also sets CurrentRelease, CurrentReleaseInstallationDate and
                // LastSuccessfulAddOnUpToDateCheck. If it fails partway, the values set before the
                // failure stay in place.
                this.ValidateUpdateInformationValues(current);
                return current;
            }
            catch (Exception ex)
            {
                throw new DiagnosisConfigurationException("Error while reading the update information.", ex);
            }
        }

        private void ValidateUpdateInformationValues(IUpdateInformation updateInformation)
        {
            // Exactly one active release is expected. First throws InvalidOperationException when
            // none is active, and it takes the first one when several are.
            var activeRelease = updateInformation.Release.First(release => release.Status == ReleaseState.Active);

            this.CurrentReleaseInstallationDate = activeRelease.InstallationDate;
            this.CurrentRelease = activeRelease.Name;

            try
            {
                // Both colon and dot time separators are accepted, and the result is normalized to
                // colons. For example, "03-15-2021 14.05.09" becomes "03-15-2021 14:05:09". The
                // invariant culture keeps parsing independent of the machine locale.
                this.LastSuccessfulAddOnUpToDateCheck = DateTime
                    .ParseExact(updateInformation.AddOns.LastSuccessfulAddOnUpToDateCheck, new[] { "MM-dd-yyyy HH:mm:ss", "MM-dd-yyyy HH.mm.ss" }, System.Globalization.CultureInfo.InvariantCulture, System.Globalization.DateTimeStyles.AssumeLocal)
                    .ToString("MM-dd-yyyy HH:mm:ss", System.Globalization.CultureInfo.InvariantCulture);
            }
            catch
            {
                // A null value, a value in any other format or an impossible date all end up here.
                throw new DiagnosisConfigurationException("Format error while reading the lastSync information '" + updateInformation.AddOns.LastSuccessfulAddOnUpToDateCheck + "'");
            }
        }
    }
}
