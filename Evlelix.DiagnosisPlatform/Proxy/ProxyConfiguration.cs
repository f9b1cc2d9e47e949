namespace Evlelix.DiagnosisPlatform.Proxy
{
    using System;
    using System.IO;
    using System.Xml.Serialization;

    using Evlelix.DiagnosisPlatform.Exceptions;
    using Evlelix.DiagnosisPlatform.Xml;

    /// <summary>
    ///     This class contains the proxy settings of the PC.
    /// </summary>
    [Serializable]
    public class ProxyConfiguration
    {
        /// <summary>
        ///     Bypass proxy server for local addresses.
        /// </summary>
        public const string BypassLocal = "<local>";

        /// <summary>
        ///     Separator for proxy bypass list.
        /// </summary>
        public const string BypassListSeparator = ";";

        /// <summary>
        ///     Proxy used.
        /// </summary>
        private Proxy proxy;

        /// <summary>
        ///     Use the bypass list for local addresses.
        /// </summary>
        private bool bypassOnLocal;

        /// <summary>
        ///     Automatically detect the browser configuration setting.
        /// </summary>
        private bool autoDetect;

        /// <summary>
        ///     Initializes a new instance of the <see cref="ProxyConfiguration" /> class.
        /// </summary>
        public ProxyConfiguration()
        {
            // Every string starts empty rather than null, so FullBypassList, AutoConfigEnabled and
            // ToString behave the same on a fresh object as on one with cleared values.
            this.ProxyEnabled = false;
            this.Proxy = new Proxy();
            this.AutoConfigUrl = string.Empty;
            this.AutoDetect = false;
            this.BypassList = string.Empty;
            this.BypassOnLocal = false;
        }

        /// <summary>
        /// Gets or sets the proxy enabled state.
        /// </summary>
        [XmlAttribute("ProxyEnabled")]
        public bool ProxyEnabled { get; set; }

        /// <summary>
        /// Gets or sets the used proxy.
        /// </summary>
        [XmlElement]
        public Proxy Proxy 
        {
            get 
            {
                return this.proxy;        
            }

            set 
            {
                this.proxy = value;
            }
        }

        /// <summary>
        ///     Gets or sets a value indicating whether to automatically
        ///     detect the browser configuration setting.
        /// </summary>
        /// <value>
        ///     <c>true</c> if to automatically
        ///     detect the browser configuration setting; otherwise, <c>false</c>.
        /// </value>
        [XmlAttribute("AutoDetect")]
        public bool AutoDetect
        {
            get
            {
                return this.autoDetect;
            }

            set
            {
                this.autoDetect = value;
            }
        }

        /// <summary>
        /// Gets or sets the automatic configuration script download URL.
        /// </summary>
        [XmlAttribute("AutoConfigUrl")]
        public string AutoConfigUrl { get; set; }

        /// <summary>
        ///     Gets or sets a value indicating whether the url to a automatic configuration script should be used.
        ///     Setting it to <c>false</c> clears the URL.
        /// </summary>
        /// <value>
        /// <c>true</c> if to use automatic configuration script; otherwise, <c>false</c>.
        /// </value>
        [XmlAttribute("AutoConfigEnabled")]
        public bool AutoConfigEnabled
        {
            get
            {
                // Derived from the URL, not stored: it is true exactly when AutoConfigUrl holds
                // text, so an XML value of true with no URL still reads back as false.
                return !string.IsNullOrEmpty(AutoConfigUrl);
            }

            set
            {
                // Only false has an effect, and it clears AutoConfigUrl; setting true leaves the
                // URL as it is and cannot switch the script on by itself.
                if (!value)
                {
                    AutoConfigUrl = string.Empty;
                }
            }
        }

        /// <summary>
        /// Gets or sets a separated list with hosts without proxy.
        /// </summary>
        [XmlAttribute("BypassList")]
        public string BypassList { get; set; }

        /// <summary>
        /// Gets or sets a value indicating whether to use the proxy bypass list for local addresses.
        /// </summary>
        [XmlAttribute("BypassOnLocal")]
        public bool BypassOnLocal
        {
            get
            {
                return this.bypassOnLocal;
            }

            set
            {
                this.bypassOnLocal = value;
            }
        }

        /// <summary>
        /// Gets the proxy name in the standard format.
        /// Name = [http://][userinfo@]host[:port]
        /// </summary>
        internal string FullPath
        {
            get 
            {
                // A blank or whitespace-only address yields an empty path whatever the port is, so
                // callers can test for an empty string to mean no server.
                if (string.IsNullOrWhiteSpace(this.Proxy.Address))
                {
                    return string.Empty;
                }

                // A port of -1 means no port is set, so only the address is returned. Example:
                // address "proxy.local" with port 8080 gives "proxy.local:8080"; with port -1 it
                // gives "proxy.local".
                if (this.Proxy.Port != -1)
                {
                    return $"{this.Proxy.Address}:{this.Proxy.Port}";
                }

                return this.Proxy.Address;
            }
        }

        /// <summary>
        /// Get the proxy bypass list containing a host to not use a proxy (including the bypass local).
        /// </summary>
        internal string FullBypassList
        {
            get
            {
                string fullBypassList = string.Empty;

                // A whitespace-only BypassList is treated as empty and left out of the combined
                // list.
                if (!string.IsNullOrWhiteSpace(this.BypassList))
                {
                    fullBypassList = this.BypassList;
                }

                if (this.BypassOnLocal)
                {
                    // The separator goes in only when a user list is already present, so the
                    // result never starts with ";". Example: "a.com;b.com" with BypassOnLocal
                    // gives "a.com;b.com;<local>", and an empty list gives just "<local>".
                    if (!string.IsNullOrWhiteSpace(fullBypassList))
                    {
                        fullBypassList += BypassListSeparator;
                    }

                    // "<local>" is appended only to this combined result; BypassList itself is
                    // never changed, so the local flag and the user list stay separate in the
                    // saved XML.
                    fullBypassList += BypassLocal;
                }

                return fullBypassList;
            }
        }

        /// <summary>
        /// Returns a string that represents the current ProxyConfiguration.
        /// </summary>
        /// <returns>
        /// A string that represents the current ProxyConfiguration.
        /// </returns>
        public override string ToString()
        {
            // Proxy is dereferenced here and in FullPath, so Proxy must not be null when these are
            // called; the constructor sets a new instance.
            return $"Enabled: {this.ProxyEnabled}, " + 
                $"BypassList: {this.BypassList}, BypassOnLocal: {this.BypassOnLocal}, " + 
                $"AutoDetect: {this.AutoDetect}, " + 
                $"AutoConfigUrl: {this.AutoConfigUrl}, AutoConfigEnabled: {this.AutoConfigEnabled}, " + 
                $"Address: {this.Proxy.Address}, Port: {this.Proxy.Port}, " +
                $"User: {this.Proxy.UserName}, Password: {(string.IsNullOrEmpty(this.Proxy.Password) ? string.Empty : "****")}";
        }

        /// <summary>
        ///     Saves the proxy configuration
        /// </summary>
        /// <param name="filename">The filename.</param>
        /// <param name="proxyConfig">The proxy configuration.</param>
        /// <exception cref="Evlelix.DiagnosisPlatform.Exceptions.NetworkProxyConfigException">
        ///     On errors
        /// </exception>
        internal static void Save(string filename, ProxyConfiguration proxyConfig)
        {
            try
            {
                var serializer = new ObjectXmlSerializer<ProxyConfiguration>();
                serializer.Save(proxyConfig, filename);
            }
            catch (ArgumentException ae)
            {
                // The expected file and serialization failures are each wrapped in
                // NetworkProxyConfigException, so callers handle one exception type; any other
                // exception type passes through unwrapped.
                throw new NetworkProxyConfigException("Error saving 'ProxyConfiguration'", ae);
            }
            catch (IOException ioe)
            {
                throw new NetworkProxyConfigException("Error saving 'ProxyConfiguration'", ioe);
            }
            catch (UnauthorizedAccessException uae)
            {
                throw new NetworkProxyConfigException("Error saving 'ProxyConfiguration'", uae);
            }
            catch (System.Security.SecurityException se)
            {
                throw new NetworkProxyConfigException("Error saving 'ProxyConfiguration'", se);
            }
            catch (System.Runtime.Serialization.SerializationException se)
            {
                throw new NetworkProxyConfigException("Error saving 'ProxyConfiguration'", se);
            }
        }

        /// <summary>
        /// Loads the proxy configuration.
        /// </summary>
        /// <param name="filename">The filename.</param>
        /// <returns>
        /// The loaded proxy configuration
        /// </returns>
        /// <exception cref="Evlelix.DiagnosisPlatform.Exceptions.NetworkProxyConfigException">On errors</exception>
        internal static ProxyConfiguration Load(string filename)
        {
            // The existence check comes first so a missing file gives the same wrapped exception
            // type as a read failure, with a FileNotFoundException naming the path as the inner
            // exception.
            if (!File.Exists(filename))
            {
                throw new NetworkProxyConfigException("Error loading 'ProxyConfiguration'", new FileNotFoundException($"File '{filename}' not found"));
            }

            ProxyConfiguration defaultProxyConfig = null;
            try
            {
                // The file is read with DTD validation, so a document that does not match its DTD
                // fails here instead of giving a partly filled configuration.
                defaultProxyConfig = new ObjectXmlSerializer<ProxyConfiguration>().Load(filename, XMLvalidation.Dtd);
            }
            catch (ArgumentException ae)
            {
                throw new NetworkProxyConfigException("Error loading 'ProxyConfiguration'", ae);
            }
            catch (IOException ioe)
            {
                throw new NetworkProxyConfigException("Error loading 'ProxyConfiguration'", ioe);
            }
            catch (FormatException fe)
            {
                throw new NetworkProxyConfigException("Error loading 'ProxyConfiguration'", fe);
            }
            catch (InvalidOperationException ioe)
            {
                // InvalidOperationException is caught along with the others because XmlSerializer
                // raises it for malformed or unexpected XML content.
                throw new NetworkProxyConfigException("Error loading 'ProxyConfiguration'", ioe);
            }

            return defaultProxyConfig;
        }
    }
}
