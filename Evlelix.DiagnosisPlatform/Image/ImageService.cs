using System;
using Evlelix.DiagnosisPlatform.PlatformHelpers;
using Evlelix.DiagnosisPlatform.Shared.Interfaces.Services.DiagnosisPlatformConfigurationReader;

namespace Evlelix.DiagnosisPlatform.Image
{
    /// <summary>
    /// Reads the image and recovery versions from the first line of the files named in the configuration.
    /// </summary>
    internal class ImageService : IImageService
    {
        private readonly IDiagnosisPlatformConfiguration diagnosisPlatformConfiguration;

        private readonly IFileHandling fileHandling;

        public ImageService(IDiagnosisPlatformConfiguration diagnosisPlatformConfiguration, IFileHandling fileHandling)
        {
            this.diagnosisPlatformConfiguration = diagnosisPlatformConfiguration ?? throw new ArgumentNullException(nameof(diagnosisPlatformConfiguration));
            this.fileHandling = fileHandling ?? throw new ArgumentNullException(nameof(fileHandling));
        }

        public string GetImageVersion()
        {
            return this.fileHandling.ReadLineFromFile(this.diagnosisPlatformConfiguration.ImageVersionFileName, 1);
        }

        public string GetRecoveryVersion()
        {
            return this.fileHandling.ReadLineFromFile(this.diagnosisPlatformConfiguration.RecoveryVersionFileName, 1);
        }
    }
}
