using System;
using System.Runtime.Serialization;

namespace Evlelix.DiagnosisPlatform.Exceptions
{
    /// <summary>
    ///     Thrown when a registry value cannot be read.
    /// </summary>
    [Serializable()]
    public class PlatformRegistryException : PlatformCoreException
    {
        /// <summary>
        /// Initializes a new instance of the PlatformRegistryException class.
        /// </summary>
        /// <param name="message">The description of the message.</param>
        public PlatformRegistryException(string message) : base(message)
        {
        }

        /// <summary>
        /// Initializes a new instance of the PlatformRegistryException class.
        /// </summary>
        /// <param name="message">The description of the message.</param>
        /// <param name="innerException">A reference to the actual exception.</param>
        public PlatformRegistryException(string message, Exception innerException) : base(message, innerException)
        {
        }

        /// <summary>
        /// Initializes a new instance of the PlatformRegistryException class with serialized data.
        /// </summary>
        /// <param name="info">A serialization descriptor.</param>
        /// <param name="context">A streaming context.</param>
        protected PlatformRegistryException(SerializationInfo info, StreamingContext context) : base(info, context)
        {
        }
    }
}
