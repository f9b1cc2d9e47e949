namespace Evlelix.DiagnosisPlatform.CatalogFilter
{
    using Evlelix.DiagnosisPlatform.Enumerations;

    /// <summary>
    /// Provides hashsum based query strings.
    /// </summary>
    public class HashsumQueryString : QueryString
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="HashsumQueryString" /> class.
        /// </summary>
        /// <param name="value">
        /// The value of the <see cref="HashsumQueryString" />.
        /// </param>
        public HashsumQueryString(string value)
            : base(QuerySource.Hashsum, value)
        {
        }
    }
}
