using System.IO;
using System.Xml;
using System.Xml.Serialization;

namespace Evlelix.DiagnosisPlatform.Xml
{
    /// <summary>
    /// Saves an object to an XML file and loads it back with XmlSerializer. Errors are those of the
    /// file system (IOException, UnauthorizedAccessException) and of the serializer (InvalidOperationException);
    /// the object is serialized completely before the file is written, so a failed save leaves the file as it was.
    /// </summary>
    /// <typeparam name="T">The type of the object.</typeparam>
    internal class ObjectXmlSerializer<T> where T : class
    {
        public void Save(T instance, string filename)
        {
            using (var buffer = new MemoryStream())
            {
                using (var writer = XmlWriter.Create(buffer, new XmlWriterSettings { Indent = true }))
                {
                    new XmlSerializer(typeof(T)).Serialize(writer, instance);
                }

                File.WriteAllBytes(filename, buffer.ToArray());
            }
        }

        public T Load(string filename, XMLvalidation validation)
        {
            var settings = new XmlReaderSettings();
            if (validation == XMLvalidation.Dtd)
            {
                // a file without a DOCTYPE has nothing to be validated against and loads as it is
                settings.DtdProcessing = DtdProcessing.Parse;
                settings.ValidationType = ValidationType.DTD;
                settings.ValidationEventHandler += (sender, args) =>
                {
                    if (args.Severity == System.Xml.Schema.XmlSeverityType.Error)
                    {
                        throw new XmlException(args.Message, args.Exception);
                    }
                };
            }

            using (var reader = XmlReader.Create(filename, settings))
            {
                return (T)new XmlSerializer(typeof(T)).Deserialize(reader);
            }
        }
    }
}
