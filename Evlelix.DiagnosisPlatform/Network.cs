using Evlelix.DiagnosisPlatform.ApplicationServer;
using Evlelix.DiagnosisPlatform.Exceptions;
using Evlelix.DiagnosisPlatform.Interfaces.Services.Connection;
using Evlelix.DiagnosisPlatform.Interfaces.Services.Registry;
using Evlelix.DiagnosisPlatform.NetworkHelpers;
using Evlelix.DiagnosisPlatform.NetworkInterface;
using Evlelix.DiagnosisPlatform.Proxy;
using Evlelix.DiagnosisPlatform.Services.Connection;
using Evlelix.DiagnosisPlatform.Services.Registry;
using Evlelix.DiagnosisPlatform.Services.TimeServer;
using Evlelix.DiagnosisPlatform.Shared.Helpers;
using Evlelix.DiagnosisPlatform.Shared.Interfaces.Services.DiagnosisPlatformConfigurationReader;
using Evlelix.DiagnosisPlatform.Shared.Interfaces.Services.Serialization;
using Evlelix.DiagnosisPlatform.Shared.Services.DiagnosisPlatformConfigurationReader;
using Evlelix.DiagnosisPlatform.Shared.Services.OperatingSystem.Registry;
using Evlelix.DiagnosisPlatform.Shared.Services.Serialization;
using Evlelix.DiagnosisPlatform.VehicleNetworkSettings;
using Evlelix.DiagnosisPlatform.VehicleNetworkSettings.Objects;
using Evlelix.DiagnosisPlatform.Wrapper.PlatformApi;
using Evlelix.DiagnosisPlatform.Xus;
using Evlelix.DiagnosisPlatform.Xus.XusInformationReaderService;
using Microsoft.Win32;
using SystemInterface;
using SystemInterface.IO;
using SystemWrapper;
using SystemWrapper.IO;
using System;
using System.Diagnostics;
using System.Net;
using System.Reflection;

namespace Evlelix.DiagnosisPlatform
{
    /// <summary>
    ///     NetworkAPI class for external application.<br />
    ///     NetworkAPI has own fileHandling methods which are using absolute paths!
    /// </summary>
    public class Network
    {
        #region Constructor

        /// <summary>
        ///     NetworkAPI class.
        /// </summary>
        public Network()
        {
            if (Log.IsInfoEnabled)
            {
                WriteHeaderToLog(Assembly.GetCallingAssembly());
            }

            EnableTls12Protocol();

            IEnvironment environmentInstance = new EnvironmentWrap();
            IFile fileInstance = new FileWrap();
            IPath pathInstance = new PathWrap();
            IDirectory directoryInstance = new DirectoryWrap();

            var registryService = new RegistryService(RegistryHive.LocalMachine, RegistryView.Registry32);
            registryWorker = new Lazy<INetworkRegistryWorker>(() => new NetworkRegistryWorker(registryService));

            // Read current configuration
            ISerializationService xmlSerializationService = new XmlSerializationService();
            IDiagnosisPlatformConfigurationReaderService diagnosisPlatformConfigurationReaderService =
                new DiagnosisPlatformConfigurationReaderService(fileInstance, environmentInstance, pathInstance);
            IDiagnosisPlatformConfiguration diagnosisPlatformConfiguration =
                diagnosisPlatformConfigurationReaderService.DiagnosisPlatformConfiguration;

            this.simulationService =
                new Lazy<INetworkSimulation>(() =>
                    new NetworkSimulation(registryWorker.Value, pathInstance, environmentInstance, fileInstance));
            vehicleNetworkSettingsServiceFactory = new Lazy<IVehicleNetworkSettingsServiceFactory>(() =>
                new VehicleNetworkSettingsServiceFactory(diagnosisPlatformConfiguration.VehicleNetworkSettingsFilePath, xmlSerializationService, fileInstance,
                    directoryInstance, pathInstance, simulationService.Value));
            vehicleNetworkSettingsService =
                new Lazy<IVehicleNetworkSettingsService>(() => this.vehicleNetworkSettingsServiceFactory.Value.Create());

            appServerManager = new ApplicationServerManager(this.configurationService, this.fileHandling);


            var connectivityService = new Lazy<ConnectivityService>(() => new ConnectivityService());
            var timeServerService = new Lazy<TimeServerService>(() => new TimeServerService(registryWorker.Value, connectivityService.Value));
            platformApiInstance = new PlatformApiWrap();
            connectionService =
                new Lazy<IConnectionService>(
                    () => new ConnectionService(timeServerService.Value, connectivityService.Value, platformApiInstance));

            var xusInformationReaderService = new XusInformationReaderService(new FileWrap());
            xusInformationService =
                new Lazy<IXusInformationService>(
                    () => new XusInformationService(platformApiInstance, diagnosisPlatformConfiguration, xusInformationReaderService));
        }


        /// <summary>
        /// Tls 1.2 is the currently recommended version for more secure connection communication  
        /// but it is not enabled by default for every .NET Framework application.
        /// So we workaround this issue by enabling it for .NET Applications from version 4.5 till 4.8 
        /// https://stackoverflow.com/a/58195987
        /// </summary>
        internal static void EnableTls12Protocol()
        {
            try
            {
                ServicePointManager.SecurityProtocol = SecurityProtocolType.Tls | SecurityProtocolType.Tls11 | SecurityProtocolType.Tls12;

                Log.Info($"Java-Workaround for TLS Version was set: SecurityProtocol='{ServicePointManager.SecurityProtocol}'");
            }
            catch (NotSupportedException ex)
            {
                Log.Warn("Can not set TLS Version to v1.2 on this platform. It is not supported to set.", ex);
            }
        }

        #endregion

        #region fields

        private static readonly Common.Logging.ILog Log = LogManagerExtensions.DetectLogger<Network>();

        /// <summary>
        /// ApplicationServerManager wrapper instance for ApplicationServerManager method calling
        /// </summary>
        private readonly IApplicationServerManager appServerManager;

        private readonly IConfigurationsService configurationService = new ConfigurationsService();
        private readonly IFileHandling fileHandling = new FileHandling();
        private readonly Wrapper.PlatformApi.IPlatformApi platformApiInstance;

        private readonly Lazy<IConnectionService> connectionService;
        private readonly Lazy<INetworkRegistryWorker> registryWorker;
        private readonly Lazy<IVehicleNetworkSettingsService> vehicleNetworkSettingsService;
        private readonly Lazy<IVehicleNetworkSettingsServiceFactory> vehicleNetworkSettingsServiceFactory;
        private readonly Lazy<IXusInformationService> xusInformationService;
        private readonly Lazy<INetworkSimulation> simulationService;

        #endregion

        #region Public methods

        /// <summary>
        ///     Adds or overwrites a new or existing server list with the given name and content inside the string array.
        /// </summary>
        /// <param name="config">Name, Content and Id of the to be saved serverlist</param>
        public void AddConfiguration(ApplicationServer.Configuration config)
        {
            this.appServerManager.AddConfiguration(config);
            Log.Info($"AddConfiguration({config.LazyDump()}) done");
        }

        /// <summary>
        /// Checks the given application server IDs. The application server associated with
        /// this ID defines the physical location in the network.  The application server
        /// returns its IP when it is reached. The first available IP is returned.
        /// At least one application server IP of the array needs to be
        /// found. Otherwise the method returns with an exception.
        /// </summary>
        /// <param name="appServerIdArray">The application server ID.</param>
        /// <param name="filePath">The file path</param>
        /// <returns>True if the app server is available otherwise false</returns>
        public bool CheckAppServerList(int[] appServerIdArray, string filePath)
        {
            return this.appServerManager.CheckAppServerList(appServerIdArray, filePath);
        }

        /// <summary>
        /// Checks all application servers from the current application profile
        /// </summary>
        /// <returns>First found application server</returns>
        /// <exception cref="ApplicationServerListCouldNotBeFound">No application server of the active application profile could be reached</exception>
        public int CheckAppServerlistAvailability()
        {
            return this.appServerManager.CheckAppServerlistAvailability();
        }

        /// <summary>
        ///     Deletes the server list entry with the given unique ID.
        /// </summary>
        /// <param name="id">Existing server list entry id.</param>
        public void DeleteConfigurationById(int id)
        {
            this.appServerManager.DeleteConfigurationById(id);
            Log.Info($"{nameof(DeleteConfigurationById)}({id}) done");
        }

        /// <summary>
        ///     Deletes the server list entry with the given name.
        /// </summary>
        /// <param name="name">Existing server list entry name.</param>
        public void DeleteConfigurationByName(string name)
        {
            this.appServerManager.DeleteConfigurationByName(name);
            Log.Info($"DeleteConfigurationByName({name}) done");
        }

        /// <summary>
        /// Gets the global system application proxy configuration.
        /// </summary>
        public ProxyConfiguration GetApplicationProxyConfiguration()
        {
            return ProxyManager.GetApplicationProxyConfiguration();
        }

        /// <summary>
        /// Gets the server list entry with the given ID.
        /// </summary>
        /// <param name="id">ID of the requested server list.</param>
        /// <returns>Server list information, see parameter name.</returns>
        public ApplicationServer.Configuration GetConfigurationById(int id)
        {
            return this.appServerManager.GetConfigurationById(id);
        }

        /// <summary>
        ///     Gets the server list entry with the given name.
        /// </summary>
        /// <param name="name">Name of the requested server list.</param>
        /// <returns>Server list information, see parameter name.</returns>
        public ApplicationServer.Configuration GetConfigurationByName(string name)
        {
            return this.appServerManager.GetConfigurationByName(name);
        }

        /// <summary>
        /// Gets the current desktop user proxy configuration.
        /// </summary>
        public ProxyConfiguration GetCurrentDesktopUserProxyConfiguration()
        {
            return ProxyManager.GetCurrentDesktopUserProxyConfiguration();
        }

        /// <summary>
        /// Gets the detailed online capable mode.
        /// </summary>
        public int GetDetailedOnlineCapableMode()
        {
            return this.connectionService.Value.GetDetailedOnlineCapableMode();
        }

        /// <summary>
        /// Gets a value indicating whether the current desktop user proxy is enabled.
        /// </summary>
        public bool GetIsCurrentDesktopUserProxyEnabled()
        {
            return ProxyManager.GetIsCurrentDesktopUserProxyEnabled();
        }

        /// <summary>
        /// Gets the network connectivity status indicator.
        /// </summary>
        public bool GetNetworkConnectivityStatusIndicator()
        {
            return this.connectionService.Value.GetNetworkConnectivityStatusIndicator();
        }

        /// <summary>
        /// Gets the network interface information.
        /// This function does not modify any settings of the network interface.
        /// </summary>
        /// <param name="networkInterface">The NetworkInterface from the <see cref="GetNetworkInterfaces"/> function.</param>
        public NetworkInterfaceInformation GetNetworkInterfaceInformation(NetworkInterface.NetworkInterface networkInterface)
        {
            Bririfen.NetworkInformation.NetworkInterface niInstance = new Bririfen.NetworkInformation.NetworkInterface
            {
                Name = networkInterface.Name,
                Description = networkInterface.Description,
                DriverKey = networkInterface.DriverKey,
                HardwareId = networkInterface.HardwareId,
                NetConfigInstanceId = networkInterface.NetConfigInstanceId,
                IsWifi = networkInterface.IsWifi
            };

            Bririfen.NetworkInformation.NetworkInterfaceInformation niInfo;
            try
            {
                niInfo = Bririfen.NetworkInformation.NetworkInterfaceManager.GetNetworkInterfaceInformation(niInstance);
            }
            catch (Bririfen.NetworkInformation.Exceptions.WlanApiException e)
            {
                throw new NetworkWlanApiException("Bririfen.NetworkInformation.Exceptions.WlanApiException was caught. Cause: " + e.Message);
            }

            return new NetworkInterfaceInformation
            {
                IsActivated = niInfo.IsActivated,
                IsConnected = niInfo.IsConnected,
                SignalStrength = niInfo.SignalStrength
            };
        }

        /// <summary>
        /// Gets information about all network interfaces on the system
        /// </summary>
        public NetworkInterface.NetworkInterface[] GetNetworkInterfaces()
        {
            Bririfen.NetworkInformation.NetworkInterface[] niArray;
            try
            {
                niArray = Bririfen.NetworkInformation.NetworkInterfaceManager.GetNetworkInterfaces();
            }
            catch (Bririfen.NetworkInformation.Exceptions.SetupApiException e)
            {
                throw new NetworkSetupApiException("Bririfen.NetworkInformation.Exceptions.SetupApiException was caught. Cause: " + e.Message);
            }
            catch (Bririfen.NetworkInformation.Exceptions.RegistryException e)
            {
                throw new NetworkRegistryException("Bririfen.NetworkInformation.Exceptions.RegistryException was caught. Cause: " + e.Message);
            }

            NetworkInterface.NetworkInterface[] niList = new NetworkInterface.NetworkInterface[niArray.Length];
            for (int i = 0; i < niArray.Length; i++)
            {
                NetworkInterface.NetworkInterface ni = new NetworkInterface.NetworkInterface
                {
                    Name = niArray[i].Name,
                    Description = niArray[i].Description,
                    DriverKey = niArray[i].DriverKey,
                    HardwareId = niArray[i].HardwareId,
                    NetConfigInstanceId = niArray[i].NetConfigInstanceId,
                    IsWifi = niArray[i].IsWifi
                };

                niList[i] = ni;
            }

            return niList;
        }

        /// <summary>
        /// Gets the proxy for the given URL.
        /// </summary>
        /// <param name="url">The URL (RFC 2396) for which to get the proxy.</param>
        /// <returns>Proxy (maybe empty)</returns>
        public Proxy.Proxy GetProxy(string url)
        {
            return ProxyManager.GetProxy(url);
        }

        /// <summary>
        /// Gets the proxy configuration.
        /// </summary>
        public ProxyConfiguration GetProxyConfiguration()
        {
            return ProxyManager.GetCurrentProxyConfiguration();
        }

        /// <summary>
        /// Gets the vehicle network settings.
        /// </summary>
        [Obsolete("'GetVehicleNetworkSettings()' is deprecated, please use 'GetVehicleNetworkSettings(string publicKey)' instead.")]
        public NetworkSettings GetVehicleNetworkSettings()
        {
            return this.vehicleNetworkSettingsService.Value.GetVehicleNetworkSettings();
        }

        /// <summary>
        /// Gets the vehicle network settings.
        /// A public key can be set for the request.
        /// </summary>
        /// <param name="publicKey">The publicKey is used for diagnosis transmission keys</param>
        public NetworkSettings GetVehicleNetworkSettings(string publicKey)
        {
            return this.vehicleNetworkSettingsService.Value.GetVehicleNetworkSettings(publicKey);
        }

        /// <summary>
        /// Gets the xentry update service IP Address
        /// </summary>
        public string GetXentryUpdateServiceIp()
        {
            return this.xusInformationService.Value.GetServerIp();
        }

        /// <summary>
        /// Gets the xentry update service Mode
        /// </summary>
        public int GetXentryUpdateServiceMode()
        {
            return (int)this.xusInformationService.Value.GetServiceMode();
        }

        /// <summary>
        /// Checks if the airplane mode is activated.
        /// </summary>
        public bool IsAirplaneModeActivated()
        {
            try
            {
                return Bririfen.NetworkInformation.NetworkInterfaceManager.IsAirplaneModeActivated();
            }
            catch (Bririfen.NetworkInformation.Exceptions.NotSupportedException e)
            {
                throw new NetworkNotSupportedException("Bririfen.NetworkInformation.Exceptions.NotSupportedException was caught. Cause: " + e.Message);
            }
            catch (Bririfen.NetworkInformation.Exceptions.RegistryException e)
            {
                throw new NetworkRegistryException("Bririfen.NetworkInformation.Exceptions.RegistryException was caught. Cause: " + e.Message);
            }
        }

        /// <summary>
        /// Checks if the application server is reachable.
        /// </summary>
        /// <param name="appServerId">The application server ID.</param>
        /// <returns>true: The application server is available;
        /// false: The application could not be reached.</returns>
        public bool IsAppServerAvailable(int appServerId)
        {
            return this.appServerManager.IsAppServerAvailable(appServerId);
        }

        /// <summary>
        /// Checks if the vehicle is online capable.
        /// </summary>
        public bool IsOnlineCapableMode()
        {
            return this.connectionService.Value.IsOnlineCapableMode();
        }

        /// <summary>
        /// Checks if the timeserver is reachable.
        /// </summary>
        public bool IsTimeServerAvailable()
        {
            return this.connectionService.Value.IsTimeServerAvailable();
        }

        /// <summary>
        /// Sets the application proxy configuration.
        /// </summary>
        /// <param name="proxyConfig">The ProxyConfiguration must contain the server URL, the SSL URL and the no proxy list.
        /// In case of SOCKS proxy just the server URL must be set.</param>
        public void SetApplicationProxyConfiguration(ProxyConfiguration proxyConfig)
        {
            ProxyManager.SetApplicationProxyConfiguration(proxyConfig);
        }

        /// <summary>
        /// Sets the current desktop user proxy configuration.
        /// </summary>
        /// <param name="proxyConfig">The ProxyConfiguration must contain the server URL, the SSL URL and the no proxy list.
        /// In case of SOCKS proxy just the server URL must be set.</param>
        public void SetCurrentDesktopUserProxyConfiguration(ProxyConfiguration proxyConfig)
        {
            ProxyManager.SetCurrentDesktopUserProxyConfiguration(proxyConfig);
        }

        /// <summary>
        /// Sets a value indicating whether the current desktop user proxy should be enabled.
        /// </summary>
        /// <param name="isEnabled">Should the current desktop user proxy be enabled?</param>
        public void SetIsCurrentDesktopUserProxyEnabled(bool isEnabled)
        {
            ProxyManager.SetIsCurrentDesktopUserProxyEnabled(isEnabled);
        }

        /// <summary>
        /// Sets the Proxy configuration
        /// </summary>
        /// <param name="proxyConfig">The ProxyConfiguration must contain the server URL, the SSL URL and the no proxy list.
        /// In case of SOCKS proxy just the server URL must be set.</param>
        public void SetProxyConfiguration(ProxyConfiguration proxyConfig)
        {
            string platform;
            try
            {
                platform = this.platformApiInstance.GetPlatformName();
            }
            catch (PlatformApiException)
            {
                throw new NetworkPlatformException("Platform name could not be determined");
            }

            if (NetworkPlatformHelper.IsValidPlatformForCurrentUserProxy(platform))
            {
                this.SetCurrentDesktopUserProxyConfiguration(proxyConfig);
            }
            else if (NetworkPlatformHelper.IsValidPlatformForApplicationProxy(platform))
            {
                this.SetApplicationProxyConfiguration(proxyConfig);
            }
            else
            {
                throw new NetworkPlatformException($"SetProxyConfiguration is not available on the current platform '{platform}'");
            }
        }

        /// <summary>
        /// Sets the vehicle network settings.
        /// </summary>
        public void SetVehicleNetworkSettings(NetworkSettings vehicleNetworkSettings)
        {
            this.vehicleNetworkSettingsService.Value.SetVehicleNetworkSettings(vehicleNetworkSettings);
        }

        #endregion

        #region Private methods

        /// <summary>
        /// Writes version and environment information of this library to the log.
        /// </summary>
        private void WriteHeaderToLog(Assembly callingAssembly)
        {
            AssemblyName apiAssemblyName = typeof(Network).Assembly.GetName();
            AssemblyName callingAssemblyName = callingAssembly.GetName();
            string fileVersion = FileVersionInfo.GetVersionInfo(Assembly.GetExecutingAssembly().Location).FileVersion;
            string bitness = Environment.Is64BitProcess ? "64" : "32";

            Log.Info($"##### {apiAssemblyName.Name} v{apiAssemblyName.Version} (FileVersion={fileVersion}) was called from {callingAssemblyName.Name}, a {bitness} bit Process.");
            Log.Info($"Current workingdir of {apiAssemblyName.Name} is '{System.IO.Directory.GetCurrentDirectory()}'");
        }

        #endregion
    }
}
