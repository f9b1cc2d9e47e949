namespace Evlelix.DiagnosisPlatform.Exceptions
{
    using System;
    using System.Diagnostics.CodeAnalysis;
    using System.Runtime.Serialization;

    /// <summary>
    /// DiagnosisPlatform exception.
    /// </summary>
    [Serializable]
    [ExcludeFromCodeCoverage]
    public class DiagnosisPlatformException : DiagnosisCoreException
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="DiagnosisPlatformException"/> class.
        /// </summary>
        /// <param name="message">
        /// The message.
        /// </param>
        public DiagnosisPlatformException(string message)
            : base(message)
        {
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="DiagnosisPlatformException"/> class.
        /// </summary>
        /// <param name="message">
        /// The message string
        /// </param>
        /// <param name="innerException">
        /// The inner exception
        /// </param>
        public DiagnosisPlatformException(string message, Exception innerException)
            : base(message, innerException)
        {
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="DiagnosisPlatformException"/> class.
        /// </summary>
        /// <param name="info">The serialization information.</param>
        /// <param name="context">The streaming context.</param>
        protected DiagnosisPlatformException(SerializationInfo info, StreamingContext context)
            : base(info, context)
        {
        }
    }
}
