using System;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Xml.Linq;
using Common.Logging;
using Evlelix.DiagnosisPlatform.Exceptions;
using Evlelix.DiagnosisPlatform.Extensions;
using Evlelix.DiagnosisPlatform.Simulation;

namespace Evlelix.DiagnosisPlatform
{
    /// <summary>
    /// Serves platform values from a local XML file instead of the real platform.
    /// InitPlatformSimulation must return true before any getter is used, because that call sets
    /// the file path.
    /// </summary>
    internal class PlatformSimulation
    {
        private static readonly ILog Log = LogManager.GetLogger(MethodBase.GetCurrentMethod().DeclaringType);

        private readonly IPlatformRegistryWorker platformRegistryWorker;

        // Default file name from diagnosis platform simulation.
        private static readonly string defaultDiagnosisSimName = "PlatformAPISim.xml";

        // XML with the content of the platform simulation, initialized at initialized.
        private XDocument platformSimulationContent;
        private string platformSimulationPath;

        public PlatformSimulation(IPlatformRegistryWorker platformRegistryWorker)
        {
            this.platformRegistryWorker = platformRegistryWorker ?? throw new ArgumentNullException(nameof(platformRegistryWorker));
        }

        /// <summary>
        ///     Checks if the simulation is available and can be used to get the simulated values.
        /// </summary>
        /// <returns></returns>
        public bool InitPlatformSimulation()
        {
            try
            {
                // Checking if simulation mode was enabled.
                var isSimulationEnabled = false;
                // A PlatformRegistryException here means simulation is off. It is not an error, so
                // the inner catch swallows it and the outer one never sees it from this call.
                try
                {
                    isSimulationEnabled = platformRegistryWorker.GetSimulation();
                }
                catch (PlatformRegistryException)
                {
                    // No action, this exceptions means only that the registry for older version doesn't exist.
                }

                // Short-circuits, so the file path is only set when simulation is enabled. The
                // file is only checked for existence here; it is not loaded yet.
                return isSimulationEnabled && FindSimulationXML();
            }
            catch (PlatformRegistryException e)
            {
                throw new PlatformSimulationException(e.Message, e);
            }
        }

        #region internal methods

        internal string GetAppTypeSim()
        {
            return GetValueFromConfig(ConfigurationKeys.GetAppType);
        }

        internal string GetCountryIsoSim()
        {
            return GetValueFromConfig(ConfigurationKeys.GetCountryISO);
        }

        internal int GetCurrentOSSim()
        {
            return GetValueFromConfig(ConfigurationKeys.GetCurrentOS)
                    .ParseToInt();
        }

        internal string GetHardwareIdSim()
        {
            return GetValueFromConfig(ConfigurationKeys.GetHardwareId);
        }

        internal string GetImageVersionSim()
        {
            return GetValueFromConfig(ConfigurationKeys.GetImageVersion);
        }

        internal string GetLanguageISOSim()
        {
            return GetValueFromConfig(ConfigurationKeys.GetLanguageISO);
        }

        internal string GetLicenseHardwareIdSim()
        {
            return GetValueFromConfig(ConfigurationKeys.GetLicenseHardwareId);
        }

        internal string[] GetMsHotfixesSim()
        {
            try
            {
                // Reloads the file on every call, unlike GetValueFromConfig, which loads it only
                // once. A missing "GetMsHotfixes" element throws NullReferenceException, which the
                // catch below does not wrap.
                LoadXMLfromPath();

                // Getting MS Hotfixes from XML into a list
                return platformSimulationContent.Root.Element("GetMsHotfixes").Elements("Hotfix")
                        .Select(element => element.Value).ToList().ToArray();
            }
            catch (ArgumentNullException e)
            {
                throw new PlatformSimulationException(e.Message, e);
            }
        }

        internal string GetOldHardwareIdSim()
        {
            return GetValueFromConfig(ConfigurationKeys.GetOldHardwareId);
        }

        internal string GetPlatformNameSim()
        {
            return GetValueFromConfig(ConfigurationKeys.GetPlatformName);
        }

        internal int GetPlatformSim()
        {
            return GetValueFromConfig(ConfigurationKeys.GetPlatform)
                    .ParseToInt();
        }

        internal string GetRecoveryVersionSim()
        {
            return GetValueFromConfig(ConfigurationKeys.GetRecoveryVersion);
        }

        internal string GetSystemIdSim()
        {
            return GetValueFromConfig(ConfigurationKeys.GetSystemId);
        }

        internal string GetSystemNameSim()
        {
            return GetValueFromConfig(ConfigurationKeys.GetSystemName);
        }

        internal string GetSystemSerialNoSim()
        {
            return GetValueFromConfig(ConfigurationKeys.GetSystemSerialNo);
        }

        internal bool IsInstallDirAvailableSim()
        {
            return GetValueFromConfig(ConfigurationKeys.IsInstallDirAvailable)
                    .ParseToBoolean();
        }

        internal bool IsOpenShellSim()
        {
            return GetValueFromConfig(ConfigurationKeys.IsOpenShell)
                    .ParseToBoolean();
        }

        internal bool IsXentryConnectSim()
        {
            return GetValueFromConfig(ConfigurationKeys.IsXentryConnect)
                    .ParseToBoolean();
        }

        internal bool IsXentryDiagnosisPad1Sim()
        {
            return GetValueFromConfig(ConfigurationKeys.IsXentryDiagnosisPad1)
                    .ParseToBoolean();
        }

        internal bool IsXentryDiagnosisPad2Sim()
        {
            return GetValueFromConfig(ConfigurationKeys.IsXentryDiagnosisPad2)
                    .ParseToBoolean();
        }

        internal bool IsXentryDiagnosisSim()
        {
            return GetValueFromConfig(ConfigurationKeys.IsXentryDiagnosis)
                    .ParseToBoolean();
        }

        internal bool IsXentryStandardPCSim()
        {
            return GetValueFromConfig(ConfigurationKeys.IsXentryStandardPC)
                    .ParseToBoolean();
        }

        internal bool IsXentryTabSim()
        {
            return GetValueFromConfig(ConfigurationKeys.IsXentryTab)
                    .ParseToBoolean();
        }

        #endregion

        #region private methods

        private bool FindSimulationXML()
        {
            // Resolved against the process working directory, not the assembly location. Changing
            // the working directory changes which file is found.
            platformSimulationPath = Path.Combine(Environment.CurrentDirectory, defaultDiagnosisSimName);
            Log.Debug("platformSimulationPath=" + platformSimulationPath);

            return File.Exists(platformSimulationPath);
        }

        private string GetValueFromConfig(string configName)
        {
            // Lazy load: after the first successful load, later edits to the file are not seen by
            // this method.
            if (platformSimulationContent == null)
            {
                LoadXMLfromPath();
            }

            try
            {
                // Single requires exactly one element with this name anywhere in the document. A
                // missing or duplicated name throws and is wrapped in PlatformSimulationException.
                // An empty element returns "".
                return ((string) platformSimulationContent.Descendants(configName).Single());
            }
            catch (Exception e)
            {
                throw new PlatformSimulationException(e.Message, e);
            }
        }

        private void LoadXMLfromPath()
        {
            try
            {
                platformSimulationContent = XDocument.Load(platformSimulationPath);
            }
            catch (Exception e) when (e is ArgumentNullException || e is System.Security.SecurityException || e is FileNotFoundException)
            {
                throw new PlatformSimulationException(e.Message, e);
            }
        }

        #endregion
    }
}
