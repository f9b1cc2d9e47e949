using System;
using System.Diagnostics.CodeAnalysis;
using System.Xml.Serialization;

namespace Evlelix.DiagnosisPlatform.VehicleNetworkSettings.Objects
{


    /// <summary>Value object for Wlan network settings.</summary>
    [SerializableAttribute()]
    [ExcludeFromCodeCoverageAttribute()]
    public class WifiSettings
    {

        /// <summary>
        /// Fields stay null until set, and a null member is written with no element. When reading
        /// XML that lacks an element, the matching field stays null, so callers must handle null
        /// for every member.
        /// </summary>
        private string authentication;

        private string encryption;

        /// <summary>
        /// The nested settings are held by reference, and the getter returns that same instance
        /// without copying it.
        /// </summary>
        private InterfaceSettings interfaceSettings;

        private string password;

        private ProxySettings proxySettings;

        private string rdsFullyQualifiedHostName;

        /// <summary>
        /// The Serializable attribute makes field-based formatters use these field names, so
        /// renaming a field breaks data stored that way.
        /// </summary>
        private string ssid;

        /// <summary>Gets or sets the authentication type of the Wlan.</summary>
        [XmlElement("authentication")]
        public string Authentication
        {
            // XmlSerializer needs both a public getter and a public setter. Without the setter the
            // property is skipped and its element is neither read nor written.
            get
            {
                return this.authentication;
            }
            // The setter does no validation: empty strings and null pass through unchanged.
            set
            {
                this.authentication = value;
            }
        }

        /// <summary>Gets or sets the encryption type of the Wlan.</summary>
        [XmlElement("encryption")]
        public string Encryption
        {
            get
            {
                return this.encryption;
            }
            set
            {
                this.encryption = value;
            }
        }

        /// <summary>Gets or sets the interface settings.</summary>
        [XmlElement("interfaceSettings")]
        public InterfaceSettings InterfaceSettings
        {
            // The element names in XmlElement, not the property names, fix the XML shape. Changing
            // one of them orphans that element in existing files.
            get
            {
                return this.interfaceSettings;
            }
            set
            {
                this.interfaceSettings = value;
            }
        }

        /// <summary>Gets or sets the Wlan password.</summary>
        [XmlElement("password")]
        public string Password
        {
            get
            {
                return this.password;
            }
            set
            {
                this.password = value;
            }
        }

        /// <summary>Gets or sets the proxy settings.</summary>
        [XmlElement("proxySettings")]
        public ProxySettings ProxySettings
        {
            get
            {
                return this.proxySettings;
            }
            set
            {
                this.proxySettings = value;
            }
        }

        /// <summary>Gets or sets the fully qualified host name of the RDS.</summary>
        [XmlElement("rdsFullyQualifiedHostName")]
        public string RdsFullyQualifiedHostName
        {
            get
            {
                return this.rdsFullyQualifiedHostName;
            }
            set
            {
                this.rdsFullyQualifiedHostName = value;
            }
        }

        /// <summary>Gets or sets the SSID of the Wlan to connect to.</summary>
        [XmlElement("ssid")]
        public string Ssid
        {
            get
            {
                return this.ssid;
            }
            set
            {
                this.ssid = value;
            }
        }
    }
}
