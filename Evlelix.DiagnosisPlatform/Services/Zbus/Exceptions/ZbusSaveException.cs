namespace Evlelix.DiagnosisPlatform.Services.Zbus.Exceptions
{
    using System;
    using System.Runtime.Serialization;

    /// <summary>
    /// This exception is thrown if an error occurs related to save process of Zbus functionality.
    /// </summary>
    [Serializable]
    [System.Diagnostics.CodeAnalysis.ExcludeFromCodeCoverage]
    internal class ZbusSaveException : ZbusServiceException
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="ZbusSaveException" /> class.
        /// </summary>
        /// <param name="message">The message.</param>
        public ZbusSaveException(string message)
            : base(message)
        {
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="ZbusSaveException" /> class.
        /// </summary>
        /// <param name="message">The message.</param>
        /// <param name="innerException">The inner exception.</param>
        public ZbusSaveException(string message, Exception innerException)
            : base(message, innerException)
        {
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="ZbusSaveException" /> class.
        /// </summary>
        /// <param name="info">The serialization info.</param>
        /// <param name="context">The streaming context.</param>
        protected ZbusSaveException(SerializationInfo info, StreamingContext context)
            : base(info, context)
        {
        }
    }
}
