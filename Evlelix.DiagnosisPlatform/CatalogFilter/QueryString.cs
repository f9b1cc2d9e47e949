namespace Evlelix.DiagnosisPlatform.CatalogFilter
{
    using Evlelix.DiagnosisPlatform.Enumerations;

    /// <summary>
    /// Defines an abstract base class for different kinds of query strings.
    /// </summary>
    public abstract class QueryString : FilterString
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="QueryString" /> class.
        /// </summary>
        /// <param name="querySource">
        /// The origin of the <see cref="QueryString" />.
        /// </param>
        /// <param name="value">
        /// The value of the <see cref="QueryString" />.
        /// </param>
        protected QueryString(QuerySource querySource, string value)
            : base(value)
        {
            // The source is kept next to the already prefixed value, so code reading QuerySource
            // can tell a metadata query apart from one whose value starts with a prefix such as
            // "f=".
            this.QuerySource = querySource;
        }

        /// <summary>
        /// Gets the origin of the <see cref="QueryString" />.
        /// </summary>
        internal QuerySource QuerySource { get; }

        /// <summary>
        /// Returns the <see cref="QueryString" />'s value as a <see cref="string" />.
        /// </summary>
        /// <returns>
        /// The <see cref="QueryString" />'s value.
        /// </returns>
        public override string ToString()
        {
            // Forwards to the base, so a query string renders as its stored value, prefix
            // included.
            return base.ToString();
        }
    }
}
