/*
 * Passes the value unchanged to the base query string, with its source always fixed to Metadata.
 */
using Evlelix.DiagnosisPlatform.Enumerations;

namespace Evlelix.DiagnosisPlatform.CatalogFilter
{
    public class MetadataQueryString : QueryString
    {
        public MetadataQueryString(string value) : base(QuerySource.Metadata, value) { }
    }
}
