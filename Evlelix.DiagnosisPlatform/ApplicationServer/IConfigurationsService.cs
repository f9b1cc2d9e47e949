namespace Evlelix.DiagnosisPlatform.ApplicationServer
{
    using Evlelix.DiagnosisPlatform.ApplicationServer.Dto;
    using Evlelix.DiagnosisPlatform.ApplicationServer.DtoWithRegion;

    /// <summary>
    /// Reading and writing configurations for the native network service.
    /// </summary>
    internal interface IConfigurationsService
    {
        /// <summary>
        /// This method Creates the custom config.
        /// </summary>
        /// <param name="filename">The filename.</param>
        /// <returns>A CustomConfigurations object.</returns>
        CustomConfigurations LoadCustomConfigurations(string filename);

        /// <summary>
        /// Loads the default configurations.
        /// </summary>
        /// <param name="filename">The filename.</param>
        /// <returns>Default Configuration.</returns>
        DefaultConfigurations LoadDefaultConfigurations(string filename);

        /// <summary>Loads the default configurations with region.</summary>
        /// <param name="filename">The filename.</param>
        /// <returns>Default configurations with region</returns>
        DefaultConfigurationsDto LoadDefaultConfigurationsWithRegion(string filename);

        /// <summary>this method saves the custom configuration.</summary>
        /// <param name="filename">The filename.</param>
        /// <param name="config">The configuration.</param>
        void SaveCustomConfigurations(string filename, CustomConfigurations config);
    }
}
