namespace Evlelix.DiagnosisPlatform.ApplicationServer.Service
{
    using System;
    using Evlelix.DiagnosisPlatform.ApplicationServer.Dto;
    using Evlelix.DiagnosisPlatform.ApplicationServer.DtoWithRegion;

    /// <summary>
    /// Dtos contain methods for converting objects to an dto object with string properties.
    /// </summary>
    internal interface IConfigurationHandling
    {
        /// <summary>
        /// preapres the default configuration.
        /// </summary>
        /// <param name="sourceConfigurations">The source configurations.</param>
        /// <returns>Default configuration.</returns>
        DefaultConfigurations PrepareDefaultConfiguration(DefaultConfigurationsDto sourceConfigurations);

        /// <summary>Gets the server check URI from configuration.</summary>
        /// <param name="configuration">The configuration.</param>
        /// <returns>Application server status uri from configuration.</returns>
        Uri GetServerCheckUriFromConfiguration(Configuration configuration);
    }
}
