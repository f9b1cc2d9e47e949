/*
 * Loads the platform configuration XML and answers lookups of single named values from it.
 * InitConfigXMLObject chooses the file, preferring a copy in the current working directory and
 * otherwise a fixed folder under a program files directory, and parses it into the document field.
 * GetValueFromConfig works only after that call has succeeded. IO and XML failures while loading,
 * and any failure during lookup, are reported as DiagnosisCoreException.
 */
using Common.Logging;
using Evlelix.DiagnosisPlatform.Exceptions;

using System;
using System.IO;
using System.Linq;
using System.Xml;
using System.Xml.Linq;

namespace Evlelix.DiagnosisPlatform
{
    /// <summary>
    /// Diagnosis XML worker class
    /// </summary>
    internal class DiagnosisXmlWorker
    {

        #region Private Fields

        private static readonly ILog Log = LogManager.GetLogger<DiagnosisXmlWorker>();

        private static readonly string DefaultDiagnosisPlatformConfigName = "DiagnosisPlatformApiCfg.xml";

        /// <summary>
        /// Relative folder placed between a program files directory and the file name in
        /// InitConfigXMLObject.
        /// </summary>
        private static readonly string DefaultDiagnosisPlatformConfigPath = @"Northwind\DiagnosisPlatformAPI\";

        #endregion

        #region Private Properties

        /// <summary>
        /// Null until InitConfigXMLObject succeeds, and replaced on each successful call.
        /// </summary>
        private XDocument diagnosisPlatformConfig;
        #endregion
        /// <summary>
        /// Initializes the configuration XML object.
        /// </summary>
        /// <exception cref="DiagnosisCoreException"></exception>
        public void InitConfigXMLObject()
        {
            try
            {
                var dir = new DirectoryInfo(Environment.CurrentDirectory);
                var localDiagnosisPlatformConfigFilePath = Path.Combine(dir.FullName, DefaultDiagnosisPlatformConfigName);
                Log.Debug("localDiagnosisPlatformConfigFilePath=" + localDiagnosisPlatformConfigFilePath);

                var defaultDiagnosisPlatformConfigFilePath = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.ProgramFiles), DefaultDiagnosisPlatformConfigPath, DefaultDiagnosisPlatformConfigName);
                Log.Debug("defaultDiagnosisPlatformConfigFilePath=" + defaultDiagnosisPlatformConfigFilePath);

                var x86DiagnosisPlatformConfigFilePath = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.ProgramFilesX86), DefaultDiagnosisPlatformConfigPath, DefaultDiagnosisPlatformConfigName);
                Log.Debug("x86DiagnosisPlatformConfigFilePath=" + x86DiagnosisPlatformConfigFilePath);

                var currentFilePath = string.Empty;

                // Only the local copy is checked for existence. The chosen program files path is
                // opened without a check, so a missing file there surfaces as an IOException
                // wrapped in DiagnosisCoreException.
                if (File.Exists(localDiagnosisPlatformConfigFilePath))
                {
                    currentFilePath = localDiagnosisPlatformConfigFilePath;
                }
                else if (Environment.Is64BitOperatingSystem && Environment.Is64BitProcess)
                {
                    // A 64-bit process on a 64-bit system uses ProgramFilesX86. For a 32-bit
                    // process on a 64-bit system, ProgramFiles already resolves to that same x86
                    // folder, so both branches lead there.
                    currentFilePath = x86DiagnosisPlatformConfigFilePath;
                }
                else
                {
                    currentFilePath = defaultDiagnosisPlatformConfigFilePath;
                }
                Log.Info("currentFilePath=" + currentFilePath);

                using (var xmlStream = new FileStream(currentFilePath, FileMode.Open, FileAccess.Read))
                {
                    diagnosisPlatformConfig = XDocument.Load(xmlStream);
                }
            }
            catch (Exception ex) when (ex is IOException || ex is XmlException)
            {
                throw new DiagnosisCoreException(ex.Message, ex);
            }
        }

        #region Get XML Config
        /// <summary>
        /// Gets the value from configuration.
        /// </summary>
        /// <param name="configName">Name of the configuration.</param>
        public string GetValueFromConfig(string configName)
        {
            try
            {
                // Single needs exactly one element with this name at any depth. A missing or
                // repeated element, or a call before InitConfigXMLObject, becomes
                // DiagnosisCoreException. The string cast returns the element's combined text.
                return (string)diagnosisPlatformConfig.Descendants(configName).Single();
            }
            catch (Exception ex)
            {
                throw new DiagnosisCoreException(ex.Message, ex);
            }
        }

        #endregion

    }
}
