namespace Evlelix.DiagnosisPlatform.Services.ConfigurationReader
{
    using System;
    using Evlelix.DiagnosisPlatform.Interfaces.Services.ConfigurationReader;
    using Evlelix.DiagnosisPlatform.Interfaces.Services.Serialization;
    using Evlelix.DiagnosisPlatform.Services.ConfigurationReader.Objects;
    using Evlelix.DiagnosisPlatform.Shared.Interfaces.Services.DiagnosisPlatformConfigurationReader;
    using SystemInterface.IO;

    /// <summary>
    /// A service that reads the configuration data.
    /// </summary>
    public class ConfigurationReaderService : IConfigurationReaderService
    {
        /// <summary>
        /// Loaded once in the constructor and never refreshed, so later changes to the
        /// configuration file are only seen by a new instance.
        /// </summary>
        private readonly Configuration configuration;

        /// <summary>
        /// Initializes a new instance of the <see cref="T:Evlelix.DiagnosisPlatform.Services.ConfigurationReader.ConfigurationReaderService" /> class.
        /// </summary>
        /// <param name="serializationService">The serialization service.</param>
        /// <param name="fileInstance">The file instance.</param>
        /// <param name="diagnosisPlatformConfigurationReaderService">The diagnosis platform configuration reader.</param>
        /// <exception cref="T:System.ArgumentException">Error while reading configuration data from  + diagnosisPlatformConfigurationReaderService?.DiagnosisPlatformConfiguration?.DownloadApiConfigurationFileName + .</exception>
        public ConfigurationReaderService(ISerializationService serializationService, IFile fileInstance, IDiagnosisPlatformConfigurationReaderService diagnosisPlatformConfigurationReaderService)
        {
            // Any failure, from a missing file to malformed content, is rethrown as an
            // ArgumentException that keeps the original as its inner exception.
            try
            {
                var content = fileInstance.ReadAllText(diagnosisPlatformConfigurationReaderService.DiagnosisPlatformConfiguration.DownloadApiConfigurationFileName);

                this.configuration = serializationService.Deserialize<Configuration>(content);
            }
            catch (Exception ex)
            {
                // The null-conditional operators let this message be built even when the
                // configuration reader or its configuration was the null that caused the failure;
                // the file name is then left blank.
                throw new ArgumentException("Error while reading configuration data from " + diagnosisPlatformConfigurationReaderService?.DiagnosisPlatformConfiguration?.DownloadApiConfigurationFileName + ".", ex);
            }
        }

        /// <summary>
        /// Gets the download service address.
        /// </summary>
        /// <value>The download service address.</value>
        public string DownloadServiceAddress
        {
            // Returns whatever was deserialized, which may be null if the element was absent.
            get { return this.configuration.DownloadServiceAddress; }
        }

        /// <summary>
        /// Gets the download service port.
        /// </summary>
        /// <value>The download service port.</value>
        public int DownloadServicePort
        {
            // An absent port element leaves the default of zero.
            get { return this.configuration.DownloadServicePort; }
        }
    }
}
