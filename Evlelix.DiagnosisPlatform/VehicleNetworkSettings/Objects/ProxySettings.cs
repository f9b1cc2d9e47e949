using System;
using System.Diagnostics.CodeAnalysis;
using System.Xml.Serialization;

namespace Evlelix.DiagnosisPlatform.VehicleNetworkSettings.Objects
{
    /// <summary>
    /// This class gets the proxy settings to apply
    /// </summary>
    [Serializable()]
    [ExcludeFromCodeCoverage]
    public class ProxySettings
    {
        /// <summary>
        /// The full qualified name
        /// </summary>
        [XmlElement("fullyQualifiedHostNamev")]
        public string FullyQualifiedHostName { get; set; }

        /// <summary>
        /// The password of the user
        /// </summary>
        [XmlElement("password")]
        public string Password { get; set; }

        /// <summary>
        /// The port number
        /// </summary>
        [XmlElement("port")]
        public int Port { get; set; }

        /// <summary>
        /// The user name
        /// </summary>
        [XmlElement("user")]
        public string User { get; set; }
    }
}
