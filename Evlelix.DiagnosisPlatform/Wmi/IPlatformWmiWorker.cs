/*
 * Declares queries for the current Windows version, installed hotfixes, OEM information, the
 * system serial number and several device-type checks.
 */
using System.Collections.Generic;

namespace Evlelix.DiagnosisPlatform.Wmi
{
    internal interface IPlatformWmiWorker
    {
        PlatformEnums.WindowsVersionType GetCurrentOs();

        List<string> GetMsHotFixes();

        string GetOemSystemInformation();

        string GetSystemSerialNumber();

        bool IsXentryConnect();

        bool IsXentryDiagnosisPad();

        bool IsXentryDiagnosisPad2();

        bool IsXentryTab();
    }
}
