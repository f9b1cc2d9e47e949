using System.Diagnostics.CodeAnalysis;
using System.Runtime.CompilerServices;
using Newtonsoft.Json;

namespace Evlelix.DiagnosisPlatform.Xus.Objects.XusConfiguration
{
    /// <summary>
    /// Mode is non-nullable, so a document without "mode" yields the enum default rather than null.
    /// </summary>
    [ExcludeFromCodeCoverage]
    public class ResultDto
    {
        /// <summary>
        /// Gets or sets the remote ip which is received from action file.
        /// </summary>
        [JsonProperty("remoteip")]
        public string RemoteIp { get; set; }

        /// <summary>
        /// Gets or sets the  current operation mode to xus.
        /// </summary>
        [JsonProperty("mode")]
        public NetworkEnums.OperationMode Mode { get; set; }
    }
}
