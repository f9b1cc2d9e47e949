namespace Evlelix.DiagnosisPlatform.Helpers
{
    using System;
    using System.Diagnostics.CodeAnalysis;
    using System.IO;
    using System.Xml.Serialization;

    /// <summary>
    /// Provides extension methods for serializing and deserializing XML.
    /// </summary>
    [ExcludeFromCodeCoverage]
    internal static class XmlExtensions
    {
        /// <summary>
        /// Deserializes XML.
        /// </summary>
        /// <typeparam name="T">The type to deserialize to.</typeparam>
        /// <param name="source">The source.</param>
        /// <returns>Deserialized object.</returns>
        /// <exception cref="ArgumentNullException">String to deserialize cannot be null.</exception>
        public static T DeserializeXml<T>(this string source)
            where T : class
        {
            // A null string is rejected before a serializer is built.
            if (source == null)
            {
                throw new ArgumentNullException(nameof(source), "String to deserialize cannot be null.");
            }

            // A new serializer is built on every call; the type must be public with a
            // parameterless constructor, or this throws.
            var serializer = new XmlSerializer(typeof(T));
            using (var reader = new StringReader(source))
            {
                // Malformed XML or a root element that does not match the type makes Deserialize
                // throw an InvalidOperationException.
                return (T)serializer.Deserialize(reader);
            }
        }

        /// <summary>
        /// Serializes XML.
        /// </summary>
        /// <typeparam name="T">The type to serialize.</typeparam>
        /// <param name="source">The source.</param>
        /// <returns>Serialized XML as string.</returns>
        /// <exception cref="ArgumentNullException">Object to serialize cannot be null.</exception>
        public static string SerializeXml<T>(this T source)
            where T : class, new()
        {
            if (source == null)
            {
                throw new ArgumentNullException(nameof(source), "Object to serialize cannot be null.");
            }

            // Serializes with the XmlRoot and XmlElement names of the type, so Configuration
            // writes a downloadApiConfiguration root.
            var serializer = new XmlSerializer(typeof(T));
            using (var writer = new StringWriter())
            {
                serializer.Serialize(writer, source);
                // StringWriter reports UTF-16, so the XML declaration names that encoding whatever
                // encoding the text is later saved in.
                return writer.ToString();
            }
        }
    }
}
