/*
 * Distinct exception type below NetworkCoreException, carrying only a message and an optional
 * inner exception.
 */
namespace Evlelix.DiagnosisPlatform.Exceptions
{
    using System;
    using System.Runtime.Serialization;

    /// <summary>
    /// Needed, along with the protected constructor, for runtime serialization of the exception.
    /// </summary>
    [Serializable]
    public class NetworkRegistryException : NetworkCoreException
    {
        public NetworkRegistryException(string message)
            : base(message)
        {
        }

        public NetworkRegistryException(string message, Exception innerException)
            : base(message, innerException)
        {
        }

        protected NetworkRegistryException(SerializationInfo info, StreamingContext context)
            : base(info, context)
        {
        }
    }
}
