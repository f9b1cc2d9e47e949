namespace Evlelix.DiagnosisPlatform.Objects
{
    using System.Diagnostics.CodeAnalysis;

    /// <summary>
    /// Represents a bad request error response DTO.
    /// </summary>
    [ExcludeFromCodeCoverage]
    internal class BadRequestErrorResponseDto : DefaultErrorResponseDto
    {
    }
}
