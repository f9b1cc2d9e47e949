/*
 * Deserializes an XML string into T, creating a new XmlSerializer for T on every call; malformed
 * XML surfaces as the serializer's exception.
 */
using System.IO;
using System.Xml.Serialization;

namespace Evlelix.DiagnosisPlatform.PlatformHelpers
{
	internal static class XmlHandling
	{
		public static T DeserializeXml<T>(string source) where T : class
		{
			var result = default(T);

			XmlSerializer serializer = new XmlSerializer(typeof(T));

			using (StringReader reader = new StringReader(source))
			{
				result = (T)serializer.Deserialize(reader);
			}

			return result;
		}
	}
}
