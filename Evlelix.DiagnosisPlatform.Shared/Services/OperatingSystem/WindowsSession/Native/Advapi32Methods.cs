using System;
using System.Runtime.InteropServices;
using Evlelix.DiagnosisPlatform.Shared.Services.OperatingSystem.WindowsSession.Native.Enumerations;

namespace Evlelix.DiagnosisPlatform.Shared.Services.OperatingSystem.WindowsSession.Native
{
    static class Advapi32Methods
    {
        const string Advapi32LibraryName = "advapi32.dll";

        /// <summary>
        /// Retrieves a specified type of information about an access token.
        /// </summary>
        [DllImport(Advapi32LibraryName, SetLastError = true)]
        public static extern bool GetTokenInformation(IntPtr tokenHandle, TokenInformationClass tokenInformationClass, IntPtr tokenInformation, int tokenInformationLength, out int returnLength);

        /// <summary>
        /// Converts a security identifier to a string; the string is freed with LocalFree.
        /// </summary>
        [DllImport(Advapi32LibraryName, EntryPoint = "ConvertSidToStringSidW", SetLastError = true)]
        public static extern bool ConvertSidToStringSid(IntPtr sid, out IntPtr stringSid);
    }
}
