namespace Evlelix.DiagnosisPlatform.Services.Zbus.Objects
{
    using System;
    using System.Xml.Serialization;
    using Evlelix.DiagnosisPlatform.Services.Zbus.Enumerations;

    /// <summary>
    /// Maps the XML reply whose root element is "result"; each property binds to a child element of
    /// the same name, and absent elements leave strings null and Code at its default value.
    /// </summary>
    [Serializable]
    [XmlRoot("result")]
    [System.Diagnostics.CodeAnalysis.ExcludeFromCodeCoverage]
    public class ZbusResponseDto : IZbusResponse
    {
        /// <summary>
        /// Gets or sets the response code.
        /// </summary>
        /// <value>
        /// The response code.
        /// </value>
        [XmlElement("code")]
        public ZbusCode Code { get; set; }

        /// <summary>
        /// Gets or sets the hardware identifier.
        /// </summary>
        /// <value>
        /// The hardware identifier.
        /// </value>
        [XmlElement("hardwareID")]
        public string HardwareID { get; set; }

        /// <summary>
        /// Gets or sets the message.
        /// </summary>
        /// <value>
        /// The message.
        /// </value>
        [XmlElement("message")]
        public string Message { get; set; }

        /// <summary>
        /// Gets or sets the start key.
        /// </summary>
        /// <value>
        /// The start key.
        /// </value>
        [XmlElement("startkey")]
        public string StartKey { get; set; }
    }
}
