namespace Evlelix.DiagnosisPlatform.Services.Zbus.Exceptions
{
    using System;

    /// <summary>
    /// This exception is thrown if an error occurs related to validation process of Zbus functionality.
    /// </summary>
    [Serializable]
    [System.Diagnostics.CodeAnalysis.ExcludeFromCodeCoverage]
    internal class ZbusValidationException : ZbusServiceException
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="ZbusValidationException" /> class.
        /// </summary>
        /// <param name="message">The message.</param>
        public ZbusValidationException(string message)
            : base(message)
        {
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="ZbusValidationException" /> class.
        /// </summary>
        /// <param name="message">The message.</param>
        /// <param name="innerException">The inner exception.</param>
        public ZbusValidationException(string message, Exception innerException)
            : base(message, innerException)
        {
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="ZbusValidationException" /> class.
        /// </summary>
        /// <param name="info">The serialization info.</param>
        /// <param name="context">The streaming context.</param>
        protected ZbusValidationException(System.Runtime.Serialization.SerializationInfo info, System.Runtime.Serialization.StreamingContext context)
            : base(info, context)
        {
        }
    }
}
