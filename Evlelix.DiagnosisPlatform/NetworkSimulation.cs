/*
 * Decides whether network simulation is on and reads settings from a simulation XML file in the
 * process's current directory. Three lazily computed values chain together. The file path is built
 * once. The enabled flag needs both the registry simulation switch and that file to exist. The XML
 * content is loaded only when the flag is set, and is otherwise an empty document. Each value is
 * computed on first access and cached for the instance's lifetime, so later changes to the
 * registry, the file or the current directory are not seen.
 */
using System;
using System.IO;
using Evlelix.DiagnosisPlatform.Exceptions;
using Evlelix.DiagnosisPlatform.Interfaces.Services.Registry;
using SystemInterface;
using SystemInterface.IO;
using System.Linq;
using System.Security;
using System.Xml.Linq;

namespace Evlelix.DiagnosisPlatform
{
    /// <summary>
    ///  Simulation Settings
    /// </summary>
    internal class NetworkSimulation : INetworkSimulation
    {
        private static readonly string NetworkVehicleSettingsFilePathName = "NetworkVehicleSettingsFilePath";
        
        private static readonly string SimulationConfigurationFileName = "NetworkAPISim.xml";

        private readonly IEnvironment _environmentInstance;

        private readonly IFile _fileInstance;

        private readonly INetworkRegistryWorker _networkRegistryWorker;

        private readonly Lazy<XDocument> _networkSimulationContent;

        private readonly IPath _pathInstance;

        private readonly Lazy<bool> _simulationEnabled;

        private readonly Lazy<string> _simulationFilePath;

        /// <summary>
        ///  Initializes a new instance of the <see cref="NetworkSimulation" /> class.
        /// </summary>
        /// <param name="networkRegistryWorker">The configuration.</param>
        /// <param name="pathInstance">The path instance.</param>
        /// <param name="environmentInstance">The environment instance.</param>
        /// <param name="fileInstance">The file instance.</param>
        /// <exception cref="ArgumentNullException">
        ///  networkRegistryWorker
        ///  or
        ///  pathInstance
        ///  or
        ///  fileInstance
        ///  or
        ///  environmentInstance
        /// </exception>
        public NetworkSimulation(INetworkRegistryWorker networkRegistryWorker, IPath pathInstance, IEnvironment environmentInstance, IFile fileInstance)
        {
            _networkRegistryWorker = networkRegistryWorker
                                     ?? throw new ArgumentNullException(nameof(networkRegistryWorker));
            _pathInstance = pathInstance ?? throw new ArgumentNullException(nameof(pathInstance));
            _fileInstance = fileInstance ?? throw new ArgumentNullException(nameof(fileInstance));
            _environmentInstance = environmentInstance ?? throw new ArgumentNullException(nameof(environmentInstance));
            // Nothing runs here. A factory runs only when its value is first read, and the content
            // factory then pulls in SimulationEnabled and the path lazy.
            _simulationEnabled = new Lazy<bool>(() => IsSimulationEnabled());
            _networkSimulationContent = new Lazy<XDocument>(LoadSimulationConfiguration);
            _simulationFilePath = new Lazy<string>(GetSimulationFilePath);
        }

        /// <summary>
        ///  Gets a value indicating whether this instance is network simulation enabled.
        /// </summary>
        /// <value>
        ///  <c>true</c> if this instance is network simulation enabled; otherwise, <c>false</c>.
        /// </value>
        public bool SimulationEnabled => _simulationEnabled.Value;

        /// <summary>
        /// When simulation is off the document is empty, so this throws NetworkCoreException rather
        /// than returning null.
        /// </summary>
        public string VehicleNetworkSettingsFilePath => GetValueFromConfig(NetworkVehicleSettingsFilePathName);

        /// <summary>
        ///  Gets the simulation file path.
        /// </summary>
        /// <value>
        ///  The simulation file path.
        /// </value>
        private string GetSimulationFilePath()
        {
            try
            {
                return _pathInstance.Combine(_environmentInstance.CurrentDirectory,
                    SimulationConfigurationFileName);
            }
            catch (Exception ex) when (ex is IOException || ex is SecurityException)
            {
                // The null path is cached by the lazy and is what IsSimulationEnabled and
                // LoadXmlFromPath later receive.
                return null;
            }
        }

        private string GetValueFromConfig(string configName)
        {
            try
            {
                // Descendants matches the element name at any depth. Zero or several matches make
                // Single throw. Every exception is wrapped in NetworkCoreException, including one
                // raised while the lazy loads the document.
                return _networkSimulationContent.Value.Descendants(configName).Single().Value;
            }
            catch (Exception e)
            {
                throw new NetworkCoreException(e.Message, e);
            }
        }

        private bool IsSimulationEnabled()
        {
            try
            {
                // The registry switch is checked first, so the file system is only queried when
                // simulation is switched on. A registry read error counts as disabled.
                return _networkRegistryWorker.GetSimulation() && _fileInstance.Exists(_simulationFilePath.Value);
            }
            catch (NetworkRegistryException)
            {
                return false;
            }
        }

        private XDocument LoadSimulationConfiguration()
        {
            if (!SimulationEnabled)
            {
                // An empty document keeps the cached content non-null, so lookups fail inside
                // Single instead of on a null reference.
                return new XDocument();
            }

            return LoadXmlFromPath(_simulationFilePath.Value);
        }

        private XDocument LoadXmlFromPath(string simulationFilePath)
        {
            try
            {
                using (IFileStream fileStream = _fileInstance.OpenRead(simulationFilePath))
                {
                    // The document is parsed fully into memory before the using block disposes the
                    // stream wrapper.
                    return XDocument.Load(fileStream.StreamInstance);
                }
            }
            catch (Exception ex) when
            (ex is ArgumentNullException
             || ex is UnauthorizedAccessException
             || ex is NotSupportedException
             || ex is IOException)
            {
                throw new NetworkCoreException(ex.Message, ex);
            }
        }
    }
}
