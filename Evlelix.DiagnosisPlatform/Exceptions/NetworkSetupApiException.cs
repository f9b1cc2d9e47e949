/*
 * Exception type beneath NetworkCoreException whose three constructors only pass their arguments
 * to the base, adding no fields.
 */
namespace Evlelix.DiagnosisPlatform.Exceptions
{
    using System;
    using System.Runtime.Serialization;

    [Serializable]
    public class NetworkSetupApiException : NetworkCoreException
    {
        public NetworkSetupApiException(string message)
            : base(message)
        {
        }

        public NetworkSetupApiException(string message, Exception innerException)
            : base(message, innerException)
        {
        }

        /// <summary>
        /// Called during deserialization; any state is read back by the base constructor.
        /// </summary>
        protected NetworkSetupApiException(SerializationInfo info, StreamingContext context)
            : base(info, context)
        {
        }
    }
}
