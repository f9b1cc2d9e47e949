namespace Evlelix.DiagnosisPlatform.Objects
{
    using System.Collections.Generic;
    using System.Diagnostics.CodeAnalysis;
    using Evlelix.DiagnosisPlatform.Interfaces;
    using Evlelix.DiagnosisPlatform.Services.Serialization;
    using Newtonsoft.Json;

    /// <summary>
    /// Represents a xus state information DTO.
    /// </summary>
    [ExcludeFromCodeCoverage]
    internal class XusStateInformationDto : ValidResponseDto, IXusStateInformation
    {
        /// <summary>
        /// Gets or sets the local state.
        /// </summary>
        /// <value>The local state.</value>
        [JsonProperty("local", Order = 1, Required = Required.Always)]
        [JsonConverter(typeof(JsonConcreteConverter<XusStateDto>))]
        public IXusState LocalState { get; set; }

        /// <summary>
        /// Gets or sets the rds state.
        /// </summary>
        /// <value>The rds state.</value>
        [JsonProperty("rds", Order = 2)]
        [JsonConverter(typeof(JsonConcreteConverter<XusStateDto>))]
        public IXusState RdsState { get; set; }

        /// <summary>
        /// Gets or sets the upstream overall state.
        /// </summary>
        /// <value>The upstream overall state.</value>
        [JsonProperty("upstreamoverallstate", Order = 3)]
        public int UpstreamOverallState { get; set; }

        /// <summary>
        /// Gets or sets the upstreams.
        /// </summary>
        /// <value>The upstreams.</value>
        [JsonProperty("upstream", Order = 4, ItemConverterType = typeof(JsonConcreteConverter<UpstreamInformationDto>))]
        public ICollection<IUpstreamInformation> Upstreams { get; set; } = new List<IUpstreamInformation>();
    }
}
