using System;
using System.Runtime.Serialization;

namespace Evlelix.DiagnosisPlatform.Exceptions
{
    /// <summary>
    ///     Thrown when an <see cref="Platform"/> specific exception occurs; the base of the platform exceptions.
    /// </summary>
    [Serializable()]
    public class PlatformCoreException : Exception
    {
        /// <summary>
        /// Initializes a new instance of the PlatformCoreException class.
        /// </summary>
        /// <param name="message">The description of the message.</param>
        public PlatformCoreException(string message) : base(message)
        {
        }

        /// <summary>
        /// Initializes a new instance of the PlatformCoreException class.
        /// </summary>
        /// <param name="message">The description of the message.</param>
        /// <param name="innerException">A reference to the actual exception.</param>
        public PlatformCoreException(string message, Exception innerException) : base(message, innerException)
        {
        }

        /// <summary>
        /// Initializes a new instance of the PlatformCoreException class with serialized data.
        /// </summary>
        /// <param name="info">A serialization descriptor.</param>
        /// <param name="context">A streaming context.</param>
        protected PlatformCoreException(SerializationInfo info, StreamingContext context) : base(info, context)
        {
        }
    }
}
