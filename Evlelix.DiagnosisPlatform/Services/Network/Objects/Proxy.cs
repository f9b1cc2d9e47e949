#region

using System.Xml.Serialization;
using PostSharp.Patterns.Diagnostics;

#endregion

namespace Evlelix.DiagnosisPlatform.Services.Network.Objects
{
    /// <summary>
    /// Proxy for the <see cref="HttpClient" />
    /// </summary>
    public class Proxy
    {
        /// <summary>
        /// Field for the <see cref="Address" />
        /// </summary>
        private string address;

        /// <summary>
        /// Field for the <see cref="Password" />
        /// </summary>
        private string password;

        /// <summary>
        /// Field for the <see cref="Port" />
        /// </summary>
        private int port;

        /// <summary>
        /// Field for the <see cref="UserName" />
        /// </summary>
        private string userName;

        /// <summary>
        /// Url of the proxy
        /// </summary>
        public string Address
        {
            get { return this.address; }
            set { this.address = value; }
        }

        /// <summary>
        /// Password for the authentication at the proxy
        /// </summary>
        public string Password
        {
            // Keeps the password out of the PostSharp log output for both reads and writes.
            // Removing these attributes would let the secret appear in traced calls.
            [Log(AttributeExclude = true)]
            get { return this.password; }
            [Log(AttributeExclude = true)]
            set { this.password = value; }
        }

        /// <summary>
        /// Port for the connection to the proxy
        /// </summary>
        public int Port
        {
            // No range check is made here. Any int, including zero or negative values, is stored
            // as given.
            get { return this.port; }
            set { this.port = value; }
        }

        /// <summary>
        /// UserName for the authentication at the proxy
        /// </summary>
        public string UserName
        {
            get { return this.userName; }
            set { this.userName = value; }
        }
    }
}
