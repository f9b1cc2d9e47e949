using System;
using System.IO;
using System.Xml;
using System.Xml.Serialization;

namespace Evlelix.DiagnosisPlatform.NetworkHelpers
{
    /// <summary>
    /// Some extension methods used in serialization.
    /// </summary>
    internal static class ExtensionMethods
    {
        /// <summary>
        /// Serialize Xml to a specified file. 
        /// </summary>
        /// <typeparam name="T">The type of the Xml source.</typeparam>
        /// <param name="source">Object to be serialized to XML.</param>
        /// <param name="fileName">File name to serialize to.</param>
        /// <param name="namespaceIncluded">Whether to include the namespaces in the XML data. Default is true.</param>
        public static void SerializeXmlToFile<T>(this T source, string fileName, bool namespaceIncluded = true)
        where T : class, new()
        {
            // Check if source is null.
            if (source is null)
            {
                // The null check comes before the file is created, so a bad argument leaves no
                // empty file behind.
                throw new ArgumentNullException("source", "Object to serialize cannot be null.");
            }

            // Check if file name is null.
            if (string.IsNullOrEmpty(fileName))
            {
                // An empty name fails here too, even though the message only mentions null.
                throw new ArgumentNullException("fileName", "File name to serialize to cannot be null.");
            }

            // Create an XmlSerializer for the source type.
            XmlSerializer ser = new XmlSerializer(typeof(T));

            // XmlWriter.Create overwrites any existing file; disposing it at the end of the using
            // block flushes and closes it, even on failure.
            using (XmlWriter writer = XmlWriter.Create(fileName, new XmlWriterSettings { Indent = true, IndentChars = "\t" }))
            {
                if (namespaceIncluded)
                {
                    /*
                     ** This writes the XML for T, including "xmlns:xsi" and "xmlns:xmls" namespaces
                     ** to the file.
                     */
                    ser.Serialize(writer, source);
                }
                else
                {
                    /*
                     ** To not include "xmlns:xsi" and "xmlns:xmls" namespaces and only have
                     ** "xmlns" in the serialized XML, you can do this:
                     */
                    XmlSerializerNamespaces ns = new XmlSerializerNamespaces();
                    // Mapping the empty prefix to the empty namespace stops the serializer from
                    // adding its default xsi and xsd declarations.
                    ns.Add(string.Empty, string.Empty);
                    ser.Serialize(writer, source, ns);
                }
            }
        }
    }
}
