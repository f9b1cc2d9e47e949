namespace Evlelix.DiagnosisPlatform.Helpers
{
    using System;
    using System.Diagnostics.CodeAnalysis;
    using Newtonsoft.Json;

    /// <summary>
    /// Provides extension methods for serializing and deserializing JSON.
    /// </summary>
    [ExcludeFromCodeCoverage]
    internal static class JsonExtensions
    {
        /// <summary>
        /// Deserializes JSON.
        /// </summary>
        /// <typeparam name="T">Type to deserialize to.</typeparam>
        /// <param name="source">The source.</param>
        /// <returns>Deserialized object.</returns>
        /// <exception cref="ArgumentNullException">String to deserialize cannot be null.</exception>
        public static T DeserializeJson<T>(this string source)
            where T : class
        {
            // Checked here so a null string fails with a clear message.
            if (source == null)
            {
                throw new ArgumentNullException(nameof(source), "String to deserialize cannot be null.");
            }

            // Returns null for JSON text that is the literal null.
            return JsonConvert.DeserializeObject<T>(source);
        }

        /// <summary>
        /// Serializes JSON.
        /// </summary>
        /// <typeparam name="T">Type to serialize.</typeparam>
        /// <param name="source">The source.</param>
        /// <returns>Serialized string.</returns>
        /// <exception cref="ArgumentNullException">Object to serialize cannot be null.</exception>
        public static string SerializeJson<T>(this T source)
            where T : class, new()
        {
            // Rejects null up front so the serializer never writes the literal null.
            if (source == null)
            {
                throw new ArgumentNullException(nameof(source), "Object to serialize cannot be null.");
            }

            // Uses Json.NET's default settings, so the property names come from the JsonProperty
            // attributes on the type.
            return JsonConvert.SerializeObject(source);
        }
    }
}
