namespace Evlelix.DiagnosisPlatform.Services.Zbus.Exceptions
{
    using System;
    using System.Runtime.Serialization;

    /// <summary>
    /// This exception is thrown if an error occurs related to required Zbus connectivity state.
    /// </summary>
    [Serializable]
    [System.Diagnostics.CodeAnalysis.ExcludeFromCodeCoverage]
    internal class ZbusConnectivityException : ZbusServiceException
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="ZbusConnectivityException" /> class.
        /// </summary>
        /// <param name="message">The message.</param>
        public ZbusConnectivityException(string message)
            : base(message)
        {
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="ZbusConnectivityException" /> class.
        /// </summary>
        /// <param name="message">The message.</param>
        /// <param name="innerException">The inner exception.</param>
        public ZbusConnectivityException(string message, Exception innerException)
            : base(message, innerException)
        {
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="ZbusConnectivityException" /> class.
        /// </summary>
        /// <param name="info">The serialization info.</param>
        /// <param name="context">The streaming context.</param>
        protected ZbusConnectivityException(SerializationInfo info, StreamingContext context)
            : base(info, context)
        {
        }
    }
}
