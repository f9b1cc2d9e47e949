using System;
using System.Diagnostics.CodeAnalysis;
using System.Xml.Serialization;
namespace Evlelix.DiagnosisPlatform.Services.Zbus.Enumerations
{
    /// <summary>
    /// Codes of the ZbusResponse
    /// </summary>
    /// <remarks>This is a comment to fix warning CA1717.</remarks>
    [Serializable]
    public enum ZbusCode
    {
        /// <summary>
        /// The good result, exists and not used
        /// </summary>
        [XmlEnum("OK")]
        Ok,

        /// <summary>
        /// The does not exist
        /// </summary>
        [XmlEnum("DOES_NOT_EXIST")]
        DoesNotExist,

        /// <summary>
        /// The ip blocked
        /// </summary>
        [XmlEnum("IP_BLOCKED")]
        IpBlocked,

        /// <summary>
        /// The invalid input
        /// </summary>
        [XmlEnum("INVALID_INPUT")]
        InvalidInput,

        /// <summary>
        /// The invalid application parameter
        /// </summary>
        [XmlEnum("INVALID_PARAMETER")]
        InvalidParameter,

        /// <summary>
        /// The decoding error
        /// </summary>
        [XmlEnum("DECODING_ERROR")]
        DecodingError,

        /// <summary>
        /// The database error
        /// </summary>
        [XmlEnum("DATABASE_ERROR")]
        DatabaseError,

        /// <summary>
        /// The XML parsing error
        /// </summary>
        [XmlEnum("XML_PARSING_ERROR")]
        XmlParsingError,

        /// <summary>
        /// The connection error
        /// </summary>
        [XmlEnum("CONNECTION_ERROR")]
        ConnectionError,

        /// <summary>
        /// The system error
        /// </summary>
        [XmlEnum("SYSTEM_ERROR")]
        SystemError
    }
}
