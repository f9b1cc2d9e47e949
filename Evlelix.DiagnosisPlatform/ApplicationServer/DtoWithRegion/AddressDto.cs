/*
 * Describes one server address for XML: id and default flag as attributes, port and URL as child
 * elements, and regions listed inside a Regions wrapper element.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using System.Xml.Serialization;

namespace Evlelix.DiagnosisPlatform.ApplicationServer.DtoWithRegion
{
    [Serializable()]
    [ExcludeFromCodeCoverage]
    public class AddressDto
    {
        [XmlAttribute("id")]
        public int Id { get; set; }

        [XmlAttribute("isDefault")]
        public bool IsDefault { get; set; }

        [XmlElement("Port")]
        public int Port { get; set; }

        [XmlArray("Regions")]
        [XmlArrayItem("Region", typeof(RegionDto))]
        public List<RegionDto> Regions { get; set; }

        [XmlElement("Url")]
        public string Url { get; set; }

        public AddressDto()
        {
            // Starting with an empty list lets a newly built address take regions through Add
            // without a null check.
            Regions = new List<RegionDto>();
        }
    }
}
