/*
 * Signals a license file that could not be decoded; being internal, code outside this assembly can
 * only catch it as InvalidLicenseException.
 */
using System;

namespace BRIVARIA.exceptions
{

    /// <summary>
    /// 
    /// An exception when attempting to decode the license file.
    /// It signals that the license file might be corrupted or tampered with.
    /// 
    /// </summary>
    internal class LicenseDecodingException : InvalidLicenseException
    {
        public LicenseDecodingException(String msg)
            : base(msg) { }
        /// <summary>
        /// t is kept as InnerException.
        /// </summary>
        public LicenseDecodingException(String msg, Exception t)
            : base(msg, t) { }
    }

}
