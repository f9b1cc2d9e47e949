using System;
using System.Xml.Serialization;

namespace Evlelix.DiagnosisPlatform.ApplicationServer.Dto
{
    /// <summary>
    /// Maps a check element: attributes carry the expected response and numeric type, and the
    /// element text is the Url to check.
    /// </summary>
    [Serializable]
    public class ServerCheck
    {
        /// <summary>
        /// Expected response of the check
        /// </summary>
        [XmlAttribute("expectedresponse")]
        public string ExpectedResponse { get; set; }

        /// <summary>
        /// Type of the check
        /// </summary>
        [XmlAttribute("type")]
        public int Type { get; set; }

        /// <summary>
        /// To know the Url of serve
        /// </summary>
        [XmlText]
        public string Url { get; set; }
    }
}
