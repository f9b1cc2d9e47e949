using System;
using System.IO;
using System.Reflection;
using System.Xml.Serialization;
using Common.Logging;
using Evlelix.DiagnosisPlatform.Exceptions;
using Evlelix.DiagnosisPlatform.Xml;

namespace Evlelix.DiagnosisPlatform.Configuration
{
    /// <summary>
    /// Network Configuration.
    /// </summary>
    [Serializable]
    public class NetworkConfiguration
    {
        private static readonly string DefaultNetworkConfigFileName;
        private static readonly string DefaultNetworkConfigPath;
        private static readonly object Lock;
        private static readonly ILog Log;

        /// <summary>
        /// Volatile so that a thread reading outside the lock never sees a reference to an instance
        /// that is not fully constructed (double-checked locking).
        /// </summary>
        private static volatile NetworkConfiguration instance;

        #region constructors
        /// <summary>
        /// Static constructor
        /// </summary>
        static NetworkConfiguration()
        {
            DefaultNetworkConfigFileName = "NetworkConfiguration.xml";
            // The folder name comes from the assembly returned by GetCallingAssembly while the
            // type initializer runs. The shared path therefore depends on that assembly's name.
            DefaultNetworkConfigPath = Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData)
                                       + "\\ExampleVendor\\config\\"
                                       + Assembly.GetCallingAssembly().GetName().Name
                                       + "\\";
            Lock = new object();
            Log = LogManager.GetLogger<NetworkConfiguration>();
        }

        /// <summary>
        /// Constructor
        /// </summary>
        private NetworkConfiguration()
        {
        }
        #endregion

        #region properties
        /// <summary>
        /// Gets or sets the application server custom configuration file path
        /// </summary>
        [XmlElement(IsNullable = true)]
        public string ApplicationServerCustomConfigurationFilePath { get; set; }

        /// <summary>
        /// Gets or sets the application server default configuration file path
        /// </summary>
        [XmlElement]
        public string ApplicationServerDefaultConfigurationFilePath { get; set; }

        /// <summary>
        /// Gets or sets the current dat file path
        /// </summary>
        [XmlElement(IsNullable = true)]
        public string CurrentDatFilePath { get; set; }

        /// <summary>
        /// Gets or sets the HTTP request timeout.
        /// </summary>
        [XmlElement]
        public int HttpRequestTimeout { get; set; }

        /// <summary>
        /// Gets or sets if the NCSI file body should not be parsed.
        /// </summary>
        [XmlElement]
        public bool IgnoreNcsiFileBody { get; set; }

        /// <summary>
        /// Gets or sets the proxy configuration file path
        /// </summary>
        [XmlElement]
        public string ProxyConfigurationFilePath { get; set; }

        /// <summary>
        /// Gets or sets the settings file path.
        /// </summary>
        [XmlElement]
        public string SettingsFilePath { get; set; }

        /// <summary>
        /// Gets or sets the xml export file path
        /// </summary>
        [XmlElement]
        public string XmlExportFilePath { get; set; }
        #endregion

        #region methods
        /// <summary>
        /// Return a newly created NetworkConfiguration instance or the singleton instance
        /// </summary>
        public static NetworkConfiguration Instance
        {
            get
            {
                return GetNetworkConfigInstance();
            }
        }

        /// <summary>
        /// Tests if the ApplicationServerCustomConfigurationFilePath should be serialized
        /// </summary>
        /// <returns>True if ApplicationServerCustomConfigurationFilePath is not null/empty</returns>
        public bool ShouldApplicationServerCustomConfigurationFilePathSerialize()
        {
            return !(string.IsNullOrEmpty(this.ApplicationServerCustomConfigurationFilePath));
        }

        /// <summary>
        /// Gets the network configuration instance
        /// </summary>
        /// <returns>the singleton instance</returns>
        private static NetworkConfiguration GetNetworkConfigInstance()
        {
            if (instance == null)
            {
                lock (Lock)
                {
                    // Checked again inside the lock because another thread may have finished
                    // loading while this one waited. Without it, the file would be loaded twice.
                    if (instance == null)
                    {
                        try
                        {
                            DirectoryInfo currentDirectory = new DirectoryInfo(Environment.CurrentDirectory);
                            var localPath = Path.Combine(currentDirectory.FullName, DefaultNetworkConfigFileName);
                            Log.Debug($"localNetworkConfigFilePath={localPath}");
                            var defaultPath = Path.Combine(DefaultNetworkConfigPath, DefaultNetworkConfigFileName);
                            Log.Debug($"defaultNetworkConfigFilePath={defaultPath}");
                            // A copy in the working directory wins over the shared copy. If
                            // neither exists, the default path is still used and Load reports it
                            // as a missing file.
                            var path = File.Exists(localPath) ? localPath : defaultPath;
                            // Assigned only after Load returns. If loading fails, instance stays
                            // null and the next access tries again.
                            instance = Load(path);
                            Log.Info($"NetworkConfiguration instance created from '{path}'");
                        }
                        catch (IOException ioe)
                        {
                            throw new NetworkCoreException("No NetworkConfiguration created.", ioe);
                        }
                    }
                }
            }
            return instance;
        }

        private static NetworkConfiguration Load(string filename)
        {
            // Load either returns the deserialized value or throws; this initial null is only
            // reached if the serializer itself returns null.
            NetworkConfiguration networkConfigInstance = null;
            try
            {
                networkConfigInstance = new ObjectXmlSerializer<NetworkConfiguration>().Load(filename, XMLvalidation.Dtd);
            }
            catch (Exception e)
            {
                // Every IOException, not just a missing file, is reported as FileNotFoundException
                // with the path. The original exception is not kept as the cause.
                if (e is IOException)
                {
                    throw new NetworkCoreException("Error loading NetworkConfiguration", new FileNotFoundException($"File '{filename}' not found"));
                }
                else if (e is ArgumentException
                         || e is FormatException
                         || e is InvalidOperationException)
                {
                    throw new NetworkCoreException("Error loading NetworkConfiguration", e);
                }
                else
                {
                    // Any other exception propagates unchanged, with its stack trace intact.
                    throw;
                }
            }
            return networkConfigInstance;
        }

        #endregion
    }
}
