using Evlelix.DiagnosisPlatform.Aspects;
using System;
using System.Net.NetworkInformation;

namespace Evlelix.DiagnosisPlatform.Exceptions
{
    /// <summary>
    ///     Thrown when an <see cref="Platform"/> specific exception occurs.
    /// </summary>
    [Serializable()]
    public class PlatformSystemInfoException : PlatformCoreException
    {
        /// <summary>
        /// Initializes a new instance of the PlatformSystemInfoException class.
        /// </summary>
        /// <param name="message">The description of the message.</param>
        [PlatformApiTracingAspect]
        public PlatformSystemInfoException(string message) : base(message)
        {
        }

        /// <summary>
        /// Initializes a new instance of the PlatformSystemInfoException class.
        /// </summary>
        /// <param name="message">The description of the message.</param>
        /// <param name="innerException">A reference to the actual exception.</param>
        [PlatformApiTracingAspect]
        public PlatformSystemInfoException(string message, Exception innerException) : base(message, innerException)
        {
        }

        /// <summary>
        /// Initializes a new instance of the PlatformSystemInfoException class with serialized data.
        /// </summary>
        /// <param name="info">A serialization descriptor.</param>
        /// <param name="context">A streaming context.</param>
        [PlatformApiTracingAspect]
        protected PlatformSystemInfoException(
            System.Runtime.Serialization.SerializationInfo info,
            System.Runtime.Serialization.StreamingContext context)
            : base(info, context)
        {
        }
    }
}
