/*
 * Holds one key/value pair for XML, with the key as a key attribute and the value as the element's
 * text.
 */
using System;
using System.Diagnostics.CodeAnalysis;
using System.Xml.Serialization;

namespace Evlelix.DiagnosisPlatform.ApplicationServer.DtoWithRegion
{
    [Serializable]
    [ExcludeFromCodeCoverage]
    public class CustomParameterDto
    {
        private string key;
        private string value;

        public CustomParameterDto()
        {
        }

        [XmlAttribute("key")]
        public string Key
        {
            get { return key; }
            set { key = value; }
        }

        /// <summary>
        /// XmlText puts the value in the element body, so key "a" with value "b" becomes key="a"
        /// around the text b.
        /// </summary>
        [XmlText]
        public string Value
        {
            get { return value; }
            // The field needs this. because the setter's value keyword hides it.
            set { this.value = value; }
        }
    }
}
