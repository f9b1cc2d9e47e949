using System;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Xml;
using System.Xml.Linq;
using Common.Logging;
using Evlelix.DiagnosisPlatform.Exceptions;

namespace Evlelix.DiagnosisPlatform
{
    /// <summary>
    /// Loads the platform configuration XML once, in the constructor. Construction fails with
    /// PlatformCoreException if no readable config file exists.
    /// </summary>
    internal class PlatformXmlWorker
    {
        private static readonly ILog Log = LogManager.GetLogger(MethodBase.GetCurrentMethod().DeclaringType);

        // Default file name and directory from diagnosis platform config.
        private static readonly string DefaultDiagnosisPlatformConfigName = "DiagnosisPlatformApiCfg.xml";
        private static readonly string DefaultDiagnosisPlatformConfigPath = @"IxraFen\DiagnosisPlatformAPI\";

        // XDocument with the content of the diagnosis platform config, initialized at initialized.
        private XDocument diagnosisPlatformConfig;

        public PlatformXmlWorker()
        {
            InitConfigXMLObject();
        }

        public string GetValueFromConfig(string configName)
        {
            try
            {
                // Exactly one matching element must exist anywhere in the document, otherwise
                // PlatformCoreException is thrown.
                return (string) diagnosisPlatformConfig.Descendants(configName).Single();
            }
            catch (Exception e)
            {
                throw new PlatformCoreException(e.Message, e);
            }
        }

        private void InitConfigXMLObject()
        {
            try
            {                
                // start searching for config file in base directory
                var currentDirectory = new DirectoryInfo(Environment.CurrentDirectory);

                var localDiagnosisPlatformConfigFilePath = Path.Combine(currentDirectory.FullName, DefaultDiagnosisPlatformConfigName);
                Log.Debug("localDiagnosisPlatformConfigFilePath=" + localDiagnosisPlatformConfigFilePath);

                var defaultDiagnosisPlatformConfigFilePath = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.ProgramFiles), DefaultDiagnosisPlatformConfigPath, DefaultDiagnosisPlatformConfigName);
                Log.Debug("defaultDiagnosisPlatformConfigFilePath=" + defaultDiagnosisPlatformConfigFilePath);

                var x86DiagnosisPlatformConfigFilePath = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.ProgramFilesX86), DefaultDiagnosisPlatformConfigPath, DefaultDiagnosisPlatformConfigName);
                Log.Debug("x86DiagnosisPlatformConfigFilePath=" + x86DiagnosisPlatformConfigFilePath);

                // Under a 64-bit process on a 64-bit OS, ProgramFiles is the 64-bit folder, so the
                // ProgramFilesX86 path is chosen. In every other case ProgramFiles already points
                // to the folder used.
                var useOSBitConfigFile = Environment.Is64BitOperatingSystem && Environment.Is64BitProcess;
                var currentFilePath = useOSBitConfigFile ? x86DiagnosisPlatformConfigFilePath : defaultDiagnosisPlatformConfigFilePath;
                // A config file in the working directory overrides the Program Files location. It
                // is the only path checked for existence; the Program Files path is opened without
                // a check.
                currentFilePath = File.Exists(localDiagnosisPlatformConfigFilePath) ? localDiagnosisPlatformConfigFilePath : currentFilePath;

                Log.Info("currentFilePath=" + currentFilePath);

                using (var diagCfgFile = new FileStream(currentFilePath, FileMode.Open, FileAccess.Read))
                {
                    diagnosisPlatformConfig = XDocument.Load(diagCfgFile);
                }
            }
            catch (Exception e) when (e is IOException || e is XmlException)
            {
                throw new PlatformCoreException(e.Message, e);
            }
        }
    }
}
