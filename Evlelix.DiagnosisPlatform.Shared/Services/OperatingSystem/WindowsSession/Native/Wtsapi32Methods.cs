using System;
using System.Runtime.InteropServices;

namespace Evlelix.DiagnosisPlatform.Shared.Services.OperatingSystem.WindowsSession.Native
{
    static class Wtsapi32Methods
    {
        const string Wtsapi32LibraryName = "wtsapi32.dll";

        /// <summary>
        /// Obtains the primary access token of the logged-on user specified by the session ID.
        /// </summary>
        [DllImport(Wtsapi32LibraryName, SetLastError = true)]
        public static extern bool WTSQueryUserToken(uint sessionId, out IntPtr token);
    }
}
