using System;
using System.Runtime.Serialization;

namespace Evlelix.DiagnosisPlatform.Exceptions
{
    /// <summary>
    ///     Thrown when a WMI query fails.
    /// </summary>
    [Serializable()]
    public class PlatformWmiException : PlatformCoreException
    {
        /// <summary>
        /// Initializes a new instance of the PlatformWmiException class.
        /// </summary>
        /// <param name="message">The description of the message.</param>
        public PlatformWmiException(string message) : base(message)
        {
        }

        /// <summary>
        /// Initializes a new instance of the PlatformWmiException class.
        /// </summary>
        /// <param name="message">The description of the message.</param>
        /// <param name="innerException">A reference to the actual exception.</param>
        public PlatformWmiException(string message, Exception innerException) : base(message, innerException)
        {
        }

        /// <summary>
        /// Initializes a new instance of the PlatformWmiException class with serialized data.
        /// </summary>
        /// <param name="info">A serialization descriptor.</param>
        /// <param name="context">A streaming context.</param>
        protected PlatformWmiException(SerializationInfo info, StreamingContext context) : base(info, context)
        {
        }
    }
}
