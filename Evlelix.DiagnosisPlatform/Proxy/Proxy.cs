/*
 * Holds proxy settings that are saved and loaded as XML. The Address setter reduces any input to a
 * host name. The password is kept as plain text in memory and is serialized only through
 * PasswordEncoded, which encrypts it on write and decrypts it on read using a service from
 * DecryptionServiceFactory. A new instance starts with empty strings and the unset port.
 */
using Evlelix.DiagnosisPlatform.Services.Encryption;

namespace Evlelix.DiagnosisPlatform.Proxy
{
    using System;
    using System.Xml.Serialization;

    [Serializable]
    public class Proxy
    {
        /// <summary>
        /// Marks a port that was never configured; the constructor assigns it.
        /// </summary>
        public const int DefaultUnsetPort = -1;
        private string address;
        private int port;
        private string username;
        private string password;

        /// <summary>
        /// Set the address to the host part of the URI - if possible
        /// </summary>
        [XmlElement("Address")]
        public string Address
        {
            get => this.address;
            set
            {
                // Null or unparsable input leaves the address empty instead of throwing.
                try
                {
                    this.address = new UriBuilder(value).Host;
                }
                catch (UriFormatException)
                {
                    this.address = string.Empty;
                }
                catch (ArgumentNullException)
                {
                    this.address = string.Empty;
                }
            }
        }

        [XmlElement("Port")]
        public int Port { get => this.port; set => this.port = value; }

        [XmlElement("Username", IsNullable = true)]
        public string UserName { get => this.username; set => this.username = value; }

        /// <summary>
        /// Excluded so the plain text is never written; PasswordEncoded carries the value instead.
        /// </summary>
        [XmlIgnore]
        public string Password { get => this.password; set => this.password = value; }

        /// <summary>
        /// The serializer reads the getter, which encrypts, and deserializing calls the setter,
        /// which decrypts into Password; each call creates a new service.
        /// </summary>
        [XmlElement("Password", IsNullable = true)]
        public string PasswordEncoded { get => EncodePassword(this.Password); set => this.Password = DecodePassword(value); }

        public override string ToString()
        {
            // A null or empty password is printed as it is, and any other value is masked.
            return $"Address: {this.Address}, Port: {this.Port}, Username: {this.UserName}, Password: {(string.IsNullOrEmpty(this.Password) ? this.Password : "***")}";
        }

        internal string EncodePassword(string input) => DecryptionServiceFactory.CreateCustom().Encrypt(input);

        internal string DecodePassword(string input) => DecryptionServiceFactory.CreateCustom().Decrypt(input);

        public Proxy()
        {
            this.address = string.Empty;
            this.port = DefaultUnsetPort;
            this.username = string.Empty;
            this.password = string.Empty;
        }
    }
}
