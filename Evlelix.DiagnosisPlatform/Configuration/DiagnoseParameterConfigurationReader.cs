namespace Evlelix.DiagnosisPlatform.Configuration
{
    using System;
    using System.IO;

    using Common.Logging;

    using Evlelix.DiagnosisPlatform.Configuration.Data;
    using Evlelix.DiagnosisPlatform.Exceptions;
    using Evlelix.DiagnosisPlatform.Helpers;

    /// <summary>
    /// Provides a reader of the Diagnose parameter configuration
    /// </summary>
    internal class DiagnoseParameterConfigurationReader : IDiagnoseParameterConfigurationReader
    {
        /// <summary>
        /// Provides a static instance of the logging interface.
        /// </summary>
        private static readonly ILog Log = LogManager.GetLogger<DiagnoseParameterConfigurationReader>();

        /// <summary>
        /// Initializes a new instance of the <see cref="DiagnoseParameterConfigurationReader"/> class.
        /// </summary>
        /// <param name="fileName">Name and path of the DiagnoseParameterConfiguration.xml</param>
        public DiagnoseParameterConfigurationReader(string fileName)
        {
            // File.ReadAllText and the XML deserialization can both fail. Only argument, I/O,
            // unsupported-path and invalid-operation errors are wrapped, so callers see a
            // DiagnosisConfigurationException with the original as inner exception. Any other
            // exception type passes through unchanged.
            try
            {
                var xmlString = File.ReadAllText(fileName);
                // The cast assumes DeserializeXml returns a DiagnoseParameterConfiguration for
                // this type argument. A different object would raise InvalidCastException, which
                // the filter below does not catch.
                DiagnoseParameterConfigurationData = (DiagnoseParameterConfiguration)xmlString.DeserializeXml<DiagnoseParameterConfiguration>();
                // The log text comes from the ToString override of the configuration, so both
                // flash limits appear in the log.
                Log.Info($"Current diagnosis configuration values\n{this.DiagnoseParameterConfigurationData}");
            }
            catch (Exception ex) when (ex is ArgumentException ||
                                       ex is IOException ||
                                       ex is NotSupportedException ||
                                       ex is InvalidOperationException)
            {
                throw new DiagnosisConfigurationException("File '" + fileName + "' can not be read.", ex);
            }
        }

        /// <summary>
        /// Gets the diagnose parameter configuration values from the file
        /// </summary>
        public IDiagnoseParameterConfiguration DiagnoseParameterConfigurationData { get; }
    }
}
