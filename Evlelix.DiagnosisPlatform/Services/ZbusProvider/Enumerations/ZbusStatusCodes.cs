/*
 * Lists the status codes of Zbus answers for a device, each bound by XmlEnum to the upper-case
 * string that appears in serialized XML.
 */
using System;
using System.Xml.Serialization;

namespace Evlelix.DiagnosisPlatform.Services.ZbusProvider.Enumerations
{
    /// <summary>
    /// The Zbus answer codes for Device.
    /// </summary>
    [Serializable]
    public enum ZbusStatusCodes
    {
        /// <summary>
        /// Ok has the value 0, so a default or unset value of this enum reads as Ok rather than as
        /// an error.
        /// </summary>
        [XmlEnum("OK")]
	    Ok = 0,

        [XmlEnum("DOES_NOT_EXIST")]
	    DoesNotExist = 1,

        [XmlEnum("IP_BLOCKED")]
	    IpBlocked = 2,

        [XmlEnum("INVALID_INPUT")]
	    InvalidInput = 3,

        [XmlEnum("INVALID_PARAMETER")]
	    InvalidParameter = 4,

        [XmlEnum("DECODING_ERROR")]
	    DecodingError = 5,

        [XmlEnum("DATABASE_ERROR")]
	    DatabaseError = 6,

        [XmlEnum("XML_PARSING_ERROR")]
	    XmlParsingError = 7,

        [XmlEnum("CONNECTION_ERROR")]
	    ConnectionError = 8,

        [XmlEnum("SYSTEM_ERROR")]
	    SystemError = 9
    }
}
