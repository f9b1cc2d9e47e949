using System;
using System.Collections.Generic;
using System.Linq;
using Evlelix.DiagnosisPlatform.Exceptions;
using Evlelix.DiagnosisPlatform.Interfaces;
using Evlelix.DiagnosisPlatform.Wrappers;

namespace Evlelix.DiagnosisPlatform.Wmi
{
    /// <summary>
    /// Answers OS, hotfix, serial number and device model questions from WMI (scope root\CIMV2).
    /// The device is told by the model of Win32_ComputerSystem, which names the platform.
    /// Every failure of a query is reported as <see cref="PlatformWmiException"/>.
    /// </summary>
    internal class PlatformWmiWorker : IPlatformWmiWorker
    {
        private const string Scope = @"root\CIMV2";

        private const string SecurityUpdate = "Security Update";

        public PlatformEnums.WindowsVersionType GetCurrentOs()
        {
            var os = this.Query("SELECT Version, ServicePackMajorVersion FROM Win32_OperatingSystem").FirstOrDefault();
            if (!Version.TryParse(os?["Version"] as string, out var version))
            {
                return PlatformEnums.WindowsVersionType.OS_UNKNOWN;
            }

            var servicePack = Convert.ToInt32(os["ServicePackMajorVersion"] ?? 0);
            switch (version.Major * 10 + version.Minor)
            {
                case 60:
                    return (PlatformEnums.WindowsVersionType)((int)PlatformEnums.WindowsVersionType.OS_VISTA + Math.Min(servicePack, 2));
                case 61:
                    return servicePack > 0 ? PlatformEnums.WindowsVersionType.OS_WIN_7_SP1 : PlatformEnums.WindowsVersionType.OS_WIN_7;
                case 62:
                    return PlatformEnums.WindowsVersionType.OS_WIN_8;
                case 63:
                    return PlatformEnums.WindowsVersionType.OS_WIN_8_SP1;
                case 100:
                    return version.Build >= 22000 ? PlatformEnums.WindowsVersionType.OS_WIN_11 : PlatformEnums.WindowsVersionType.OS_WIN_10;
                default:
                    return PlatformEnums.WindowsVersionType.OS_UNKNOWN;
            }
        }

        public List<string> GetMsHotFixes()
        {
            return this.Query("SELECT HotFixID, Description FROM Win32_QuickFixEngineering")
                .Where(hotFix => string.Equals(hotFix["Description"] as string, SecurityUpdate, StringComparison.OrdinalIgnoreCase))
                .Select(hotFix => hotFix["HotFixID"] as string)
                .Where(id => !string.IsNullOrEmpty(id))
                .ToList();
        }

        public string GetOemSystemInformation()
        {
            var oemStrings = this.Query("SELECT OEMStringArray FROM Win32_ComputerSystem").FirstOrDefault()?["OEMStringArray"] as string[];
            return oemStrings == null ? null : string.Join(";", oemStrings);
        }

        public string GetSystemSerialNumber()
        {
            return this.Query("SELECT SerialNumber FROM Win32_BIOS").FirstOrDefault()?["SerialNumber"] as string;
        }

        public bool IsXentryConnect()
        {
            return this.IsModel(Platform.PLATFORMNAMEXENTRYCONNECT);
        }

        public bool IsXentryDiagnosisPad()
        {
            return this.IsModel(Platform.PLATFORMNAMEXENTRYDIAGNOSISPAD);
        }

        public bool IsXentryDiagnosisPad2()
        {
            return this.IsModel(Platform.PLATFORMNAMEXENTRYDIAGNOSISPAD2);
        }

        public bool IsXentryTab()
        {
            return this.IsModel(Platform.PLATFORMNAMEXENTRYTAB);
        }

        private bool IsModel(string model)
        {
            return this.Query("SELECT Manufacturer, Model FROM Win32_ComputerSystem")
                .Any(system => string.Equals((system["Model"] as string)?.Trim(), model, StringComparison.OrdinalIgnoreCase));
        }

        private List<IManagementObject> Query(string query)
        {
            try
            {
                IManagementObjectSearcher searcher = new ManagementObjectSearcherWrapper(Scope, query);
                return searcher.Get().Cast<IManagementObject>().ToList();
            }
            catch (Exception ex) when (!(ex is PlatformWmiException))
            {
                throw new PlatformWmiException($"WMI query '{query}' failed.", ex);
            }
        }
    }
}
