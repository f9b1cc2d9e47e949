using System;
using System.Collections.Generic;
using System.IO;
using System.Security;

namespace Evlelix.DiagnosisPlatform.Shared.Helpers
{
    /// <summary>
    /// Exception types that file access raises, matched by exact runtime type.
    /// </summary>
    public static class MonitoredExceptionTypes
    {
        public static readonly IReadOnlyCollection<Type> IoAndSystemException = new HashSet<Type>
        {
            typeof(IOException),
            typeof(FileNotFoundException),
            typeof(DirectoryNotFoundException),
            typeof(PathTooLongException),
            typeof(UnauthorizedAccessException),
            typeof(SecurityException),
        };
    }
}
