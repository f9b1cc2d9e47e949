/*
 * Declares the start-key exception for invalid hardware; every constructor passes its arguments
 * straight to StartKeyException, so a catch of that base type also catches this one.
 */
using System;
using System.Diagnostics.CodeAnalysis;
using System.Runtime.Serialization;

namespace Evlelix.DiagnosisPlatform.Shared.Wrappers.StartKey.Exceptions
{
    [ExcludeFromCodeCoverage]
    [Serializable]
    public class InvalidHardwareException : StartKeyException
    {
        public InvalidHardwareException()
        {
        }

        public InvalidHardwareException(string message)
            : base(message)
        {
        }

        public InvalidHardwareException(string message, Exception innerException)
            : base(message, innerException)
        {
        }

        /// <summary>
        /// Needed by the Serializable attribute so a serialized instance can be rebuilt with its
        /// base-class state.
        /// </summary>
        protected InvalidHardwareException(SerializationInfo info, StreamingContext context)
            : base(info, context)
        {
        }
    }
}
