using System;
using System.Xml.Serialization;

namespace Evlelix.DiagnosisPlatform.ApplicationServer.Dto
{
    /// <summary>
    /// Maps an element whose key attribute names the parameter and whose text content is its value;
    /// a null Key or Value prints as empty text in ToString.
    /// </summary>
    [Serializable]
    public class CustomParameter
    {
        /// <summary>
        /// Key of the parameter
        /// </summary>
        [XmlAttribute("key")]
        public string Key { get; set; }

        /// <summary>
        /// Value of the parameter
        /// </summary>
        [XmlText]
        public string Value { get; set; }

        /// <summary>
        /// Overrides the object's ToString property
        /// </summary>
        /// <returns>Object as String</returns>
        public override string ToString()
        {
            // Built by concatenation, so a null Key or Value yields empty text rather than an
            // exception.
            return "Key: " + this.Key + " ,Value: " + this.Value;
        }
    }
}
