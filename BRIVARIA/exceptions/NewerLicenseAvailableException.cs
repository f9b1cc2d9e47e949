/*
 * Signals that a license with a later encoded ModtimeMillisecond than the stored one exists;
 * outside this assembly it can be caught only as InvalidLicenseException.
 */
using System;

namespace BRIVARIA.exceptions
{

    /// <summary>
    /// 
    /// An Exception signals that there is a license with ecnoded 
    /// ModtimeMillisecond after the current license stored in the system.
    /// 
    /// </summary>
    internal class NewerLicenseAvailableException : InvalidLicenseException
    {
        public NewerLicenseAvailableException(String msg)
            : base(msg) { }
        public NewerLicenseAvailableException(String msg, Exception t)
            : base(msg, t) { }
    }

}
