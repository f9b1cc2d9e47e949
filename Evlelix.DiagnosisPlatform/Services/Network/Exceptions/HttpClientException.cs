#region

using System;
using System.Diagnostics.CodeAnalysis;
using System.Runtime.Serialization;
using PostSharp.Patterns.Diagnostics;

#endregion

namespace Evlelix.DiagnosisPlatform.Services.Network.Exceptions
{
    /// <summary>
    ///     Exceptions thrown by <see cref="HttpClient" />
    /// </summary>
    [Serializable]
    [ExcludeFromCodeCoverage]
    [DoNotLog]
    internal class HttpClientException : HttpClientServiceException
    {
        /// <summary>
        ///     Initializes a new instance of the <see cref="HttpClientException" /> class.
        /// </summary>
        /// <param name="message">The message.</param>
        public HttpClientException(string message)
            : base(message)
        {
        }

        /// <summary>
        ///     Initializes a new instance of the <see cref="HttpClientException" /> class.
        /// </summary>
        /// <param name="message">The message.</param>
        /// <param name="innerException">The inner exception.</param>
        public HttpClientException(string message, Exception innerException)
            : base(message, innerException)
        {
        }

        /// <summary>
        ///     Initializes a new instance of the <see cref="HttpClientException" /> class.
        /// </summary>
        /// <param name="info">The information.</param>
        /// <param name="context">The context.</param>
        protected HttpClientException(SerializationInfo info, StreamingContext context)
            : base(info, context)
        {
        }
    }
}
