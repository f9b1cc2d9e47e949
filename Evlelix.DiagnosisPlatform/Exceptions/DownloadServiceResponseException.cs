namespace Evlelix.DiagnosisPlatform.Exceptions
{
    using System;
    using System.Diagnostics.CodeAnalysis;
    using System.Runtime.Serialization;

    /// <summary>
    /// Represents a download service response exception.
    /// </summary>
    [Serializable]
    [ExcludeFromCodeCoverage]
    public class DownloadServiceResponseException : DownloadServiceException
    {
        /// <summary>
        /// Gets the code.
        /// </summary>
        /// <value>The code.</value>
        public int Code { get; private set; } = -1;

        /// <summary>
        /// Gets the error.
        /// </summary>
        /// <value>The error.</value>
        public string Error { get; private set; } = string.Empty;

        /// <summary>
        /// Initializes a new instance of the <see cref="DownloadServiceResponseException" /> class.
        /// </summary>
        /// <param name="errorCode">The error code.</param>
        /// <param name="errorMessage">The error message.</param>
        public DownloadServiceResponseException(int errorCode, string errorMessage)
            : base(errorMessage)
        {
            // Code and Error stay -1 and empty when the parameterless constructor is used.
            this.Code = errorCode;
            // The error text is kept both as the exception message and here, so callers can read
            // it without the base formatting.
            this.Error = errorMessage;
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="DownloadServiceResponseException" /> class.
        /// </summary>
        public DownloadServiceResponseException()
        {
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="DownloadServiceResponseException" /> class.
        /// </summary>
        /// <param name="errorCode">The error code.</param>
        /// <param name="errorMessage">The error message.</param>
        /// <param name="innerException">Inner exception.</param>
        public DownloadServiceResponseException(int errorCode, string errorMessage, Exception innerException)
            : base(errorMessage, innerException)
        {
            // Same assignments as the two-argument constructor, with the cause kept as the inner
            // exception.
            this.Code = errorCode;
            this.Error = errorMessage;
        }

        #region Serialization
        /// <summary>
        /// Needed for marshalling over remoting boundaries.
        /// </summary>
        /// <param name="info">The info.</param>
        /// <param name="context">The context.</param>
        protected DownloadServiceResponseException(SerializationInfo info, StreamingContext context)
            : base(info, context)
        {
        }
        #endregion

        #region Operators
        /// <summary>
        /// Returns a <see cref="System.String" /> that represents this instance.
        /// </summary>
        /// <returns>A <see cref="System.String" /> that represents this instance.</returns>
        public override string ToString() => $"{base.ToString()} - {nameof(this.Code)}:{this.Code} - {nameof(this.Error)}:{this.Error}";
        #endregion
    }
}
