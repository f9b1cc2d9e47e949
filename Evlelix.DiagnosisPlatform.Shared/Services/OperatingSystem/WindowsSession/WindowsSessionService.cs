/*
 * Finds the user of the session attached to the physical console and returns the user's SID as
 * text ("S-1-5-21-..."). Every failure of the native calls is reported as
 * WindowsSessionServiceException with the last Win32 error code.
 */
using System;
using System.Runtime.InteropServices;
using Evlelix.DiagnosisPlatform.Shared.Exceptions.Services.OperatingSystem.WindowsSession;
using Evlelix.DiagnosisPlatform.Shared.Interfaces.Services.OperatingSystem.WindowsSession;
using Evlelix.DiagnosisPlatform.Shared.Services.OperatingSystem.WindowsSession.Native;
using Evlelix.DiagnosisPlatform.Shared.Services.OperatingSystem.WindowsSession.Native.Enumerations;
using Evlelix.DiagnosisPlatform.Shared.Services.OperatingSystem.WindowsSession.Native.Structs;

namespace Evlelix.DiagnosisPlatform.Shared.Services.OperatingSystem.WindowsSession
{
    /// <summary>
    /// <see cref="IWindowsSessionService"/> implementation over the Windows session API.
    /// </summary>
    public sealed class WindowsSessionService : IWindowsSessionService
    {
        /// <inheritdoc />
        public string GetSidFromActiveSession()
        {
            var sessionId = Kernel32Methods.GetActiveConsoleSessionId();
            if (sessionId == Kernel32Methods.NoSessionConnected)
            {
                throw new WindowsSessionServiceException("No session is attached to the physical console.");
            }

            if (!Wtsapi32Methods.WTSQueryUserToken(sessionId, out var token))
            {
                throw new WindowsSessionServiceException($"Querying the user token of session {sessionId} failed: {Marshal.GetLastWin32Error()}.");
            }

            try
            {
                Advapi32Methods.GetTokenInformation(token, TokenInformationClass.TokenUser, IntPtr.Zero, 0, out var length);
                var tokenInformation = Marshal.AllocHGlobal(length);
                try
                {
                    if (!Advapi32Methods.GetTokenInformation(token, TokenInformationClass.TokenUser, tokenInformation, length, out length))
                    {
                        throw new WindowsSessionServiceException($"Reading the token user failed: {Marshal.GetLastWin32Error()}.");
                    }

                    var tokenUser = (TokenUser)Marshal.PtrToStructure(tokenInformation, typeof(TokenUser));
                    if (!Advapi32Methods.ConvertSidToStringSid(tokenUser.User.Sid, out var stringSid))
                    {
                        throw new WindowsSessionServiceException($"Converting the user SID failed: {Marshal.GetLastWin32Error()}.");
                    }

                    try
                    {
                        return Marshal.PtrToStringUni(stringSid);
                    }
                    finally
                    {
                        Kernel32Methods.LocalFree(stringSid);
                    }
                }
                finally
                {
                    Marshal.FreeHGlobal(tokenInformation);
                }
            }
            finally
            {
                Kernel32Methods.CloseHandle(token);
            }
        }
    }
}
