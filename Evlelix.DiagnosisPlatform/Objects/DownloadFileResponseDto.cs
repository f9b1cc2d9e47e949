namespace Evlelix.DiagnosisPlatform.Objects
{
    using System.Diagnostics.CodeAnalysis;
    using Newtonsoft.Json;

    /// <summary>
    /// Represents a download file response DTO.
    /// </summary>
    [ExcludeFromCodeCoverage]
    internal class DownloadFileResponseDto : ValidResponseDto
    {
        /// <summary>
        /// Gets or sets the download identifier.
        /// </summary>
        /// <value>The download identifier.</value>
        [JsonProperty("downloadId")]
        public long DownloadId { get; set; }
    }
}
