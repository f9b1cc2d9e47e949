using System;
using System.Reflection;
using Common.Logging;
using Evlelix.DiagnosisPlatform.Exceptions;

namespace Evlelix.DiagnosisPlatform
{
    internal class PlatformIoVciHelper
    {
        private static readonly ILog Log = LogManager.GetLogger(MethodBase.GetCurrentMethod().DeclaringType);

        public enum e_VersionInfo
        {
            VCIPLUS = 0,           /* Returns the version of VCI plus.                     */
            IO_VCI_SERVICE = 1,    /* Returns the version of the ioVci service.           */
            IO_VCI_CLASSLIB = 2,   /* Returns the version of the ioVci class library.      */
            LOWLEVEL_PMPIC_DLL = 3,/* Returns the version of the PMPIC low-level DLL.      */
            PMPIC_FIRMWARE = 4,    /* Returns the firmware version of the PMPIC.           */
            SECPIC_DLL = 5,        /* Returns the version of the SECPIC DLL.               */
            PART_V_FPGA = 6,       /* Returns the FPGA version of the Part V hardware.     */
            PART_V_DRIVER = 7      /* Returns the driver version of the Part V interface. */
        }

        public string GetSystemSerialNumberFromIoVciCL()
        {
            try
            {
                var iovcicl = new ioVciCL.ioVci();
                // VCIPLUS is used rather than IO_VCI_SERVICE because the latter fails with
                // COM_FAULT when no vehicle is connected. The version string returned is treated
                // as the system serial number.
                var systemSerialNo =  iovcicl.GetVersionInfo(ioVciCL.e_VersionInfo.VCIPLUS); // not IO_VCI_SERVICE, since after IOVciService removal platform fails with COM_FAULT if vehicle is not connected 
                Log.Debug("GetSystemSerialNo() : PLATFORM_XENTRY_CONNECT : systemSerialNo = '" + systemSerialNo + "'");
                return systemSerialNo;
            }
            catch (Exception)
            {
                throw new PlatformSystemInfoException("An error occurred in the ioVciCL.dll");
            }
        }
    }
}
