/*
 * Reports a missing or inaccessible license repository as a subtype that a catch of
 * InvalidLicenseException also handles.
 */
using System;

namespace BRIVARIA.exceptions
{
    /// <summary>
    /// 
    /// An exception signals that the client repo currently might not exist. Or permissions on the repo might be inaccessible.
    /// 
    /// </summary>
    public class PathNotExistsException : InvalidLicenseException
    {
        public PathNotExistsException(String msg)
            : base(msg) { }
        /// <summary>
        /// Passes t on as InnerException, keeping the underlying cause.
        /// </summary>
        public PathNotExistsException(String msg, Exception t)
            : base(msg, t) { }
    }

}
