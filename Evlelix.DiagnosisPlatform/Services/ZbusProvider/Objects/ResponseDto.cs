/*
 * Holds one XML response from the Zbus provider by mapping the children of the result root element
 * (hardwareID, message, startkey, code and systemNumber) onto properties. Each property simply
 * passes through to its backing field with no validation.
 */
using System;
using System.Diagnostics.CodeAnalysis;
using System.Xml.Serialization;
using Evlelix.DiagnosisPlatform.Services.ZbusProvider.Enumerations;

namespace Evlelix.DiagnosisPlatform.Services.ZbusProvider.Objects
{
    [Serializable]
    [XmlRoot("result")]
    [ExcludeFromCodeCoverage]
    public class ResponseDto
    {
        /// <summary>
        /// A field stays null when its element is missing from the response.
        /// </summary>
        private string hardwareId;
        private string message;
        private string startKey;
        private ZbusStatusCodes statusCode;
        private string systemNumber;

        [XmlElement("hardwareID")]
        public string HardwareId
        {
            get
            {
                return hardwareId;
            }
            set
            {
                hardwareId = value;
            }
        }

        [XmlElement("message")]
        public string Message
        {
            get
            {
                return message;
            }
            set
            {
                message = value;
            }
        }

        /// <summary>
        /// This element name is all lower case, unlike hardwareID and systemNumber, and every name
        /// must match the incoming XML exactly.
        /// </summary>
        [XmlElement("startkey")]
        public string StartKey
        {
            get
            {
                return startKey;
            }
            set
            {
                startKey = value;
            }
        }

        /// <summary>
        /// The code element's text becomes a ZbusStatusCodes value, and when the element is absent
        /// the property keeps default(ZbusStatusCodes), the value 0.
        /// </summary>
        [XmlElement("code")]
        public ZbusStatusCodes StatusCode
        {
            get
            {
                return statusCode;
            }
            set
            {
                statusCode = value;
            }
        }

        [XmlElement("systemNumber")]
        public string SystemNumber
        {
            get
            {
                return systemNumber;
            }
            set
            {
                systemNumber = value;
            }
        }
    }
}
