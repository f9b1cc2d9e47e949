/*
 * Wraps an IStartKey license component, created on first use from a native library path, and turns
 * its license reads and checks into the answers the diagnosis platform asks for: start key
 * validation and storage, a numeric validity code, application ids, update flags, a freeze date
 * and a vehicle category check. Every public method reaches the component through the same Lazy
 * field. The license exceptions it raises are caught and rethrown as DiagnosisStartKeyException,
 * usually with the original attached as inner exception. The private helpers GetLicParams,
 * GetPublicationVersion and GetLicenseAuthorizationBit read the license again on each call, so
 * only the component itself is kept between calls.
 */
using System;
using System.IO;
using Common.Logging;
using Evlelix.DiagnosisPlatform.Exceptions;
using Evlelix.DiagnosisPlatform.Helpers;
using Evlelix.DiagnosisPlatform.Shared.Wrappers.StartKey;
using Evlelix.DiagnosisPlatform.Shared.Wrappers.StartKey.Enumerations;
using Evlelix.DiagnosisPlatform.Shared.Wrappers.StartKey.Exceptions;
using Evlelix.DiagnosisPlatform.Shared.Wrappers.StartKey.Interfaces;

namespace Evlelix.DiagnosisPlatform
{
    internal class DiagnosisLmWorker
    {
        private static readonly ILog Logger = LogManager.GetLogger<DiagnosisLmWorker>();
        /// <summary>
        /// Holds the component until first use: the factory runs only when Value is first read, so
        /// constructing the worker never loads the native library. With Lazy's default thread-safe
        /// mode, concurrent first callers share one instance.
        /// </summary>
        private readonly Lazy<IStartKey> startKeyInstance;
        /// <summary>
        /// Application id used only by GetLicenseAuthorizationBit to read the old-format license
        /// string for the vehicle check below publication version 3.
        /// </summary>
        private readonly int dasAppId = 200;

        public DiagnosisLmWorker(string pathToNativeLibrary, IStartKeyFactory startKeyFactoryInstance)
        {
            // A missing directory is only logged; any failure to load from it appears later, when
            // a method first touches startKeyInstance.Value.
            if (!Directory.Exists(pathToNativeLibrary))
            {
                Logger.Warn("Configured directory path 'PathToHPSK'=" + pathToNativeLibrary + " in DiagnosisPlatformApiCfg.xml does not exist.");
            }

            startKeyInstance = new Lazy<IStartKey>(() => startKeyFactoryInstance.CreateStartKey(pathToNativeLibrary));
        }

        /// <summary>
        /// Runs ValidateLicense for startKey and appId and discards the license, so success is
        /// silent and every failure reaches the caller as an exception.
        /// </summary>
        public void CheckStartKey(string startKey, int appId)
        {
            // Always check the start key
            ValidateLicense(startKey, appId);
        }

        /// <summary>
        /// Reads the license for appId without validating it and returns true only when its
        /// HardwareId equals the twelve-zero text exactly; any other id, including null, gives
        /// false.
        /// </summary>
        public bool CheckStartKeyTemporary(int appId)
        {
            try
            {
                var lHardwareIdText = "000000000000";
                Logger.Debug("Try to read StartKey...");
                ILicense licenseTemp = startKeyInstance.Value.ReadLicenseWithoutCheck(appId);
                return lHardwareIdText.Equals(licenseTemp.HardwareId);
            }
            catch (ArgumentException ex)
            {
                throw new DiagnosisStartKeyException(string.Format("Argument '{0}' is not valid!", appId), ex);
            }
            catch (InvalidLicenseException ex)
            {
                throw new DiagnosisStartKeyException("The license is invalid.", ex);
            }
        }

        /// <summary>
        /// Returns a validity code for the license of the application id reported by GetInDiaAppId:
        /// 0 when CheckLicense says LicenseOkey, 1 when app data is missing, 2 when overdue and 3
        /// when invalid or corrupt. The license is first read without a check, so a missing license
        /// can become code 1 instead of an exception; only the second phase runs the full
        /// CheckLicense.
        /// </summary>
        public int CheckStartKeyValidityXDInternal()
        {
            int returnValue;
            const int licenseValidityValueAppDataMissing = 1;
            string startKey = null;
            try
            {
                // Get the xdAppId
                var xdAppId = startKeyInstance.Value.GetInDiaAppId();
                Logger.Debug($"{nameof(CheckStartKeyValidityXDInternal)}: GetInDiaAppId='{xdAppId}'");

                ILicense licenseXd = startKeyInstance.Value.ReadLicenseWithoutCheck(xdAppId);
                // The unformatted result of RemoveFormat is what CheckLicense receives below;
                // GetFreezeDateInternal applies the same step before GetLicenseStartDate.
                startKey = startKeyInstance.Value.RemoveFormat(licenseXd.LicenseString);
                Logger.Trace("CheckStartKeyValidityXDInternal: ReadLicenseWithoutCheck='" + startKey + "'");
            }
            catch (LicenseAccessException ex)
            {
                throw new DiagnosisStartKeyException("License DLL can not be accessed.", ex);
            }
            catch (InvalidHardwareException ex)
            {
                throw new DiagnosisStartKeyException("The hardware is invalid.", ex);
            }
            // it is thrown if xPress Add Data is missing
            catch (InvalidLicenseException ex)
            {
                Logger.Debug($"'{nameof(CheckStartKeyValidityXDInternal)}' : 'InvalidLicenseException' was thrown: '{ex.Message}'");
                // Returning here skips CheckLicense entirely and gives the same code 1 that a
                // LicenseAppDataMissing result would give.
                return licenseValidityValueAppDataMissing;
            }
            catch (ArgumentException ex)
            {
                throw new DiagnosisStartKeyException("AppID is invalid", ex);
            }

            // A null or empty string after RemoveFormat is treated like missing app data rather
            // than being passed to CheckLicense.
            if (!string.IsNullOrEmpty(startKey))
            {
                // if everything went well then here we have xeryAS license string
                var checkLicenseResult = startKeyInstance.Value.CheckLicense(startKey);
                Logger.Debug($"'{nameof(CheckStartKeyValidityXDInternal)}' : CheckLicense returns {nameof(checkLicenseResult)}='{checkLicenseResult}'");

                switch (checkLicenseResult)
                {
                    case StartKeyReturnCode.LicenseOkey:
                        returnValue = 0;
                        break;
                    case StartKeyReturnCode.LicenseAppDataMissing:
                        returnValue = 1;
                        break;
                    case StartKeyReturnCode.LicenseOverdue:
                        returnValue = 2;
                        break;
                    case StartKeyReturnCode.LicenseInvalid:
                    // Invalid and corrupt licenses share code 3, so callers cannot tell them
                    // apart.
                    case StartKeyReturnCode.LicenseCorrupt:
                        returnValue = 3;
                        break;
                    default:
                        // Any return code not listed above throws instead of producing a code
                        // outside 0 to 3, and the message includes the start key.
                        throw new DiagnosisStartKeyException($"Unknown value '{checkLicenseResult}' returned while checking license '{startKey}'.");
                }
            }
            else
            {
                Logger.Debug($"{nameof(CheckStartKeyValidityXDInternal)} : licenseXd was NULL");
                returnValue = licenseValidityValueAppDataMissing;
            }
            return returnValue;
        }

        /// <summary>
        /// Passes through the value of GetWisnetSdAppId. Only InvalidLicenseException is
        /// translated; other exceptions from the component propagate unchanged.
        /// </summary>
        public int GetAppIdWis()
        {
            try
            {
                return startKeyInstance.Value.GetWisnetSdAppId();
            }
            catch (InvalidLicenseException ex)
            {
                throw new DiagnosisStartKeyException("The license is invalid.", ex);
            }
        }

        /// <summary>
        /// Passes through GetInDiaAppId, the same id the XD methods of this class read their
        /// license with.
        /// </summary>
        public int GetAppIdXentry()
        {
            try
            {
                return startKeyInstance.Value.GetInDiaAppId();
            }
            catch (InvalidLicenseException ex)
            {
                throw new DiagnosisStartKeyException("The license is invalid.", ex);
            }
        }

        /// <summary>
        /// Returns -1 when IsUpdateAllowedInternal reports updates allowed. Otherwise it returns
        /// the start date of the license stored for the GetInDiaAppId application, read with
        /// ReadLicenseString, unformatted by RemoveFormat and converted by
        /// ConvertStringDateToCustomForm. The update flag is read first, so a missing or invalid
        /// license already fails inside GetLicParams, before any date is read.
        /// </summary>
        public long GetFreezeDateInternal()
        {
            long freezeDateDll;
            // Starts empty rather than null, and it is replaced whenever the read block completes,
            // because any failure there throws before the conversion is reached.
            string tempLicStartDate = string.Empty;

            if (!IsUpdateAllowedInternal())
            {
                try
                {
                    Logger.Debug($"{nameof(GetFreezeDateInternal)} : A Freeze has occurred");
                    var xdAppId = startKeyInstance.Value.GetInDiaAppId();
                    Logger.Debug($"{nameof(GetFreezeDateInternal)} : {nameof(xdAppId)} = '{xdAppId}'");

                    string licString = startKeyInstance.Value.ReadLicenseString(xdAppId);
                    Logger.Debug($"{nameof(GetFreezeDateInternal)} : {nameof(licString)} = '{licString}'");

                    var tempSK = startKeyInstance.Value.RemoveFormat(licString);
                    Logger.Debug($"{nameof(GetFreezeDateInternal)} : {nameof(tempSK)} = '{tempSK}'");

                    tempLicStartDate = startKeyInstance.Value.GetLicenseStartDate(tempSK);
                    Logger.Debug($"{nameof(GetFreezeDateInternal)} : licStartDate = '{tempLicStartDate}'");
                }
                catch (ArgumentException ex)
                {
                    throw new DiagnosisStartKeyException("Argument is not valid.", ex);
                }
                catch (InvalidLicenseException ex)
                {
                    throw new DiagnosisStartKeyException("The license is invalid.", ex);
                }
                // Convert the received String to a date, and return it as a Long containing the amount of MicroSeconds
                try
                {
                    freezeDateDll = tempLicStartDate.ConvertStringDateToCustomForm();
                }
                catch (Exception ex) when (ex is ArgumentNullException || ex is ArgumentOutOfRangeException || ex is FormatException || ex is OverflowException)
                {
                    // Only these four conversion errors are translated; any other exception from
                    // the conversion propagates as it is.
                    throw new DiagnosisStartKeyException("Error converting string to custom date format");
                }
            }
            else
            {
                Logger.Debug($"{nameof(GetFreezeDateInternal)} : No Freeze has occurred");
                // -1 tells the caller that no freeze applies.
                freezeDateDll = -1;
            }
            Logger.Debug($"{nameof(GetFreezeDateInternal)} : returnValue = '{freezeDateDll}'");
            return freezeDateDll;
        }

        /// <summary>
        /// Reads the license for appId without validation and wraps it in a StartKey; an invalid
        /// appId or license becomes a DiagnosisStartKeyException, with the appId in the message for
        /// the argument case.
        /// </summary>
        public StartKey GetStartKeyProperties(int appId)
        {

            try
            {
                Logger.Debug("Try to read StartKey...");
                return new StartKey(startKeyInstance.Value.ReadLicenseWithoutCheck(appId));
            }
            catch (ArgumentException ex)
            {
                throw new DiagnosisStartKeyException(string.Format("Argument '{0}' is not valid!", appId), ex);
            }
            catch (InvalidLicenseException ex)
            {
                throw new DiagnosisStartKeyException("The license is invalid.", ex);
            }
        }

        /// <summary>
        /// Decides whether the license grants the vehicle branch whose number is passed in. From
        /// publication version 3 the reversed license parameter flags decide, through
        /// TestBitAgainstEnum. Below that, the character at that index of the authorization bit
        /// string from the old license decides: for '1010', index 2 gives '1' and true, while index
        /// 1 gives '0' and false.
        /// </summary>
        public bool HasVehicleCategoryBitInternal(int sD_VERSION_VEHICLE_BRANCH)
        {
            try
            {
                bool returnValue;
                int getPublicationVersion = GetPublicationVersion();
                Logger.Debug($"{nameof(HasVehicleCategoryBitInternal)} : {nameof(getPublicationVersion)} {getPublicationVersion}");
                // Publication version 3 and above use the flag-array format; version 2 and below
                // use the old authorization string.
                if (getPublicationVersion >= 3) // Changes from 12-30-2022
                {
                    bool[] bolBitArray = GetLicParams();
                    Logger.Debug($"{nameof(HasVehicleCategoryBitInternal)}() : {nameof(bolBitArray)} is initialized");
                    returnValue = TestBitAgainstEnum(bolBitArray, sD_VERSION_VEHICLE_BRANCH);
                }
                else
                {
                    // Substring throws ArgumentOutOfRangeException when the index is negative or
                    // at or past the string's end; that exception is not caught here and reaches
                    // the caller.
                    string stringBit = GetLicenseAuthorizationBit(); // string is of the form '1010'
                    Logger.Debug($"{nameof(HasVehicleCategoryBitInternal)}() : Check the string bits");

                    // check the functionList2Bit and search for SD_VERSION_VEHICLE_BRANCH
                    returnValue = stringBit.Substring(sD_VERSION_VEHICLE_BRANCH, 1) == "1";
                }
                Logger.Debug($"{nameof(HasVehicleCategoryBitInternal)} : {returnValue}");

                return returnValue;
            }
            catch (LicenseAccessException ex)
            {
                throw new DiagnosisStartKeyException("License DLL can not be accessed.", ex);
            }
            catch (InvalidHardwareException ex)
            {
                throw new DiagnosisStartKeyException("The hardware is invalid.", ex);
            }
            catch (InvalidLicenseException ex)
            {
                throw new DiagnosisStartKeyException("The license is invalid.", ex);
            }
        }

        /// <summary>
        /// True when flag index 1 of the reversed license parameters is set; GetFreezeDateInternal
        /// uses this to decide whether a freeze date exists. An array with fewer than two elements
        /// throws IndexOutOfRangeException.
        /// </summary>
        public bool IsUpdateAllowedInternal()
        {
            var licenseParams = GetLicParams();

            // For true or false value please refer the function return value of 'GetLicParams'.
            return licenseParams[1];
        }

        /// <summary>
        /// Same license read as IsUpdateAllowedInternal but tests index 0; each call reads the
        /// license again.
        /// </summary>
        public bool IsUpdateMandatoryInternal()
        {
            var licenseParams = GetLicParams();

            // For true or false value please refer the function return value of 'GetLicParams'.
            return licenseParams[0];
        }

        /// <summary>
        /// Validates first and stores licenseObj.LicenseString as returned by validation, not the
        /// raw startKey argument, so StoreLicense is reached only for a key that validates and
        /// matches appId.
        /// </summary>
        public void SaveStartKey(string startKey, int appId)
        {
            try
            {
                ILicense licenseObj = ValidateLicense(startKey, appId);
                Logger.Debug($"Try to save the following StartKey: '{startKey}'");
                startKeyInstance.Value.StoreLicense(licenseObj.LicenseString);
            }
            catch (ArgumentException ex)
            {
                throw new DiagnosisStartKeyException("Argument '" + startKey + "' is not valid!", ex);
            }
            catch (InvalidLicenseException ex)
            {
                throw new DiagnosisStartKeyException("The license is invalid.", ex);
            }
        }

        /// <summary>
        /// Check the SD_VERSION_VEHICLE_BRANCH on the 2-bit string
        /// </summary>
        /// <param name="bitArray"></param>
        /// <returns></returns>
        private bool TestBitAgainstEnum(bool[] bitArray, int sdVersionVehicleBranch)
        {
            // Tests flag indexes 2 and 3 of the reversed array. Both set grants every branch; only
            // index 2 grants branches 0, 2 and 6; only index 3 grants every branch except 0;
            // neither set grants none. For example, flags with index 2 false and index 3 true give
            // false for branch 0 and true for branch 4. An array shorter than four elements throws
            // IndexOutOfRangeException.
            bool returnValue;
            /*First check for given scenarios like 'Car and other bits are true' or 'Only Car string is true'*/
            if (bitArray[2] && bitArray[3])
            {
                Logger.Debug($"{nameof(HasVehicleCategoryBitInternal)}() : bolBitArray both car bits are set");
                returnValue = true;
                Logger.Debug($"{nameof(HasVehicleCategoryBitInternal)}() : TRUE");
            }

            else if (bitArray[2])
            {
                Logger.Debug($"{nameof(HasVehicleCategoryBitInternal)}() : bolBitArray only the car bit is set");
                switch (sdVersionVehicleBranch)
                {
                    case 0:
                    case 2:
                    case 6:
                        returnValue = true;
                        Logger.Debug($"{nameof(HasVehicleCategoryBitInternal)}() : TRUE");
                        break;
                    default:
                        returnValue = false;
                        Logger.Debug($"{nameof(HasVehicleCategoryBitInternal)}() : FALSE");
                        break;
                }
            }
            else if (bitArray[3])
            {
                Logger.Debug($"{nameof(HasVehicleCategoryBitInternal)}() : bolBitArray everything but car is true");
                switch (sdVersionVehicleBranch)
                {
                    case 0:
                        returnValue = false;
                        Logger.Debug($"{nameof(HasVehicleCategoryBitInternal)}() : FALSE");
                        break;
                    default:
                        returnValue = true;
                        Logger.Debug($"{nameof(HasVehicleCategoryBitInternal)}() : TRUE");
                        break;
                }
            }
            else
            {
                Logger.Debug($"{nameof(HasVehicleCategoryBitInternal)}() : bolBitArray nothing is set");
                returnValue = false;
                Logger.Debug($"{nameof(HasVehicleCategoryBitInternal)}() : FALSE");
            }
            return returnValue;
        }

        /// <summary>
        ///Calling EVLELIXITStartkey Dll to get Publicationsversion which is then read from the XML/Startkey.
        /// </summary>
        /// <returns></returns>
        private int GetPublicationVersion()
        {
            try
            {
                // Get the XD vehicle appId
                var xdAppId = startKeyInstance.Value.GetInDiaAppId();
                Logger.Debug($"GetPublicationVersion() : {nameof(xdAppId)} = '{xdAppId}'");

                // Uses ReadLicense, not ReadLicenseWithoutCheck as the public read methods do, for
                // the application id from GetInDiaAppId.
                ILicense license = startKeyInstance.Value.ReadLicense(xdAppId);
                Logger.Debug($"GetPublicationVersion() : aLicense = '{license}'");

                int intReturnValue = license.PublicationVersion;
                Logger.Debug($"GetPublicationVersion() : intReturnValue = '{intReturnValue}'");

                return intReturnValue;
            }
            catch (LicenseAccessException ex)
            {
                throw new DiagnosisStartKeyException("License DLL can not be accessed.", ex);
            }
            catch (InvalidHardwareException ex)
            {
                throw new DiagnosisStartKeyException("The hardware is invalid.", ex);
            }
            catch (InvalidLicenseException ex)
            {
                throw new DiagnosisStartKeyException("The license is invalid.", ex);
            }
        }

        /// <summary>
        /// Calling LicenseModule Dll method to get the DLL from the crypted XML string and extract license requestStatus parameters
        /// </summary>
        /// <returns></returns>
        private bool[] GetLicParams()
        {
            try
            {
                // Get the xdAppId.
                var xdAppId = startKeyInstance.Value.GetInDiaAppId();
                Logger.Debug($"GetLicParams() : {nameof(xdAppId)} = '{xdAppId}'");

                ILicense license = startKeyInstance.Value.ReadLicense(xdAppId);
                Logger.Debug($"GetLicParams() : aLicense = '{license}'");

                // After the reverse below, the last element of LicenseParameter becomes index 0:
                // read as [a, b, c, d], the array returned is [d, c, b, a], so the flags callers
                // test at indexes 0 to 3 are counted from the right end.
                bool[] bits = license.LicenseParameter;
                Logger.Debug("GetLicParams() : licParams array was retrieved");

                // The Elements in this flags increases from right to left.
                Array.Reverse((Array)bits);

                // For licNParams. index 0 = isMandatory, index 1 = updateAllowed
                return bits;
            }
            catch (LicenseAccessException ex)
            {
                throw new DiagnosisStartKeyException("License DLL can not be accessed.", ex);
            }
            catch (InvalidHardwareException ex)
            {
                throw new DiagnosisStartKeyException("The hardware is invalid.", ex);
            }
            catch (InvalidLicenseException ex)
            {
                throw new DiagnosisStartKeyException("The license is invalid.", ex);
            }
        }

        /// <summary>
        /// Get the DA authorization Bits from the xml String
        /// </summary>
        /// <returns></returns>
        private string GetLicenseAuthorizationBit()
        {
            try
            {
                // Reads the old-format license string for dasAppId and extracts the authorization
                // bits from it. Only InvalidLicenseException is translated here; other exceptions
                // pass through unchanged.
                string licString = startKeyInstance.Value.ReadOldLicenseString(dasAppId);
                Logger.Debug($"GetLicenseAuthorizationBit() : oldLicenseString = '{licString}'");

                string feature = startKeyInstance.Value.GetLicenseAuthorizationBits(licString);
                Logger.Debug($"GetLicenseAuthorizationBit() : getLicenseAuthorizationBits = '{feature}'");

                return feature;
            }
            catch (InvalidLicenseException ex)
            {
                throw new DiagnosisStartKeyException("The license is invalid.", ex);
            }
        }

        /// <summary>
        /// Validates startKey with the component, then requires the license's ApplicationId to
        /// equal appId: a license for 200 checked against 201 throws with both ids in the message.
        /// CheckStartKey and SaveStartKey both go through here, so both reject a valid key issued
        /// for another application.
        /// </summary>
        private ILicense ValidateLicense(string startKey, int appId)
        {
            try
            {
                Logger.Debug("Try to validate StartKey...");
                ILicense licenseObj = startKeyInstance.Value.ValidateLicense(startKey);
                if (licenseObj.ApplicationId != appId)
                {
                    throw new DiagnosisStartKeyException(string.Format("The license does not match to the given AppID: '{0}' vs. '{1}'", licenseObj.ApplicationId, appId));
                }
                return licenseObj;
            }
            catch (ArgumentException ex)
            {
                throw new DiagnosisStartKeyException("Argument '" + startKey + "' is not valid!", ex);
            }
            catch (InvalidLicenseException ex)
            {
                throw new DiagnosisStartKeyException("The license is invalid.", ex);
            }
        }
    }
}
