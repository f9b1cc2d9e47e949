using System;
using System.Diagnostics.CodeAnalysis;
using System.Xml.Serialization;

namespace Evlelix.DiagnosisPlatform.Services.ZbusProvider.Objects
{
    /// <summary>
    /// The request for the system number of this system, answered by a <see cref="ResponseDto"/>.
    /// </summary>
    [Serializable]
    [XmlRoot("request")]
    [ExcludeFromCodeCoverage]
    public class RequestDto
    {
        [XmlElement("requestType")]
        public string RequestType { get; set; } = "SystemNumber";

        [XmlElement("timezone")]
        public string TimeZone { get; set; } = "UTC";

        [XmlElement("applicationID")]
        public int ApplicationId { get; set; }

        [XmlElement("hardwareID")]
        public string HardwareId { get; set; }

        [XmlElement("oldHardwareID")]
        public string OldHardwareId { get; set; }
    }
}
