namespace Evlelix.DiagnosisPlatform.CatalogFilter
{
    using Evlelix.DiagnosisPlatform.Enumerations;

    /// <summary>
    /// Provides file name based query strings.
    /// </summary>
    public class FilenameQueryString : QueryString
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="FilenameQueryString" /> class.
        /// </summary>
        /// <param name="value">
        /// The value of the <see cref="FilenameQueryString" />.
        /// </param>
        public FilenameQueryString(string value)
            : base(QuerySource.Filename, value)
        {
        }
    }
}
