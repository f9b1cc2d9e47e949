// Plain stand-in for the vendor's VCI (vehicle communication interface) device library, a COM
// class library on Windows. There is no VCI device here: every version query fails as the library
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
        public string GetVersionInfo(e_VersionInfo versionInfo)
        {
            throw new COMException("No VCI device is connected: " + versionInfo);
        }
    }
}
