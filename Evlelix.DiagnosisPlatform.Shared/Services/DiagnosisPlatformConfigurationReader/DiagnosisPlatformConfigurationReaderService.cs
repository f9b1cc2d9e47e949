/*
 * Reads DiagnosisPlatformApiCfg.xml from the working directory once, on first use. A missing file
 * surfaces as the file system's own exception; malformed content as SerializationServiceException.
 */
using System;
using SystemInterface;
using SystemInterface.IO;
using Evlelix.DiagnosisPlatform.Shared.Interfaces.Services.DiagnosisPlatformConfigurationReader;
using Evlelix.DiagnosisPlatform.Shared.Services.Serialization;

namespace Evlelix.DiagnosisPlatform.Shared.Services.DiagnosisPlatformConfigurationReader
{
    /// <summary>
    /// <see cref="IDiagnosisPlatformConfigurationReaderService"/> implementation reading the configuration file.
    /// </summary>
    public sealed class DiagnosisPlatformConfigurationReaderService : IDiagnosisPlatformConfigurationReaderService
    {
        public const string ConfigurationFileName = "DiagnosisPlatformApiCfg.xml";

        private readonly Lazy<IDiagnosisPlatformConfiguration> configuration;

        public DiagnosisPlatformConfigurationReaderService(IFile fileInstance, IEnvironment environmentInstance, IPath pathInstance)
        {
            if (fileInstance == null) throw new ArgumentNullException(nameof(fileInstance));
            if (environmentInstance == null) throw new ArgumentNullException(nameof(environmentInstance));
            if (pathInstance == null) throw new ArgumentNullException(nameof(pathInstance));

            configuration = new Lazy<IDiagnosisPlatformConfiguration>(() =>
            {
                var content = fileInstance.ReadAllText(pathInstance.Combine(environmentInstance.CurrentDirectory, ConfigurationFileName));
                return new XmlSerializationService().Deserialize<DiagnosisPlatformConfiguration>(content);
            });
        }

        /// <inheritdoc />
        public IDiagnosisPlatformConfiguration DiagnosisPlatformConfiguration => configuration.Value;
    }
}
