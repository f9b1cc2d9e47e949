namespace Evlelix.DiagnosisPlatform.Objects
{
    using System.Diagnostics.CodeAnalysis;
    using Evlelix.DiagnosisPlatform.Interfaces;
    using Newtonsoft.Json;

    /// <summary>
    /// Represents a file item DTO.
    /// </summary>
    [ExcludeFromCodeCoverage]
    internal class FileItemDto : IFileItem
    {
        /// <summary>
        /// Gets or sets the filename.
        /// </summary>
        /// <value>The filename.</value>
        [JsonProperty("f")]
        public string Filename { get; set; }

        /// <summary>
        /// Gets or sets the meta data.
        /// </summary>
        /// <value>The meta data.</value>
        [JsonProperty("d")]
        public object MetaData { get; set; }

        /// <summary>
        /// Gets or sets the rssid.
        /// </summary>
        /// <value>The rssid.</value>
        [JsonProperty("i")]
        public string Rssid { get; set; }

        /// <summary>
        /// Gets or sets the URL.
        /// </summary>
        /// <value>The URL.</value>
        [JsonProperty("u")]
        public string Url { get; set; }
    }
}
