namespace Evlelix.DiagnosisPlatform.CatalogFilter
{
    using System;
    using Evlelix.DiagnosisPlatform.Interfaces.CatalogFilter;

    /// <summary>
    /// Serves as a factory creating catalog filter requests.
    /// </summary>
    /// <seealso cref="Evlelix.DiagnosisPlatform.Interfaces.CatalogFilter.ICatalogFilterRequestFactory" />
    internal class CatalogFilterRequestFactory : ICatalogFilterRequestFactory
    {
        private readonly IQueryStringFactory queryStringFactory;

        /// <summary>
        /// Initializes a new instance of the <see cref="CatalogFilterRequestFactory"/> class.
        /// </summary>
        /// <param name="queryStringFactory">The query string factory.</param>
        /// <exception cref="ArgumentNullException">queryStringFactory</exception>
        public CatalogFilterRequestFactory(IQueryStringFactory queryStringFactory)
        {
            // A null factory fails here, not later when a request adds its first query string.
            this.queryStringFactory = queryStringFactory ?? throw new ArgumentNullException(nameof(queryStringFactory));
        }

        /// <summary>
        /// Creates a <see cref="ICatalogFilterRequest" />.
        /// </summary>
        /// <returns>
        /// a <see cref="ICatalogFilterRequest" />.
        /// </returns>
        public ICatalogFilterRequest Create()
        {
            // Every request shares this one factory, and each gets its own query list.
            return new CatalogFilterRequest(this.queryStringFactory);
        }

        /// <summary>
        /// Creates a <see cref="ICatalogFilterRequest" />.
        /// </summary>
        /// <param name="searchString">A string to search for.</param>
        /// <returns>
        /// a <see cref="ICatalogFilterRequest" />.
        /// </returns>
        public ICatalogFilterRequest Create(string searchString)
        {
            // The search string is passed on as given, including null.
            return new CatalogFilterRequest(this.queryStringFactory, searchString);
        }
    }
}
