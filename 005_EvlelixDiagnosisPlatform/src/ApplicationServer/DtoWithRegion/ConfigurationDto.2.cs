namespace Evlelix.DiagnosisPlatform.ApplicationServer.DtoWithRegion
{
    using System.Collections.Generic;

    /// <summary>
    /// Represents a native network service configuration.
    /// </summary>
    internal class ConfigurationDto
    {
        /// <summary>
        /// Gets or sets the addresses.
        /// </summary>
        /// <value>
        /// The addresses.
        /// </value>
        public List<CustomAddressDto> Adresses { get; set; }

        /// <summary>
        /// Gets or sets a value indicating whether [allow redirect].
        /// </summary>
        /// <value>
        /// <c>true</c> if [allow redirect]; otherwise, <c>false</c>.
        /// </value>
        public bool AllowRedirect { get; set; }

        /// <summary>
        /// Gets or sets the custom parameters.
        /// </summary>
        /// <value>
        /// The custom parameters.
        /// </value>
        public List<CustomParameterDto> CustomParameters { get; set; }

        /// <summary>
        /// Gets or sets the id.
        /// </summary>
        /// <value>
        /// The id.
        /// </value>
        public int Id { get; set; }

        /// <summary>
        /// Gets or sets the name.
        /// </summary>
        /// <value>
        /// The name.
        /// </value>
        public string Name { get; set; }

        /// <summary>
        /// Gets or sets the server check.
        /// </summary>
        /// <value>
        /// The server check.
        /// </value>
        public ServerCheckDto ServerCheck { get; set; }
    }
}
