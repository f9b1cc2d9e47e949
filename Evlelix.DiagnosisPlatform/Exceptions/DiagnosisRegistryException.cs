using System;
using System.Diagnostics.CodeAnalysis;
using System.Runtime.Serialization;

namespace Evlelix.DiagnosisPlatform.Exceptions
{
    /// <summary>
    ///     Exception class for registry read/write/delete exceptions
    /// </summary>
    [Serializable]
    [ExcludeFromCodeCoverage]
    public class DiagnosisRegistryException: DiagnosisCoreException
    {
        /// <summary>
        ///     Constructor with exception message parameter
        /// </summary>
        /// <param name="message">              Exception message.</param>
        public DiagnosisRegistryException(string message) : base(message)
        {
        }

        /// <summary>
        ///     Constructor with exception message and inner exception parameters
        /// </summary>
        /// <param name="message">              Exception message.</param>
        /// <param name="innerException">       Inner exception.</param>
        public DiagnosisRegistryException(string message, Exception innerException) : base(message, innerException)
        {
        }

        /// <summary>
        ///     Constructor for serialize parameters
        /// </summary>
        /// <param name="info">                 Serialize parameters.</param>
        /// <param name="context">              Serialize context.</param>
        protected DiagnosisRegistryException(SerializationInfo info, StreamingContext context)
            : base(info, context)
        {
        }
    }
}
