/*
 * Finds the diagnosis platform configuration XML, loads it into memory once, and looks up single
 * element values by name. InitConfigXMLObject must run before GetValueFromConfig, since the
 * document field stays null until then. A copy in the current directory takes priority; otherwise
 * a Program Files location is used. Read and parse failures become NetworkCoreException, and
 * missing or repeated elements become NetworkSettingsException.
 */
using System;
using System.IO;
using System.Reflection;
using System.Xml;
using System.Xml.Linq;
using Common.Logging;
using Evlelix.DiagnosisPlatform.Exceptions;
using System.Linq;

namespace Evlelix.DiagnosisPlatform
{
    /// <summary>
    /// Class for reading XML
    /// </summary>
    internal class NetworkXmlWorker
    {
        private static readonly ILog Log = LogManager.GetLogger(MethodBase.GetCurrentMethod().DeclaringType);

        private static readonly string DefaultDiagnosisPlatformConfigName = "DiagnosisPlatformApiCfg.xml";

        private static readonly string DefaultDiagnosisPlatformConfigPath = "ExampleVendor\\DiagnosisPlatformAPI\\";

        private XDocument diagnosisPlatformConfig;

        public void InitConfigXMLObject()
        {
            // Declared outside the try so the error message can name the path that failed. The
            // path part is empty if the failure came before a path was picked.
            string currentFilePath = null;
            try
            {
                var currentDirectory = new DirectoryInfo(Environment.CurrentDirectory);
                var localDiagnosisPlatformConfigFilePath = Path.Combine(currentDirectory.FullName, DefaultDiagnosisPlatformConfigName);
                Log.Debug("localDiagnosisPlatformConfigFilePath=" + localDiagnosisPlatformConfigFilePath);
                var defaultDiagnosisPlatformConfigFilePath = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.ProgramFiles),
                                                               DefaultDiagnosisPlatformConfigPath,
                                                               DefaultDiagnosisPlatformConfigName);

                Log.Debug("defaultDiagnosisPlatformConfigFilePath=" + defaultDiagnosisPlatformConfigFilePath);
                var x86DiagnosisPlatformConfigFilePath = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.ProgramFilesX86),
                                                              DefaultDiagnosisPlatformConfigPath,
                                                              DefaultDiagnosisPlatformConfigName);

                Log.Debug("x86DiagnosisPlatformConfigFilePath=" + x86DiagnosisPlatformConfigFilePath);
                if (File.Exists(localDiagnosisPlatformConfigFilePath))
                {
                    currentFilePath = localDiagnosisPlatformConfigFilePath;
                }
                else
                {
                    // When both the OS and the process are 64-bit, ProgramFilesX86 is used. On
                    // 64-bit Windows a 32-bit process also gets the 32-bit folder, because
                    // ProgramFiles maps there for such a process. On 32-bit Windows the plain
                    // Program Files folder is used.
                    currentFilePath =
                        Environment.Is64BitOperatingSystem && Environment.Is64BitProcess
                            ? x86DiagnosisPlatformConfigFilePath
                            : defaultDiagnosisPlatformConfigFilePath;
                }

                Log.Info("currentFilePath=" + currentFilePath);
                // FileShare.Read lets other readers open the file during parsing while keeping
                // writers out.
                using (var fileStream = new FileStream(currentFilePath, FileMode.Open, FileAccess.Read, FileShare.Read))
                {
                    diagnosisPlatformConfig = XDocument.Load(fileStream);
                }
            }
            catch (Exception e) when (e is IOException || e is XmlException)
            {
                throw new NetworkCoreException("Error reading configuration XML ("+currentFilePath+")", e);
            }
        }

        public string GetValueFromConfig(string configName)
        {
            try
            {
                // The string cast yields the element's text content. Single throws
                // InvalidOperationException for zero or several matching elements, and that
                // exception is rewrapped.
                return (string)diagnosisPlatformConfig.Descendants(configName).Single();
            }
            catch (InvalidOperationException e)
            {
                throw new NetworkSettingsException(e.Message, e);
            }
        }
    }
}
