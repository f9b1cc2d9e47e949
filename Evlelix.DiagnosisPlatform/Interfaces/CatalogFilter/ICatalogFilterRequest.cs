namespace Evlelix.DiagnosisPlatform.Interfaces.CatalogFilter
{
    using System.Collections.Generic;

    using Evlelix.DiagnosisPlatform.CatalogFilter;
    using Evlelix.DiagnosisPlatform.Enumerations;

    /// <summary>
    /// Defines functions and properties to configure a catalog filter request.
    /// </summary>
    public interface ICatalogFilterRequest
    {
        /// <summary>
        /// Gets a sequence of all query strings in the catalog filter request.
        /// </summary>
        IEnumerable<QueryString> QueryStringsSequence { get; }

        /// <summary>
        /// Gets the search string of the catalog filter request.
        /// </summary>
        SearchString SearchString { get; }

        /// <summary>
        /// Adds a query information to a catalog filter request.
        /// </summary>
        /// <param name="querySource">
        /// The source of a query.
        /// </param>
        /// <param name="queryValue">
        /// The value of a query.
        /// </param>
        void AddQueryString(QuerySource querySource, string queryValue);
    }

    /// <summary>
    /// Provides methods to create <see cref="ICatalogFilterRequest" /> objects.
    /// </summary>
    public interface ICatalogFilterRequestFactory
    {
        /// <summary>
        /// Creates a new <see cref="ICatalogFilterRequest" /> object.
        /// </summary>
        /// <returns>
        /// A new <see cref="ICatalogFilterRequest" /> object.
        /// </returns>
        ICatalogFilterRequest Create();

        /// <summary>
        /// Creates a new <see cref="ICatalogFilterRequest" /> object with a given search string.
        /// </summary>
        /// <param name="searchString">
        /// The search string that should be incorporated in the new <see cref="ICatalogFilterRequest" /> object.
        /// </param>
        /// <returns>
        /// A new <see cref="ICatalogFilterRequest" /> object.
        /// </returns>
        ICatalogFilterRequest Create(string searchString);
    }

    /// <summary>
    /// Provides methods to create <see cref="QueryString" /> objects from query sources and their values.
    /// </summary>
    public interface IQueryStringFactory
    {
        /// <summary>
        /// Creates a new <see cref="QueryString" /> object from a given query source and query value.
        /// </summary>
        /// <param name="querySource">
        /// The source of a query.
        /// </param>
        /// <param name="queryValue">
        /// The value of a query.
        /// </param>
        /// <returns>
        /// A new <see cref="QueryString" /> object.
        /// </returns>
        QueryString Create(QuerySource querySource, string queryValue);
    }
}
