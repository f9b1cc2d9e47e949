namespace Evlelix.DiagnosisPlatform.Interfaces.Services.Serialization
{
    using System.Net.Http;

    /// <summary>
    /// Defines a service that provides JSON serialization/deserialization methods.
    /// </summary>
    public interface ISerializationService
    {
        /// <summary>
        /// Converts a given object into a JSON-formatted <see cref="StringContent" /> with content type application/json.
        /// </summary>
        /// <param name="input">
        /// An object that should be converted into a JSON-formatted <see cref="StringContent" />.
        /// </param>
        /// <returns>
        /// A <see cref="StringContent" />
        /// </returns>
        StringContent ConvertToStringContent(object input);

        /// <summary>
        /// Forwards a given JSON string to the underlying serializer and returns an object of type <typeparamref name="T" />.
        /// </summary>
        /// <typeparam name="T">
        /// The object type that should be deserialized.
        /// </typeparam>
        /// <param name="source">
        /// The JSON string that should be forwarded to the underlying serializer.
        /// </param>
        /// <returns>
        /// The result of the serialization process.
        /// </returns>
        T Deserialize<T>(string source)
            where T : class;

        /// <summary>
        /// Forwards a given object to the underlying serializer and returns a JSON string.
        /// </summary>
        /// <param name="source">
        /// The object that should be forwarded to the underlying serializer.
        /// </param>
        /// <returns>
        /// The result of the serialization process.
        /// </returns>
        string Serialize(object source);
    }
}
