/*
 * Declares the start-key exception for licence access faults; each constructor forwards its
 * arguments unchanged to StartKeyException, so catching that base type covers it too.
 */
using System;
using System.Diagnostics.CodeAnalysis;
using System.Runtime.Serialization;

namespace Evlelix.DiagnosisPlatform.Shared.Wrappers.StartKey.Exceptions
{
    [ExcludeFromCodeCoverage]
    [Serializable]
    public class LicenseAccessException : StartKeyException
    {
        public LicenseAccessException()
        {
        }

        public LicenseAccessException(string message)
            : base(message)
        {
        }

        public LicenseAccessException(string message, Exception innerException)
            : base(message, innerException)
        {
        }

        /// <summary>
        /// Needed by the Serializable attribute so a serialized instance can be rebuilt with its
        /// base-class state.
        /// </summary>
        protected LicenseAccessException(SerializationInfo info, StreamingContext context)
            : base(info, context)
        {
        }
    }
}
