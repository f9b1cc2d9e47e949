/*
 * Exception raised by the platform wrapper to report a failed platform query, carrying the
 * underlying platform exception as its inner exception; the protected constructor supports
 * serialization-based reconstruction.
 */
using System;
using System.Diagnostics.CodeAnalysis;
using System.Runtime.Serialization;

namespace Evlelix.DiagnosisPlatform.Wrapper.PlatformApi
{
    [Serializable]
    [ExcludeFromCodeCoverage]
    public class PlatformApiException : Exception
    {
        public PlatformApiException(string message) : base(message)
        {
        }

        public PlatformApiException(string message, Exception innerException) : base(message, innerException)
        {
        }

        protected PlatformApiException(SerializationInfo info, StreamingContext context) : base(info, context)
        {
        }
    }
}
