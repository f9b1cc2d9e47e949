namespace Evlelix.DiagnosisPlatform.Objects
{
    using System.Diagnostics.CodeAnalysis;

    /// <summary>
    /// Represents an error response DTO.
    /// </summary>
    [ExcludeFromCodeCoverage]
    internal abstract class ErrorResponseDto
    {
    }
}
