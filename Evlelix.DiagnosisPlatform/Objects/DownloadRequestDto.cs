/*
 * Holds one string value that Json.NET reads and writes under the JSON key "dest".
 */
namespace Evlelix.DiagnosisPlatform.Objects
{
    using System.Diagnostics.CodeAnalysis;
    using Newtonsoft.Json;

    [ExcludeFromCodeCoverage]
    internal class DownloadRequestDto
    {
        [JsonProperty("dest")]
        public string Dest { get; set; }
    }
}
