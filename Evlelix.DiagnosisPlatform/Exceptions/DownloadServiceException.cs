namespace Evlelix.DiagnosisPlatform.Exceptions
{
    using System;
    using System.Diagnostics.CodeAnalysis;
    using System.Runtime.Serialization;

    /// <summary>
    /// The base of the exceptions raised while talking to the XUS Download Service.
    /// </summary>
    [Serializable]
    [ExcludeFromCodeCoverage]
    public class DownloadServiceException : Exception
    {
        public DownloadServiceException()
        {
        }

        public DownloadServiceException(string message)
            : base(message)
        {
        }

        public DownloadServiceException(string message, Exception innerException)
            : base(message, innerException)
        {
        }

        #region Serialization
        protected DownloadServiceException(SerializationInfo info, StreamingContext context)
            : base(info, context)
        {
        }
        #endregion
    }
}
