namespace Evlelix.DiagnosisPlatform.Objects
{
    using System.Diagnostics.CodeAnalysis;
    using Evlelix.DiagnosisPlatform.Interfaces;
    using Newtonsoft.Json;

    /// <summary>
    /// Represents a upstream information DTO.
    /// </summary>
    [ExcludeFromCodeCoverage]
    internal class UpstreamInformationDto : IUpstreamInformation
    {
        /// <summary>
        /// Gets or sets the group.
        /// </summary>
        /// <value>The group.</value>
        [JsonProperty("group", Order = 1, Required = Required.Always)]
        public string Group { get; set; }

        /// <summary>
        /// Gets or sets the name.
        /// </summary>
        /// <value>The name.</value>
        [JsonProperty("name", Order = 2, Required = Required.Always)]
        public string Name { get; set; }

        /// <summary>
        /// Gets or sets the state.
        /// </summary>
        /// <value>The state.</value>
        [JsonProperty("state", Order = 4, Required = Required.Always)]
        public int State { get; set; }

        /// <summary>
        /// Gets or sets the state message.
        /// </summary>
        /// <value>The state message.</value>
        [JsonProperty("statemessage", Order = 5, Required = Required.Always)]
        public string StateMessage { get; set; }

        /// <summary>
        /// Gets or sets the URL.
        /// </summary>
        /// <value>The URL.</value>
        [JsonProperty("url", Order = 3, Required = Required.Always)]
        public string Url { get; set; }
    }
}
