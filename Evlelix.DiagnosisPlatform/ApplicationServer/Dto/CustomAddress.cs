using System;
using System.Xml.Serialization;

namespace Evlelix.DiagnosisPlatform.ApplicationServer.Dto
{
    /// <summary>
    /// Adds selection flags to the inherited Address fields; attributes missing from the XML leave
    /// both flags false.
    /// </summary>
    [Serializable]
    public class CustomAddress : Address
    {
        /// <summary>
        /// To know if the address is an alternative one
        /// </summary>
        [XmlAttribute("isAlternative")]
        public bool IsAlternative { get; set; }

        /// <summary>
        /// To know if the address is selected
        /// </summary>
        [XmlAttribute("isSelected")]
        public bool IsSelected { get; set; }

        /// <summary>
        /// Overrides the object's ToString property
        /// </summary>
        /// <returns>Object as String</returns>
        public override string ToString()
        {
            // Id, Url, Port and IsDefault come from Address; null values format as empty text, so
            // tracing never throws on an incomplete record.
            return string.Format("Id: {0} ,Url: {1} ,Port: {2} ,IsDefault: {3} ,IsSelected: {4} ,isAlternative: {5}", this.Id, this.Url, this.Port, this.IsDefault, this.IsSelected, this.IsAlternative);
        }
    }
}
