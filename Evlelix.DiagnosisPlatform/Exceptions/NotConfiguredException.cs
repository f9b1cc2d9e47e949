namespace Evlelix.DiagnosisPlatform.Exceptions
{
    using System;
    using System.Diagnostics.CodeAnalysis;
    using System.Runtime.Serialization;

    /// <summary>
    /// Defines the <see cref="NotConfiguredException" />.
    /// </summary>
    /// <seealso cref="NetworkCoreException" />
    [Serializable]
    [ExcludeFromCodeCoverage]
    public class NotConfiguredException : NetworkCoreException
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="NotConfiguredException"/> class.
        /// </summary>
        public NotConfiguredException(string message)
            : base(message)
        {
        }

        /// <summary>
        /// Keeps the original failure as InnerException so callers can tell a missing configuration
        /// from the error that caused it.
        /// </summary>
        public NotConfiguredException(string message, Exception innerException)
            : base(message, innerException)
        {
        }

        /// <summary>
        /// Runtime calls this when deserializing; keep it so the type survives crossing AppDomain
        /// or remoting boundaries.
        /// </summary>
        protected NotConfiguredException(SerializationInfo info, StreamingContext context)
            : base(info, context)
        {
        }
    }
}
