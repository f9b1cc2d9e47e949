/*
 * Forms the root backendservers element of the export file: a lastupdate attribute plus one server
 * element per entry, placed directly under the root with no wrapper element.
 */
using System;
using System.Collections.Generic;
using System.Xml.Serialization;
using Evlelix.DiagnosisPlatform.Services.ConfigurationReader.Objects;

namespace Evlelix.DiagnosisPlatform.ApplicationServer.Export.Objects
{
    [XmlRoot("backendservers")]
    [Serializable]
    public class RequestExportListDto
    {
        [XmlElement("server")]
        public List<BackendServerDto> Servers { get; set; }

        [XmlAttribute("lastupdate")]
        public string Lastupdate { get; set; }
    }
}
