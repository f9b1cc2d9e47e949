/*
 * Subclass of NetworkCoreException that can be caught as its own type; it stores nothing beyond
 * what the base class keeps.
 */
namespace Evlelix.DiagnosisPlatform.Exceptions
{
    using System;
    using System.Runtime.Serialization;

    [Serializable]
    public class NetworkWlanApiException : NetworkCoreException
    {
        public NetworkWlanApiException(string message)
            : base(message)
        {
        }

        /// <summary>
        /// Wraps a lower-level failure while keeping it reachable as InnerException.
        /// </summary>
        public NetworkWlanApiException(string message, Exception innerException)
            : base(message, innerException)
        {
        }

        protected NetworkWlanApiException(SerializationInfo info, StreamingContext context)
            : base(info, context)
        {
        }
    }
}
