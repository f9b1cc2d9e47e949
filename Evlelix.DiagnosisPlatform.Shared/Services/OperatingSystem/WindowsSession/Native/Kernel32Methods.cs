using System;
using System.Runtime.InteropServices;

namespace Evlelix.DiagnosisPlatform.Shared.Services.OperatingSystem.WindowsSession.Native
{
    static class Kernel32Methods
    {
        /// <summary>
        /// Value when no session is connected.
        /// </summary>
        public const uint NoSessionConnected = 0xFFFFFFFF;

        const string Kernel32LibraryName = "kernel32.dll";

        /// <summary>
        /// Gets the active console session identifier. If there is no session attached to
        /// the physical console, such as a remote Remote Desktop client being connected
        /// with no login session, the return value is 0xFFFFFFFF.
        /// </summary>
        [DllImport(Kernel32LibraryName, EntryPoint = "WTSGetActiveConsoleSessionId", SetLastError = false)]
        public static extern uint GetActiveConsoleSessionId();

        /// <summary>
        /// Closes an open object handle.
        /// </summary>
        [DllImport(Kernel32LibraryName, SetLastError = true)]
        public static extern bool CloseHandle(IntPtr handle);

        /// <summary>
        /// Frees memory that a system function allocated.
        /// </summary>
        [DllImport(Kernel32LibraryName, SetLastError = true)]
        public static extern IntPtr LocalFree(IntPtr memory);
    }
}
