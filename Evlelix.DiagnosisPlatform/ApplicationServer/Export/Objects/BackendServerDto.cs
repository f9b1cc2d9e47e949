/*
 * Holds one exported server as XML: display name and online text become attributes, and the
 * address becomes the element's inner text.
 */
using System;
using System.Xml.Serialization;

namespace Evlelix.DiagnosisPlatform.ApplicationServer.Export.Objects
{
    [Serializable]
    public class BackendServerDto
    {
        [XmlAttribute("displayname")]
        public string DisplayName { get; set; }
        
        [XmlAttribute("online")]
        public string Online { get; set; }

        [XmlText]
        public string Adress { get; set; }
    }
}
