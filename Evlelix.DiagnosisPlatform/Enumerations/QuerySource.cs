namespace Evlelix.DiagnosisPlatform.Enumerations
{
    /// <summary>
    /// Provides the different possible sources of query strings.
    /// </summary>
    public enum QuerySource
    {
        /// <summary>
        /// Indicates that the query string is a file name.
        /// </summary>
        Filename,

        /// <summary>
        /// Indicates that the query string is a hashsum.
        /// </summary>
        Hashsum,

        /// <summary>
        /// Indicates that the query string is a metadata.
        /// </summary>
        Metadata,

        /// <summary>
        /// Indicates that the query string is a URL.
        /// </summary>
        Url
    }
}
