/*
 * Wraps the native BRIVARIA license engine. The constructor first points BRIVARIA at the HPSK
 * library path and then obtains an instance. Each method forwards one call to that instance, logs
 * the result at trace level and returns it. Native exceptions are rethrown as this assembly's
 * exception types, with a fixed message and the native exception as inner exception. Licenses come
 * back as LicenseDto, and RemoveLicense unwraps that type again. Any exception a method does not
 * catch passes through unchanged.
 */
using System;
using BRIVARIA.exceptions;
using Evlelix.DiagnosisPlatform.Shared.Helpers;
using Evlelix.DiagnosisPlatform.Shared.Wrappers.StartKey.Enumerations;
using Evlelix.DiagnosisPlatform.Shared.Wrappers.StartKey.Interfaces;
using Evlelix.DiagnosisPlatform.Shared.Wrappers.StartKey.Objects;

namespace Evlelix.DiagnosisPlatform.Shared.Wrappers.StartKey
{
    /// <summary>
    /// Wrapper class for <see cref="BRIVARIA.Brivaria"/> (HPSK.dll).
    /// </summary>
    internal class StartKeyWrap : IStartKey
    {
        /// <summary>
        /// Obtained from BRIVARIA.Brivaria.GetInstance after the library path has been set. Every
        /// method forwards to it.
        /// </summary>
        readonly BRIVARIA.Brivaria brivariaInstance;

        readonly Common.Logging.ILog logger;

        /// <summary>
        /// Initializes a new instance of the <see cref="StartKeyWrap"/> class.
        /// </summary>
        /// <param name="pathToNativeLibrary">Path to native library.</param>
        /// <param name="logger">An implementation of <see cref="Common.Logging.ILog"/> to use for logging.</param>
        public StartKeyWrap(string pathToNativeLibrary, Common.Logging.ILog logger)
        {
            // Checked first, so a null logger throws before the native library path is set.
            this.logger = logger ?? throw new ArgumentNullException(nameof(logger));

            // The path is passed to the static BRIVARIA class before GetInstance runs, so the
            // instance is requested with the caller's path already in place.
            BRIVARIA.Brivaria.setPathToHpsk(pathToNativeLibrary);
            brivariaInstance = BRIVARIA.Brivaria.GetInstance();
        }

        /// <inheritdoc/>
        public StartKeyReturnCode CheckLicense(string licenseString)
        {
            try
            {
                // C# enum casts do not check range, so a native value with no named
                // StartKeyReturnCode member passes through as its number.
                StartKeyReturnCode result = (StartKeyReturnCode)brivariaInstance.CheckLicense(licenseString);
                logger.Trace($"{nameof(CheckLicense)}({licenseString}) return {result.LazyDump()}.");

                return result;
            }
            catch (LicenseAccessException ex)
            {
                // Only LicenseAccessException is caught here. It is rethrown as the local type,
                // with the native exception kept as inner exception.
                throw new Exceptions.LicenseAccessException("The license is invalid.", ex);
            }
        }

        /// <inheritdoc/>
        public string GetHardwareId()
        {
            // Two native failures stay distinct: an access failure of the library and rejected
            // hardware each map to their own local exception type.
            try
            {
                string result = brivariaInstance.GetHardwareId();
                logger.Trace($"{nameof(GetHardwareId)} return {result.LazyDump()}.");

                return result;
            }
            catch (LicenseAccessException ex)
            {
                throw new Exceptions.LicenseAccessException("License DLL can not be accessed.", ex);
            }
            catch (InvalidHardwareException ex)
            {
                throw new Exceptions.InvalidHardwareException("The hardware is invalid.", ex);
            }
        }

        /// <inheritdoc/>
        public int GetInDiaAppId()
        {
            // Uses the same exception mapping as GetHardwareId but returns an integer id.
            try
            {
                int result = brivariaInstance.GetInDiaAppId();
                logger.Trace($"{nameof(GetInDiaAppId)} return {result.LazyDump()}.");

                return result;
            }
            catch (LicenseAccessException ex)
            {
                throw new Exceptions.LicenseAccessException("License DLL can not be accessed.", ex);
            }
            catch (InvalidHardwareException ex)
            {
                throw new Exceptions.InvalidHardwareException("The hardware is invalid.", ex);
            }
        }

        /// <inheritdoc/>
        public string GetLicenseAuthorizationBits(string licenseString)
        {
            try
            {
                string result = brivariaInstance.GetLicenseAuthorizationBits(licenseString);
                logger.Trace($"{nameof(GetLicenseAuthorizationBits)}({licenseString}) return {result.LazyDump()}.");

                return result;
            }
            catch (Exception ex) when (ex is ArgumentException || ex is InvalidLicenseException)
            {
                // The filter catches ArgumentException, including derived types such as
                // ArgumentNullException, as well as the native InvalidLicenseException. Callers
                // see both as InvalidLicenseException.
                throw new Exceptions.InvalidLicenseException("The license is invalid.", ex);
            }
        }

        /// <inheritdoc/>
        public string GetLicenseStartDate(string licenseString)
        {
            try
            {
                // The start date is returned as the native string, unparsed, unlike
                // LicenseDto.StartDate, which wraps a date value.
                string result = brivariaInstance.GetLicenseStartDate(licenseString);
                logger.Trace($"{nameof(GetLicenseStartDate)}({licenseString}) return {result.LazyDump()}.");

                return result;
            }
            catch (Exception ex) when (ex is ArgumentException || ex is InvalidLicenseException)
            {
                throw new Exceptions.InvalidLicenseException("The license is invalid.", ex);
            }
        }

        /// <inheritdoc/>
        public string GetOldHardwareId(int appId)
        {
            try
            {
                // Takes an application id, unlike GetHardwareId, and maps failures the same way.
                string result = brivariaInstance.GetOldHardwareId(appId);
                logger.Trace($"{nameof(GetOldHardwareId)}({appId}) return {result.LazyDump()}.");

                return result;
            }
            catch (LicenseAccessException ex)
            {
                throw new Exceptions.LicenseAccessException("License DLL can not be accessed.", ex);
            }
            catch (InvalidHardwareException ex)
            {
                throw new Exceptions.InvalidHardwareException("The hardware is invalid.", ex);
            }
        }

        /// <inheritdoc/>
        public int GetWisnetSdAppId()
        {
            try
            {
                // The native method is spelled GetWiSnetSdAppId; only the letter case differs from
                // this method's name.
                int result = brivariaInstance.GetWiSnetSdAppId();
                logger.Trace($"{nameof(GetWisnetSdAppId)} return {result.LazyDump()}.");

                return result;
            }
            catch (LicenseAccessException ex)
            {
                throw new Exceptions.LicenseAccessException("License DLL can not be accessed.", ex);
            }
            catch (InvalidHardwareException ex)
            {
                throw new Exceptions.InvalidHardwareException("The hardware is invalid.", ex);
            }
        }

        /// <inheritdoc/>
        public ILicense ReadLicense(int appId)
        {
            try
            {
                // The native license is wrapped inside the try, so exceptions from LicenseDto's
                // getter calls of the filtered types are mapped as well.
                LicenseDto result = new(brivariaInstance.ReadLicense(appId));
                logger.Trace($"{nameof(ReadLicense)}({appId}) return {result.LazyDump()}.");

                return result;
            }
            catch (Exception ex) when (ex is ArgumentException || ex is InvalidLicenseException)
            {
                throw new Exceptions.InvalidLicenseException("The license is invalid.", ex);
            }
        }

        /// <inheritdoc/>
        public string ReadLicenseString(int appId)
        {
            // Has no try block, so any exception from the native call reaches the caller
            // unchanged.
            string result = brivariaInstance.ReadLicenseString(appId);
            logger.Trace($"{nameof(ReadLicenseString)}({appId}) return {result.LazyDump()}.");

            return result;
        }

        /// <inheritdoc/>
        public ILicense ReadLicenseWithoutCheck(int appId)
        {
            try
            {
                // Uses the same wrapping and mapping as ReadLicense; only the native call differs.
                LicenseDto result = new(brivariaInstance.ReadLicenseWithoutCheck(appId));
                logger.Trace($"{nameof(ReadLicenseWithoutCheck)}({appId}) return {result.LazyDump()}.");

                return result;
            }
            catch (Exception ex) when (ex is ArgumentException || ex is InvalidLicenseException)
            {
                throw new Exceptions.InvalidLicenseException("The license is invalid.", ex);
            }
        }

        /// <inheritdoc/>
        public string ReadOldLicenseString(int appId)
        {
            try
            {
                string result = brivariaInstance.ReadOldLicenseString(appId);
                logger.Trace($"{nameof(ReadOldLicenseString)}({appId}) return {result.LazyDump()}.");

                return result;
            }
            catch (InvalidLicenseException ex)
            {
                // Only the native InvalidLicenseException is mapped here; an ArgumentException
                // passes through unchanged.
                throw new Exceptions.InvalidLicenseException("The license is invalid.", ex);
            }
        }

        /// <inheritdoc/>
        public string RemoveFormat(string licenseString)
        {
            try
            {
                string result = brivariaInstance.RemoveFormat(licenseString);
                logger.Trace($"{nameof(RemoveFormat)}({licenseString}) return {result.LazyDump()}.");

                return result;
            }
            catch (LicenseAccessException ex)
            {
                // Callers that catch by type see LicenseAccessException here, whatever the message
                // says.
                throw new Exceptions.LicenseAccessException("The license is invalid.", ex);
            }
        }

        /// <inheritdoc/>
        public void RemoveLicense(ILicense license)
        {
            try
            {
                // The argument must be a LicenseDto, such as the result of ReadLicense or
                // ValidateLicense. For any other ILicense, or null, the as-cast yields null and a
                // NullReferenceException escapes, because the filter does not catch it.
                brivariaInstance.RemoveLicense((license as LicenseDto).LicenseInstance());
            }
            catch (Exception ex) when (ex is ArgumentException || ex is InvalidLicenseException)
            {
                throw new Exceptions.InvalidLicenseException("The license is invalid.", ex);
            }
        }

        /// <inheritdoc/>
        public void StoreLicense(string license)
        {
            try
            {
                // Nothing is logged for this call. Argument and invalid-license failures become
                // InvalidLicenseException.
                brivariaInstance.StoreLicense(license);
            }
            catch (Exception ex) when (ex is ArgumentException || ex is InvalidLicenseException)
            {
                throw new Exceptions.InvalidLicenseException("The license is invalid.", ex);
            }
        }

        /// <inheritdoc/>
        public ILicense ValidateLicense(string license)
        {
            try
            {
                // The returned LicenseDto is the form that RemoveLicense accepts later. Failures
                // are mapped as in ReadLicense.
                LicenseDto result = new(brivariaInstance.ValidateLicense(license));
                logger.Trace($"{nameof(ValidateLicense)}({license}) return {result.LazyDump()}.");

                return result;
            }
            catch (Exception ex) when (ex is ArgumentException || ex is InvalidLicenseException)
            {
                throw new Exceptions.InvalidLicenseException("The license is invalid.", ex);
            }
        }
    }
}
