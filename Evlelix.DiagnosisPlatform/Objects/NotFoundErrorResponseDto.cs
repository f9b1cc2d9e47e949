namespace Evlelix.DiagnosisPlatform.Objects
{
    using System.Diagnostics.CodeAnalysis;

    /// <summary>
    /// Represents a not found error response DTO.
    /// </summary>
    [ExcludeFromCodeCoverage]
    internal class NotFoundErrorResponseDto : DefaultErrorResponseDto
    {
    }
}
