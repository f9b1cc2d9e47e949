/*
 * Signals a failed access to the license repository, catchable either by this public type or as
 * InvalidLicenseException.
 */
using System;

namespace BRIVARIA.exceptions
{

    /// <summary>
    ///  
    /// An exception signals that there is an error in accessing the license repo.
    /// 
    /// </summary>
    public class LicenseAccessException : InvalidLicenseException
    {
        /// <summary>
        /// Leaves InnerException null.
        /// </summary>
        public LicenseAccessException(String msg)
            : base(msg) { }
        public LicenseAccessException(String msg, Exception t)
            : base(msg, t) { }
    }

}
