namespace Evlelix.DiagnosisPlatform.Shared.Wrappers.StartKey
{
    #region using

    using Evlelix.DiagnosisPlatform.Shared.Wrappers.StartKey.Enumerations;
    using Evlelix.DiagnosisPlatform.Shared.Wrappers.StartKey.Interfaces;

    #endregion

    /// <summary>
    /// Interface for the startkey native wrapper.
    /// </summary>
    public interface IStartKey
    {
        #region Methods

        /// <summary>
        /// Checks a license. 
        /// </summary>
        /// <param name="licenseString">The license string</param>
        /// <returns>The returncode</returns>
        StartKeyReturnCode CheckLicense(string licenseString);

        /// <summary>
        /// Get the hardware id
        /// </summary>
        /// <returns>The hardware id</returns>
        string GetHardwareId();

        /// <summary>
        /// Gets the id of the application in startkey.
        /// </summary>
        /// <returns>The id.</returns>
        int GetInDiaAppId();

        /// <summary>
        /// Returns the license authorization bits
        /// </summary>
        /// <param name="licenseString">The license string</param>
        /// <returns>The license authorization bits as a string</returns>
        string GetLicenseAuthorizationBits(string licenseString);

        /// <summary>
        /// Reads the license start date
        /// </summary>
        /// <param name="licenseString">The license string</param>
        /// <returns>The license start date as string</returns>
        string GetLicenseStartDate(string licenseString);

        /// <summary>
        /// Get the hardware id
        /// </summary>
        /// <returns>The hardware id</returns>
        string GetOldHardwareId(int appId);

        /// <summary>
        /// Gets the id of the application in csam.
        /// </summary>
        /// <returns>The id.</returns>
        int GetWisnetSdAppId();

        /// <summary>
        /// Reads the given license by application id
        /// </summary>
        /// <param name="appId">The app id</param>
        /// <returns>The license object</returns>
        ILicense ReadLicense(int appId);

        /// <summary>
        /// Reads the license string
        /// </summary>
        /// <param name="appId">The appId</param>
        /// <returns>The license for this app id</returns>
        string ReadLicenseString(int appId);

        /// <summary>
        /// Reads the given license by application id, optional license data check
        /// </summary>
        /// <param name="appId">The app id</param>
        /// <returns>The license object</returns>
        ILicense ReadLicenseWithoutCheck(int appId);

        /// <summary>
        /// Reads the license string
        /// </summary>
        /// <param name="appId">The appId</param>
        /// <returns>The license for this app id</returns>
        string ReadOldLicenseString(int appId);

        /// <summary>
        /// Remove the last applied license
        /// </summary>
        /// <param name="license">License object which should be removed</param>
        void RemoveLicense(ILicense license);

        /// <summary>
        /// Store the license in the mvci License database
        /// </summary>
        /// <param name="license">The license string</param>
        void StoreLicense(string license);

        /// <summary>
        /// Validate the license
        /// </summary>
        /// <param name="license">The license</param>
        /// <returns>The license info</returns>
        ILicense ValidateLicense(string license);

        #endregion

        /// <summary>
        /// Strips the formatting from a license string before it is handed on. This member sits
        /// outside the Methods region, unlike the other members. The interface only fixes the
        /// signature. Which characters count as formatting is left to the implementation, so
        /// callers should not assume a particular output shape. Check the implementation before
        /// changing what it removes, because results from the other members that take a license
        /// string may depend on it. Behaviour on a null or empty string is likewise not defined
        /// here.
        /// </summary>
        string RemoveFormat(string licenseString);
    }
}
