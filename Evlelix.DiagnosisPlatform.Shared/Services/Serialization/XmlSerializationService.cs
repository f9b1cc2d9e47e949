/*
 * Serializes objects to XML text and back with XmlSerializer. Any serializer failure is rethrown as
 * SerializationServiceException with the original as its inner exception.
 */
using System;
using System.IO;
using System.Net.Http;
using System.Text;
using System.Xml.Serialization;
using Evlelix.DiagnosisPlatform.Shared.Exceptions.Services.Serialization;
using Evlelix.DiagnosisPlatform.Shared.Interfaces.Services.Serialization;

namespace Evlelix.DiagnosisPlatform.Shared.Services.Serialization
{
    /// <summary>
    /// <see cref="ISerializationService"/> implementation for XML.
    /// </summary>
    public sealed class XmlSerializationService : ISerializationService
    {
        /// <inheritdoc />
        public StringContent ConvertToStringContent(object input)
        {
            return new StringContent(Serialize(input.GetType(), input), Encoding.UTF8, "application/xml");
        }

        /// <inheritdoc />
        public T Deserialize<T>(string source) where T : class, new()
        {
            try
            {
                using (var reader = new StringReader(source))
                {
                    return (T)new XmlSerializer(typeof(T)).Deserialize(reader);
                }
            }
            catch (Exception ex) when (ex is InvalidOperationException || ex is ArgumentNullException)
            {
                throw new SerializationServiceException($"Deserializing {typeof(T).Name} failed.", ex);
            }
        }

        /// <inheritdoc />
        public string Serialize<T>(T source) where T : class, new()
        {
            return Serialize(typeof(T), source);
        }

        private static string Serialize(Type type, object source)
        {
            try
            {
                using (var writer = new StringWriter())
                {
                    new XmlSerializer(type).Serialize(writer, source);
                    return writer.ToString();
                }
            }
            catch (InvalidOperationException ex)
            {
                throw new SerializationServiceException($"Serializing {type.Name} failed.", ex);
            }
        }
    }
}
