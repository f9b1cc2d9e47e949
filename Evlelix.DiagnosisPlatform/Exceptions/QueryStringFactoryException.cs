namespace Evlelix.DiagnosisPlatform.Exceptions
{
    using System;
    using System.Diagnostics.CodeAnalysis;
    using System.Runtime.Serialization;

    /// <summary>
    /// Raised when a query string cannot be created for a query source.
    /// </summary>
    [Serializable]
    [ExcludeFromCodeCoverage]
    public class QueryStringFactoryException : DownloadServiceException
    {
        public QueryStringFactoryException(string message)
            : base(message)
        {
        }

        #region Serialization
        protected QueryStringFactoryException(SerializationInfo info, StreamingContext context)
            : base(info, context)
        {
        }
        #endregion
    }
}
