namespace Evlelix.DiagnosisPlatform.Objects
{
    using System.Diagnostics.CodeAnalysis;

    /// <summary>
    /// Represents a response DTO.
    /// </summary>
    [ExcludeFromCodeCoverage]
    internal class ResponseDto
    {
        /// <summary>
        /// Gets or sets the error response.
        /// </summary>
        /// <value>The error response.</value>
        public ErrorResponseDto ErrorResponse { get; set; }

        /// <summary>
        /// Gets a value indicating whether this instance is valid.
        /// </summary>
        /// <value><c>true</c> if this instance is valid; otherwise, <c>false</c>.</value>
        public bool IsValid => this.ValidResponse != null && this.ErrorResponse == null;

        /// <summary>
        /// Gets or sets the valid response.
        /// </summary>
        /// <value>The valid response.</value>
        public ValidResponseDto ValidResponse { get; set; }
    }
}
