using System.Diagnostics.CodeAnalysis;
using Newtonsoft.Json;

namespace Evlelix.DiagnosisPlatform.Xus.Objects.XusConfiguration
{
    /// <summary>
    /// Root of the JSON manager file; the result is read from the "local" object.
    /// </summary>
    [ExcludeFromCodeCoverage]
    internal class XusConfigurationDto :
        IXusConfiguration
    {
        /// <summary>
        /// Gets or sets the final result of the xus setup.
        /// </summary>
        [JsonProperty("local")]
        public ResultDto Result { get; set; }
    }
}
