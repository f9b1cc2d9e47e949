/*
 * Signals an empty license repository; internal, so code outside this assembly can catch it only
 * through InvalidLicenseException.
 */
using System;

namespace BRIVARIA.exceptions
{

    /// <summary>
    /// 
    /// An Exception signals that there is no license file stored in the license repo.
    /// 
    /// </summary>
    internal class NoLicenseAvailableException : InvalidLicenseException
    {
        public NoLicenseAvailableException(String msg)
            : base(msg) { }
        /// <summary>
        /// t is kept as InnerException.
        /// </summary>
        public NoLicenseAvailableException(String msg, Exception t)
            : base(msg, t) { }
    }

}
