/*
 * Deserializes an XML string into an object of the requested type using XmlSerializer, without any
 * schema validation.
 */
#region

using System.IO;
using System.Xml.Serialization;

#endregion

namespace Evlelix.DiagnosisPlatform.Helpers
{
    internal static class XmlHandling
    {
        public static T DeserializeXml<T>(string source) where T : class
        {
            var serializer = new XmlSerializer(typeof(T));
            using (var reader = new StringReader(source))
            {
                // Deserialize throws InvalidOperationException when the XML cannot be read as T,
                // with the cause as inner exception.
                return (T)serializer.Deserialize(reader);
            }
        }
    }
}
