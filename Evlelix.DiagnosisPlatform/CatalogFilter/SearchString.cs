namespace Evlelix.DiagnosisPlatform.CatalogFilter
{
    /// <summary>
    /// Provides a search string.
    /// </summary>
    public class SearchString : FilterString
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="SearchString" /> class.
        /// </summary>
        /// <param name="value">
        /// The value of the <see cref="SearchString" />.
        /// </param>
        public SearchString(string value)
            : base(value)
        {
        }
    }
}
