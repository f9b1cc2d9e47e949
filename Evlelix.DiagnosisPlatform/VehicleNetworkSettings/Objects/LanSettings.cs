using System;
using System.Diagnostics.CodeAnalysis;
using System.Xml.Serialization;

namespace Evlelix.DiagnosisPlatform.VehicleNetworkSettings.Objects
{
    /// <summary>
    /// This class gets the local area network settings that it has to apply
    /// </summary>
    [Serializable()]
    [ExcludeFromCodeCoverage]
    public class LanSettings
    {
        /// <summary>
        /// To apply into the network interface
        /// </summary>
        [XmlElement("interfaceSettings")]
        public InterfaceSettings InterfaceSettings { get; set; }

        /// <summary>
        /// To apply into the proxy
        /// </summary>
        [XmlElement("proxySettings")]
        public ProxySettings ProxySettings { get; set; }

        /// <summary>
        /// To apply to the RDS
        /// </summary>
        [XmlElement("rdsFullyQualifiedHostName")]
        public string RdsFullyQualifiedHostName { get; set; }
    }
}
