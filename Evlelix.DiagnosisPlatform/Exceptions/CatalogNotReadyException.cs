namespace Evlelix.DiagnosisPlatform.Exceptions
{
    using System;
    using System.Diagnostics.CodeAnalysis;
    using System.Runtime.Serialization;

    /// <summary>
    /// Represents a catalog not ready exception.
    /// </summary>
    [Serializable]
    [ExcludeFromCodeCoverage]
    public class CatalogNotReadyException : DownloadServiceException
    {
        /// <summary>
        /// Gets the download identifier.
        /// </summary>
        /// <value>The download identifier.</value>
        public long DownloadId { get; private set; } = -1;

        /// <summary>
        /// Initializes a new instance of the <see cref="CatalogNotReadyException"/> class.
        /// </summary>
        /// <param name="downloadId">The download identifier.</param>
        public CatalogNotReadyException(long downloadId)
        {
            // Only the constructors that take a download identifier set it; the others leave the
            // default of -1.
            this.DownloadId = downloadId;
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="CatalogNotReadyException"/> class.
        /// </summary>
        public CatalogNotReadyException()
        {
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="CatalogNotReadyException"/> class.
        /// </summary>
        /// <param name="message">The message.</param>
        /// <param name="downloadId">The download identifier.</param>
        public CatalogNotReadyException(string message, long downloadId)
            : base(message)
        {
            // The message goes to the base exception, while the identifier is kept apart so
            // callers can read it without parsing text.
            this.DownloadId = downloadId;
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="CatalogNotReadyException"/> class.
        /// </summary>
        /// <param name="message">The message.</param>
        /// <param name="downloadId">The download identifier.</param>
        /// <param name="innerException">Inner exception.</param>
        public CatalogNotReadyException(string message, long downloadId, Exception innerException)
            : base(message, innerException)
        {
            // Keeps the inner exception so the original cause is still reachable from the error
            // reported for the download.
            this.DownloadId = downloadId;
        }

        #region Serialization
        /// <summary>
        /// Needed for marshalling over remoting boundaries.
        /// </summary>
        /// <param name="info">The info.</param>
        /// <param name="context">The context.</param>
        protected CatalogNotReadyException(SerializationInfo info, StreamingContext context)
            : base(info, context)
        {
        }
        #endregion

        #region Operators
        /// <summary>
        /// Returns a <see cref="System.String" /> that represents this instance.
        /// </summary>
        /// <returns>A <see cref="System.String" /> that represents this instance.</returns>
        public override string ToString()
        {
            // Appends the identifier to the standard text; -1 shows the exception was raised
            // without one.
            return string.Format("{0} - {1}:{2}", base.ToString(), nameof(this.DownloadId), this.DownloadId);
        }
        #endregion
    }
}
