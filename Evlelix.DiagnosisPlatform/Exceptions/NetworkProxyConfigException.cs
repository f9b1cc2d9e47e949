/*
 * Exception type deriving from NetworkCoreException with no members of its own, so catch blocks
 * for the base type also catch it.
 */
namespace Evlelix.DiagnosisPlatform.Exceptions
{
    using System;
    using System.Runtime.Serialization;

    [Serializable]
    public class NetworkProxyConfigException : NetworkCoreException
    {
        public NetworkProxyConfigException(string message)
            : base(message)
        {
        }

        /// <summary>
        /// Keeps the causing exception as InnerException so its stack trace survives.
        /// </summary>
        public NetworkProxyConfigException(string message, Exception innerException)
            : base(message, innerException)
        {
        }

        protected NetworkProxyConfigException(SerializationInfo info, StreamingContext context)
            : base(info, context)
        {
        }
    }
}
