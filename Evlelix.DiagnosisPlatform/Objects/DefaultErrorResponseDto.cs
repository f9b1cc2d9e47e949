namespace Evlelix.DiagnosisPlatform.Objects
{
    using System.Diagnostics.CodeAnalysis;
    using Newtonsoft.Json;

    /// <summary>
    /// Represents a default error response DTO.
    /// </summary>
    [ExcludeFromCodeCoverage]
    internal class DefaultErrorResponseDto : ErrorResponseDto
    {
        /// <summary>
        /// Gets or sets the error code.
        /// </summary>
        /// <value>The error code.</value>
        [JsonProperty("code")]
        public int ErrorCode { get; set; }

        /// <summary>
        /// Gets or sets the error description.
        /// </summary>
        /// <value>The error description.</value>
        [JsonProperty("error")]
        public string ErrorDescription { get; set; }
    }
}
