using System;
using System.Linq;
using System.Runtime.Serialization;
using System.Diagnostics.CodeAnalysis;

namespace Evlelix.DiagnosisPlatform.Exceptions
{
    /// <summary>
    /// Exception class for diagnosis configuration (static settings read from XML file)
    /// </summary>
    [Serializable]
    [ExcludeFromCodeCoverage]
    public class DiagnosisConfigurationException : DiagnosisCoreException
    {
        /// <summary>
        ///     Constructor with exception message parameter
        /// </summary>
        /// <param name="message">              Exception message.</param>
        public DiagnosisConfigurationException(string message)
            : base(message)
        {
        }

        /// <summary>
        ///     Constructor with exception message and inner exception parameters
        /// </summary>
        /// <param name="message">              Exception message.</param>
        /// <param name="innerException">       Inner exception.</param>
        public DiagnosisConfigurationException(string message, Exception innerException)
            : base(message, innerException)
        {
        }

        /// <summary>
        ///     Constructor for serialize parameters
        /// </summary>
        /// <param name="info">                 Serialize parameters.</param>
        /// <param name="context">              Serialize context.</param>
        protected DiagnosisConfigurationException(SerializationInfo info, StreamingContext context)
            : base(info, context)
        {
        }
    }
}
