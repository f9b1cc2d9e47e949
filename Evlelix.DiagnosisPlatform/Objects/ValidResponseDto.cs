namespace Evlelix.DiagnosisPlatform.Objects
{
    using System.Diagnostics.CodeAnalysis;

    /// <summary>
    /// Represents a valid response DTO.
    /// </summary>
    [ExcludeFromCodeCoverage]
    internal abstract class ValidResponseDto
    {
    }
}
