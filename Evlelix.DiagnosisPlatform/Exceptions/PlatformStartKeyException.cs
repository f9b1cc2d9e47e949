using System;
using System.Runtime.Serialization;

namespace Evlelix.DiagnosisPlatform.Exceptions
{
    /// <summary>
    ///     Thrown when the start key (licence manager) fails.
    /// </summary>
    [Serializable()]
    public class PlatformStartKeyException : PlatformCoreException
    {
        /// <summary>
        /// Initializes a new instance of the PlatformStartKeyException class.
        /// </summary>
        /// <param name="message">The description of the message.</param>
        public PlatformStartKeyException(string message) : base(message)
        {
        }

        /// <summary>
        /// Initializes a new instance of the PlatformStartKeyException class.
        /// </summary>
        /// <param name="message">The description of the message.</param>
        /// <param name="innerException">A reference to the actual exception.</param>
        public PlatformStartKeyException(string message, Exception innerException) : base(message, innerException)
        {
        }

        /// <summary>
        /// Initializes a new instance of the PlatformStartKeyException class with serialized data.
        /// </summary>
        /// <param name="info">A serialization descriptor.</param>
        /// <param name="context">A streaming context.</param>
        protected PlatformStartKeyException(SerializationInfo info, StreamingContext context) : base(info, context)
        {
        }
    }
}
