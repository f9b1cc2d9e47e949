using System;
using System.Diagnostics.CodeAnalysis;
using System.Runtime.Serialization;
using Evlelix.DiagnosisPlatform.Enumerations;

namespace Evlelix.DiagnosisPlatform.Exceptions
{
    /// <summary>
    ///     Exception class for serializing or deserializing binary data
    /// </summary>
    [Serializable]
    [ExcludeFromCodeCoverage]
    public class DiagnosisSerializationServiceException: DiagnosisCoreException
    {
        /// <summary>
        /// Set only in constructors. The message-only constructor leaves it at the enum's default
        /// (zero); serialization writes it and the serialization constructor reads it back.
        /// </summary>
        private readonly ErrorCode _errorCode;

        /// <summary>
        ///     Constructor with exception message parameter
        /// </summary>
        /// <param name="message">              Exception message.</param>
        public DiagnosisSerializationServiceException(string message)
            : base(message)
        {
        }

        /// <summary>
        ///     Constructor with exception message and error code parameter
        /// </summary>
        /// <param name="message">              Exception message.</param>
        /// <param name="errorCode">            Serialization service error code.</param>
        public DiagnosisSerializationServiceException(string message, ErrorCode errorCode)
            : base(message)
        {
            // Any ErrorCode value is stored as given. Nothing checks that the value is a defined
            // member of the enum.
            _errorCode = errorCode;
        }

        /// <summary>
        ///     Constructor with exception message, inner exception and error code parameters
        /// </summary>
        /// <param name="message">              Exception message.</param>
        /// <param name="errorCode">            Serialization service error code.</param>
        /// <param name="innerException">       Inner exception.</param>
        public DiagnosisSerializationServiceException(string message, ErrorCode errorCode, Exception innerException)
            : base(message, innerException)
        {
            // The inner exception goes to the base class and only the code is kept here, so
            // callers read the cause from InnerException and the code from ErrorCode.
            _errorCode = errorCode;
        }

        /// <summary>
        ///     Constructor for serialize parameters
        /// </summary>
        /// <param name="info">                 Serialize parameters.</param>
        /// <param name="context">              Serialize context.</param>
        protected DiagnosisSerializationServiceException(SerializationInfo info, StreamingContext context)
            : base(info, context)
        {
            _errorCode = (ErrorCode)info.GetValue(nameof(ErrorCode), typeof(ErrorCode));
        }

        /// <summary>
        ///     Writes the error code with the exception's own data.
        /// </summary>
        /// <param name="info">                 Serialize parameters.</param>
        /// <param name="context">              Serialize context.</param>
        public override void GetObjectData(SerializationInfo info, StreamingContext context)
        {
            base.GetObjectData(info, context);
            info.AddValue(nameof(ErrorCode), _errorCode);
        }

        /// <summary>
        ///     Serialization service error code.
        /// </summary>
        public ErrorCode ErrorCode => _errorCode;
    }
}
