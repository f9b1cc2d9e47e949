namespace Evlelix.DiagnosisPlatform.CatalogFilter
{
    using System;
    using System.Collections.Generic;
    using Evlelix.DiagnosisPlatform.Enumerations;
    using Evlelix.DiagnosisPlatform.Interfaces.CatalogFilter;

    /// <summary>
    /// Represents a catalog filter which contains query strings
    /// </summary>
    /// <seealso cref="Evlelix.DiagnosisPlatform.Interfaces.CatalogFilter.ICatalogFilterRequest" />
    internal class CatalogFilterRequest : ICatalogFilterRequest
    {
        /// <summary>
        /// Every query string added to this request is created through this factory.
        /// </summary>
        private readonly IQueryStringFactory queryStringFactory;

        private readonly SearchString searchString;

        /// <summary>
        /// Query strings are kept in the order they were added, and duplicates are allowed.
        /// </summary>
        private readonly List<QueryString> queryStringsSequence = new List<QueryString>();

        /// <summary>
        /// A request with a search string; the value passes to SearchString unchecked, while a null
        /// factory throws.
        /// </summary>
        public CatalogFilterRequest(IQueryStringFactory queryStringFactory, string searchString)
        {
            this.searchString = new SearchString(searchString);
            this.queryStringFactory = queryStringFactory ?? throw new ArgumentNullException(nameof(queryStringFactory));
        }

        /// <summary>
        /// Without a search string, SearchString stays null.
        /// </summary>
        public CatalogFilterRequest(IQueryStringFactory queryStringFactory)
        {
            this.queryStringFactory = queryStringFactory ?? throw new ArgumentNullException(nameof(queryStringFactory));
        }

        /// <summary>
        /// Gets the query strings and there corresponding logical operators in the correct order.The logical operators between two following query strings.
        /// </summary>
        /// <value>The query strings sequence.</value>
        public IEnumerable<QueryString> QueryStringsSequence
        {
            get
            {
                // Returns the live list, not a copy, so later additions show up in sequences
                // already handed out.
                return this.queryStringsSequence;
            }
        }

        public SearchString SearchString
        {
            get
            {
                return this.searchString;
            }
        }

        /// <summary>
        /// Appends one query string; the factory decides how source and value become a QueryString.
        /// </summary>
        public void AddQueryString(QuerySource querySource, string queryValue)
        {
            var newQueryString = this.queryStringFactory.Create(querySource, queryValue);
            this.queryStringsSequence.Add(newQueryString);
        }
    }
}
