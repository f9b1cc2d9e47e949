#region

using System;
using System.Diagnostics.CodeAnalysis;
using System.Runtime.Serialization;
using PostSharp.Patterns.Diagnostics;

#endregion

namespace Evlelix.DiagnosisPlatform.Services.Network.Exceptions
{
    /// <summary>
    ///     Exceptions thrown by <see cref="NetworkApiWrapper" />
    /// </summary>
    [Serializable]
    [ExcludeFromCodeCoverage]
    [DoNotLog]
    internal class NetworkApiException : NetworkApiWrapperException
    {
        /// <summary>
        ///     Initializes a new instance of the <see cref="NetworkApiException" /> class.
        /// </summary>
        /// <param name="message">The message.</param>
        public NetworkApiException(string message)
            : base(message)
        {
        }

        /// <summary>
        ///     Initializes a new instance of the <see cref="NetworkApiException" /> class.
        /// </summary>
        /// <param name="message">The message.</param>
        /// <param name="innerException">The inner exception.</param>
        public NetworkApiException(string message, Exception innerException)
            : base(message, innerException)
        {
        }

        /// <summary>
        ///     Initializes a new instance of the <see cref="NetworkApiException" /> class.
        /// </summary>
        /// <param name="info">The information.</param>
        /// <param name="context">The context.</param>
        protected NetworkApiException(SerializationInfo info, StreamingContext context)
            : base(info, context)
        {
        }
    }
}
