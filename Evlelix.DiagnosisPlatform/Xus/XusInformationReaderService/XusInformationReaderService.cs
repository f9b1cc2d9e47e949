/*
 * Reads a configuration file through an injected file abstraction and deserializes it, JSON into
 * XusConfigurationDto or XML into OnlineUpdateDto. Both methods wrap read failures and parse
 * failures in NetworkSettingsException carrying the file path, and return null when the read text
 * is null.
 */
using System;
using System.Collections.Generic;
using System.Linq;

using Evlelix.DiagnosisPlatform.Exceptions;
using Evlelix.DiagnosisPlatform.Helpers;
using Evlelix.DiagnosisPlatform.Shared.Helpers;
using Evlelix.DiagnosisPlatform.Xus.Objects.OnlineUpdate;
using Evlelix.DiagnosisPlatform.Xus.Objects.XusConfiguration;

using Newtonsoft.Json;

namespace Evlelix.DiagnosisPlatform.Xus.XusInformationReaderService
{
    internal class XusInformationReaderService : IXusInformationReaderService
    {
        private readonly SystemInterface.IO.IFile fileInstance;
        /// <summary>
        /// Matched by exact runtime type via GetType, so an exception derived from a listed type
        /// but not listed itself is not wrapped and propagates.
        /// </summary>
        private readonly IReadOnlyCollection<Type> ExpectedFileReadAllTextExceptions = new HashSet<Type>
        {
            typeof(ArgumentException),
            typeof(ArgumentNullException),
            typeof(System.IO.DirectoryNotFoundException),
            typeof(System.IO.FileNotFoundException),
            typeof(System.IO.IOException),
            typeof(NotSupportedException),
            typeof(System.IO.PathTooLongException),
            typeof(System.Security.SecurityException),
            typeof(UnauthorizedAccessException),
        };

        public XusInformationReaderService(SystemInterface.IO.IFile fileInstance)
        {
            // Fails at construction on a null file abstraction rather than on the first read.
            this.fileInstance = fileInstance ?? throw new ArgumentNullException(nameof(fileInstance));
        }

        public IXusConfiguration GetXusInformationFromXusFile(string filePath)
        {
            try
            {
                var xusFileContent = fileInstance.ReadAllText(filePath);
                // A null read result short-circuits to a null configuration without deserializing.
                return xusFileContent?.DeserializeJson<XusConfigurationDto>();
            }
            catch (Exception e) when (e is JsonException || ExpectedFileReadAllTextExceptions.Contains(e.GetType()))
            {
                throw new NetworkSettingsException("Error reading configuration form file '" + filePath + "'", e);
            }
        }

        public IOnlineUpdate GetXusInformationFromOnlineUpdateFile(string filePath)
        {
            try
            {
                var xusFileContent = fileInstance.ReadAllText(filePath);
                // The XML path filters on InvalidOperationException instead of JsonException;
                // other exceptions from deserialization pass through unwrapped.
                return xusFileContent?.DeserializeXml<OnlineUpdateDto>();
            }
            catch (Exception e) when (e is InvalidOperationException || ExpectedFileReadAllTextExceptions.Contains(e.GetType()))
            {
                throw new NetworkSettingsException("Error reading configuration form file '" + filePath + "'", e);
            }
        }
    }
}
