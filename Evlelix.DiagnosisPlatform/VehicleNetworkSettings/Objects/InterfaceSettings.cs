using System;
using System.Diagnostics.CodeAnalysis;
using System.Xml.Serialization;

namespace Evlelix.DiagnosisPlatform.VehicleNetworkSettings.Objects
{
    /// <summary>
    ///     IPv4 network connection settings
    /// </summary>
    [Serializable]
    [ExcludeFromCodeCoverage]
    public class InterfaceSettings
    {
        /// <summary>
        ///     Gets or sets the dns ip address.
        /// </summary>
        /// <value>
        ///     The dns ip address.
        /// </value>
        [XmlElement("dnsIpAddress")]
        public string DnsIpAddress { get; set; }

        /// <summary>
        ///     Gets or sets the name of the fully qualified host.
        /// </summary>
        /// <value>
        ///     The name of the fully qualified host.
        /// </value>
        [XmlElement("fullyQualifiedHostName")]
        public string FullyQualifiedHostName { get; set; }

        /// <summary>
        ///     Gets or sets the gateway.
        /// </summary>
        /// <value>
        ///     The gateway.
        /// </value>
        [XmlElement("gateway")]
        public string Gateway { get; set; }

        /// <summary>
        ///     Gets or sets a value indicating whether this instance is automatic DNS enabled.
        /// </summary>
        /// <value>
        ///     <c>true</c> if this instance is automatic DNS enabled; otherwise, <c>false</c>.
        /// </value>
        [XmlElement("isAutomaticDnsEnabled")]
        public bool IsAutomaticDnsEnabled { get; set; }

        /// <summary>
        ///     Gets or sets a value indicating whether this instance is DHCP enabled.
        /// </summary>
        /// <value>
        ///     <c>true</c> if this instance is DHCP enabled; otherwise, <c>false</c>.
        /// </value>
        [XmlElement("isDhcpEnabled")]
        public bool IsDhcpEnabled { get; set; }

        /// <summary>
        ///     Gets or sets the subnet mask.
        /// </summary>
        /// <value>
        ///     The subnet mask.
        /// </value>
        [XmlElement("subnetMask")]
        public string SubnetMask { get; set; }
    }
}
