using System;

namespace BRIVARIA.exceptions
{

    /// <summary>
    /// 
    /// An Exception signals that there is an error in the hardware ID
    /// which the license protects files to it, encoded in the meta data in the license.
    /// 
    /// </summary>
    public class InvalidHardwareException : InvalidLicenseException
    {
        /// <summary>
        /// 
        /// Construct the exception with a msg explains why this exception is occurring.
        /// 
        /// </summary>
        public InvalidHardwareException(String msg)
            : base(msg) { }
        /// <summary>
        /// 
        /// Construct the exception with a msg explains why this exception is occurring.
        /// and t stores the stack trace if needed.
        /// 
        /// </summary>
        public InvalidHardwareException(String msg, Exception t)
            : base(msg, t) { }
    }

}
