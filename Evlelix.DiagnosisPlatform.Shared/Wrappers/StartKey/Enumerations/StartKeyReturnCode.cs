namespace Evlelix.DiagnosisPlatform.Shared.Wrappers.StartKey.Enumerations
{
    /// <summary>
    /// Enumeration of the STARTKEY returncodes
    /// </summary>
    public enum StartKeyReturnCode
    {
        /// <summary>
        /// Everything Ok
        /// </summary>
        Ok = 0,

        /// <summary>
        /// Bytes of message not found in database
        /// </summary>
        InvalidPosition = 0x00000002,

        /// <summary>
        /// Invalid parameter
        /// </summary>
        InvalidParameters = 0x00000003,

        /// <summary>
        /// License in database is incorrect (Bad Checksum)
        /// </summary>
        InvalidLicense = 0x00000004,

        /// <summary>
        ///Invalid IDLookupTable
        /// </summary>
        InvalidId = 0x00000005,

        /// <summary>
        /// Licence expired
        /// </summary>
        Expired = 0x00000006,

        /// <summary>
        /// Bad Checksum in some bytes, but License still valid.
        /// </summary>
        NotActive = 0x00000007,

        /// <summary>
        /// Produktion (Publication) Date set in an invalid way.
        /// </summary>
        InvalidDate = 0x00000008,

        /// <summary>
        /// License not found
        /// </summary>
        NotFound = 0x00000009,

        /// <summary>
        /// No Production Date in License
        /// </summary>
        NoDate = 0x0000000A,

        /// <summary>
        /// Error no valid id found
        /// </summary>
        NoIdKnown = 0x0000000B,

        /// <summary>
        /// Error publication version is unsupported
        /// </summary>
        VersionUnknown = 0x0000000C,

        /// <summary>
        /// Error newer license is already available in system.
        /// </summary>
        NewerLicenseAlreadyAvailable = 0x0000000D,

        /// <summary>
        /// The license is valid (same as <see cref="Ok"/>)
        /// </summary>
        LicenseOkey = Ok,

        /// <summary>
        /// No license data for the application (same as <see cref="NotFound"/>)
        /// </summary>
        LicenseAppDataMissing = NotFound,

        /// <summary>
        /// The license has expired (same as <see cref="Expired"/>)
        /// </summary>
        LicenseOverdue = Expired,

        /// <summary>
        /// The license is incorrect (same as <see cref="InvalidLicense"/>)
        /// </summary>
        LicenseInvalid = InvalidLicense,

        /// <summary>
        /// The license string cannot be read as license parameters (same as <see cref="InvalidParameters"/>)
        /// </summary>
        LicenseCorrupt = InvalidParameters
    }
}
