namespace Evlelix.DiagnosisPlatform.Services.Zbus.Exceptions
{
    using System;
    using System.Runtime.Serialization;

    /// <summary>
    /// This exception is thrown if an error occurs related to delete process of Zbus functionality.
    /// </summary>
    [Serializable]
    [System.Diagnostics.CodeAnalysis.ExcludeFromCodeCoverage]
    internal class ZbusDeleteException : ZbusServiceException
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="ZbusDeleteException" /> class.
        /// </summary>
        /// <param name="message">The message.</param>
        public ZbusDeleteException(string message)
            : base(message)
        {
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="ZbusDeleteException" /> class.
        /// </summary>
        /// <param name="message">The message.</param>
        /// <param name="innerException">The inner exception.</param>
        public ZbusDeleteException(string message, Exception innerException)
            : base(message, innerException)
        {
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="ZbusDeleteException" /> class.
        /// </summary>
        /// <param name="info">The serialization info.</param>
        /// <param name="context">The streaming context.</param>
        protected ZbusDeleteException(SerializationInfo info, StreamingContext context)
            : base(info, context)
        {
        }
    }
}
