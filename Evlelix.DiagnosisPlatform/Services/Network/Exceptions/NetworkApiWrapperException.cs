#region

using System;
using System.Diagnostics.CodeAnalysis;
using System.Runtime.Serialization;

#endregion

namespace Evlelix.DiagnosisPlatform.Services.Network.Exceptions
{
    /// <summary>
    ///     This exception appears when there happens a problem with the webservice.
    /// </summary>
    [Serializable]
    [ExcludeFromCodeCoverage]
    public abstract class NetworkApiWrapperException : Exception
    {
        /// <summary>
        ///     Initializes a new instance of the <see cref="NetworkApiWrapperException" /> class.
        /// </summary>
        /// <param name="message">The message.</param>
        protected NetworkApiWrapperException(string message)
            : base(message)
        {
        }

        /// <summary>
        ///     Initializes a new instance of the <see cref="NetworkApiWrapperException" /> class.
        /// </summary>
        /// <param name="message">The message.</param>
        /// <param name="innerException">The inner exception.</param>
        protected NetworkApiWrapperException(string message, Exception innerException)
            : base(message, innerException)
        {
        }

        /// <summary>
        ///     Initializes a new instance of the <see cref="NetworkApiWrapperException" /> class.
        /// </summary>
        /// <param name="info">The information.</param>
        /// <param name="context">The context.</param>
        protected NetworkApiWrapperException(SerializationInfo info, StreamingContext context)
            : base(info, context)
        {
        }
    }
}
