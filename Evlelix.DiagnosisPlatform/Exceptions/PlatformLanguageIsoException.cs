using System;
using System.Runtime.Serialization;

namespace Evlelix.DiagnosisPlatform.Exceptions
{
    /// <summary>
    ///     Thrown when the language ISO code cannot be determined.
    /// </summary>
    [Serializable()]
    public class PlatformLanguageIsoException : PlatformCoreException
    {
        /// <summary>
        /// Initializes a new instance of the PlatformLanguageIsoException class.
        /// </summary>
        /// <param name="message">The description of the message.</param>
        public PlatformLanguageIsoException(string message) : base(message)
        {
        }

        /// <summary>
        /// Initializes a new instance of the PlatformLanguageIsoException class.
        /// </summary>
        /// <param name="message">The description of the message.</param>
        /// <param name="innerException">A reference to the actual exception.</param>
        public PlatformLanguageIsoException(string message, Exception innerException) : base(message, innerException)
        {
        }

        /// <summary>
        /// Initializes a new instance of the PlatformLanguageIsoException class with serialized data.
        /// </summary>
        /// <param name="info">A serialization descriptor.</param>
        /// <param name="context">A streaming context.</param>
        protected PlatformLanguageIsoException(SerializationInfo info, StreamingContext context) : base(info, context)
        {
        }
    }
}
