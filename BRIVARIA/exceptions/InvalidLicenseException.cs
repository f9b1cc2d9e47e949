using System;

namespace BRIVARIA.exceptions
{

    /// <summary>
    /// 
    /// An Exception signals that there is an error with the license protects file.
    /// 
    /// </summary>
    public abstract class InvalidLicenseException : Exception
    {
        /// <summary>
        /// 
        /// Construe the exception with a msg explains why this exception is occurring.
        /// 
        /// </summary>
        /// <param name="msg">
        /// A msg that explains the cause of this exception.
        /// </param>
        public InvalidLicenseException(String msg)
            : base(msg) { }
        /// <summary>
        /// 
        /// Construe the exception with a msg explains why this exception is occurring.
        /// and t stores the stack trace if needed.
        /// 
        /// </summary>
        /// <param name="msg">
        /// A msg that explains the cause of this exception.
        /// </param>
        /// <param name="t">
        /// A stack trace for something caused this exception.
        /// </param>
        public InvalidLicenseException(String msg, Exception t)
            : base(msg, t) { }
    }

}
