namespace Evlelix.DiagnosisPlatform.Exceptions
{
    using System;
    using System.Diagnostics.CodeAnalysis;
    using System.Runtime.Serialization;

    /// <summary>
    /// Diagnosis start key exception.
    /// </summary>
    [Serializable]
    [ExcludeFromCodeCoverage]
    public class DiagnosisStartKeyException : DiagnosisCoreException
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="DiagnosisStartKeyException"/> class.
        /// </summary>
        /// <param name="message">
        /// The message.
        /// </param>
        public DiagnosisStartKeyException(string message)
            : base(message)
        {
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="DiagnosisStartKeyException"/> class.
        /// </summary>
        /// <param name="message">
        /// The message string
        /// </param>
        /// <param name="innerException">
        /// The inner exception
        /// </param>
        public DiagnosisStartKeyException(string message, Exception innerException)
            : base(message, innerException)
        {
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="DiagnosisStartKeyException"/> class.
        /// </summary>
        /// <param name="info">The serialization information.</param>
        /// <param name="context">The streaming context.</param>
        protected DiagnosisStartKeyException(SerializationInfo info, StreamingContext context)
            : base(info, context)
        {
        }
    }
}
