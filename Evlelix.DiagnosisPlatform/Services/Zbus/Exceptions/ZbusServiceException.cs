namespace Evlelix.DiagnosisPlatform.Services.Zbus.Exceptions
{
    using System;
    using System.Runtime.Serialization;

    /// <summary>
    /// This exception is thrown if an error occurs related to Zbus functionality.
    /// </summary>
    [Serializable]
    [System.Diagnostics.CodeAnalysis.ExcludeFromCodeCoverage]
    public abstract class ZbusServiceException : Exception
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="ZbusServiceException" /> class.
        /// </summary>
        /// <param name="message">The message.</param>
        protected ZbusServiceException(string message)
            : base(message)
        {
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="ZbusServiceException" /> class.
        /// </summary>
        /// <param name="message">The message.</param>
        /// <param name="innerException">The inner exception.</param>
        protected ZbusServiceException(string message, Exception innerException)
            : base(message, innerException)
        {
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="ZbusServiceException" /> class.
        /// </summary>
        /// <param name="info">The serialization info.</param>
        /// <param name="context">The streaming context.</param>
        protected ZbusServiceException(SerializationInfo info, StreamingContext context)
            : base(info, context)
        {
        }
    }
}
