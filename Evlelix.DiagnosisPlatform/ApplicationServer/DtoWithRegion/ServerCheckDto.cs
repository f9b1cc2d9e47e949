using System;
using System.Diagnostics.CodeAnalysis;
using System.Xml.Serialization;
using Evlelix.DiagnosisPlatform.Aspects;

namespace Evlelix.DiagnosisPlatform.ApplicationServer.DtoWithRegion
{
    /// <summary>
    /// Describes the server check configuration for a specific region.
    /// </summary>
	[NetworkApiTracingAspect(MethodType.Activity)]
	[Serializable]
	[ExcludeFromCodeCoverage]
	public class ServerCheckDto
    {
        string expectedResponse;
        int type;
        string url;
        /// <summary>
        /// The response expected from the server.
        /// </summary>
        [XmlAttribute("expectedresponse")]
        public string ExpectedResponse
        {
            get { return expectedResponse; }
            set { expectedResponse = value; }
        }
        /// <summary>
        /// The server check type.
        /// </summary>
        [XmlAttribute("type")]
        public int Type
        {
            // Type is a plain integer with no range check; a missing type attribute reads as 0.
            get { return type; }
            set { type = value; }
        }
        /// <summary>
        /// The URL to access the server. 
        /// </summary>
        [XmlText]
        public string Url
        {
            // Url is written as the text content of the ServerCheck element, not as an attribute,
            // so the element carries two attributes plus this text.
            get { return url; }
            set { url = value; }
        }
    }
}
