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
    public abstract class HttpClientServiceException : Exception
    {
        /// <summary>
        ///     Initializes a new instance of the <see cref="HttpClientServiceException" /> class.
        /// </summary>
        /// <param name="message">The message.</param>
        protected HttpClientServiceException(string message)
            : base(message)
        {
        }

        /// <summary>
        ///     Initializes a new instance of the <see cref="HttpClientServiceException" /> class.
        /// </summary>
        /// <param name="message">The message.</param>
        /// <param name="innerException">The inner exception.</param>
        protected HttpClientServiceException(string message, Exception innerException)
            : base(message, innerException)
        {
        }

        /// <summary>
        ///     Initializes a new instance of the <see cref="HttpClientServiceException" /> class.
        /// </summary>
        /// <param name="info">The information.</param>
        /// <param name="context">The context.</param>
        protected HttpClientServiceException(SerializationInfo info, StreamingContext context)
            : base(info, context)
        {
        }
    }
}
