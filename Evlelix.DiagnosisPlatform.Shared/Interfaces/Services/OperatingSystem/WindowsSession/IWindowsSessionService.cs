/*
 * Declares a single call that returns the active session's SID as a string.
 */
using System;

namespace Evlelix.DiagnosisPlatform.Shared.Interfaces.Services.OperatingSystem.WindowsSession
{
    public interface IWindowsSessionService
    {
        string GetSidFromActiveSession();
    }
}
