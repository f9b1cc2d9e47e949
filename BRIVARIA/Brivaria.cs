/*
 * Wraps a native license-manager library loaded from a DLL file. Before loading, InitDll checks
 * the DLL's MD5 against values from the Resources file. Every native call looks up its export by
 * name in the shared handle pDll, so InitDll must have succeeded before any getLic* method runs.
 * Most public methods call InitDll themselves; DecodeLicense, StoreLicense(string) and
 * StoreOldLicense2 rely on an earlier call. Each operation creates a native license object, loads
 * or checks a license string in it, reads values through StringBuilder buffers or int pointers,
 * and frees the object. Integer result codes are turned into exceptions, and static helpers clean,
 * format and convert license strings, dates and permission bits.
 */
using System;
using System.IO;
using System.Runtime.InteropServices;
using System.Security.Cryptography;
using System.Text;
using System.Text.RegularExpressions;

using BRIVARIA.exceptions;
using BRIVARIA.Properties;

using log4net;
using log4net.Core;

namespace BRIVARIA
{
    /**
     * Wrapper class for the license manager library.
     */
    public sealed class Brivaria
    {
        // license check return constants
        private const int LIC_RET_OK = 0;
        /// <summary>
        /// Codes used as case labels in the switch statements below must be const, because a static
        /// readonly int is not a compile-time constant. The readonly codes here are declared but
        /// not compared anywhere in this class, so turning one into a case label means making it
        /// const first.
        /// </summary>
        private static readonly int LIC_RET_BIT_SET = 1;
        private static readonly int LIC_RET_BIT_UNSET = 0;
        private const int LIC_RET_INVALID_PARAMETERS = 3;
        private const int LIC_RET_INVALID_LICENSE = 4;
        private const int LIC_RET_INVALID_ID = 5;
        private const int LIC_RET_EXPIRED = 6;
        private const int LIC_RET_NOT_ACTIVE = 7;
        private const int LIC_RET_INVALID_DATE = 8;
        private const int LIC_RET_NOT_FOUND = 9;
        private static readonly int LIC_RET_INVALID_POSITION = 2;
        private static readonly int LIC_RET_NODATE = 10;
        private static readonly int LIC_RET_NO_ID_KNWON = 11;
        private static readonly int LIC_RET_VERSION_UNKNOWN = 12;
        /// <summary>
        /// Returned by the native save calls when the license store already holds a newer license.
        /// Only StoreLicense(ILicense) and StoreOldLicense map it, to
        /// NewerLicenseAvailableException.
        /// </summary>
        private const int LIC_RET_NEWER_LICENSE_ALREADY_AVAILABLE = 13;

        // Application IDs - Need to be the same as registered in the License Manager
        private const int APP_ID_WIS_STANDALONE = 4;
        /// <summary>
        /// Both application IDs also appear in CheckAppID, which accepts them through these
        /// constants and through literal neighbours such as 50 to 58.
        /// </summary>
        private const int APP_ID_WIS_NASD = 56;

        // hardware types - need to be the same as registered in the License Manager
        private const int HARDWARE_TYPE_UNKNOWN = -1;
        /// <summary>
        /// Besides naming hardware types, these values double as accepted application IDs in
        /// CheckAppID. IsIndiaAppId uses HARDWARE_TYPE_COMPACT as the lower bound of its range, and
        /// StoreLicense(string) passes HARDWARE_TYPE_OFF_THE_SHELF as the application ID to
        /// licReadLicense. HARDWARE_TYPE_UNKNOWN (-1) is the return value that GetInDiaAppId and
        /// GetWiSnetSdAppId treat as failure.
        /// </summary>
        private const int HARDWARE_TYPE_COMPACT = 250;
        private const int HARDWARE_TYPE_BASIC = 251;
        private const int HARDWARE_TYPE_OFF_THE_SHELF = 252;
        private const int HARDWARE_TYPE_VIRTUAL = 253;

        /// <summary>
        /// One static log4net logger is shared by all methods. ValidateLicense raises the threshold
        /// of its whole repository to Level.All, so after the first validation every logger in that
        /// repository emits debug output too, including the full license strings logged here.
        /// </summary>
        private static readonly ILog Logger = LogManager.GetLogger(typeof(Brivaria));

        /// <summary>
        /// Lazily created in GetInstance. Apart from the checksum fields, all state the methods use
        /// is static, so the instance mainly holds those three checksum strings that InitDll reads.
        /// </summary>
        private static Brivaria instance;

        /// <summary>
        /// The version of the underlying native lib
        /// </summary>
        private static readonly string LICENSE_MANAGER_DLL_VERSION = "3.2.3.0";


        /// <summary>
        /// The MD5 checksum of macheted license manager dlls will be validate with constants in the Resources.resx file in the properties package. 
        /// </summary>
        private string LICENSE_MANAGER_DLL_64_CHECKSUM = Resources.MD5ofDLL64;
        /// <summary>
        /// These are instance fields read from the generated Resources class when the singleton is
        /// built. InitDll compares the hex MD5 of the DLL file against them: only the 64-bit value
        /// in a 64-bit process, and the 32-bit or debug value otherwise. The comparison ignores
        /// case, and a null resource never matches.
        /// </summary>
        private string LICENSE_MANAGER_DLL_32_CHECKSUM = Resources.MD5ofDLL32;
        private string LICENSE_MANAGER_DEBUG_DLL_CHECKSUM = Resources.MD5ofDebugDLL;


        /// <summary>
        /// The version of this wrapper
        /// </summary>
        private static readonly string BRIVARIA_VERSION = "1.6.2.8";

        /// <summary>
        /// Holds the full path of the DLL file, not a directory. It is set only by setPathToHpsk,
        /// and only when that file exists. InitDll uses it only when the file is missing from the
        /// current working directory.
        /// </summary>
        private static string pathToHpsk = null;

        /**
         * Constructor method.
         */
        private Brivaria()
        {
            // Logs the hard-coded native library version and wrapper version once, when
            // GetInstance first builds the singleton.
            Logger.Debug("HPSK version: " + LICENSE_MANAGER_DLL_VERSION);
            Logger.Debug("BRIVARIA version: " + BRIVARIA_VERSION);

            Logger.Debug("BRIVARIA_MSG 00000");
        }

        /**
         * Initializes license manger object if it has not yet been initialized and returns it afterwards.
         *
         * @return the only license manager object
         */
        public static Brivaria GetInstance()
        {
            Logger.Debug("BRIVARIA_MSG F0001");

            // Lazy creation: the first caller builds the instance and later callers get the same
            // object back. The null test happens before the lock and is not repeated inside it.
            if (instance == null)
            {
                // Locks on the Type object of Brivaria, so any other code that locks
                // typeof(Brivaria) contends with this block.
                lock (typeof(Brivaria))
                {
                    Logger.Info("Generating LicenseManager singleton instance");
                    instance = new Brivaria();
                }
            }

            return instance;
        }

        /**
         * Validates an application ID by comparison to valid ids in the licensing package
         * @param appID the application ID from the license
         * @return true if application id is valid
         */
        private static bool CheckAppID(int appID)
        {
            Logger.Debug("BRIVARIA_MSG F0002");

            // Accepts exactly 4, 50 to 58, 150, 151, 200 and 250 to 256, and rejects every other
            // value. For example, 57 and 253 return true, while 59 and 249 return false.
            // ReadLicenseString calls this before touching the DLL, and ValidateLicense calls it
            // on the application ID read from a checked license.
            switch (appID)
            {
                case APP_ID_WIS_STANDALONE:
                    return true;
                case 50:
                    return true;
                case 51:
                    return true;
                case 52:
                    return true;
                case 53:
                    return true;
                case 54:
                    return true;
                case 55:
                    return true;
                case APP_ID_WIS_NASD:
                    return true;
                case 57:
                    return true;
                case 58:
                    return true;
                case 150:
                    return true;
                case 151:
                    return true;
                case 200:
                    return true;
                // The four hardware-type constants (250 to 253) serve as case labels here, so
                // changing one of their values changes which application IDs are accepted.
                case HARDWARE_TYPE_COMPACT:
                    return true;
                case HARDWARE_TYPE_BASIC:
                    return true;
                case HARDWARE_TYPE_OFF_THE_SHELF:
                    return true;
                case HARDWARE_TYPE_VIRTUAL:
                    return true;
                case 254:
                    return true;
                case 255:
                    return true;
                case 256:
                    return true;
                // Any value not listed above, including 0, negatives and the -99999 sentinel that
                // callers preset before reading the ID, falls through to false.
                default:
                    return false;
            }
        }

        //Delegate declarations
        [UnmanagedFunctionPointer(CallingConvention.Cdecl, CharSet = CharSet.Unicode)]
        public unsafe delegate int licGetWISnetSDAppID([Out] int* appID);

        /// <summary>
        /// Returns an opaque native handle that every other per-license function takes as its last
        /// argument. Each caller in this class pairs it with licFreeObject on the normal path.
        /// </summary>
        [UnmanagedFunctionPointer(CallingConvention.Cdecl)]
        public unsafe delegate void* licCreateObject();

        /// <summary>
        /// The license text goes in as a single-byte, null-terminated buffer because of the
        /// explicit LPStr marshalling. The int result is one of the LIC_RET_* codes, which
        /// ValidateLicense, GetLicenseInformation and CheckLicense interpret.
        /// </summary>
        [UnmanagedFunctionPointer(CallingConvention.Cdecl, CharSet = CharSet.Auto)]
        public unsafe delegate int licCheckLicense([MarshalAs(UnmanagedType.LPStr)] StringBuilder licenseStringSB, void* licObject);

        [UnmanagedFunctionPointer(CallingConvention.Cdecl, CharSet = CharSet.Auto)]
        public unsafe delegate int licCheckOldLicense([MarshalAs(UnmanagedType.LPStr)] StringBuilder licenseString, void* licObject);

        /// <summary>
        /// Integer outputs are returned through raw pointers. Callers take the address of a local
        /// int preset to a sentinel (-99999 or -1), so an unchanged sentinel shows up in the logs
        /// when nothing was written.
        /// </summary>
        [UnmanagedFunctionPointer(CallingConvention.Cdecl)]
        public unsafe delegate int licGetAppID([Out] int* appID, void* licObject);

        /// <summary>
        /// For [Out] StringBuilder parameters, the interop marshaller hands the native code a
        /// buffer sized from the builder's capacity and copies the text back afterwards. That is
        /// why callers pre-fill builders through ReturnStringAsUtf8StringBuilder, which yields 1000
        /// characters for empty input.
        /// </summary>
        [UnmanagedFunctionPointer(CallingConvention.Cdecl, CharSet = CharSet.Auto)]
        public unsafe delegate int licGetAuthorBits([Out][MarshalAs(UnmanagedType.LPStr)] StringBuilder bitStructureSB, void* licObject);

        [UnmanagedFunctionPointer(CallingConvention.Cdecl, CharSet = CharSet.Auto)]
        public unsafe delegate int licGetCreationDate([Out][MarshalAs(UnmanagedType.LPStr)] StringBuilder dateSB, void* licObject);

        [UnmanagedFunctionPointer(CallingConvention.Cdecl, CharSet = CharSet.Auto)]
        public unsafe delegate int licGetStartDate([Out][MarshalAs(UnmanagedType.LPStr)] StringBuilder startSB, void* licObject);

        [UnmanagedFunctionPointer(CallingConvention.Cdecl, CharSet = CharSet.Auto)]
        public unsafe delegate int licGetExpirationDate([Out][MarshalAs(UnmanagedType.LPStr)] StringBuilder dateSB, void* licObject);

        [UnmanagedFunctionPointer(CallingConvention.Cdecl, CharSet = CharSet.Auto)]
        public unsafe delegate int licGetLicenseHardwareID([Out][MarshalAs(UnmanagedType.LPStr)] StringBuilder hwIDSB, void* licObject);

        [UnmanagedFunctionPointer(CallingConvention.Cdecl, CharSet = CharSet.Auto)]
        public unsafe delegate int licGetLicenseSerial([Out] int* serial, void* licObject);

        [UnmanagedFunctionPointer(CallingConvention.Cdecl, CharSet = CharSet.Auto)]
        public unsafe delegate int licGetParamBits([Out][MarshalAs(UnmanagedType.LPStr)] StringBuilder bitStructureSB, void* licObject);

        [UnmanagedFunctionPointer(CallingConvention.Cdecl)]
        public unsafe delegate int licGetMaxUsers([Out] int* users, void* licObject);

        [UnmanagedFunctionPointer(CallingConvention.Cdecl, CharSet = CharSet.Auto)]
        public unsafe delegate int licGetLicensePubVersion([Out][MarshalAs(UnmanagedType.LPStr)] StringBuilder pubVersionSB, void* licObject);

        /// <summary>
        /// Looks up a stored license for the given application ID and writes its text into the
        /// output buffer. The return code distinguishes not-found, invalid and hardware-mismatch
        /// cases, and ReadLicenseString maps those to exceptions.
        /// </summary>
        [UnmanagedFunctionPointer(CallingConvention.Cdecl, CharSet = CharSet.Auto)]
        public unsafe delegate int licReadLicense(int appID, [Out][MarshalAs(UnmanagedType.LPStr)] StringBuilder licOutStringB, void* licObject);

        [UnmanagedFunctionPointer(CallingConvention.Cdecl)]
        public unsafe delegate int licGetHardwareID(int appID, [Out][MarshalAs(UnmanagedType.LPStr)] StringBuilder hwIDstringB, void* licObject);

        /// <summary>
        /// Plain String parameters carry no MarshalAs attribute, so their encoding follows the
        /// delegate's CharSet setting. The LPStr-annotated StringBuilder parameters of the other
        /// delegates are single-byte regardless of CharSet.
        /// </summary>
        [UnmanagedFunctionPointer(CallingConvention.Cdecl, CharSet = CharSet.Auto)]
        public unsafe delegate int licDeleteLicense(String licenseString, void* licObject);

        [UnmanagedFunctionPointer(CallingConvention.Cdecl, CharSet = CharSet.Auto)]
        public unsafe delegate int licSaveLicense(String licenseString, void* licObject);

        [UnmanagedFunctionPointer(CallingConvention.Cdecl, CharSet = CharSet.Auto)]
        public unsafe delegate int licSaveOldLicense(String licenseString, void* licObject);

        /// <summary>
        /// The two formatting functions take no license object, so RemoveFormat and Format need
        /// only a loaded DLL and a correctly sized output buffer.
        /// </summary>
        [UnmanagedFunctionPointer(CallingConvention.Cdecl, CharSet = CharSet.Auto)]
        public delegate int licRemoveFormat([In][MarshalAs(UnmanagedType.LPStr)] StringBuilder licInStringB, [Out][MarshalAs(UnmanagedType.LPStr)] StringBuilder licOutStringB);

        [UnmanagedFunctionPointer(CallingConvention.Cdecl, CharSet = CharSet.Auto)]
        public delegate int licFormat([In][MarshalAs(UnmanagedType.LPStr)] StringBuilder licInStringB, [Out][MarshalAs(UnmanagedType.LPStr)] StringBuilder licOutStringB);

        /// <summary>
        /// Releases a handle obtained from licCreateObject. Passing the same handle twice, or one
        /// from another source, is not guarded against here.
        /// </summary>
        [UnmanagedFunctionPointer(CallingConvention.Cdecl)]
        public unsafe delegate void licFreeObject(void* licObject);

        /// <summary>
        /// CharSet.Unicode has no effect on the StringBuilder, because its explicit LPStr attribute
        /// fixes single-byte marshalling. Only the int and pointer arguments are unaffected in any
        /// case.
        /// </summary>
        [UnmanagedFunctionPointer(CallingConvention.Cdecl, CharSet = CharSet.Unicode)]
        public unsafe delegate int licGetOldHardwareID(int appID, [Out][MarshalAs(UnmanagedType.LPStr)] StringBuilder hwIDstringB, void* licObject);

        /// <summary>
        /// Takes no license object: it reports a hardware-dependent application ID through the
        /// pointer and signals failure through its return value, which GetInDiaAppId compares with
        /// HARDWARE_TYPE_UNKNOWN.
        /// </summary>
        [UnmanagedFunctionPointer(CallingConvention.Cdecl, CharSet = CharSet.Unicode)]
        public unsafe delegate int licGetInDiaAppId([Out] int* appID);

        [UnmanagedFunctionPointer(CallingConvention.Cdecl, CharSet = CharSet.Unicode)]
        public unsafe delegate int licReadOldLicense(int appID, [Out][MarshalAs(UnmanagedType.LPStr)] StringBuilder licOutStringB, void* licObject);
        
        /*
         * get method for licGetWISnetSDAppID from native DLL.
         */
        public static licGetWISnetSDAppID getLicGetWISnetSDAppID()
        {
            Logger.Debug("BRIVARIA_MSG F0003");

            // Every getLic* method follows this pattern: it resolves the named export in pDll on
            // each call, with no caching, and throws a plain Exception carrying the last Win32
            // error when the lookup yields zero. If InitDll has not loaded the library yet, pDll
            // is still IntPtr.Zero.
            IntPtr pAddressOfFunctionToCall = NativeMethods.GetProcAddress(pDll, "licGetWISnetSDAppID");
            if (pAddressOfFunctionToCall == System.IntPtr.Zero)
            {
                String msg = "Unable to locate function address for licGetWISnetSDAppID! ErrorCode: " + Marshal.GetLastWin32Error().ToString();
                Logger.Error(msg);
                throw new Exception(msg);
            }

            // Wraps the raw address in a managed delegate of the matching signature. The calling
            // convention and marshalling rules come from the attributes on the delegate type, so
            // those attributes must match the native export exactly.
            licGetWISnetSDAppID functionPtr = (licGetWISnetSDAppID)Marshal.GetDelegateForFunctionPointer(
                                                    pAddressOfFunctionToCall,
                                                    typeof(licGetWISnetSDAppID));
            return functionPtr;
        }

        /*
        * get method for licCreateObject from native DLL.
        */
        public static licCreateObject getLicCreateObject()
        {
            Logger.Debug("BRIVARIA_MSG F0004");

            // Callers invoke the returned delegate at once, as in getLicCreateObject()(), to
            // obtain a fresh native license object for a single operation.
            IntPtr pAddressOfFunctionToCall = NativeMethods.GetProcAddress(pDll, "licCreateObject");
            if (pAddressOfFunctionToCall == System.IntPtr.Zero)
            {
                String msg = "Unable to locate function address for licCreateObject! ErrorCode: " + Marshal.GetLastWin32Error().ToString();
                Logger.Error(msg);
                throw new Exception(msg);
            }

            licCreateObject functionPtr = (licCreateObject)Marshal.GetDelegateForFunctionPointer(
                                                    pAddressOfFunctionToCall,
                                                    typeof(licCreateObject));
            return functionPtr;
        }

        /*
        * get method for licCheckLicense from native DLL.
        */
        public static licCheckLicense getLicCheckLicense()
        {
            Logger.Debug("BRIVARIA_MSG F0005");

            IntPtr pAddressOfFunctionToCall = NativeMethods.GetProcAddress(pDll, "licCheckLicense");
            if (pAddressOfFunctionToCall == System.IntPtr.Zero)
            {
                String msg = "Unable to locate function address for licCheckLicense! ErrorCode: " + Marshal.GetLastWin32Error().ToString();
                Logger.Error(msg);
                throw new Exception(msg);
            }

            licCheckLicense functionPtr = (licCheckLicense)Marshal.GetDelegateForFunctionPointer(
                                                    pAddressOfFunctionToCall,
                                                    typeof(licCheckLicense));
            return functionPtr;
        }

        /*
        * get method for licCheckOldLicense from native DLL.
        */
        public static licCheckOldLicense getLicCheckOldLicense()
        {
            Logger.Debug("BRIVARIA_MSG F0006");

            // Used for strings that begin with '*': ValidateLicense and GetLicenseInformation pass
            // the cleaned text without the asterisk, while CheckOldLicense passes such strings
            // unchanged.
            IntPtr pAddressOfFunctionToCall = NativeMethods.GetProcAddress(pDll, "licCheckOldLicense");
            if (pAddressOfFunctionToCall == System.IntPtr.Zero)
            {
                String msg = "Unable to locate function address for licCheckOldLicense! ErrorCode: " + Marshal.GetLastWin32Error().ToString();
                Logger.Error(msg);
                throw new Exception(msg);
            }

            licCheckOldLicense functionPtr = (licCheckOldLicense)Marshal.GetDelegateForFunctionPointer(
                                                    pAddressOfFunctionToCall,
                                                    typeof(licCheckOldLicense));
            return functionPtr;
        }

        /*
        * get method for licGetAppID from native DLL.
        */
        public static licGetAppID getLicGetAppID()
        {
            Logger.Debug("BRIVARIA_MSG F0007");
            IntPtr pAddressOfFunctionToCall = NativeMethods.GetProcAddress(pDll, "licGetAppID");
            if (pAddressOfFunctionToCall == System.IntPtr.Zero)
            {
                String msg = "Unable to locate function address for licGetAppID! ErrorCode: " + Marshal.GetLastWin32Error().ToString();
                Logger.Error(msg);
                throw new Exception(msg);
            }

            licGetAppID functionPtr = (licGetAppID)Marshal.GetDelegateForFunctionPointer(
                                                    pAddressOfFunctionToCall,
                                                    typeof(licGetAppID));
            return functionPtr;
        }

        /*
        * get method for licGetAuthorBits from native DLL.
        */
        public static licGetAuthorBits getLicGetAuthorBits()
        {
            Logger.Debug("BRIVARIA_MSG F0008");

            IntPtr pAddressOfFunctionToCall = NativeMethods.GetProcAddress(pDll, "licGetAuthorBits");
            if (pAddressOfFunctionToCall == System.IntPtr.Zero)
            {
                String msg = "Unable to locate function address for licGetAuthorBits! ErrorCode: " + Marshal.GetLastWin32Error().ToString();
                Logger.Error(msg);
                throw new Exception(msg);
            }

            licGetAuthorBits functionPtr = (licGetAuthorBits)Marshal.GetDelegateForFunctionPointer(
                                                    pAddressOfFunctionToCall,
                                                    typeof(licGetAuthorBits));
            return functionPtr;
        }

        /*
        * get method for licGetCreationDate from native DLL.
        */
        public static licGetCreationDate getLicGetCreationDate()
        {
            Logger.Debug("BRIVARIA_MSG F0009");

            IntPtr pAddressOfFunctionToCall = NativeMethods.GetProcAddress(pDll, "licGetCreationDate");
            if (pAddressOfFunctionToCall == System.IntPtr.Zero)
            {
                String msg = "Unable to locate function address for licGetCreationDate! ErrorCode: " + Marshal.GetLastWin32Error().ToString();
                Logger.Error(msg);
                throw new Exception(msg);
            }

            licGetCreationDate functionPtr = (licGetCreationDate)Marshal.GetDelegateForFunctionPointer(
                                                    pAddressOfFunctionToCall,
                                                    typeof(licGetCreationDate));
            return functionPtr;
        }

        /*
        * get method for licGetStartDate from native DLL.
        */
        public static licGetStartDate getLicGetStartDate()
        {
            Logger.Debug("BRIVARIA_MSG F0010");

            IntPtr pAddressOfFunctionToCall = NativeMethods.GetProcAddress(pDll, "licGetStartDate");
            if (pAddressOfFunctionToCall == System.IntPtr.Zero)
            {
                String msg = "Unable to locate function address for licGetStartDate! ErrorCode: " + Marshal.GetLastWin32Error().ToString();
                Logger.Error(msg);
                throw new Exception(msg);
            }

            licGetStartDate functionPtr = (licGetStartDate)Marshal.GetDelegateForFunctionPointer(
                                                    pAddressOfFunctionToCall,
                                                    typeof(licGetStartDate));
            return functionPtr;
        }

        /*
        * get method for licGetExpirationDate from native DLL.
        */
        public static licGetExpirationDate getLicGetExpirationDate()
        {
            Logger.Debug("BRIVARIA_MSG F0011");

            IntPtr pAddressOfFunctionToCall = NativeMethods.GetProcAddress(pDll, "licGetExpirationDate");
            if (pAddressOfFunctionToCall == System.IntPtr.Zero)
            {
                String msg = "Unable to locate function address for licGetExpirationDate! ErrorCode: " + Marshal.GetLastWin32Error().ToString();
                Logger.Error(msg);
                throw new Exception(msg);
            }

            licGetExpirationDate functionPtr = (licGetExpirationDate)Marshal.GetDelegateForFunctionPointer(
                                                    pAddressOfFunctionToCall,
                                                    typeof(licGetExpirationDate));
            return functionPtr;
        }

        /*
        * get method for licGetLicenseHardwareID from native DLL.
        */
        public static licGetLicenseHardwareID getLicGetLicenseHardwareID()
        {
            Logger.Debug("BRIVARIA_MSG F0012");

            IntPtr pAddressOfFunctionToCall = NativeMethods.GetProcAddress(pDll, "licGetLicenseHardwareID");
            if (pAddressOfFunctionToCall == System.IntPtr.Zero)
            {
                String msg = "Unable to locate function address for licGetLicenseHardwareID! ErrorCode: " + Marshal.GetLastWin32Error().ToString();
                Logger.Error(msg);
                throw new Exception(msg);
            }

            licGetLicenseHardwareID functionPtr = (licGetLicenseHardwareID)Marshal.GetDelegateForFunctionPointer(
                                                    pAddressOfFunctionToCall,
                                                    typeof(licGetLicenseHardwareID));
            return functionPtr;
        }

        /*
        * get method for licGetLicenseSerial from native DLL.
        */
        public static licGetLicenseSerial getLicGetLicenseSerial()
        {
            Logger.Debug("BRIVARIA_MSG F0013");

            IntPtr pAddressOfFunctionToCall = NativeMethods.GetProcAddress(pDll, "licGetLicenseSerial");
            if (pAddressOfFunctionToCall == System.IntPtr.Zero)
            {
                String msg = "Unable to locate function address for licGetStartDate! ErrorCode: " + Marshal.GetLastWin32Error().ToString();
                Logger.Error(msg);
                throw new Exception(msg);
            }

            licGetLicenseSerial functionPtr = (licGetLicenseSerial)Marshal.GetDelegateForFunctionPointer(
                                                    pAddressOfFunctionToCall,
                                                    typeof(licGetLicenseSerial));
            return functionPtr;
        }

        /*
        * get method for licGetParamBits from native DLL.
        */
        public static licGetParamBits getLicGetParamBits()
        {
            Logger.Debug("BRIVARIA_MSG F0014");

            IntPtr pAddressOfFunctionToCall = NativeMethods.GetProcAddress(pDll, "licGetParamBits");
            if (pAddressOfFunctionToCall == System.IntPtr.Zero)
            {
                String msg = "Unable to locate function address for licGetParamBits! ErrorCode: " + Marshal.GetLastWin32Error().ToString();
                Logger.Error(msg);
                throw new Exception(msg);
            }

            licGetParamBits functionPtr = (licGetParamBits)Marshal.GetDelegateForFunctionPointer(
                                                    pAddressOfFunctionToCall,
                                                    typeof(licGetParamBits));
            return functionPtr;
        }

        /*
         * get method for licGetMaxUsers from native DLL.
         */
        public static licGetMaxUsers getLicGetMaxUsers()
        {
            Logger.Debug("BRIVARIA_MSG F0015");

            IntPtr pAddressOfFunctionToCall = NativeMethods.GetProcAddress(pDll, "licGetMaxUsers");
            if (pAddressOfFunctionToCall == System.IntPtr.Zero)
            {
                String msg = "Unable to locate function address for licGetMaxUsers! ErrorCode: " + Marshal.GetLastWin32Error().ToString();
                Logger.Error(msg);
                throw new Exception(msg);
            }

            licGetMaxUsers functionPtr = (licGetMaxUsers)Marshal.GetDelegateForFunctionPointer(
                                                    pAddressOfFunctionToCall,
                                                    typeof(licGetMaxUsers));
            return functionPtr;
        }

        /*
       * get method for licGetLicensePubVersion from native DLL.
       */
        public static licGetLicensePubVersion getLicGetLicensePubVersion()
        {
            Logger.Debug("BRIVARIA_MSG F0016");
            IntPtr pAddressOfFunctionToCall = NativeMethods.GetProcAddress(pDll, "licGetLicensePubVersion");
            if (pAddressOfFunctionToCall == System.IntPtr.Zero)
            {
                String msg = "Unable to locate function address for licGetLicensePubVersion! ErrorCode: " + Marshal.GetLastWin32Error().ToString();
                Logger.Error(msg);
                throw new Exception(msg);
            }

            licGetLicensePubVersion functionPtr = (licGetLicensePubVersion)Marshal.GetDelegateForFunctionPointer(
                                                    pAddressOfFunctionToCall,
                                                    typeof(licGetLicensePubVersion));
            return functionPtr;
        }

        /*
       * get method for licReadLicense from native DLL.
       */
        public static licReadLicense getLicReadLicense()
        {
            Logger.Debug("BRIVARIA_MSG F0017");

            IntPtr pAddressOfFunctionToCall = NativeMethods.GetProcAddress(pDll, "licReadLicense");
            if (pAddressOfFunctionToCall == System.IntPtr.Zero)
            {
                String msg = "Unable to locate function address for licReadLicense! ErrorCode: " + Marshal.GetLastWin32Error().ToString();
                Logger.Error(msg);
                throw new Exception(msg);
            }

            licReadLicense functionPtr = (licReadLicense)Marshal.GetDelegateForFunctionPointer(
                                                    pAddressOfFunctionToCall,
                                                    typeof(licReadLicense));
            return functionPtr;
        }

        /*
       * get method for licGetHardwareID from native DLL.
       */
        public static licGetHardwareID getLicGetHardwareID()
        {
            Logger.Debug("BRIVARIA_MSG F0018");

            // Used by both GetHardwareId overloads; the application ID argument selects which
            // hardware ID the library computes.
            IntPtr pAddressOfFunctionToCall = NativeMethods.GetProcAddress(pDll, "licGetHardwareID");
            if (pAddressOfFunctionToCall == System.IntPtr.Zero)
            {
                String msg = "Unable to locate function address for licGetHardwareID! ErrorCode: " + Marshal.GetLastWin32Error().ToString();
                Logger.Error(msg);
                throw new Exception(msg);
            }

            licGetHardwareID functionPtr = (licGetHardwareID)Marshal.GetDelegateForFunctionPointer(
                                                    pAddressOfFunctionToCall,
                                                    typeof(licGetHardwareID));

            return functionPtr;
        }

        /*
       * get method for licDeleteLicense from native DLL.
       */
        public static licDeleteLicense getLicDeleteLicense()
        {
            Logger.Debug("BRIVARIA_MSG F0019");

            IntPtr pAddressOfFunctionToCall = NativeMethods.GetProcAddress(pDll, "licDeleteLicense");
            if (pAddressOfFunctionToCall == System.IntPtr.Zero)
            {
                String msg = "Unable to locate function address for licDeleteLicense! ErrorCode: " + Marshal.GetLastWin32Error().ToString();
                Logger.Error(msg);
                throw new Exception(msg);
            }

            licDeleteLicense functionPtr = (licDeleteLicense)Marshal.GetDelegateForFunctionPointer(
                                                    pAddressOfFunctionToCall,
                                                    typeof(licDeleteLicense));
            return functionPtr;
        }

        /*
       * get method for licSaveLicense from native DLL.
       */
        public static licSaveLicense getLicSaveLicense()
        {
            Logger.Debug("BRIVARIA_MSG F0020");

            IntPtr pAddressOfFunctionToCall = NativeMethods.GetProcAddress(pDll, "licSaveLicense");
            if (pAddressOfFunctionToCall == System.IntPtr.Zero)
            {
                String msg = "Unable to locate function address for licSaveLicense! ErrorCode: " + Marshal.GetLastWin32Error().ToString();
                Logger.Error(msg);
                throw new Exception(msg);
            }

            licSaveLicense functionPtr = (licSaveLicense)Marshal.GetDelegateForFunctionPointer(
                                                    pAddressOfFunctionToCall,
                                                    typeof(licSaveLicense));
            return functionPtr;
        }

        /*
      * get method for licSaveOldLicense from native DLL.
      */
        public static licSaveOldLicense getLicSaveOldLicense()
        {
            Logger.Debug("BRIVARIA_MSG F0021");

            IntPtr pAddressOfFunctionToCall = NativeMethods.GetProcAddress(pDll, "licSaveOldLicense");
            if (pAddressOfFunctionToCall == System.IntPtr.Zero)
            {
                String msg = "Unable to locate function address for licSaveOldLicense! ErrorCode: " + Marshal.GetLastWin32Error().ToString();
                Logger.Error(msg);
                throw new Exception(msg);
            }

            licSaveOldLicense functionPtr = (licSaveOldLicense)Marshal.GetDelegateForFunctionPointer(
                                                    pAddressOfFunctionToCall,
                                                    typeof(licSaveOldLicense));
            return functionPtr;
        }

        /*
      * get method for licRemoveFormat from native DLL.
      */
        public static licRemoveFormat getLicRemoveFormat()
        {
            Logger.Debug("BRIVARIA_MSG F0022");

            IntPtr pAddressOfFunctionToCall = NativeMethods.GetProcAddress(pDll, "licRemoveFormat");
            if (pAddressOfFunctionToCall == System.IntPtr.Zero)
            {
                String msg = "Unable to locate function address for licRemoveFormat! ErrorCode: " + Marshal.GetLastWin32Error().ToString();
                Logger.Error(msg);
                throw new Exception(msg);
            }

            licRemoveFormat functionPtr = (licRemoveFormat)Marshal.GetDelegateForFunctionPointer(
                                                    pAddressOfFunctionToCall,
                                                    typeof(licRemoveFormat));
            return functionPtr;
        }

        /*
      * get method for licFormat from native DLL.
      */
        public static licFormat getLicFormat()
        {
            Logger.Debug("BRIVARIA_MSG F0023");

            IntPtr pAddressOfFunctionToCall = NativeMethods.GetProcAddress(pDll, "licFormat");
            if (pAddressOfFunctionToCall == System.IntPtr.Zero)
            {
                String msg = "Unable to locate function address for licFormat! ErrorCode: " + Marshal.GetLastWin32Error().ToString();
                Logger.Error(msg);
                throw new Exception(msg);
            }

            licFormat functionPtr = (licFormat)Marshal.GetDelegateForFunctionPointer(
                                                    pAddressOfFunctionToCall,
                                                    typeof(licFormat));
            return functionPtr;
        }

        /*
       * get method for licFreeObject from native DLL.
       */
        public static licFreeObject getLicFreeObject()
        {
            Logger.Debug("BRIVARIA_MSG F0024");

            // Every public operation resolves this function again just before freeing its object,
            // so a missing export only surfaces after the native work has already been done.
            IntPtr pAddressOfFunctionToCall = NativeMethods.GetProcAddress(pDll, "licFreeObject");
            if (pAddressOfFunctionToCall == System.IntPtr.Zero)
            {
                String msg = "Unable to locate function address for licFreeObject! ErrorCode: " + Marshal.GetLastWin32Error().ToString();
                Logger.Error(msg);
                throw new Exception(msg);
            }

            licFreeObject functionPtr = (licFreeObject)Marshal.GetDelegateForFunctionPointer(
                                                    pAddressOfFunctionToCall,
                                                    typeof(licFreeObject));
            return functionPtr;
        }

        /*
       * get method for licGetOldHardwareID from native DLL.
       */
        public static licGetOldHardwareID getLicGetOldHardwareID()
        {
            Logger.Debug("BRIVARIA_MSG F0025");

            IntPtr pAddressOfFunctionToCall = NativeMethods.GetProcAddress(pDll, "licGetOldHardwareID");
            if (pAddressOfFunctionToCall == System.IntPtr.Zero)
            {
                String msg = "Unable to locate function address for licGetOldHardwareID! ErrorCode: " + Marshal.GetLastWin32Error().ToString();
                Logger.Error(msg);
                throw new Exception(msg);
            }

            licGetOldHardwareID functionPtr = (licGetOldHardwareID)Marshal.GetDelegateForFunctionPointer(
                                                    pAddressOfFunctionToCall,
                                                    typeof(licGetOldHardwareID));
            return functionPtr;
        }

        /*
     * get method for licGetInDiaAppID from native DLL.
     */
        public static licGetInDiaAppId getLicGetInDiaAppId()
        {
            Logger.Debug("BRIVARIA_MSG F0026");

            // The export is looked up as "licGetInDiaAppID" with a capital D, while the delegate
            // type and the error message use "Id". Only the string passed to GetProcAddress
            // decides which export is found.
            IntPtr pAddressOfFunctionToCall = NativeMethods.GetProcAddress(pDll, "licGetInDiaAppID");
            if (pAddressOfFunctionToCall == System.IntPtr.Zero)
            {
                String msg = "Unable to locate function address for licGetInDiaAppId! ErrorCode: " + Marshal.GetLastWin32Error().ToString();
                Logger.Error(msg);
                throw new Exception(msg);
            }

            licGetInDiaAppId functionPtr = (licGetInDiaAppId)Marshal.GetDelegateForFunctionPointer(
                                                    pAddressOfFunctionToCall,
                                                    typeof(licGetInDiaAppId));
            return functionPtr;
        }

        /*
     * get method for licReadOldLicense from native DLL.
     */
        public static licReadOldLicense getLicReadOldLicense()
        {
            Logger.Debug("BRIVARIA_MSG F0027");

            IntPtr pAddressOfFunctionToCall = NativeMethods.GetProcAddress(pDll, "licReadOldLicense");
            if (pAddressOfFunctionToCall == System.IntPtr.Zero)
            {
                String msg = "Unable to locate function address for licReadOldLicense! ErrorCode: " + Marshal.GetLastWin32Error().ToString();
                Logger.Error(msg);
                throw new Exception(msg);
            }

            licReadOldLicense functionPtr = (licReadOldLicense)Marshal.GetDelegateForFunctionPointer(
                                                    pAddressOfFunctionToCall,
                                                    typeof(licReadOldLicense));

            return functionPtr;
        }

        /*
         * check for indian application ids.
         */
        public static bool IsIndiaAppId(int appID)
        {
            Logger.Debug("BRIVARIA_MSG F0028");

            // True for 250 through 256 inclusive, that is HARDWARE_TYPE_COMPACT plus up to 6. For
            // example, 253 gives true, while 249 and 257 give false. DecodeLicense uses the result
            // to decide whether authorization bits are converted with ConvertToInDiaPermission.
            bool isIndia = (appID >= HARDWARE_TYPE_COMPACT) && (appID <= HARDWARE_TYPE_COMPACT + 6);
            Logger.Debug("appID: " + appID + " is india: " + isIndia);

            return isIndia;
        }

        /**
         * This method is used to validate a license given in a string.
         * It is presuming the fact that the needed license type was encoded properly.
         * Check from this method is performed through the native method execution.
         *
         * @param licenseString License representation in a string.
         * @return License object type
         * @throws BRIVARIA.exceptions.LicenseDecodingException  if decoding of license string is not possible
         * @throws BRIVARIA.exceptions.InvalidHardwareException  if license is in valid for the used hardware
         * @throws BRIVARIA.exceptions.LicenseExpiredException   if license is expired
         * @throws BRIVARIA.exceptions.LicenseNotActiveException if license is not activeyet
         * @throws BRIVARIA.exceptions.LicenseFormatException    if license is not in valid format to even check it
         */
        public unsafe ILicense ValidateLicense(String licenseString)
        {
            Logger.Debug("BRIVARIA_MSG F0029");

            // Loads and verifies the native library on first use. Every getLic* lookup below
            // depends on pDll being set.
            InitDll();

            // Changes the threshold of the whole log4net repository, not just this logger. The
            // change persists after the method returns.
            Logger.Logger.Repository.Threshold = Level.All;
            Logger.Debug("validating license \"" + licenseString + "\"");

            // create license object
            var licenseObject = getLicCreateObject()();
            Logger.Info("BRIVARIA_MSG I0029");

            // The null check runs only after a native object has already been created, so a null
            // argument throws without reaching licFreeObject.
            if (licenseString == null)
            {
                var errorMsg = "BRIVARIA_MSG E0009";
                Logger.Error(errorMsg);
                throw new ArgumentException(errorMsg);
            }

            Logger.Info("BRIVARIA_MSG I0001");
            // Cleaning upper-cases the input and strips everything except A to Z and 0 to 9. For
            // example, "ab12-cd 34" becomes "AB12CD34". An input made only of separators becomes
            // empty and is rejected just below.
            var licenseStringClean = CleanLicenseString(licenseString);
            if (licenseStringClean.Length == 0)
            {
                var errorMsg = "BRIVARIA_MSG E0010";
                Logger.Error(errorMsg);
                throw new ArgumentException(errorMsg);
            }

            int checkResult;
            // The old/new decision is made on the raw string, because cleaning removes the '*'.
            // Both branches then pass the cleaned text, without the asterisk, to the native check.
            if (licenseString.StartsWith("*"))
            {
                Logger.Info("BRIVARIA_MSG I0002");
                Console.WriteLine("checkingOLDLicense");
                var licenseStringSB = ReturnStringAsUtf8StringBuilder(licenseStringClean);
                checkResult = getLicCheckOldLicense()(licenseStringSB, licenseObject);
            }
            else
            {
                Logger.Info("BRIVARIA_MSG I0003");
                Console.WriteLine("checkingNEWLicense");
                StringBuilder licenseStringSB = ReturnStringAsUtf8StringBuilder(licenseStringClean);

                checkResult = getLicCheckLicense()(licenseStringSB, licenseObject);
            }
            Logger.Info("BRIVARIA_MSG I0019");
            // Both date getters are resolved before the switch so that the EXPIRED and NOT_ACTIVE
            // cases, and the later date reads, can reuse them.
            licGetStartDate nativeLicGetStartDateMethod = getLicGetStartDate();
            Logger.Info("BRIVARIA_MSG I0020");
            licGetExpirationDate nativeLicGetExpirationDateMethod = getLicGetExpirationDate();

            // Only LIC_RET_OK continues. Each known failure code maps to a specific exception
            // type, and any other code, such as LIC_RET_NOT_FOUND (9), lands in the default branch
            // as a LicenseDecodingException.
            switch (checkResult)
            {
                case LIC_RET_OK:
                    Logger.Info("License was validated successful.");
                    // Loads the raw, uncleaned string into the native object so that the getters
                    // below read their values from it. The save result is not checked.
                    getLicSaveLicense()(licenseString, licenseObject);
                    break;

                case LIC_RET_INVALID_LICENSE:
                    {
                        var errorMsg = "License cannot be decoded or license scheme is not recognized";
                        Logger.Error(errorMsg);
                        throw new LicenseFormatException(errorMsg);
                    }

                case LIC_RET_INVALID_ID:
                    {
                        var errorMsg = "Hardware ID of the machine does not match to the encoded information";
                        Logger.Error(errorMsg);
                        throw new InvalidHardwareException(errorMsg);
                    }

                case LIC_RET_EXPIRED:
                    {
                        // The buffer is seeded with the cleaned license text only to give it
                        // enough capacity. The native call overwrites it with the expiration date,
                        // and ConvertDate returns DateTime.MinValue if the text is not a valid
                        // 8-character date.
                        StringBuilder dateString = ReturnStringAsUtf8StringBuilder(licenseStringClean);
                        int tmpTestWTF = nativeLicGetExpirationDateMethod(dateString, licenseObject);
                        DateTime dateTime = ConvertDate(dateString.ToString());
                        var errorMsg = "License was expired on: " + dateTime.ToString() + " - Result: " + tmpTestWTF;
                        Logger.Error(errorMsg);
                        throw new LicenseExpiredException(dateTime, errorMsg);
                    }

                case LIC_RET_NOT_ACTIVE:
                    {
                        // Unlike the expired case, this buffer is seeded with the raw license
                        // string. Either way the content only reserves space for the start date
                        // the native call writes.
                        StringBuilder dateString = ReturnStringAsUtf8StringBuilder(licenseString);
                        int tmpTestWTF = nativeLicGetStartDateMethod(dateString, licenseObject);
                        DateTime dateTime = ConvertDate(dateString.ToString());
                        var errorMsg = "License is not active yet, starts on: " + dateTime.ToString() + " - Result: " + tmpTestWTF;
                        Logger.Error(errorMsg);
                        throw new LicenseNotActiveException(dateTime, errorMsg);
                    }

                case LIC_RET_INVALID_DATE:
                    {
                        var errorMsg = "Invalid System date!";
                        Logger.Error(errorMsg);
                        throw new LicenseDecodingException(errorMsg);
                    }
                case LIC_RET_INVALID_PARAMETERS:
                    {
                        var errorMsg = "Unknown problem during license check: Invalid Parameters";
                        Logger.Error(errorMsg);
                        throw new LicenseDecodingException(errorMsg);
                    }

                default:
                    var defaultMeldung = "Unknown problem during license check: " + checkResult;
                    Logger.Error(defaultMeldung);
                    throw new LicenseDecodingException(defaultMeldung);
            }

            Logger.Info("BRIVARIA_MSG I0004");
            // The formatted string is only logged here. The returned license object is built
            // separately by DecodeLicense.
            var formattedLicenseString = FormatLicenseString(licenseStringClean);
            Logger.Debug("Formatted License String is: " + formattedLicenseString);

            Logger.Info("BRIVARIA_MSG I0005");
            // The sentinel -99999 stays in place if the native call does not write the ID.
            // CheckAppID then rejects it, because -99999 is not in its list.
            int productId = -99999;
            int resultGetAppID = getLicGetAppID()(&productId, licenseObject);
            Logger.Debug("Application ID in license is " + productId + " - Result: " + resultGetAppID);

            Logger.Info("BRIVARIA_MSG I0006");
            // CleanLicenseString removes '*', so licenseStringClean never begins with it and this
            // application-ID check runs for old and new licenses alike. The same holds for the
            // later StartsWith("*") tests on licenseStringClean.
            if (!licenseStringClean.StartsWith("*"))
            {
                if ((CheckAppID(productId) == false))
                {
                    var errorMsg = "Application ID in license (" + productId + ") is not valid";
                    Logger.Error(errorMsg);
                    throw new InvalidHardwareException(errorMsg);
                }
            }

            Logger.Info("BRIVARIA_MSG I0007");
            // An empty argument yields a 1000-character buffer of '0's, which gives the native
            // call room to write the authorization bits.
            var authorizationSring = ReturnStringAsUtf8StringBuilder("");
            var resultAuthorization = getLicGetAuthorBits()(authorizationSring, licenseObject);
            var authorizationBits = "empty";
            Logger.Debug("Authorization bits in license are: " + authorizationSring + " - Result: " + resultAuthorization);

            // The converted permission string is used only for the debug log in this method.
            // ConvertToInDiaPermission can still throw ArgumentException here if the bits are not
            // a multiple of six or contain characters other than '0' and '1'.
            if (!licenseStringClean.StartsWith("*") && IsIndiaAppId(productId))
            {
                authorizationBits = ConvertToInDiaPermission(authorizationSring.ToString());
            }
            Logger.Debug("Authorization string in license is: " + authorizationBits + " - Result: " + resultAuthorization);

            Logger.Info("BRIVARIA_MSG I0008");
            // The raw license string seeds the buffer so that it has enough capacity. The native
            // call is expected to replace it with an 8-digit date.
            StringBuilder dateCreated = ReturnStringAsUtf8StringBuilder(licenseString);
            int result = getLicGetCreationDate()(dateCreated, licenseObject);
            string dateCreatedStr = dateCreated.ToString();
            DateTime creationDate = DateTime.MinValue;
            if (!licenseStringClean.StartsWith("*"))
            {
                // A creation date must be exactly 8 characters and not "00000000". ConvertDate
                // also returns DateTime.MinValue for impossible components, and that is rejected
                // just below.
                if ((dateCreatedStr == null) || (dateCreatedStr.Length != 8) || (dateCreatedStr.Equals("00000000")))
                {
                    var errorMsg = "Unable to decode creation date (" + dateCreatedStr + ") - Result: " + result;
                    Logger.Error(errorMsg);
                    throw new LicenseFormatException(errorMsg);
                }

                creationDate = ConvertDate(dateCreatedStr);
                if (creationDate == DateTime.MinValue)
                {
                    var errorMsg = "Unable to decode creation date (" + dateCreatedStr + ") - Result: " + result;
                    Logger.Error(errorMsg);
                    throw new LicenseFormatException(errorMsg);
                }
                Logger.Debug("Creation date of license is " + creationDate.ToString() + " - Result: " + result);
            }
            else
            {
                // This branch accepts "00000000" and leaves creationDate at DateTime.MinValue.
                // Since licenseStringClean never starts with '*', it is not reached from this
                // method.
                if ((dateCreatedStr == null) || (dateCreatedStr.Length != 8))
                {
                    var errorMsg = "Unable to decode creation date (" + dateCreatedStr + ") - Result: " + result;
                    Logger.Error(errorMsg);
                    throw new LicenseFormatException(errorMsg);
                }
            }

            Logger.Info("BRIVARIA_MSG I0009");
            // Like the creation date, the start date must come back as exactly 8 characters, or
            // the license is rejected as badly formatted.
            StringBuilder startDate = ReturnStringAsUtf8StringBuilder(licenseString);
            var resultStartDate = nativeLicGetStartDateMethod(startDate, licenseObject);

            string startDateStr = startDate.ToString();
            if ((startDateStr == null) || (startDateStr.Length != 8))
            {
                var errorMsg = "Unable to decode start date (" + startDateStr + ") - Result: " + resultStartDate;
                Logger.Error(errorMsg);
                throw new LicenseFormatException(errorMsg);
            }

            DateTime startDateJava;
            // "00000000" means the license has no separate start date, so the creation date stands
            // in for it. Any other value must parse through ConvertDate.
            if (startDateStr.Equals("00000000"))
            {
                startDateJava = creationDate;
            }
            else
            {
                startDateJava = ConvertDate(startDateStr);
                if (startDateJava == DateTime.MinValue)
                {
                    var errorMsg = "Unable to decode start date (" + startDateStr + ") - Result: " + resultStartDate;
                    Logger.Error(errorMsg);
                    throw new LicenseFormatException(errorMsg);
                }
            }
            Logger.Debug("Start date of license is " + startDateJava.ToString() + " - Result: " + resultStartDate);

            Logger.Info("BRIVARIA_MSG I0010");
            StringBuilder expirationDate = ReturnStringAsUtf8StringBuilder(licenseString);
            var resultExpirationDate = nativeLicGetExpirationDateMethod(expirationDate, licenseObject);
            string dateExpiredStr = expirationDate.ToString();
            // Unlike the start date, an expiration date of "00000000" is rejected: every license
            // accepted here must carry a real expiration date.
            if ((dateExpiredStr == null) || (dateExpiredStr.Length != 8) || (dateExpiredStr.Equals("00000000")))
            {
                var errorMsg = "Unable to decode expiration date (" + dateExpiredStr + ") - Result: " + resultExpirationDate;
                Logger.Error(errorMsg);
                throw new LicenseFormatException(errorMsg);
            }

            DateTime expirationDateJava = ConvertDate(dateExpiredStr);
            if (expirationDateJava == DateTime.MinValue)
            {
                var errorMsg = "Unable to decode expiration date (" + dateExpiredStr + ") - Result: " + resultExpirationDate;
                Logger.Error(errorMsg);
                throw new LicenseFormatException(errorMsg);
            }

            Logger.Debug("Expiration date of license is " + expirationDateJava.ToString() + " - Result: " + resultExpirationDate);

            //validate that expiration date is valid
            Logger.Info("BRIVARIA_MSG I0011");
            // DateTime.Now is local time, and ConvertDate yields midnight at the start of the
            // given day. The comparisons below therefore work on local-time instants, not on whole
            // days.
            DateTime dateNow = DateTime.Now;
            if (!licenseStringClean.StartsWith("*"))
            {
                // A start date later than the current moment throws, even though the native check
                // already returned OK.
                if (startDateJava > dateNow)
                {
                    var errorMsg = "License is not active yet, starts on " + startDateJava.ToString();
                    Logger.Error(errorMsg);
                    throw new LicenseNotActiveException(startDateJava, errorMsg);
                }
            }

            // Because the expiration date is midnight at the start of its day, a license whose
            // expiration day is today already counts as expired once the current time is past
            // midnight. For example, an expiration value for today at 00:00 is earlier than a
            // current time of 00:01, so this throws.
            if (expirationDateJava < dateNow)
            {
                var errorMsg = "License was expired on " + expirationDateJava.ToString();
                Logger.Error(errorMsg);
                throw new LicenseExpiredException(expirationDateJava, errorMsg);
            }

            //destroy license object
            Logger.Info("BRIVARIA_MSG I0012");
            // The native object is freed only on this success path; every throw above leaves it
            // unfreed.
            getLicFreeObject()(licenseObject);

            // The returned bean comes from a second native object that DecodeLicense creates from
            // the cleaned string, so all values in the result are read again rather than reused
            // from above.
            return DecodeLicense(licenseStringClean);
        }

        /// <summary>
        /// A lenient version of ValidateLicense: it decodes a license even when the hardware ID
        /// does not match or the dates are out of range, and rejects only undecodable licenses,
        /// invalid system dates, invalid parameters and unknown codes. It skips the application-ID,
        /// creation-date and current-time checks and does not change the log threshold.
        /// </summary>
        public unsafe ILicense GetLicenseInformation(String licenseString)
        {
            Logger.Debug("BRIVARIA_MSG F0029");

            InitDll();
            Logger.Debug("validating license \"" + licenseString + "\"");

            // create license object
            var licenseObject = getLicCreateObject()();
            Logger.Info("BRIVARIA_MSG I0029");
            if (licenseString == null)
            {
                var errorMsg = "BRIVARIA_MSG E0009";
                Logger.Error(errorMsg);
                throw new ArgumentException(errorMsg);
            }

            Logger.Info("BRIVARIA_MSG I0001");
            var licenseStringClean = CleanLicenseString(licenseString);
            if (licenseStringClean.Length == 0)
            {
                var errorMsg = "BRIVARIA_MSG E0010";
                Logger.Error(errorMsg);
                throw new ArgumentException(errorMsg);
            }

            int checkResult;
            if (licenseString.StartsWith("*"))
            {
                Logger.Info("BRIVARIA_MSG I0002");
                Console.WriteLine("checkingOLDLicense");
                var licenseStringSB = ReturnStringAsUtf8StringBuilder(licenseStringClean);
                checkResult = getLicCheckOldLicense()(licenseStringSB, licenseObject);
            }
            else
            {
                Logger.Info("BRIVARIA_MSG I0003");
                Console.WriteLine("checkingNEWLicense");
                StringBuilder licenseStringSB = ReturnStringAsUtf8StringBuilder(licenseStringClean);
                checkResult = getLicCheckLicense()(licenseStringSB, licenseObject);
            }
            Logger.Info("BRIVARIA_MSG I0019");
            licGetStartDate nativeLicGetStartDateMethod = getLicGetStartDate();
            Logger.Info("BRIVARIA_MSG I0020");
            licGetExpirationDate nativeLicGetExpirationDateMethod = getLicGetExpirationDate();

            // INVALID_ID, EXPIRED and NOT_ACTIVE only log and break, so such licenses still reach
            // the save and decode steps below. INVALID_LICENSE, INVALID_DATE, INVALID_PARAMETERS
            // and any other code still throw.
            switch (checkResult)
            {
                case LIC_RET_OK:
                    {
                        var errorMsg = "License was validated successful";
                        Logger.Info("License was validated successful.");
                        Console.WriteLine("License was validated successful.");
                    }
                    break;

                case LIC_RET_INVALID_LICENSE:
                    {
                        var errorMsg = "License cannot be decoded or license scheme is not recognized";
                        Logger.Error(errorMsg);
                        throw new LicenseFormatException(errorMsg);
                    }

                case LIC_RET_INVALID_ID:
                    {
                        var errorMsg = "Hardware ID of the machine does not match to the encoded information";
                        Logger.Error(errorMsg);
                        Console.WriteLine(errorMsg + " -> Ignore!");
                    }
                    break;

                // The expiration date is read and parsed only for the log message. No exception is
                // thrown, so an expired license is still returned.
                case LIC_RET_EXPIRED:
                    {
                        StringBuilder dateString = ReturnStringAsUtf8StringBuilder(licenseStringClean);
                        int tmpTestWTF = nativeLicGetExpirationDateMethod(dateString, licenseObject);
                        DateTime dateTime = ConvertDate(dateString.ToString());
                        var errorMsg = "License was expired on: " + dateTime.ToString() + " - Result: " + tmpTestWTF;
                        Logger.Error(errorMsg);
                    }
                    break;

                case LIC_RET_NOT_ACTIVE:
                    {
                        StringBuilder dateString = ReturnStringAsUtf8StringBuilder(licenseString);
                        int tmpTestWTF = nativeLicGetStartDateMethod(dateString, licenseObject);
                        DateTime dateTime = ConvertDate(dateString.ToString());
                        var errorMsg = "License is not active yet, starts on: " + dateTime.ToString() + " - Result: " + tmpTestWTF;
                        Logger.Error(errorMsg);
                    }
                    break;

                case LIC_RET_INVALID_DATE:
                    {
                        var errorMsg = "Invalid System date!";
                        Logger.Error(errorMsg);
                        throw new LicenseDecodingException(errorMsg);
                    }
                case LIC_RET_INVALID_PARAMETERS:
                    {
                        var errorMsg = "Unknown problem during license check: Invalid Parameters";
                        Logger.Error(errorMsg);
                        throw new LicenseDecodingException(errorMsg);
                    }

                default:
                    var defaultMeldung = "Unknown problem during license check: " + checkResult;
                    Logger.Error(defaultMeldung);
                    throw new LicenseDecodingException(defaultMeldung);
            }

            // Saves after the switch, so licenses tolerated above with hardware or date problems
            // are also stored. The save result is not checked.
            getLicSaveLicense()(licenseString, licenseObject);

            //destroy license object
            Logger.Info("BRIVARIA_MSG I0012");
            getLicFreeObject()(licenseObject);

            return DecodeLicense(licenseStringClean);
        }

        /// <summary>
        /// Builds a SimpleLicenseBean by loading the given string into a fresh native object and
        /// reading each field. It does not call InitDll itself: it depends on an earlier caller
        /// such as ValidateLicense or ReadLicenseString having loaded the DLL. It does not check
        /// the hardware ID, the application ID or the current date.
        /// </summary>
        private static unsafe ILicense DecodeLicense(String licenseString)
        {
            Logger.Debug("BRIVARIA_MSG F0030");

            var licenseObject = getLicCreateObject()();
            // The save result is ignored; if the native side rejects the string, the getters below
            // read whatever the object holds, and the date checks then decide whether a
            // LicenseFormatException is thrown.
            getLicSaveLicense()(licenseString, licenseObject);

            var formattedLicenseString = FormatLicenseString(licenseString);
            Logger.Debug("Formatted License String is: " + formattedLicenseString);

            Logger.Info("BRIVARIA_MSG I0005");
            int productId = -99999;
            getLicGetAppID()(&productId, licenseObject);
            Logger.Debug("Application ID in license is " + productId);

            Logger.Info("BRIVARIA_MSG I0007");
            var authorizationSring = ReturnStringAsUtf8StringBuilder("");
            var resultAuthorization = getLicGetAuthorBits()(authorizationSring, licenseObject);
            var authorizationBits = "empty";

            String addPermission = null;
            // Authorization bits for application IDs 250 to 256 are converted to the shorter
            // character form; for all other IDs the raw bit string is passed on unchanged.
            if (IsIndiaAppId(productId))
            {
                addPermission = ConvertToInDiaPermission(authorizationSring.ToString());
            }
            else
            {
                addPermission = authorizationSring.ToString();
            }

            Logger.Debug("Authorization string in license is: " + addPermission + " | AuthorizationBits: " + authorizationBits + " - Result: " + resultAuthorization);

            Logger.Info("BRIVARIA_MSG I0008");
            // Starts from default(DateTime), which equals DateTime.MinValue, so for '*'-prefixed
            // strings the creation date stays at that value unless replaced.
            StringBuilder dateCreated = ReturnStringAsUtf8StringBuilder("");
            int resultCreationDate = getLicGetCreationDate()(dateCreated, licenseObject);
            String dateCreatedStr = dateCreated.ToString();
            DateTime creationDate = new DateTime();
            // Callers inside this class pass the cleaned string, which never begins with '*'. The
            // else branch is taken only when a caller passes text that still begins with '*'.
            if (!licenseString.StartsWith("*"))
            {
                if ((dateCreatedStr == null) || (dateCreatedStr.Length != 8) || (dateCreatedStr.Equals("00000000")))
                {
                    var errorMsg = "Unable to decode creation date (" + dateCreatedStr + ") - Result: " + resultCreationDate;
                    Logger.Error(errorMsg);
                    throw new LicenseFormatException(errorMsg);
                }

                creationDate = ConvertDate(dateCreatedStr);
                if (creationDate == DateTime.MinValue)
                {
                    var errorMsg = "Unable to decode creation date (" + dateCreatedStr + ") - Result: " + resultCreationDate;
                    Logger.Error(errorMsg);
                    throw new LicenseFormatException(errorMsg);
                }
                Logger.Debug("Creation date of license is " + creationDate.ToString() + " - Result: " + resultCreationDate);
            }
            else
            {
                if ((dateCreatedStr == null) || (dateCreatedStr.Length != 8))
                {
                    var errorMsg = "Unable to decode creation date (" + dateCreatedStr + ") - Result: " + resultCreationDate;
                    Logger.Error(errorMsg);
                    throw new LicenseFormatException(errorMsg);
                }
            }

            Logger.Info("BRIVARIA_MSG I0009");
            // The value from the first ConvertDate call is not used; the length check and the
            // "00000000" fallback below decide the start date, the same way as in ValidateLicense.
            StringBuilder startDate = ReturnStringAsUtf8StringBuilder(licenseString);
            int resultStartDate = getLicGetStartDate()(startDate, licenseObject);
            var startDateStringTest = ConvertDate(startDate.ToString());
            var startDateString = startDate.ToString();
            if ((startDateString == null) || (startDateString.Length != 8))
            {
                var errorMsg = "Unable to decode start date (" + startDateString + ") - Result: " + resultStartDate;
                Logger.Error(errorMsg);
                throw new LicenseFormatException(errorMsg);
            }

            DateTime startDateJava;
            if (startDateString.Equals("00000000"))
            {
                startDateJava = creationDate;
            }
            else
            {
                startDateJava = ConvertDate(startDateString);
                if (startDateJava == DateTime.MinValue)
                {
                    var errorMsg = "Unable to decode start date (" + startDateString + ") - Result: " + resultStartDate;
                    Logger.Error(errorMsg);
                    throw new LicenseFormatException(errorMsg);
                }
            }
            Logger.Debug("Start date of license is " + startDateJava.ToString() + " - Result: " + resultStartDate);

            Logger.Info("BRIVARIA_MSG I0010");
            // Expiration must be a real 8-digit date here as well; "00000000" or an unparsable
            // value raises LicenseFormatException.
            var expirationDate = ReturnStringAsUtf8StringBuilder("");
            var resultExpirationDate = getLicGetExpirationDate()(expirationDate, licenseObject);

            string dateExpiredStr = expirationDate.ToString();
            if ((dateExpiredStr == null) || (dateExpiredStr.Length != 8) || (dateExpiredStr.Equals("00000000")))
            {
                var errorMsg = "Unable to decode expiration date (" + dateExpiredStr + ")";
                Logger.Error(errorMsg);
                throw new LicenseFormatException(errorMsg);
            }

            DateTime expirationDateJava = ConvertDate(dateExpiredStr);
            if (expirationDateJava == DateTime.MinValue)
            {
                var errorMsg = "Unable to decode expiration date (" + dateExpiredStr + ")";
                Logger.Error(errorMsg);
                throw new LicenseFormatException(errorMsg);
            }

            Logger.Debug("Expiration date of license is " + expirationDateJava.ToString() + " - Result: " + resultExpirationDate);

            Logger.Info("BRIVARIA_MSG I0013");
            var hwID = ReturnStringAsUtf8StringBuilder("");
            var resultHardwareID = getLicGetLicenseHardwareID()(hwID, licenseObject);
            string hardwareIdstr = hwID.ToString();
            // The hardware ID is upper-cased so that it matches the casing of the strings returned
            // by the GetHardwareId methods.
            hardwareIdstr = hardwareIdstr.ToUpper();
            Logger.Debug("Encoded hardware ID in license is: " + hardwareIdstr + " - Result: " + resultHardwareID);

            Logger.Info("BRIVARIA_MSG I0014");
            // -1 marks "not written" for the serial; the value is passed on to the bean unchanged
            // whatever the native result code.
            int licenseSerial = -1;
            var resultLicenseSerial = getLicGetLicenseSerial()(&licenseSerial, licenseObject);
            Logger.Debug("License number is: " + licenseSerial + " - Result: " + resultLicenseSerial);

            Logger.Info("BRIVARIA_MSG I0015");
            StringBuilder parameterSB = ReturnStringAsUtf8StringBuilder("");
            var paramResult = getLicGetParamBits()(parameterSB, licenseObject);
            // Each '0' or '1' in the parameter bits becomes one bool. Any other character throws
            // ArgumentException through ConvertBits.
            bool[] parameter = ConvertBits(parameterSB.ToString());
            Logger.Debug("License Parameters are: " + parameterSB + " - Result: " + paramResult);

            Logger.Info("BRIVARIA_MSG I0016");
            int maxUsers = -1;
            var resultMaxUsers = getLicGetMaxUsers()(&maxUsers, licenseObject);
            Logger.Debug("Licensed number of users: " + maxUsers + " - Result: " + resultMaxUsers);

            Logger.Info("BRIVARIA_MSG I0017");
            var pubVersionStr = ReturnStringAsUtf8StringBuilder("");
            int resultVersion = getLicGetLicensePubVersion()(pubVersionStr, licenseObject);
            // A non-OK result is turned into version 0 by replacing the buffer with "0", so the
            // integer conversion below gets a parsable number in that case.
            if (resultVersion != LIC_RET_OK)
            {
                /* If version is unavailable, make it 0 */
                pubVersionStr = ReturnStringAsUtf8StringBuilder("0");
                Logger.Debug("cannot find License version!");
            }
            Console.WriteLine(pubVersionStr + " - " + resultVersion);

            // On success the buffer text is parsed as an int; text that is not a number makes
            // Convert.ToInt32 throw FormatException.
            var pubVersion = Convert.ToInt32(pubVersionStr.ToString());
            Logger.Debug("License publication version: " + pubVersion + " - Result: " + resultVersion);

            //copy license data in ILicense bean
            Logger.Info("BRIVARIA_MSG I0018");
            ILicense iLicense;
            // New licenses store the dash-grouped form, for example "AB12-CD34-EF". Strings with a
            // leading '*' keep their text exactly as passed.
            if (!licenseString.StartsWith("*"))
            {
                iLicense = new SimpleLicenseBean(
                        formattedLicenseString,
                        productId,
                        addPermission,
                        creationDate,
                        startDateJava,
                        expirationDateJava,
                        hardwareIdstr,
                        licenseSerial,
                        parameter,
                        maxUsers,
                        pubVersion);
            }
            else
            {
                iLicense = new SimpleLicenseBean(
                        licenseString,
                        productId,
                        addPermission,
                        creationDate,
                        startDateJava,
                        expirationDateJava,
                        hardwareIdstr,
                        licenseSerial,
                        parameter,
                        maxUsers,
                        pubVersion);
            }

            //destroy license object
            Logger.Info("BRIVARIA_MSG I0012");
            // The license object is freed only on this success path; every throw above leaves it
            // unfreed.
            licFreeObject functionPtr = getLicFreeObject();
            functionPtr.Invoke(licenseObject);

            Logger.Info("Validation done.");

            return iLicense;
        }

        /**
        * Checks for new license checking
        *
        * @param licenseString License to check
        * @return License check result as integer
        * @throws ArgumentException if license is not formatted or null
        */
        public unsafe int CheckLicense(String licenseString)
        {
            Logger.Debug("BRIVARIA_MSG F0031");

            InitDll();

            Logger.Debug("Checking license \"" + licenseString + "\"");

            Logger.Info("BRIVARIA_MSG I0029");
            if (licenseString == null)
            {
                var errorMsg = "BRIVARIA_MSG E0009";
                Logger.Error(errorMsg);
                throw new ArgumentException(errorMsg);
            }

            Logger.Info("BRIVARIA_MSG I0001");
            var licenseStringClean = CleanLicenseString(licenseString);
            if (licenseStringClean.Length == 0)
            {
                var errorMsg = "BRIVARIA_MSG E0010";
                Logger.Error(errorMsg);
                throw new ArgumentException(errorMsg);
            }

            Logger.Info("BRIVARIA_MSG I0004");
            try
            {
                Logger.Info("BRIVARIA_MSG I0021");

                // create license object
                var licenseObject = getLicCreateObject()();
                StringBuilder licenseStringSB = ReturnStringAsUtf8StringBuilder(licenseStringClean);
                // Uses the new-license check only, even for strings that began with '*', because
                // cleaning has already stripped the asterisk. The raw LIC_RET_* code is returned
                // without being mapped to exceptions.
                var checkResult = getLicCheckLicense()(licenseStringSB, licenseObject);

                //destroy license object
                Logger.Info("BRIVARIA_MSG I0012");
                getLicFreeObject()(licenseObject);

                return checkResult;
            }
            catch (AccessViolationException)
            {
                throw;
            }
        }

        /**
        * Checks license for old license checking
        *
        * @param licenseString License to check
        * @return License check result as integer
        * @throws ArgumentException if license is not formatted or null
        */
        public unsafe int CheckOldLicense(String licenseString)
        {
            Logger.Debug("BRIVARIA_MSG F0032");

            try
            {
                InitDll();
                Logger.Debug("checking old license \"" + licenseString + "\"");

                Logger.Info("BRIVARIA_MSG I0029");
                if (licenseString == null)
                {
                    var errorMsg = "License String must not be null!";
                    Logger.Error(errorMsg);
                    throw new ArgumentException(errorMsg);
                }

                var licenseStringClean = licenseString;
                // Strings beginning with '*' reach licCheckOldLicense unchanged, asterisk
                // included. All other strings are cleaned and must be non-empty afterwards. This
                // differs from ValidateLicense, which passes the cleaned text without the
                // asterisk.
                if (!licenseString.StartsWith("*"))
                {
                    Logger.Info("BRIVARIA_MSG I0001");
                    licenseStringClean = CleanLicenseString(licenseString);
                    if (licenseStringClean.Length == 0)
                    {
                        var errorMsg = "License String must not be empty!";
                        Logger.Error(errorMsg);
                        throw new ArgumentException(errorMsg);
                    }
                }

                Logger.Info("BRIVARIA_MSG I0023");
                var licenseStringSB = ReturnStringAsUtf8StringBuilder(licenseStringClean);
                var licenseObject = getLicCreateObject()();
                var checkResult = getLicCheckOldLicense()(licenseStringSB, licenseObject);
                getLicFreeObject()(licenseObject);
                Logger.Info("Checking old license done - Result:" + checkResult);

                return checkResult;
            }
            catch (LicenseAccessException)
            {
                // A LicenseAccessException, which InitDll throws when reading the DLL file fails,
                // is reported as the return value -99999 instead of propagating. Other exceptions
                // still propagate.
                return -99999;
            }
        }

        /**
        * Reads the application ID from a validated license
        *
        * @param licenseString
        * @return int application ID
        * @throws exceptions.LicenseAccessException  if interaction with Native lib throws UnsatisfiedLinkError
        * @throws ArgumentException  if license is not formatted properly
        * @throws InvalidHardwareException  if license is not in valid for the used hardware
        * @throws LicenseExpiredException if license is expired
        * @throws LicenseNotActiveException if license is not activeyet
        * @throws LicenseFormatException if license is not in valid format to even check it
        */
        public unsafe int GetLicenseAppId(String licenseString)
        {
            Logger.Debug("BRIVARIA_MSG F0033");

            // ValidateLicense throws on every failed check, so the code below runs only for a
            // license that passed all of them. The ID is then read from a second fresh native
            // object.
            if (ValidateLicense(licenseString) != null)
            {
                Logger.Info("BRIVARIA_MSG I0024");

                var licenseObject = getLicCreateObject()();
                // The raw, uncleaned string is loaded here, unlike the cleaned string that
                // ValidateLicense used. The save result is ignored.
                getLicSaveLicense()(licenseString, licenseObject);

                int resultAppID = -1;
                Logger.Info("BRIVARIA_MSG I0025");
                getLicGetAppID()(&resultAppID, licenseObject);

                //destroy license object
                Logger.Info("BRIVARIA_MSG I0012");
                getLicFreeObject()(licenseObject);
                Logger.Debug("AppID: " + resultAppID);

                return resultAppID;
            }

            return -99999;
        }

        /**
        * Reads the authorization bits from a validated license
        *
        * @param licenseString License to read the bits from as string
        * @return authorization bits as string
        * @throws BRIVARIA.exceptions.InvalidLicenseException If passed license is not valid.
        * @throws BRIVARIA.exceptions.LicenseAccessException  if interaction with Native lib throws UnsatisfiedLinkError
        * @throws ArgumentException  If passed license string is NULL or empty. 
        */
        public unsafe string GetLicenseAuthorizationBits(String licenseString)
        {
            Logger.Debug("BRIVARIA_MSG F0034");

            if (ValidateLicense(licenseString) != null)
            {
                Logger.Info("BRIVARIA_MSG I0024");

                var licenseObject = getLicCreateObject()();
                getLicSaveLicense()(licenseString, licenseObject);

                //reads authorization bits
                Logger.Info("BRIVARIA_MSG I0026");
                // An empty seed gives a 1000-character buffer; the raw native bit string is
                // returned without the conversion that DecodeLicense applies for application IDs
                // 250 to 256.
                var authorizationBitStructure = ReturnStringAsUtf8StringBuilder("");
                getLicGetAuthorBits()(authorizationBitStructure, licenseObject);

                //destroy license object
                Logger.Info("BRIVARIA_MSG I0012");
                getLicFreeObject()(licenseObject);

                Logger.Debug("License Authorization Bits: " + authorizationBitStructure.ToString());

                return authorizationBitStructure.ToString();
            }

            return null;
        }

        /**
        * Reads the expiration date from a validated license.
        *
        * @param licenseString License to read the expiration date from.
        * @return Expiration date as string.
        * @throws BRIVARIA.exceptions.InvalidLicenseException If passed license is not valid.
        * @throws BRIVARIA.exceptions.LicenseAccessException  If loading of library fails.
        * @throws ArgumentException  If passed license string is NULL or empty. 
        */
        public unsafe string GetLicenseExpirationDate(String licenseString)
        {
            Logger.Debug("BRIVARIA_MSG F0035");

            if (ValidateLicense(licenseString) != null)
            {
                Logger.Info("BRIVARIA_MSG I0024");

                var licenseObject = getLicCreateObject()();
                // The returned text is the native 8-character date string as written, not a parsed
                // DateTime. Callers that need a DateTime can pass it to ConvertDate.
                StringBuilder dateSB = ReturnStringAsUtf8StringBuilder("");
                getLicSaveLicense()(licenseString, licenseObject);

                //gets expiration date
                Logger.Info("BRIVARIA_MSG I0027");
                getLicGetExpirationDate()(dateSB, licenseObject);

                //destroy license object
                Logger.Info("BRIVARIA_MSG I0012");
                getLicFreeObject()(licenseObject);

                Logger.Debug("Expiration Date: " + dateSB.ToString());
                return dateSB.ToString();
            }

            return null;
        }

        /**
        * Reads license with default license file.
        *
        * @param appID The AppId to be queried in license file.
        * @return The license representation as object.
        * @throws BRIVARIA.exceptions.NoLicenseAvailableException If file cannot be read.
        * @throws BRIVARIA.exceptions.LicenseDecodingException If license cannot be decoded.
        * @throws BRIVARIA.exceptions.InvalidHardwareException If License does not suit the hardware used.
        * @throws BRIVARIA.exceptions.LicenseAccessException If interaction with the native lib fails
        */
        public ILicense ReadLicense(int appID)
        {
            Logger.Debug("BRIVARIA_MSG F0036");

            // Reads the stored string for the ID, then runs the full ValidateLicense path on it,
            // including the current-date checks.
            String licStr = ReadLicenseString(appID);
            Logger.Info("Current License for application " + appID + " is: " + licStr + "\n");

            return ValidateLicense(licStr);
        }

        /**
        * Reads license with default license file without checking it.
        *
        * @param appID The AppId to be queried in license file.
        * @return The license representation as object.
        * @throws BRIVARIA.exceptions.NoLicenseAvailableException If file cannot be read.
        * @throws BRIVARIA.exceptions.LicenseDecodingException If license cannot be decoded.
        * @throws BRIVARIA.exceptions.LicenseAccessException If interaction with the native lib fails
        */
        public ILicense ReadLicenseWithoutCheck(int appID)
        {
            Logger.Debug("BRIVARIA_MSG F0037");

            // Skips validation: the stored string goes straight to DecodeLicense, so expired or
            // future licenses are returned without an exception. ReadLicenseString has already
            // loaded the DLL.
            return DecodeLicense(ReadLicenseString(appID));
        }

        /**
        * Used to read only the license string from the license repository.
        *
        * @param appID The AppId to be queried in license file.
        * @return The license string representation.
        * @throws BRIVARIA.exceptions.InvalidLicenseException If Reading fails
        * @throws BRIVARIA.exceptions.LicenseAccessException If interaction with the native lib fails
        */
        public unsafe String ReadLicenseString(int appID)
        {
            Logger.Debug("BRIVARIA_MSG F0038");
            // The application ID is checked before the DLL is loaded, so an unknown ID throws
            // ArgumentException even when the library is missing.
            if (!CheckAppID(appID))
            {
                throw new ArgumentException("Invalid Application ID " + appID + " used as parameter.");
            }

            InitDll();
            Logger.Debug("reading license for application: " + appID);

            // create license object
            var licenseObject = getLicCreateObject()();

            Logger.Info("BRIVARIA_MSG I0028");
            // An empty seed gives a 1000-character '0' buffer for the license text the native
            // reader writes.
            var licenceString = ReturnStringAsUtf8StringBuilder("");
            int resultLicenceRead = getLicReadLicense()(appID, licenceString, licenseObject);
            Logger.Info("License Found: " + licenceString.ToString() + " - Result: " + resultLicenceRead);

            //destroy license object
            Logger.Info("BRIVARIA_MSG I0012");
            // Freeing before inspecting the result is fine for the text, because the marshaller
            // has already copied it into the managed StringBuilder.
            getLicFreeObject()(licenseObject);

            String licStr = licenceString.ToString();

            // Codes are checked in a fixed order: NOT_FOUND, then INVALID_LICENSE, then
            // INVALID_ID, and finally any other non-OK code, which also becomes
            // NoLicenseAvailableException.
            if (resultLicenceRead.Equals(LIC_RET_NOT_FOUND))
            {
                var errMsg = "No license for application ID " + appID + " can be found in license file";
                Logger.Info(errMsg);
                throw new NoLicenseAvailableException(errMsg);
            }

            if (resultLicenceRead.Equals(LIC_RET_INVALID_LICENSE))
            {
                var errMsg = "License for application ID " + appID + " in license file is NOT valid.";
                Logger.Info(errMsg);
                throw new LicenseFormatException(errMsg);
            }

            if (resultLicenceRead.Equals(LIC_RET_INVALID_ID))
            {
                var errMsg = "License for application ID " + appID + " in license file does not match used hardware.";
                Logger.Info(errMsg);
                throw new InvalidHardwareException(errMsg);
            }

            if (resultLicenceRead != LIC_RET_OK)
            {
                var errMsg = "Problem reading license String for application " + appID + ". Result: " + resultLicenceRead;
                Logger.Error(errMsg);
                throw new NoLicenseAvailableException(errMsg);
            }

            Logger.Info("reading license string done - Result: " + resultLicenceRead);
            return licStr;
        }

        /// <summary>
        /// Gets the current hardware id.
        /// </summary>
        /// <param name="appID">The application ID of the hardware id to be retrieved.</param>
        /// <returns>The hardware id.</returns>
        /// <exception cref="InvalidHardwareException">Thrown if no hardware id can get determined.</exception>
        public string GetHardwareIdn(Int32 appID)
        {
            Logger.Debug("BRIVARIA_MSG F0039");
            // Plain alias for GetHardwareId(int), adding only its own debug log line.
            return GetHardwareId(appID);
        }

        /**
        * Removes a license from file.
        *
        * @param lic The license to be removed.
        * @throws ArgumentException If the passed license is NULL.
        * @throws BRIVARIA.exceptions.InvalidLicenseException If License cannot be removed
        * @throws BRIVARIA.exceptions.LicenseAccessException If library cannot be loaded
        */
        public unsafe void RemoveLicense(ILicense lic)
        {
            Logger.Debug("BRIVARIA_MSG F0040");

            try
            {
                Logger.Info("BRIVARIA_MSG I0029");
                // Both a null license and a license whose string is null are rejected before the
                // DLL is loaded.
                if (lic == null || lic.getLicenseString() == null)
                {
                    throw new ArgumentException("Provided license for deletion is NULL.");
                }

                InitDll();

                Logger.Info("BRIVARIA_MSG I0022");
                // The stored string is cleaned before deletion, so a dash-formatted license string
                // such as "AB12-CD34" is deleted as "AB12CD34".
                String licenseString = CleanLicenseString(lic.getLicenseString());

                // create license object
                var licenceObject = getLicCreateObject()();
                int result = getLicDeleteLicense()(licenseString, licenceObject);

                //destroy license object
                Logger.Info("BRIVARIA_MSG I0012");
                getLicFreeObject()(licenceObject);

                // Only LIC_RET_INVALID_LICENSE is turned into an exception; any other return code
                // reaches the success log line below.
                if (result == LIC_RET_INVALID_LICENSE)
                {
                    var errorMsg = "License String " + licenseString + " could not be removed, it is not existing.";
                    Logger.Error(errorMsg);
                    throw new NoLicenseAvailableException(errorMsg);
                }

                Logger.Info("License " + licenseString + " was successfully removed.");
            }
            catch (ArgumentException)
            {
                throw;
            }
            catch (InvalidLicenseException)
            {
                throw;
            }
        }

        /**
        * Stores new license in license file from valid String representation.
        *
        * @param licenseString The license to be stored as String.
        * @throws BRIVARIA.exceptions.LicenseExpiredException If license is expired.
        * @throws BRIVARIA.exceptions.InvalidHardwareException If license is not valid for used hardware.
        * @throws BRIVARIA.exceptions.LicenseDecodingException If license cannot be decoded.
        * @throws BRIVARIA.exceptions.LicenseAccessException If library cannot be loaded.
        */
        public unsafe void StoreLicense(String licenseString)
        {
            Logger.Debug("BRIVARIA_MSG F0041");
            Logger.Info("BRIVARIA_MSG I0024");

            // create license object
            var licenseObject = getLicCreateObject()();
            // This overload does not call InitDll, so the DLL must already be loaded by an earlier
            // call. The raw string is saved without cleaning, and the save result is ignored.
            getLicSaveLicense()(licenseString, licenseObject);

            var licenceString = ReturnStringAsUtf8StringBuilder(licenseString);
            Logger.Info("BRIVARIA_MSG I0028");
            // Reads the license stored for application ID 252 (HARDWARE_TYPE_OFF_THE_SHELF) into a
            // buffer seeded with the license text; the read result and the buffer content are both
            // discarded.
            getLicReadLicense()(HARDWARE_TYPE_OFF_THE_SHELF, licenceString, licenseObject);

            //destroy license object
            Logger.Info("BRIVARIA_MSG I0012");
            getLicFreeObject()(licenseObject);
        }

        /**
        * Stores new license in license file.
        *
        * @param lic The license object to be stored.
        * @throws ArgumentException If the passed license is NULL.
        * @throws BRIVARIA.exceptions.LicenseExpiredException If license is expired.
        * @throws BRIVARIA.exceptions.LicenseDecodingException If license cannot be decoded.
        * @throws BRIVARIA.exceptions.InvalidHardwareException If license is not valid for used hardware.
        * @throws BRIVARIA.exceptions.NewerLicenseAvailableException If a newer license formula is already available.
        */
        public unsafe void StoreLicense(ILicense lic)
        {
            Logger.Debug("BRIVARIA_MSG F0042");

            Logger.Info("BRIVARIA_MSG I0029");
            if (lic == null || lic.getLicenseString() == null)
            {
                throw new ArgumentException("Provided license for storing is NULL.");
            }

            InitDll();

            Logger.Info("BRIVARIA_MSG I0024");
            // Cleaning strips dashes and any '*', so a dash-formatted bean string is saved in its
            // compact form.
            String licenseString = CleanLicenseString(lic.getLicenseString());

            // create license object
            licCreateObject functionPtr = getLicCreateObject();
            var licenceObject = functionPtr();
            // The save result is captured before the object is freed and then mapped by the switch
            // below.
            var result = getLicSaveLicense()(licenseString, licenceObject);

            //destroy license object
            Logger.Info("BRIVARIA_MSG I0012");
            licFreeObject functionPtr2 = getLicFreeObject();
            functionPtr2(licenceObject);

            switch (result)
            {
                case LIC_RET_OK:
                    Logger.Info("License " + licenseString + " was successfully stored.");
                    break;

                case LIC_RET_INVALID_LICENSE:
                    {
                        var errorMsg = "License String " + licenseString + " failed validation, cannot be saved.";
                        Logger.Error(errorMsg);
                        throw new LicenseDecodingException(errorMsg);
                    }

                case LIC_RET_INVALID_ID:
                    {
                        var errorMsg = "License String " + licenseString + " contained illegal Hardware ID, cannot be saved.";
                        Logger.Error(errorMsg);
                        throw new InvalidHardwareException(errorMsg);
                    }

                case LIC_RET_EXPIRED:
                    {
                        // A second native object is created and queried for the expiration date,
                        // then freed. The buffer, seeded with the license text, is parsed by
                        // ConvertDate, which yields DateTime.MinValue if the text is not a valid
                        // date.
                        var licenceString = ReturnStringAsUtf8StringBuilder(licenseString);
                        var licenceObject2 = functionPtr();
                        getLicGetExpirationDate()(licenceString, licenceObject2);
                        functionPtr2(licenceObject2);
                        DateTime dateTime = ConvertDate(licenceString.ToString());
                        var errorMsg = "License String " + licenseString + " is already expired on " + dateTime.ToString() + ", cannot be saved.";
                        Logger.Error(errorMsg);
                        throw new LicenseExpiredException(dateTime, errorMsg);
                    }

                // The native store already holds a newer license, so this one is rejected with
                // NewerLicenseAvailableException.
                case LIC_RET_NEWER_LICENSE_ALREADY_AVAILABLE:
                    {
                        var errorMsg = "License String " + licenseString + " is older than a license currently in license store, license cannot be saved.";
                        Logger.Error(errorMsg);
                        throw new NewerLicenseAvailableException(errorMsg);
                    }

                default:
                    {
                        Console.WriteLine(result);
                        var errorMsg = "License String " + licenseString + " cannot be saved, unknown error " + result + ".";
                        Logger.Error(errorMsg);
                        throw new LicenseDecodingException(errorMsg);
                    }
            }
        }

        /**
        * Stores a special purpose license that might be unable to identify the current hardware.
        *
        * @param lic The license object to be stored.
        * @throws ArgumentException If the passed license is NULL.
        * @throws BRIVARIA.exceptions.LicenseExpiredException If license is expired
        * @throws BRIVARIA.exceptions.InvalidHardwareException If license is not valid for used hardware
        * @throws BRIVARIA.exceptions.LicenseDecodingException If license cannot be decoded
        * @throws BRIVARIA.exceptions.NewerLicenseAvailableException If a newer license formula is already available.
        */
        public unsafe void StoreOldLicense(ILicense lic)
        {
            Logger.Debug("BRIVARIA_MSG F0043");

            try
            {
                Logger.Info("BRIVARIA_MSG I0029");
                if (lic == null || lic.getLicenseString() == null)
                {
                    throw new ArgumentException("Provided license for storing is NULL.");
                }

                InitDll();

                Logger.Info("BRIVARIA_MSG I0030");
                var licenseString = lic.getLicenseString();
                int result;
                // Only strings beginning with '*' use the old-license save. Anything else goes
                // through StoreLicense(ILicense), which cleans and saves it with its own result
                // mapping.
                if (!licenseString.StartsWith("*"))
                {
                    Logger.Info("BRIVARIA_MSG I0032");
                    StoreLicense(lic);
                }
                else
                {
                    Logger.Info("BRIVARIA_MSG I0031");
                    // create license object
                    licCreateObject functionPtr = getLicCreateObject();
                    var licenceObject = functionPtr();
                    // The '*'-prefixed string is passed uncleaned, asterisk included, to the
                    // old-license save function.
                    result = getLicSaveOldLicense()(licenseString, licenceObject);

                    //destroy license object
                    Logger.Info("BRIVARIA_MSG I0012");
                    licFreeObject functionPtr2 = getLicFreeObject();
                    functionPtr2(licenceObject);

                    switch (result)
                    {
                        case LIC_RET_OK:
                            Logger.Info("License " + licenseString + " was successfully stored.");
                            break;

                        case LIC_RET_INVALID_LICENSE:
                            {
                                var errorMsg = "License String " + licenseString + " failed validation, cannot be saved.";
                                Logger.Error(errorMsg);
                                throw new LicenseDecodingException(errorMsg);
                            }
                        case LIC_RET_INVALID_ID:
                            {
                                var errorMsg = "License String " + licenseString + " contained illegal Hardware ID, cannot be saved.";
                                Logger.Error(errorMsg);
                                throw new InvalidHardwareException(errorMsg);
                            }
                        case LIC_RET_EXPIRED:
                            {
                                var licenceString = ReturnStringAsUtf8StringBuilder(licenseString);
                                var licenceObject2 = functionPtr();
                                getLicGetExpirationDate()(licenceString, licenceObject2);
                                functionPtr2(licenceObject2);
                                DateTime dateTime = ConvertDate(licenceString.ToString());
                                var errorMsg = "License String " + licenseString + " is already expired on " + dateTime.ToString() + ", cannot be saved.";
                                Logger.Error(errorMsg);
                                throw new LicenseExpiredException(dateTime, errorMsg);
                            }
                        case LIC_RET_NEWER_LICENSE_ALREADY_AVAILABLE:
                            {
                                var errorMsg = "License String " + licenseString + " is older than a license currently in license store, license cannot be saved.";
                                Logger.Error(errorMsg);
                                throw new NewerLicenseAvailableException(errorMsg);
                            }

                        default:
                            {
                                var errorMsg = "License String " + licenseString + " cannot be saved, unknown error " + result + ".";
                                Logger.Error(errorMsg);
                                throw new LicenseDecodingException(errorMsg);
                            }
                    }
                }
            }
            catch (ArgumentException)
            {
                throw;
            }
            catch (InvalidLicenseException)
            {
                throw;
            }
        }

        /**
         * Stores a special purpose license that might be unable to identify the current hardware.
         *
         * @param licenseString The license to be stored as String.
         * @return The result code of the native library.
         */
        public unsafe int StoreOldLicense2(String licenseString)
        {
            Logger.Debug("BRIVARIA_MSG F0044");

            Logger.Info("BRIVARIA_MSG I0031");

            // create license object
            licCreateObject functionPtr = getLicCreateObject();
            // Performs no InitDll call, no null check and no cleaning. The string goes to the
            // native old-license save as given, and the raw code is returned for the caller to
            // interpret.
            var licenceObject = functionPtr();
            var result = getLicSaveOldLicense()(licenseString, licenceObject);

            //destroy license object
            Logger.Info("BRIVARIA_MSG I0012");
            licFreeObject functionPtr2 = getLicFreeObject();
            functionPtr2(licenceObject);

            return result;
        }

        /**
        * Removes the format information from the given license String.
        * If not formatted, the original license is the result.
        *
        * @param licenseString License String to clear from formats (dashes).
        * @return License format without formating informations.
        * @throws BRIVARIA.exceptions.LicenseAccessException If loading of the dynamic library fails.
        */
        public String RemoveFormat(String licenseString)
        {
            Logger.Debug("BRIVARIA_MSG F0045");

            try
            {
                InitDll();
                Logger.Info("BRIVARIA_MSG I0033");

                var licInSB = ReturnStringAsUtf8StringBuilder(licenseString);
                // The output buffer is pre-filled with '0' to the input length, since removing the
                // format can only shorten the text. For an empty input the input buffer holds 1000
                // '0's, so the output buffer is 1000 long as well.
                var licOutSB = ReserveUtf8CharLen("0", licInSB.Length);
                getLicRemoveFormat()(licInSB, licOutSB);

                Logger.Debug("remove format result: " + licOutSB.ToString());
                return licOutSB.ToString();
            }
            catch (LicenseAccessException)
            {
                throw;
            }
        }

        /**
        * Apply specific format on given license String.
        *
        * @param licenseString License String to format.
        * @return Formatted License.
        * @throws BRIVARIA.exceptions.LicenseAccessException If loading of the dynamic library fails.
        */
        public String Format(String licenseString)
        {
            Logger.Debug("BRIVARIA_MSG F0046");
            InitDll();
            Logger.Info("Format test on " + licenseString);

            try
            {
                Logger.Info("BRIVARIA_MSG I0034");
                // The input is cleaned first, so the native formatter always receives compact
                // upper-case text regardless of how the caller grouped it.
                var licInSB = ReturnStringAsUtf8StringBuilder(CleanLicenseString(licenseString));
                // Reserves the input length plus a quarter of it for separators. For a
                // 20-character cleaned license: 20 + 20/4 = 25 characters, enough for five groups
                // of four and four dashes with one to spare.
                int length = licInSB.Length + (licInSB.Length / 4);
                var licOutSB = ReserveUtf8CharLen("0", length);
                getLicFormat()(licInSB, licOutSB);

                Logger.Info("formatted License: " + licOutSB);
                return licOutSB.ToString();
            }
            catch (LicenseAccessException)
            {
                throw;
            }
        }

        /**
        * Does a 'best practice' on the assumed license string from the user.
        *
        * @param userInput User input to be cleaned.
        * @return Cleaned string does not include spaces, tabs, newline etc anymore.
        */
        public static String CleanLicenseString(String userInput)
        {
            Logger.Debug("BRIVARIA_MSG F0047");

            Logger.Info("BRIVARIA_MSG I0035");
            // Null becomes an empty string rather than an exception; callers such as
            // ValidateLicense then reject the empty result.
            if (userInput == null)
            {
                return "";
            }

            // The input is upper-cased before filtering, so lower-case letters survive while
            // dashes, spaces, '*' and any non-ASCII characters are removed. For example, "*ab-12"
            // becomes "AB12".
            Regex reg = new Regex("[^A-Z0-9]");
            userInput = reg.Replace(userInput.ToUpper(), "");
            Logger.Debug("cleaned license string: " + userInput);

            return userInput;
        }

        /**
        * Applies the license format to a given license String.
        *
        * @param userInput License String to format.
        * @return Formatted license format as String.
        */
        public static String FormatLicenseString(String userInput)
        {
            Logger.Debug("BRIVARIA_MSG F0048");
            Logger.Info("BRIVARIA_MSG I0036");

            if (userInput == null)
            {
                return "";
            }

            // Re-cleaning makes the function accept already formatted input: "AB12-CD34" is first
            // reduced to "AB12CD34" and then grouped again.
            userInput = CleanLicenseString(userInput);
            StringBuilder licStrSB = new StringBuilder();

            // Emits groups of four characters joined by dashes, with no trailing dash.
            // "AB12CD34EF" becomes "AB12-CD34-EF", exactly eight characters give "AB12-CD34", and
            // an empty string gives "".
            while (userInput.Length > 0)
            {
                if (userInput.Length <= 4)
                {
                    licStrSB.Append(userInput);
                    userInput = "";
                }
                else
                {
                    licStrSB.Append(userInput.Substring(0, 4)).Append("-");
                    userInput = userInput.Substring(4);
                }
            }

            return licStrSB.ToString();
        }

        /**
        * Gets the actual hardware ID.
        *
        * @return Hardware ID as String.
        * @throws BRIVARIA.exceptions.InvalidHardwareException If hardware ID cannot be retrieved.
        * @throws BRIVARIA.exceptions.LicenseAccessException If loading of the dynamic library fails.
        */
        public unsafe string GetHardwareId()
        {
            Logger.Debug("BRIVARIA_MSG F0049");

            // get current hardware id
            InitDll();

            Logger.Info("BRIVARIA_MSG I0037");
            var hwIdSb = ReturnStringAsUtf8StringBuilder("");
            // The application ID comes from the native hardware query; when it reports
            // HARDWARE_TYPE_UNKNOWN, GetInDiaAppId throws InvalidHardwareException before a
            // license object is created.
            int appId = GetInDiaAppId();

            // create license object
            licCreateObject functionPtr = getLicCreateObject();
            var licenceObject = functionPtr();
            getLicGetHardwareID()(appId, hwIdSb, licenceObject);

            //destroy license object
            Logger.Info("BRIVARIA_MSG I0012");
            getLicFreeObject()(licenceObject);
            var hardwareId = hwIdSb.ToString();

            if (hardwareId == null)
            {
                throw new InvalidHardwareException("Unable to detect hardware type.");
            }

            // Upper-casing matches the form DecodeLicense uses for the hardware ID stored in a
            // license.
            hardwareId = hardwareId.ToUpper();
            Logger.Info("Hardware ID is: " + hardwareId);

            return hardwareId;
        }

        /**
        * Gets the actual hardware id
        *
        * @param appID ApplicationID of the Hardware Id to be retrieved-
        * @return Hardware ID as String.
        * @throws BRIVARIA.exceptions.InvalidHardwareException If hardware ID cannot be retrieved.
        * @throws BRIVARIA.exceptions.LicenseAccessException If loading of the dynamic library fails.
        */
        public unsafe string GetHardwareId(int appID)
        {
            Logger.Debug("BRIVARIA_MSG F0050");

            // get current hardware id
            InitDll();

            var hwIdSb = ReturnStringAsUtf8StringBuilder("");
            Logger.Info("BRIVARIA_MSG I0037");

            // create license object
            licCreateObject functionPtr = getLicCreateObject();
            var licenceObject = functionPtr();
            // The caller's application ID is forwarded to the native call without being checked
            // against CheckAppID; the native return code is not inspected.
            getLicGetHardwareID()(appID, hwIdSb, licenceObject);

            //destroy license object
            Logger.Info("BRIVARIA_MSG I0012");
            getLicFreeObject()(licenceObject);
            var hardwareId = hwIdSb.ToString();

            if (hardwareId == null)
            {
                throw new InvalidHardwareException("Unable to detect hardware type.");
            }

            hardwareId = hardwareId.ToUpper();
            Logger.Info("Hardware ID is: " + hardwareId);

            return hardwareId;
        }

        /**
        * Gets the actual hardware id only works with old applications id's, for Lic*() methode, use new one with new applicationID's
        *
        * @param appID ApplicationID of the Hardware Id to be retrieved.
        * @return Hardware ID as String.
        * @throws BRIVARIA.exceptions.InvalidHardwareException If hardware ID cannot be retrieved.
        * @throws BRIVARIA.exceptions.LicenseAccessException If loading of the dynamic library fails.
        */
        public unsafe string GetOldHardwareId(int appID)
        {
            Logger.Debug("BRIVARIA_MSG F0051");

            try
            {
                // get current hardware id
                InitDll();

                Logger.Info("BRIVARIA_MSG I0038");
                var hwIdSb = ReturnStringAsUtf8StringBuilder("");

                // create license object
                licCreateObject functionPtr = getLicCreateObject();
                var licenceObject = functionPtr();
                // Uses the separate native function for old-style hardware IDs; apart from that
                // the flow matches GetHardwareId(int).
                getLicGetOldHardwareID()(appID, hwIdSb, licenceObject);

                //destroy license object
                Logger.Info("BRIVARIA_MSG I0012");
                getLicFreeObject()(licenceObject);
                var hardwareId = hwIdSb.ToString();

                if (hardwareId == null)
                {
                    throw new InvalidHardwareException("Unable to detect hardware type.");
                }

                hardwareId = hardwareId.ToUpper();
                Logger.Info("Hardware ID is: " + hardwareId);

                return hardwareId;
            }
            catch (LicenseAccessException)
            {
                throw;
            }
            catch (InvalidHardwareException)
            {
                throw;
            }
        }

        /**
        * Gets the application id of the current hardware
        *
        * @return AppID as Int.
        * @throws BRIVARIA.exceptions.InvalidHardwareException If hardware ID cannot be retrieved.
        * @throws BRIVARIA.exceptions.LicenseAccessException If loading of the dynamic library fails.
        */
        public unsafe int GetInDiaAppId()
        {
            Logger.Debug("BRIVARIA_MSG F0052");

            InitDll();

            try
            {
                Logger.Info("BRIVARIA_MSG I0039");
                int inDiaAppId = 99999;
                // The function's return value is compared with -1, not the written ID. The ID
                // starts as 99999, and that value is returned if the call succeeds without writing
                // to it.
                if (getLicGetInDiaAppId()(&inDiaAppId) == HARDWARE_TYPE_UNKNOWN)
                {
                    throw new InvalidHardwareException("Unable to detect hardware type.");
                }

                Logger.Info("Application ID is: " + inDiaAppId);

                return inDiaAppId;
            }
            catch (LicenseAccessException)
            {
                throw;
            }
            catch (InvalidHardwareException)
            {
                throw;
            }
        }

        /**
        * Reads license with default license file.
        *
        * @param appID The AppId to be queried in license file.
        * @return The license representation as object.
        * @throws BRIVARIA.exceptions.NoLicenseAvailableException If file cannot be read.
        * @throws BRIVARIA.exceptions.LicenseDecodingException If license cannot be decoded.
        * @throws BRIVARIA.exceptions.InvalidHardwareException If License does not suit the hardware used.
        * @throws BRIVARIA.exceptions.LicenseAccessException If interaction with the native lib fails
        * @throws ArgumentException If the application ID is unknown.
        */
        public ILicense ReadOldLicense(int appID)
        {
            Logger.Debug("BRIVARIA_MSG F0053");

            try
            {
                // Reads through the old-license reader and then applies the full ValidateLicense
                // checks. ValidateLicense chooses the old-license check only if the returned text
                // begins with '*'.
                var licStr = ReadOldLicenseString(appID);
                Logger.Info("Current License for application " + appID + " is: " + licStr);

                return ValidateLicense(licStr);
            }
            catch (ArgumentException)
            {
                throw;
            }
            catch (InvalidLicenseException)
            {
                throw;
            }
        }

        /**
        * Reads license with default license file without checking it.
        *
        * @param appID The AppId to be queried in license file.
        * @return The license representation as object.
        * @throws BRIVARIA.exceptions.NoLicenseAvailableException If file cannot be read.
        * @throws BRIVARIA.exceptions.LicenseDecodingException If license cannot be decoded.
        * @throws BRIVARIA.exceptions.LicenseAccessException If interaction with the native lib fails
        * @throws ArgumentException If the application ID is unknown.
        */
        public ILicense ReadOldLicenseWithoutCheck(int appID)
        {
            Logger.Debug("BRIVARIA_MSG F0054");

            return DecodeLicense(ReadOldLicenseString(appID));
        }

        /**
        * Used to read only the license string from the license repository.
        *
        * @param appID The AppId to be queried in license file.
        * @return The license string representation.
        * @throws BRIVARIA.exceptions.InvalidLicenseException If Reading fails.
        * @throws BRIVARIA.exceptions.LicenseAccessException If interaction with the native library fails.
        * @throws ArgumentException If the application ID is unknown.
        */
        public unsafe string ReadOldLicenseString(int appID)
        {
            Logger.Debug("BRIVARIA_MSG F0055");

            // Unlike ReadLicenseString, no CheckAppID call is made here, so any int reaches the
            // native old-license reader.
            InitDll();
            Logger.Debug("reading old license for application: " + appID);

            Logger.Info("BRIVARIA_MSG I0040");
            // create license object
            licCreateObject functionPtr = getLicCreateObject();
            var licenceObject = functionPtr();

            var licenceString = ReturnStringAsUtf8StringBuilder("");
            // The variable holds the native result code, not the license text. The text is in
            // licenceString, which is returned at the end.
            var licStr = getLicReadOldLicense()(appID, licenceString, licenceObject);
            Logger.Info("License Found: " + licenceString + " - Result: " + licStr);

            //destroy license object
            Logger.Info("BRIVARIA_MSG I0012");
            getLicFreeObject()(licenceObject);

            // Same code-to-exception mapping and order as ReadLicenseString, except that the
            // message for other non-OK codes omits the numeric result.
            if (licStr == LIC_RET_NOT_FOUND)
            {
                var errMsg = "No license for application ID " + appID + " can be found in license file";
                Logger.Info(errMsg);
                throw new NoLicenseAvailableException(errMsg);
            }

            if (licStr == LIC_RET_INVALID_LICENSE)
            {
                var errMsg = "License for application ID " + appID + " in license file is NOT valid.";
                Logger.Info(errMsg);
                throw new LicenseFormatException(errMsg);
            }

            if (licStr == LIC_RET_INVALID_ID)
            {
                var errMsg = "License for application ID " + appID + " in license file does not match used hardware.";
                Logger.Info(errMsg);
                throw new InvalidHardwareException(errMsg);
            }

            if (licStr != LIC_RET_OK)
            {
                var errMsg = "Problem reading license String for application " + appID + ".";
                Logger.Error(errMsg);
                throw new NoLicenseAvailableException(errMsg);
            }

            return licenceString.ToString();
        }

        /**
        * Returns the product id of the WISnetSD installation that depends on actual license.
        *
        * @return Product ID of the product that can be installed with the given license.
        * @throws BRIVARIA.exceptions.LicenseAccessException If interaction with native library fails.
        */
        public unsafe int GetWiSnetSdAppId()
        {
            Logger.Debug("BRIVARIA_MSG F0056");

            InitDll();

            try
            {
                int id = -99999;

                Logger.Info("BRIVARIA_MSG I0041");
                int result = getLicGetWISnetSDAppID()(&id);
                Logger.Info("WISnetSDAppID: " + id);

                // Failure is signalled through the return value (-1); the ID itself starts at
                // -99999 and is returned as is on any other result.
                if (result == HARDWARE_TYPE_UNKNOWN)
                {
                    throw new InvalidHardwareException("Unable to detect hardware type.");
                }

                return id;
            }
            catch (LicenseAccessException)
            {
                throw;
            }
            catch (InvalidHardwareException)
            {
                throw;
            }
        }

        /// <summary>
        /// Static load state shared by every instance and thread: the flag makes InitDll return
        /// early after one successful load, and pDll holds the module handle from LoadLibrary. It
        /// is IntPtr.Zero until InitDll succeeds, and every getLic* lookup uses it.
        /// </summary>
        private static bool dllLoadedSuccessful = false;

        // handle of the HPSK Lib
        static IntPtr pDll;

        /// <summary>
        /// This call force a reinitialization of the dll. Very useful if the working directory will be changed after application is loaded.
        /// If the dll is not properly found, call System.IO.Directory.SetCurrentDirectory() and set in a next step first the working directory
        /// to the appropriate value before calling setPathToHpsk()
        /// </summary>
        public void ForceReinitDll()
        {
            // Clearing the flag makes InitDll repeat the whole lookup, checksum and LoadLibrary
            // sequence and store a new handle in pDll. The previous handle is not released here.
            dllLoadedSuccessful = false;

            InitDll();
        }

        /// <summary>
        /// Attemps to load the Native library. The loading procedure first checks the current working directory followed by the 
        /// path provided directly or indirectly by a call to <see cref="Brivaria.setPathToHpsk(string)"/>
        /// </summary>
        public void InitDll()
        {
            Logger.Debug("BRIVARIA_MSG F0057");
            // After one success every later call returns here at once, so a changed working
            // directory or a later setPathToHpsk call has no effect until ForceReinitDll clears
            // the flag.
            if (dllLoadedSuccessful)
            {
                Logger.Debug("DLL was already loaded, skipping re-check.");
                return;
            }
            Logger.Info("BRIVARIA_MSG I0043");
            var LM_DLL_FILE_NAME = Brivaria.getHPSKFilename();
            // The working directory is tried first. For a 64-bit process the candidate is the
            // current directory plus "\hpsk64-3.2.3.0.dll".
            var path = System.IO.Directory.GetCurrentDirectory() + "\\" + LM_DLL_FILE_NAME;

            // pathToHpsk already holds the full file path stored by setPathToHpsk, so it replaces
            // the candidate as is, without appending a file name.
            if (!File.Exists(path))
            {
                //try alternate location as defined by calling setPathToHpsk method.
                if (pathToHpsk != null)
                {
                    path = pathToHpsk;
                }
            }

            // Checked again because the alternate path may be unset, or the file may have vanished
            // since setPathToHpsk checked it; either way PathNotExistsException stops the load.
            if (!File.Exists(path))
            {
                var errMsg = "BRIVARIA_MSG E0001";
                Logger.Fatal(errMsg);
                throw new PathNotExistsException(errMsg);
            }

            Logger.Info("BRIVARIA_MSG I0042");
            var dllChecksum = "";
            FileStream dllStream = null;
            try
            {
                try
                {
                    // the file stays open without write or delete sharing until the library is loaded
                    dllStream = new FileStream(path, FileMode.Open, FileAccess.Read, FileShare.Read);
                    // Hashes the whole file from the open stream, the same file that LoadLibrary
                    // will load below while the stream is still open.
                    using (MD5 md5 = MD5.Create())
                    {
                        var hash = md5.ComputeHash(dllStream);
                        var sb = new StringBuilder();
                        for (int i = 0; i < hash.Length; i++)
                        {
                            // Each hash byte becomes two lowercase hex digits, so the 16-byte MD5
                            // gives a 32-character string to compare with the resource values.
                            sb.Append(hash[i].ToString("x2"));
                        }
                        dllChecksum = sb.ToString();
                        Console.WriteLine(dllChecksum);
                    }

                    Logger.Debug("Sucessfully loaded " + path);
                }
                catch (IOException io)
                {
                    // I/O errors while opening or hashing become LicenseAccessException;
                    // CheckOldLicense, for one, turns that exception into the -99999 result.
                    var errMsg = "BRIVARIA_MSG E0002";
                    Logger.Fatal(errMsg);
                    throw new LicenseAccessException(errMsg + io);
                }
                catch (Exception)
                {
                    // Any other exception during opening or hashing, for example access denied, is
                    // also wrapped as LicenseAccessException, without the inner details.
                    var errMsg = "BRIVARIA_MSG E0003";
                    Logger.Error(errMsg);
                    throw new LicenseAccessException(errMsg);
                }

                Logger.Info("BRIVARIA_MSG I0044");
                var sumNotMatching = false;
                // The expected checksum depends on process bitness, matching the file name chosen
                // by getHPSKFilename.
                if (System.Environment.Is64BitProcess == true)
                {
                    if (!ChecksumMatches(LICENSE_MANAGER_DLL_64_CHECKSUM, dllChecksum))
                    {
                        sumNotMatching = true;
                    }

                }
                else
                {
                    // In a 32-bit process either the release or the debug checksum is accepted; a
                    // 64-bit process has only one accepted value.
                    if (!ChecksumMatches(LICENSE_MANAGER_DLL_32_CHECKSUM, dllChecksum) && !ChecksumMatches(LICENSE_MANAGER_DEBUG_DLL_CHECKSUM, dllChecksum))
                    {
                        sumNotMatching = true;
                    }
                }

                if (sumNotMatching)
                {
                    var errMsg = "BRIVARIA_MSG E0004";
                    Logger.Fatal(errMsg);
                    // A mismatch throws a plain Exception rather than LicenseAccessException, so
                    // handlers for LicenseAccessException, such as the one in CheckOldLicense, do
                    // not catch it. The flag stays false.
                    throw new Exception(errMsg);
                }

                Logger.Debug("BRIVARIA_MSG I0045");
                // The library is loaded from the same path that was hashed while the stream still
                // holds it open with read-only sharing.
                pDll = NativeMethods.LoadLibrary(path);
                if (pDll == System.IntPtr.Zero)
                {
                    var errMsg = "Unable to load library! ErrorCode: " + Marshal.GetLastWin32Error().ToString();
                    Logger.Error(errMsg);
                    throw new Exception(errMsg);
                }
            }
            finally
            {
                // The stream is released only after LoadLibrary, whether loading succeeded or
                // threw.
                if (dllStream != null)
                {
                    dllStream.Dispose();
                }
            }

            Logger.Info("DLL loading done: " + pDll.ToString());

            // Set only after every step has succeeded, so any failure above leaves InitDll to
            // retry everything on its next call.
            dllLoadedSuccessful = true;

            Logger.Debug("BRIVARIA_MSG I0046");
        }

        private static bool ChecksumMatches(string expected, string actual)
        {
            // A null expected value never matches; comparison is case-insensitive, so upper-case
            // hex in the resources also matches the lowercase computed hash.
            return expected != null && expected.ToLower().Equals(actual.ToLower());
        }

        /// <summary>
        /// getHPSKFilename determines the name of the native dll to be used for load. Name depends on bitness and version.
        /// </summary>
        /// <returns>Returns the name of the Native DLL.</returns>
        public static String getHPSKFilename()
        {
            var hpskFile = "hpsk32";
            if (System.Environment.Is64BitProcess == true)
            {
                Logger.Info("Running as x64 Process");
                hpskFile = "hpsk64";
            }
            else
            {
                Logger.Info("Running as x86 Process");
            }

            // For example, a 32-bit process gets "hpsk32-3.2.3.0.dll" and a 64-bit process
            // "hpsk64-3.2.3.0.dll".
            return hpskFile + "-" + LICENSE_MANAGER_DLL_VERSION + ".dll";
        }

        /// <summary>
        /// Returns BRIVARIA version.
        /// </summary>
        /// <returns>Version string</returns>
        public static String getBRIVARIAVersion()
        {
            return BRIVARIA_VERSION;
        }

        /**
        * Converts permission bits from a given license to a InDia Permission String
        *
        * @param bits permission bits as string
        * @return Permission String for InDia
        * @throws System.ArgumentException if bit conversion failed. 
        */
        public static String ConvertToInDiaPermission(String bits)
        {
            //method call called "ConvertToInDiaPermission"
            Logger.Debug("BRIVARIA_MSG F0058");
            // Character table for 6-bit groups: index 0 to 9 give digits and 10 to 35 give
            // letters, so a group is mapped to the character at its numeric value.
            String coding = "0123456789ABCDEFGHIJKLMNOPQRSTUVWXYZ";
            int bitlength = 6;
            Logger.Info("BRIVARIA_MSG I0047");

            if (bits == null)
            {
                String errorString = "BRIVARIA_MSG E0005";
                Logger.Error(errorString);
                throw new ArgumentException(errorString);
            }

            // The bit string must split evenly into 6-bit groups. For example, 12 characters give
            // two output characters, while 10 characters throw ArgumentException.
            if (bits.Length % bitlength != 0)
            {
                String errorString = "BRIVARIA_MSG E0006";
                Logger.Error(errorString);
                throw new ArgumentException(errorString);
            }

            // Every character must be '0' or '1'; this check runs before any conversion so that
            // Convert.ToInt32 below only sees binary digits.
            for (Int32 i = 0; i < bits.Length; i++)
            {
                if ((bits[i] != '1') && (bits[i] != '0'))
                {
                    String errorString = "BRIVARIA_MSG E0007";
                    Logger.Error(errorString);
                    throw new ArgumentException(errorString);
                }
            }

            Logger.Info("BRIVARIA_MSG I0048");
            StringBuilder permissionString = new StringBuilder();
            try
            {
                for (int i = 0; i < bits.Length / bitlength; i++)
                {
                    // Each group is read as a base-2 number: "000101" is 5 and gives '5', and
                    // "001010" is 10 and gives 'A'. An empty input produces an empty string.
                    var calcBit = Convert.ToInt32(bits.Substring(i * bitlength, bitlength), 2);
                    permissionString.Append(coding[calcBit]);
                }
            }
            catch (IndexOutOfRangeException)
            {
                // Groups worth 36 to 63, such as "111111" (63), index past the 36-character table
                // and end up here as ArgumentException.
                String errorString = "BRIVARIA_MSG E0008";
                Logger.Error(errorString);
                throw new ArgumentException(errorString);
            }

            return permissionString.ToString();
        }

        /**
        * Converts InDia permission String to License permission bits
        *
        * @param InDia Permission String
        * @return permission bits as string
        * @throws System.ArgumentException if bit conversion failed. 
        */
        public static String ConvertPermissonStringFromInDia(String inDiaPermisson)
        {
            Logger.Debug("BRIVARIA_MSG F0066");
            String coding = "0123456789ABCDEFGHIJKLMNOPQRSTUVWXYZ";

            StringBuilder permissionBits = new StringBuilder();
            Logger.Info("BRIVARIA_MSG I0047");

            if (inDiaPermisson == null)
            {
                String errorString = "BRIVARIA_MSG E0005";
                Logger.Error(errorString);
                throw new ArgumentException(errorString);
            }

            for (Int32 i = 0; i < inDiaPermisson.Length; i++)
            {
                // Every character must be one of the 36 table characters, so lower-case letters
                // and separators are rejected with ArgumentException before any conversion.
                if (!coding.Contains(inDiaPermisson[i].ToString()))
                {
                    String errorString = "BRIVARIA_MSG E0007";
                    Logger.Error(errorString);
                    throw new ArgumentException(errorString);
                }
            }

            Logger.Info("BRIVARIA_MSG I0048");
            try
            {
                for (int i = 0; i < inDiaPermisson.Length; i++)
                {
                    // Inverse of ConvertToInDiaPermission: a character's table index is written in
                    // binary and left-padded to six digits. 'A' (10) becomes "001010" and 'Z' (35)
                    // becomes "100011".
                    string bits = Convert.ToString(coding.IndexOf(inDiaPermisson[i]), 2).PadLeft(6, '0');
                    permissionBits.Append(bits);
                }
            }
            catch (IndexOutOfRangeException)
            {
                String errorString = "BRIVARIA_MSG E0008";
                Logger.Error(errorString);
                throw new ArgumentException(errorString);
            }

            return permissionBits.ToString();
        }

        /**
        * Converts bit structure from a given license to an BitSet interpretation
        *
        * @param bits bit structure as string.
        * @return BitSet representation of parameter structures.
        * @throws ArgumentException if bit conversion failed. 
        */
        public static bool[] ConvertBits(String bits)
        {
            //method call called "ConvertBits"
            Logger.Debug("BRIVARIA_MSG F0060");
            Logger.Info("BRIVARIA_MSG I0049");

            // Null yields an empty array with a warning rather than an exception, so DecodeLicense
            // receives an empty parameter array in that case.
            if (bits == null)
            {
                String errorString = "BRIVARIA_MSG E0005";
                Logger.Warn(errorString);
                return new bool[0];
            }

            var boolArray = new bool[bits.Length];
            for (Int32 i = 0; i < bits.Length; i++)
            {
                if ((bits[i] != '1') && (bits[i] != '0'))
                {
                    String errorString = "BRIVARIA_MSG E0007";
                    Logger.Error(errorString);
                    throw new ArgumentException(errorString);
                }

                // Output index i matches character i of the input: "1010" becomes true, false,
                // true, false. An empty string gives an empty array.
                boolArray[i] = (bits[i] == '1');
            }

            Logger.Debug("Converting bits successful");
            return boolArray;
        }

        /**
        * helper method to convert an 8 character date String to a DateTime Object.
        *
        * @param dateStr date as 8 character string
        * @return DateTime representation of licence string
        */
        public static DateTime ConvertDate(String dateStr)
        {
            Logger.Debug("BRIVARIA_MSG F0061");
            // Null, wrong length and the all-zero placeholder all yield DateTime.MinValue, which
            // callers treat as "no valid date".
            if ((dateStr == null) || (dateStr.Length != 8) || (dateStr.Equals("00000000")))
            {
                return DateTime.MinValue;
            }

            try
            {
                // The eight characters are read as four year digits, then two day digits at
                // positions 4 and 5, then two month digits at positions 6 and 7.
                String strYear = dateStr.Substring(0, 4);
                String strMonth = dateStr.Substring(6, 2);
                String strDay = dateStr.Substring(4, 2);

                short year = Convert.ToInt16(strYear);
                short month = Convert.ToInt16(strMonth);
                short day = Convert.ToInt16(strDay);

                // The result is midnight at the start of that day. Out-of-range components make
                // this constructor throw ArgumentOutOfRangeException, which the handler below does
                // not catch.
                return new DateTime(year, month, day);
            }
            catch (FormatException)
            {
                // Only non-numeric text, which makes Convert.ToInt16 throw FormatException, is
                // mapped to DateTime.MinValue.
                return DateTime.MinValue;
            }
        }

        /**
        * Wrapper method for reading the start date from a license.
        * @param licenseString The validated license object to read the date from.
        * @return User's license start date.
        * @throws BRIVARIA.exceptions.InvalidLicenseException In case of license is not valid.
        * @throws BRIVARIA.exceptions.LicenseAccessException In case of interaction with native lib fails
        * @throws ArgumentException if the license string is NULL or empty. 
        */
        public unsafe string GetLicenseStartDate(String licenseString)
        {
            Logger.Debug("BRIVARIA_MSG F0062");

            //the given string is checked first, so that problems with the license are reported to the user.
            if (ValidateLicense(licenseString) != null)
            {
                Logger.Info("BRIVARIA_MSG I0024");

                //create license object
                var startDate = ReturnStringAsUtf8StringBuilder("");
                var licenseObject = getLicCreateObject()();
                getLicSaveLicense()(licenseString, licenseObject);

                //gets start date
                Logger.Info("BRIVARIA_MSG I0024");
                // The raw 8-character start date is returned as written, including "00000000" when
                // the license has no separate start date; no creation-date fallback is applied
                // here.
                getLicGetStartDate()(startDate, licenseObject);

                //destroy license object
                Logger.Info("BRIVARIA_MSG I0012");
                getLicFreeObject()(licenseObject);

                return startDate.ToString();
            }

            return null;
        }

        /*
       * Converts a string to a StringBuilder containing the string as UTF8 chars.
       */
        private static StringBuilder ReturnStringAsUtf8StringBuilder(string s)
        {
            //method call called "ReturnStringAsUtf8StringBuilder"

            Logger.Debug("BRIVARIA_MSG F0063");
            StringBuilder result = new StringBuilder();

            // Null, empty or whitespace-only input gives 1000 '0' characters, which sizes the
            // buffer for native output parameters; callers pass "" when they only need output
            // space.
            if (string.IsNullOrWhiteSpace(s))
            {
                //SPI uses a fixed Buffer of size 1000 for in and out var's
                result.Append(char.Parse("0"), 1000);
            }
            else
            {
                Logger.Debug("String before conversion: " + s);
                // The text is encoded with Encoding.Default and decoded as UTF-8. Plain ASCII,
                // such as a cleaned license string, comes back unchanged; other characters may be
                // altered.
                s = Encoding.UTF8.GetString(Encoding.Default.GetBytes(s));
                Logger.Debug("String after conversion: " + s);

                // Characters are appended one at a time, so the builder's length equals the
                // converted string's length; callers use this to size native input and output
                // buffers.
                foreach (var c in s)
                {
                    result.Append(c);
                }
            }
            Logger.Debug("StringBuilder: " + result);
            return result;
        }

        //creates a StringBuilder of len with all chars s (usually for reserving memory)
        private static StringBuilder ReserveUtf8CharLen(string s, int len)
        {
            //method called "ReserveUtf8CharLen"
            Logger.Debug("BRIVARIA_MSG F0064");

            var result = new StringBuilder();
            // char.Parse requires s to be exactly one character, otherwise it throws. For example,
            // ("0", 12) gives twelve '0' characters for the native formatter to overwrite.
            result.Append(char.Parse(s), len);

            return result;
        }

        /*
        * Sets the path to the hpsk dll.
        * It is useful when you need to load the dll from a directory
        * that is different from the application current working directory.
        * This is an opportunity to fix the path in case of the current working
        * directory was changed or unknown by application environment.
        */
        public static void setPathToHpsk(string pathToHpsk)
        {
            Logger.Debug("BRIVARIA_MSG F0065");

            // The file name depends on process bitness, so the same directory can serve a 32-bit
            // and a 64-bit process only if both DLL files are present.
            var LM_DLL_FILE_NAME = Brivaria.getHPSKFilename();
            var absDirPath = "";

            var pathNotExistsWarn = "The specified directory path does not exists. The native library " + LM_DLL_FILE_NAME + " will be loaded from the working directory.";
            var dllNotExistsWarn = "The " + LM_DLL_FILE_NAME + " does not exists in the specified directory path. The native library " + LM_DLL_FILE_NAME + " will be loaded from the working directory.";

            // Null leaves any previously stored path in place and only logs a warning.
            if (pathToHpsk == null)
            {
                Logger.Warn(pathNotExistsWarn);
                return;
            }

            try
            {
                // Relative paths are resolved against the current working directory at the time of
                // this call. If resolution throws, absDirPath stays empty, the directory test
                // below fails and a second warning is logged.
                absDirPath = Path.GetFullPath(pathToHpsk);
            }
            catch (Exception e)
            {
                Logger.Warn("Exception caught: " + e);
                Logger.Warn(pathNotExistsWarn);
            }

            // Only an existing directory containing the expected DLL file changes pathToHpsk; in
            // every other case the previous value, possibly null, is kept.
            if (Directory.Exists(absDirPath))
            {
                var pathToDll = absDirPath + "\\" + LM_DLL_FILE_NAME;
                if (File.Exists(pathToDll))
                {
                    // Stores the full file path that InitDll will use if the working directory
                    // lacks the DLL. The setting does not reset the loaded state, so it only takes
                    // effect before the first successful InitDll or after ForceReinitDll.
                    Brivaria.pathToHpsk = pathToDll;
                }
                else
                {
                    Logger.Warn(dllNotExistsWarn);
                }
            }
            else
            {
                Logger.Warn(pathNotExistsWarn);
            }
        }
    }
}
