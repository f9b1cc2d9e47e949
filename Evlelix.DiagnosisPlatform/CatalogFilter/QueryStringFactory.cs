namespace Evlelix.DiagnosisPlatform.CatalogFilter
{
    using System;
    using System.Collections.Generic;

    using Evlelix.DiagnosisPlatform.Enumerations;
    using Evlelix.DiagnosisPlatform.Exceptions;
    using Evlelix.DiagnosisPlatform.Interfaces.CatalogFilter;

    /// <summary>
    /// Provides methods to create <see cref="QueryString" /> objects from query sources and their values.
    /// </summary>
    public class QueryStringFactory : IQueryStringFactory
    {
        /// <summary>
        /// The prefix is prepended verbatim, so a value of "a.bin" becomes the query "f=a.bin"; the
        /// value itself is not encoded or checked here.
        /// </summary>
        private const string CatalogFileItemFilenamePrefix = "f=";

        private const string CatalogFileItemHashsumPrefix = "i=";

        private const string CatalogFileItemUrlPrefix = "u=";

        /// <summary>
        /// The different query sources and a conversion function that creates the appropriate <see cref="QueryString" /> object.
        /// </summary>
        private readonly IReadOnlyDictionary<QuerySource, Func<string, QueryString>> querySourceMap =
            new Dictionary<QuerySource, Func<string, QueryString>>
                {
                    [QuerySource.Filename] = value => new FilenameQueryString($"{CatalogFileItemFilenamePrefix}{value}"),
                    [QuerySource.Hashsum] = value => new HashsumQueryString($"{CatalogFileItemHashsumPrefix}{value}"),
                    [QuerySource.Metadata] = value => new MetadataQueryString(value),
                    [QuerySource.Url] = value => new UrlQueryString($"{CatalogFileItemUrlPrefix}{value}")
                };

        /// <summary>
        /// Each call returns a new QueryString built by the lambda for the given source; Metadata
        /// values pass through unprefixed, so callers must supply the full query text themselves.
        /// </summary>
        public QueryString Create(QuerySource querySource, string queryValue)
        {
            // Only a missing map entry is translated; exceptions thrown by a conversion function
            // itself propagate unchanged.
            try
            {
                // Invoke the appropriate conversion function to create the QueryString object.
                return this.querySourceMap[querySource].Invoke(queryValue);
            }
            catch (KeyNotFoundException)
            {
                // There is no appropriate conversion function, hence an exception is thrown.
                throw new QueryStringFactoryException("Unknown query source");
            }
        }
    }
}
