#region using statements

using System;
using System.Runtime.Serialization;

#endregion

namespace Evlelix.DiagnosisPlatform.Exceptions
{
    /// <summary>
    /// The parent exception class for all Extended Exceptions
    /// </summary>
    [Serializable]
    public class NetworkCoreException : System.Exception
    {
        #region Constructors

        /// <summary>
        /// Initializes a new instance of the <see cref="NetworkCoreException"/> class.
        /// </summary>
        /// <param name="message">The message.</param>
        public NetworkCoreException(string message)
            : base(message)
        {
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="NetworkCoreException"/> class.
        /// </summary>
        /// <param name="message">The message.</param>
        /// <param name="innerException">The inner exception.</param>
        public NetworkCoreException(string message, Exception innerException)
            : base(message, innerException)
        {
        }

#pragma warning disable 1591
        /// <summary>
        /// Initializes a new instance of the <see cref="NetworkCoreException"/> class.
        /// </summary>
        /// <param name="info"></param>
        /// <param name="context"></param>
        protected NetworkCoreException(SerializationInfo info, StreamingContext context)
            : base(info, context)
        {
        }
#pragma warning restore 1591
        #endregion
    }

    #region NetworkConnectivityException

    /// <summary>
    /// Network connectivity class
    /// </summary>
    [Serializable]
    public class NetworkConnectivityException : NetworkCoreException
    {
        #region Constructors

        /// <summary>
        /// Initializes a new instance of the <see cref="NetworkConnectivityException"/> class.
        /// </summary>
        /// <param name="message">string</param>
        public NetworkConnectivityException(string message) : base(message)
        {

        }

        /// <summary>
        /// Initializes a new instance of the <see cref="NetworkConnectivityException"/> class.
        /// </summary>
        /// <param name="message">string</param>
        /// <param name="innerException">exception</param>
        public NetworkConnectivityException(string message, Exception innerException) : base(message, innerException)
        {
        }

#pragma warning disable 1591
        /// <summary>
        /// Initializes a new instance of the <see cref="NetworkConnectivityException"/> class.
        /// </summary>
        /// <param name="info">SerializationInfo</param>
        /// <param name="context">info</param>
        protected NetworkConnectivityException(SerializationInfo info, StreamingContext context)
            : base(info, context)
        {
        }
#pragma warning restore 1591

        #endregion
    }

    #endregion

    #region NetworkNotSupportedException

    /// <summary>
    /// Network not supported class
    /// </summary>
    [Serializable]
    public class NetworkNotSupportedException : NetworkCoreException
    {
        #region Constructors

        /// <summary>
        /// Initializes a new instance of the <see cref="NetworkNotSupportedException"/> class.
        /// </summary>
        /// <param name="message">message</param>
        public NetworkNotSupportedException(string message) : base(message)
        {
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="NetworkNotSupportedException"/> class.
        /// </summary>
        /// <param name="message">string message</param>
        /// <param name="innerException">Exception</param>
        public NetworkNotSupportedException(string message, Exception innerException) : base(message, innerException)
        {
        }

#pragma warning disable 1591
        /// <summary>
        /// Initializes a new instance of the <see cref="NetworkNotSupportedException"/> class.
        /// </summary>
        /// <param name="info">SerializationInfo</param>
        /// <param name="context">streamingCotext info</param>
        protected NetworkNotSupportedException(SerializationInfo info, StreamingContext context)
            : base(info, context)
        {
        }
#pragma warning restore 1591
        #endregion
    }

    #endregion

    #region NetworkSettingsException

    /// <summary>
    /// Network settings class
    /// </summary>
    [Serializable]
    public class NetworkSettingsException : NetworkCoreException
    {
        #region Constructors

        /// <summary>
        /// Initializes a new instance of the <see cref="NetworkSettingsException"/> class.
        /// </summary>
        /// <param name="message">message</param>
        public NetworkSettingsException(string message) : base(message)
        {
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="NetworkSettingsException"/> class.
        /// </summary>
        /// <param name="message">string message</param>
        /// <param name="innerException">Exception</param>
        public NetworkSettingsException(string message, Exception innerException) : base(message, innerException)
        {
        }

#pragma warning disable 1591
        /// <summary>
        /// Initializes a new instance of the <see cref="NetworkSettingsException"/> class.
        /// </summary>
        /// <param name="info">SerializationInfo</param>
        /// <param name="context">streamingCotext info</param>
        protected NetworkSettingsException(SerializationInfo info, StreamingContext context)
            : base(info, context)
        {
        }
#pragma warning restore 1591
        #endregion
    }

    #endregion

    #region NetworkPlatformException

    /// <summary>
    /// Network platform exception
    /// </summary>
    [Serializable]
    public class NetworkPlatformException : NetworkCoreException
    {
        #region Constructors

        /// <summary>
        /// Initializes a new instance of the <see cref="NetworkPlatformException"/> class.
        /// </summary>
        /// <param name="message">message</param>
        public NetworkPlatformException(string message) : base(message)
        {
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="NetworkPlatformException"/> class.
        /// </summary>
        /// <param name="message">message</param>
        /// <param name="innerException">exception</param>
        public NetworkPlatformException(string message, Exception innerException) : base(message, innerException)
        {
        }

#pragma warning disable 1591
        /// <summary>
        /// Initializes a new instance of the <see cref="NetworkPlatformException"/> class.
        /// </summary>
        /// <param name="info">SerializationInfo</param>
        /// <param name="context">streamingCotext info</param>
        protected NetworkPlatformException(SerializationInfo info, StreamingContext context)
            : base(info, context)
        {
        }
#pragma warning restore 1591
        #endregion
    }

    #endregion
}
