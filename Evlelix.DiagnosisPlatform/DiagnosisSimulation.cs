/*
 * Serves simulated diagnosis values from an XML file in place of live data, gated by a registry
 * flag. The constructor asks the registry worker whether simulation is on. If it is and the
 * simulation file exists in the current directory, the constructor marks simulation enabled and
 * defers loading the file until the first value is requested. Each *Sim method then fetches one
 * element's text through GetValueFromConfig, GetIntegerFromConfig or an XPath query and converts
 * it to the requested type, and most parse failures are reported as DiagnosisSimulationException.
 * The lazily loaded document is the only state the query methods share, and it exists only when
 * IsDiagnosisSimulationEnabled is true.
 */
using Common.Logging;
using Evlelix.DiagnosisPlatform.Exceptions;
using Evlelix.DiagnosisPlatform.Helpers;
using Evlelix.DiagnosisPlatform.Shared.Helpers;
using Evlelix.DiagnosisPlatform.Simulation;
using SystemInterface;
using SystemInterface.IO;
using System;
using System.IO;
using System.Linq;
using System.Xml;
using System.Xml.Linq;
using System.Xml.XPath;

namespace Evlelix.DiagnosisPlatform
{
    /// <summary>
    /// Diagnosis simulation class
    /// </summary>
    internal class DiagnosisSimulation
    {

        #region Private Fields

        /// <summary>
        /// The constructor combines this name with the environment's current directory, so which
        /// file is found depends on the directory the process runs in.
        /// </summary>
        private static readonly string DefaultDiagnosisSimFileName = "DiagnosisAPISim.xml";

        private static readonly ILog Log = LogManager.GetLogger<DiagnosisSimulation>();
        /// <summary>
        /// Stays null unless the constructor enabled simulation, and every query dereferences it,
        /// so callers must check IsDiagnosisSimulationEnabled first. Lazy&lt;T&gt; in its default
        /// thread-safe mode runs the loader once and caches either the document or the exception it
        /// threw, so a failed load repeats the same error on later calls.
        /// </summary>
        private readonly Lazy<XDocument> diagnosisSimulationContent;
        /// <summary>
        /// Kept for the deferred load in LoadXmlFromPath, which runs after the constructor has
        /// returned.
        /// </summary>
        private readonly IFile fileInstance;
        #endregion

        #region Public Properties
        /// <summary>
        /// Gets a value indicating whether diagnosis simulation is enabled.
        /// </summary>
        /// <value>
        ///   <c>true</c> if diagnosis simulation is enabled; otherwise, <c>false</c>.
        /// </value>
        public bool IsDiagnosisSimulationEnabled { get; }
        #endregion
        /// <summary>
        /// Initializes a new instance of the <see cref="DiagnosisSimulation" /> class.
        /// </summary>
        public DiagnosisSimulation(
            DiagnosisRegistryWorker diagnosisRegistryWorker,
            IFile fileInstance,
            IEnvironment environmentInstance,
            IPath pathInstance)
        {
            if (fileInstance == null)
            {
                throw new ArgumentNullException("fileInstance");
            }

            // The null-coalescing throws check every dependency before any is used, and
            // ArgumentNullException is not caught by the filter below, so it reaches the caller
            // unchanged.
            IEnvironment environment = environmentInstance ?? throw new ArgumentNullException("environmentInstance");
            IPath path = pathInstance ?? throw new ArgumentNullException("pathInstance");
            DiagnosisRegistryWorker registry = diagnosisRegistryWorker ?? throw new ArgumentNullException("diagnosisRegistryWorker");
            this.fileInstance = fileInstance;
            try
            {
                bool simulation = false;
                // A DiagnosisRegistryException is swallowed and leaves simulation false, so
                // registry problems disable simulation instead of failing construction.
                try
                {
                    simulation = registry.GetSimulation();
                }
                catch (DiagnosisRegistryException)
                {
                }

                if (simulation)
                {
                    string simulationFilePath = path.Combine(environment.CurrentDirectory, DefaultDiagnosisSimFileName);
                    Log.Debug("simulationFilePath=" + simulationFilePath);

                    // Both the registry flag and the file's presence are needed. With the flag set
                    // but no file, IsDiagnosisSimulationEnabled stays false and no loader is
                    // created. Only existence is checked here, and the XML is not read until the
                    // first query.
                    if (this.fileInstance.Exists(simulationFilePath))
                    {
                        IsDiagnosisSimulationEnabled = true;
                        // The lambda captures the already combined path, so a later change of the
                        // current directory does not change which file gets loaded.
                        diagnosisSimulationContent = new Lazy<XDocument>(() => LoadXmlFromPath(simulationFilePath));
                    }
                }
            }
            catch (Exception ex) when (ex is IOException || ex is XmlException)
            {
                // IO or XML errors raised during setup are rethrown as
                // DiagnosisSimulationException with the original as inner exception; other
                // exception types pass through unchanged.
                throw new DiagnosisSimulationException(ex.Message, ex);
            }
        }
        internal bool CheckStartKeyTemporarySim()
        {
            string value = GetValueFromConfig(ConfigurationKeys.CheckStartKeyTemporary);
            bool backVal;
            // bool.TryParse accepts only 'true' or 'false', in any letter case and with
            // surrounding whitespace, so text such as '1' or 'yes' is rejected and quoted in the
            // exception message.
            if (bool.TryParse(value, out backVal))
            {
                    return backVal;
            }
            else
            {
                throw new DiagnosisSimulationException("Problems occurred on parsing '" + value + "'");
            }
        }

        internal int CheckStartKeyValidityXDSim()
        {
            string value = GetValueFromConfig(ConfigurationKeys.CheckStartKeyValidityXD);
            int backVal;
            // int.TryParse uses the current culture with integer style: ' 42 ' yields 42 and '-7'
            // yields -7, while '4.2' or a value beyond the Int32 range fails and raises
            // DiagnosisSimulationException.
            if (int.TryParse(value, out backVal))
            {
                return backVal;
            }
            else
            {
                throw new DiagnosisSimulationException("Problems occurred on parsing '" + value + "'");
            }
        }

        internal int DownloadAndSaveXdStartKeySim()
        {
            // Goes through GetIntegerFromConfig, so a missing or repeated element surfaces as the
            // InvalidOperationException from Single rather than a DiagnosisSimulationException,
            // and a parse failure message names the key rather than the value.
            return GetIntegerFromConfig(ConfigurationKeys.DownloadAndSaveXdStartKey);
        }

        internal long GetAllAddonsInstalledDateSim()
        {
            string s = GetValueFromConfig(ConfigurationKeys.GetAllAddonsInstalledDate);
            try
            {
                // The GetUtcUnixTimestamp extension does the conversion. Registry and
                // configuration exceptions it throws are rewrapped as
                // DiagnosisSimulationException, and other exception types pass through.
                return s.GetUtcUnixTimestamp();
            }
            catch (Exception ex) when (ex is DiagnosisRegistryException || ex is DiagnosisConfigurationException )
            {
                throw new DiagnosisSimulationException(ex.Message, ex);
            }
        }

        internal int GetAppIdWisSim()
        {
            string s = GetValueFromConfig(ConfigurationKeys.GetAppIdWis);
            // Same whole-number rule as CheckStartKeyValidityXDSim, and the unparsable text is
            // quoted in the exception message.
            if (int.TryParse(s, out int backVal))
            {
                return backVal;
            }
            else
            {
                throw new DiagnosisSimulationException("Problems occurred on parsing '" + s + "'");
            }
        }

        internal int GetAppIdXentrySim()
        {
            string s = GetValueFromConfig(ConfigurationKeys.GetAppIdXentry);
            if (int.TryParse(s, out int backVal))
            {
                return backVal;
            }
            else
            {
                throw new DiagnosisSimulationException("Problems occurred on parsing '" + s + "'");
            }
        }

        internal int GetFlashLimitSDSim()
        {

            string s = GetValueFromConfig(ConfigurationKeys.GetFlashLimitSD);
            if (int.TryParse(s, out int backVal))
            {
                return backVal;
            }
            else
            {
                throw new DiagnosisSimulationException("Problems occurred on parsing '" + s + "'");
            }
        }

        internal int GetFlashLimitXentrySim()
        {

            string s = GetValueFromConfig(ConfigurationKeys.GetFlashLimitXentry);
            if (int.TryParse(s, out int backVal))
            {
                return backVal;
            }
            else
            {
                throw new DiagnosisSimulationException("Problems occurred on parsing '" + s + "'");
            }
        }

        internal long GetFreezeDateSim()
        {
            string s = GetValueFromConfig(ConfigurationKeys.GetFreezeDate);
            try
            {
                // The ConvertStringDateToCustomForm extension does the conversion. The four listed
                // failure kinds become a DiagnosisSimulationException with a fixed message.
                return s.ConvertStringDateToCustomForm();
            }
            catch (Exception ex) when (
                ex is ArgumentNullException ||
                ex is ArgumentOutOfRangeException ||
                ex is FormatException ||
                ex is OverflowException)
            {
                throw new DiagnosisSimulationException("Error converting string to custom date format");
            }
        }

        internal long GetInstallationDateSim()
        {
            string s = GetValueFromConfig(ConfigurationKeys.GetInstallationDate);
            try
            {
                // Only DiagnosisRegistryException is translated here, whereas
                // GetAllAddonsInstalledDateSim also translates DiagnosisConfigurationException.
                return s.GetUtcUnixTimestamp();
            }
            catch (DiagnosisRegistryException ex)
            {
                throw new DiagnosisSimulationException(ex.Message, ex);
            }
        }

        internal string[] GetInstalledAddonsSim()
        {

            string s = GetValueFromConfig(ConfigurationKeys.GetInstalledAddOns);

            // No trimming or removal of empty entries: 'A,B' gives two items, 'A, B' gives 'A' and
            // ' B', and an empty element gives a single empty string.
            return s.Split(',');
        }

        internal long GetLastUpdateSim()
        {
            string s = GetValueFromConfig(ConfigurationKeys.GetLastUpdate);
            try
            {
                return s.GetUtcUnixTimestamp();
            }
            catch (DiagnosisRegistryException ex)
            {
                throw new DiagnosisSimulationException(ex.Message, ex);
            }
        }

        internal DiagnosisReleaseInfo GetReleaseSim()
        {
            var diagnosisReleaseInfo = new DiagnosisReleaseInfo();

            try
            {
                diagnosisReleaseInfo.ReleaseStringFull = GetValueFromConfig(ConfigurationKeys.GetRelease);

                // Split() without arguments splits on any whitespace character and leaves empty
                // entries wherever separators repeat. The loop below drops them so that only real
                // tokens are counted.
                string[] tmpString = diagnosisReleaseInfo.ReleaseStringFull.Split();

                var releaseStringItems = new System.Collections.Generic.List<string>();

                foreach (string item in tmpString)
                {
                    if (item.Length > 0)
                    {
                        releaseStringItems.Add(item);
                    }
                }

                // With three tokens the first two form ReleaseString, and with two tokens only the
                // first does. Any other count is rejected. In either case the last two tokens are
                // parsed below.
                if (releaseStringItems.Count == 3)
                {
                    diagnosisReleaseInfo.ReleaseString = releaseStringItems[0] + " " + releaseStringItems[1];
                }
                else if (releaseStringItems.Count == 2)
                {
                    diagnosisReleaseInfo.ReleaseString = releaseStringItems[0];
                }
                else
                {
                    throw new DiagnosisSimulationException("Couldn't convert unknown release string format");
                }

                // For the full string 'A B/19 x.7.3a' the tokens are 'A', 'B/19' and 'x.7.3a', so
                // ReleaseString becomes 'A B/19'. ReleaseYear takes the part after '/' in the
                // second-to-last token (19). ReleaseMonth takes the second dot-separated part of
                // the last token (7). ReleaseBuild takes only the first character of the third
                // part ('3a' gives 3).
                diagnosisReleaseInfo.ReleaseYear = Convert.ToInt32(releaseStringItems[releaseStringItems.Count - 2].Split(new char[] { '/' })[1]);
                diagnosisReleaseInfo.ReleaseMonth = Convert.ToInt32(releaseStringItems[releaseStringItems.Count - 1].Split(new char[] { '.' })[1]);
                diagnosisReleaseInfo.ReleaseBuild = Convert.ToInt32(releaseStringItems[releaseStringItems.Count - 1].Split(new char[] { '.' })[2].Remove(1));
            }
            catch (Exception ex)
            {
                // The catch-all turns conversion and indexing errors into
                // DiagnosisSimulationException, for example a token without '/', fewer than three
                // dot-separated parts, or an empty third part. It also rewraps the unknown-format
                // exception thrown above and keeps its message.
                throw new DiagnosisSimulationException(ex.Message, ex);
            }

            return diagnosisReleaseInfo;
        }

        internal bool HasVehicleCategoryBitSim(int vehicleBranch)
        {
            // With vehicleBranch 3 the query selects the first VehicleCategory element whose id
            // attribute equals '3' under HasVehicleCategoryBit in the DiagnosisAPISim root. The id
            // is compared as text.
            var xpath = string.Format("//DiagnosisAPISim/HasVehicleCategoryBit/VehicleCategory[@id ='{0}']", vehicleBranch);

            // The explicit cast yields null when nothing matches, and bool.TryParse fails on null,
            // so an unknown id ends in DiagnosisSimulationException quoting an empty value. This
            // path reads the document directly, not through GetValueFromConfig.
            string vCategory = (string)diagnosisSimulationContent.Value.XPathSelectElement(xpath);

            if (bool.TryParse(vCategory, out bool result))
            {
                return result;
            }
            else
            {
                throw new DiagnosisSimulationException("Problems occurred on parsing '" + vCategory + "'");
            }
        }

        internal bool IsCarSim()
        {
            // The boolean flags from here on each read one element and apply the same
            // bool.TryParse rule as CheckStartKeyTemporarySim.
            string value = GetValueFromConfig(ConfigurationKeys.IsCar);
            bool backVal;
            if (bool.TryParse(value, out backVal))
            {

                    return backVal;
            }
            else
            {
                throw new DiagnosisSimulationException("Problems occurred on parsing '" + value + "'");
            }
        }


        internal bool IsCommercialVehicleSim()
        {
            string value = GetValueFromConfig(ConfigurationKeys.IsCommercialVehicle);
            bool backVal;
            if (bool.TryParse(value, out backVal))
            {

                return backVal;
            }
            else
            {
                throw new DiagnosisSimulationException("Problems occurred on parsing '" + value + "'");
            }
        }

        internal bool IsUpdateAllowedSim()
        {
            // If the element is absent, GetValueFromConfig throws DiagnosisSimulationException
            // before any parsing is attempted.
            string value = GetValueFromConfig(ConfigurationKeys.IsUpdateAllowed);
            bool backVal;
            if (bool.TryParse(value, out backVal))
            {

                return backVal;
            }
            else
            {
                throw new DiagnosisSimulationException("Problems occurred on parsing '" + value + "'");
            }

        }

        internal bool IsUpdateMandatorySim()
        {
            string value = GetValueFromConfig(ConfigurationKeys.IsUpdateMandatory);
            bool backVal;
            if (bool.TryParse(value, out backVal))
            {
                    return backVal;
            }
            else
            {
                throw new DiagnosisSimulationException("Problems occurred on parsing '" + value + "'");
            }
        }

        private int GetIntegerFromConfig(string configName)
        {
            // Single requires exactly one element with this name anywhere in the document. Zero or
            // several throw InvalidOperationException, which is not wrapped here.
            var value = (string)diagnosisSimulationContent.Value.Descendants(configName)?.Single();
            if (int.TryParse(value, out int backVal))
            {
                return backVal;
            }
            else
            {
                throw new DiagnosisSimulationException("Problems occurred on parsing '" + configName + "'");
            }
        }

        private string GetValueFromConfig(string configName)
        {
            try
            {
                // Descendants searches the whole tree, so the key must be unique at any depth.
                // Casting an element to string joins all of its descendant text, e.g.
                // <a>x<b>y</b></a> gives 'xy'. Missing or repeated elements, and a missing
                // document when simulation is off, all become DiagnosisSimulationException.
                return (string)diagnosisSimulationContent.Value.Descendants(configName).Single();
            }
            catch (Exception ex)
            {
                throw new DiagnosisSimulationException(ex.Message, ex);
            }
        }

        private XDocument LoadXmlFromPath(string simulationFilePath)
        {
            try
            {
                // The stream is disposed as soon as XDocument.Load returns, which works because
                // Load reads the whole document into memory first.
                using (IFileStream xmlStream = this.fileInstance.OpenRead(simulationFilePath))
                {
                    return XDocument.Load(xmlStream.StreamInstance);
                }
            }
            catch (Exception ex) when (ex is ArgumentNullException || ex is UnauthorizedAccessException || ex is NotSupportedException || ex is IOException)
            {
                // Only open and access failures are translated here. An XmlException from
                // malformed content leaves this method unchanged and is wrapped only if the caller
                // that forced the lazy load wraps it.
                throw new DiagnosisSimulationException(ex.Message, ex);
            }
        }
    }
}
