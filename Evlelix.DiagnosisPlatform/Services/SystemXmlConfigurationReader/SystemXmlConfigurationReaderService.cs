/*
 * Reads the system XML configuration file through the injected IFile abstraction and deserializes
 * its text into a SystemXmlConfigurationDto, returned as ISystemXmlConfiguration. Expected read
 * and parse failures are rethrown as PlatformSystemInfoException, keeping the original as the
 * inner exception, so callers handle a single exception type.
 */
using Evlelix.DiagnosisPlatform.Exceptions;
using Evlelix.DiagnosisPlatform.Helpers;
using Evlelix.DiagnosisPlatform.Interfaces.Services.DiagnosisPlatformConfigurationReader;
using Evlelix.DiagnosisPlatform.Interfaces.Services.SystemXmlConfigurationReader;
using Evlelix.DiagnosisPlatform.Services.SystemXmlConfigurationReader.Objects;
using Evlelix.DiagnosisPlatform.Shared.Helpers;
using System;
using System.Linq;
using SystemInterface.IO;

namespace Evlelix.DiagnosisPlatform.Services.SystemXmlConfigurationReader
{
    internal class SystemXmlConfigurationReaderService : ISystemXmlConfigurationReaderService
    {
        private readonly IFile fileInstance;

        public SystemXmlConfigurationReaderService(IFile fileInstance)
        {
            // Fails at construction, not at the first read, when no file abstraction is supplied.
            this.fileInstance = fileInstance ?? throw new ArgumentNullException(nameof(fileInstance));
        }

        public ISystemXmlConfiguration GetSystemXmlConfigurationFromFile(string filePath)
        {
            try
            {
                string data = fileInstance.ReadAllText(filePath);
                // If ReadAllText returns null, the null-conditional call skips deserialization and
                // the method returns null instead of throwing.
                return data?.DeserializeXml<SystemXmlConfigurationDto>();
            }
            catch (Exception exception) when (exception is ArgumentException ||
                                              exception is InvalidOperationException || exception is NotSupportedException ||
                                              MonitoredExceptionTypes.IoAndSystemException.Contains(exception.GetType()))
            {
                // The three listed base types are tested with is, but the monitored types are
                // matched by exact runtime type through Contains, and any other exception escapes
                // unwrapped.
                throw new PlatformSystemInfoException(exception.Message, exception);
            }
        }
    }
}
