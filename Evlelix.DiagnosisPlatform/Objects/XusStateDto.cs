namespace Evlelix.DiagnosisPlatform.Objects
{
    using System.Collections.Generic;
    using System.Diagnostics.CodeAnalysis;
    using Evlelix.DiagnosisPlatform.Enumerations;
    using Evlelix.DiagnosisPlatform.Interfaces;
    using Evlelix.DiagnosisPlatform.Services.Serialization;
    using Newtonsoft.Json;

    /// <summary>
    /// Represents a xus state DTO.
    /// </summary>
    [ExcludeFromCodeCoverage]
    internal class XusStateDto : IXusState
    {
        /// <summary>
        /// Gets or sets the IP address.
        /// </summary>
        /// <value>The IP address.</value>
        [JsonProperty("ip", Order = 3, Required = Required.Always)]
        public string IpAddress { get; set; }

        /// <summary>
        /// Gets or sets the meta status.
        /// </summary>
        /// <value>The meta status.</value>
        [JsonProperty("metastatus", Order = 9, ItemConverterType = typeof(JsonConcreteConverter<DataDistributionTypeInformation>))]
        public ICollection<IDataDistributionTypeInformation> MetaStatus { get; set; } = new List<IDataDistributionTypeInformation>();

        /// <summary>
        /// Gets or sets the mode.
        /// </summary>
        /// <value>The mode.</value>
        [JsonProperty("mode", Order = 1, Required = Required.Always)]
        public XusMode Mode { get; set; }

        /// <summary>
        /// Gets or sets the remote hostname.
        /// </summary>
        /// <value>The remote hostname.</value>
        [JsonProperty("remotehostname", Order = 5)]
        public string RemoteHostname { get; set; }

        /// <summary>
        /// Gets or sets the remote IP address.
        /// </summary>
        /// <value>The remote IP address.</value>
        [JsonProperty("remoteip", Order = 4)]
        public string RemoteIpAddress { get; set; }

        /// <summary>
        /// Gets or sets the state.
        /// </summary>
        /// <value>The state.</value>
        [JsonProperty("state", Order = 6, Required = Required.Always)]
        public int State { get; set; }

        /// <summary>
        /// Gets or sets the state message.
        /// </summary>
        /// <value>The state message.</value>
        [JsonProperty("statemessage", Order = 7, Required = Required.Always)]
        public string StateMessage { get; set; }

        /// <summary>
        /// Gets or sets the system number.
        /// </summary>
        /// <value>The system number.</value>
        [JsonProperty("systemnumber", Order = 2)]
        public string SystemNumber { get; set; }

        /// <summary>
        /// Gets or sets the xus version.
        /// </summary>
        /// <value>The xus version.</value>
        [JsonProperty("version", Order = 8)]
        public string XusVersion { get; set; }
    }
}
