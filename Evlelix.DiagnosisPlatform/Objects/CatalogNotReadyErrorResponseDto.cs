namespace Evlelix.DiagnosisPlatform.Objects
{
    using System.Diagnostics.CodeAnalysis;
    using Newtonsoft.Json;

    /// <summary>
    /// Represents a catalog not ready error response DTO.
    /// </summary>
    [ExcludeFromCodeCoverage]
    internal class CatalogNotReadyErrorResponseDto : ErrorResponseDto
    {
        /// <summary>
        /// Gets or sets the download identifier.
        /// </summary>
        /// <value>The download identifier.</value>
        [JsonProperty("downloadid")]
        public int DownloadId { get; set; }
    }
}
