namespace Evlelix.DiagnosisPlatform.ApplicationServer.DtoWithRegion
{
    using System.Collections.Generic;

    /// <summary>
    /// Contains the default configurations with region.
    /// </summary>
    internal class DefaultConfigurationsDto
    {
        /// <summary>
        /// Gets or sets the configurations.
        /// </summary>
        /// <value>
        /// The configurations.
        /// </value>
        public List<ConfigurationDto> Configurations { get; set; }

        /// <summary>
        /// Gets or sets the version.
        /// </summary>
        /// <value>
        /// The version.
        /// </value>
        public string Version { get; set; }
    }
}
