namespace Evlelix.DiagnosisPlatform.CatalogFilter
{
    using Evlelix.DiagnosisPlatform.Enumerations;

    /// <summary>
    /// Provides URL based query strings.
    /// </summary>
    public class UrlQueryString : QueryString
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="UrlQueryString" /> class.
        /// </summary>
        /// <param name="value">
        /// The value of the <see cref="UrlQueryString" />.
        /// </param>
        public UrlQueryString(string value)
            : base(QuerySource.Url, value)
        {
        }
    }
}
