using Common.Logging;

namespace Evlelix.DiagnosisPlatform.Helpers
{
    /// <summary>
    /// Deserializes XML into T, which needs a parameterless constructor. T is covariant, so a
    /// service for a derived type can stand in for one of its base type. Validate writes to the
    /// caller's logger.
    /// </summary>
    internal interface ISerializationService<out T> where T : class, new()
    {
        /// <summary>
        /// Deserializes the and validate.
        /// </summary>
        T DeserializeAndValidate(string filePath);

        /// <summary>
        /// Deserializes the and validates the schema.
        /// </summary>
        /// <param name="source">The source.</param>
        /// <returns></returns>
        T DeserializeAndValidateSchema(string source);

        /// <summary>
        /// Validates the specified file path.
        /// </summary>
        /// <param name="filePath">The file path.</param>
        /// <param name="logger">The logger of the class that using this Serialization Service.</param>
        bool Validate(string filePath, ILog logger);
    }
}
