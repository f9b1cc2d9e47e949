// Plain stand-in for the vendor's VCI (vehicle communication interface) device library, a COM
// class library on Windows. The connected VCI's version string is the setting EVLELIX_VCI_VERSION
// (environment); without it no device is connected and every version query fails as the library
// does when the device does not answer.
using System;
using System.Runtime.InteropServices;

namespace ioVciCL
{
    public enum e_VersionInfo
    {
        VCIPLUS = 0,
        IO_VCI_SERVICE = 1,
        IO_VCI_CLASSLIB = 2,
        LOWLEVEL_PMPIC_DLL = 3,
        PMPIC_FIRMWARE = 4,
        SECPIC_DLL = 5,
        PART_V_FPGA = 6,
        PART_V_DRIVER = 7
    }

    public class ioVci
    {
        public const string VersionVariable = "EVLELIX_VCI_VERSION";

        public string GetVersionInfo(e_VersionInfo versionInfo)
        {
            var version = Environment.GetEnvironmentVariable(VersionVariable);
            if (string.IsNullOrEmpty(version))
            {
                throw new COMException("No VCI device is connected: " + versionInfo);
            }

            return version;
        }
    }
}
