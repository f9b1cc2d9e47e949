/*
 * Signals a license file that fails validation; unlike the decoding error this type is public, so
 * outside callers can catch it by name.
 */
using System;

namespace BRIVARIA.exceptions
{

    /// <summary>
    /// 
    /// An exception when attempting to validate the license file.
    /// It signals that the license file might be corrupted or tampered with.
    /// 
    /// </summary>
    public class LicenseFormatException : InvalidLicenseException
    {
        public LicenseFormatException(String msg)
            : base(msg) { }
        public LicenseFormatException(String msg, Exception t)
            : base(msg, t) { }
    }

}
