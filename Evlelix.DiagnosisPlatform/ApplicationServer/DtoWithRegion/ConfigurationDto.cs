/*
 * Holds one configuration in a shape that XmlSerializer can read and write. The id, name and
 * allowredirect values become attributes. Addresses and custom parameters become wrapped element
 * lists, and the server check becomes a child element.
 */
using System;
using System.Diagnostics.CodeAnalysis;
using System.Collections.Generic;
using System.Xml.Serialization;
namespace Evlelix.DiagnosisPlatform.ApplicationServer.DtoWithRegion
{
    [Serializable]
    [ExcludeFromCodeCoverage]
    public class ConfigurationDto
    {
        private List<CustomAddressDto> adresses;
        private bool allowRedirect;
        private List<CustomParameterDto> customParameters;
        private int id;
        private string name;
        private ServerCheckDto serverCheck;
        /// <summary>
        /// Creates the address list and the server check up front, so callers can fill them in
        /// right away. customParameters is not created here and stays null until it is assigned.
        /// </summary>
        public ConfigurationDto()
        {
            adresses = new List<CustomAddressDto>();
            serverCheck = new ServerCheckDto();
        }
        /// <summary>
        /// Written as an Addresses element that wraps one Address element per entry, so the
        /// spelling of the property name does not reach the XML.
        /// </summary>
        [XmlArray("Addresses")]
        [XmlArrayItem("Address", typeof(CustomAddressDto))]
        public List<CustomAddressDto> Adresses
        {
            get { return adresses; }
            set { adresses = value; }
        }
        [XmlAttribute("allowredirect")]
        public bool AllowRedirect
        {
            get { return allowRedirect; }
            set { allowRedirect = value; }
        }
        /// <summary>
        /// Can be null on a new instance, because the constructor never creates this list.
        /// </summary>
        [XmlArray("CustomParameters")]
        [XmlArrayItem("Parameter", typeof(CustomParameterDto))]
        public List<CustomParameterDto> CustomParameters
        {
            get { return customParameters; }
            set { customParameters = value; }
        }
        [XmlAttribute("id")]
        public int Id
        {
            get { return id; }
            set { id = value; }
        }
        [XmlAttribute("name")]
        public string Name
        {
            get { return name; }
            set { name = value; }
        }
        [XmlElement("ServerCheck", typeof(ServerCheckDto))]
        public ServerCheckDto ServerCheck
        {
            get { return serverCheck; }
            set { serverCheck = value; }
        }
    }
}
