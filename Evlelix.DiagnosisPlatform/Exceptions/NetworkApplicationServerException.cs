/*
 * Exception type under NetworkCoreException that adds no state; each constructor only forwards its
 * arguments to the base.
 */
namespace Evlelix.DiagnosisPlatform.Exceptions
{
    using System;
    using System.Runtime.Serialization;

    [Serializable]
    public class NetworkApplicationServerException : NetworkCoreException
    {
        public NetworkApplicationServerException(string message)
            : base(message)
        {
        }

        public NetworkApplicationServerException(string message, Exception innerException)
            : base(message, innerException)
        {
        }

        /// <summary>
        /// Deserialization constructor; together with [Serializable] it lets the formatter rebuild
        /// the exception through the base.
        /// </summary>
        protected NetworkApplicationServerException(SerializationInfo info, StreamingContext context)
            : base(info, context)
        {
        }
    }
}
