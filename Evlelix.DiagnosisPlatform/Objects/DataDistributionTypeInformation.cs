namespace Evlelix.DiagnosisPlatform.Objects
{
    using System;
    using System.Diagnostics.CodeAnalysis;
    using Evlelix.DiagnosisPlatform.Interfaces;
    using Newtonsoft.Json;

    /// <summary>
    /// Represents a data distribution type information.
    /// </summary>
    [ExcludeFromCodeCoverage]
    internal class DataDistributionTypeInformation : IDataDistributionTypeInformation
    {
        /// <summary>
        /// Gets or sets the catalog change date.
        /// </summary>
        /// <value>The catalog change date.</value>
        [JsonProperty("catalogchangedate", Order = 4)]
        public DateTime CatalogChangeDate { get; set; }

        /// <summary>
        /// Gets or sets the catalog version.
        /// </summary>
        /// <value>The catalog version.</value>
        [JsonProperty("catalogversion", Order = 5)]
        public int CatalogVersion { get; set; }

        /// <summary>
        /// Gets or sets the type of the data distribution.
        /// </summary>
        /// <value>The type of the data distribution.</value>
        [JsonProperty("ddt", Order = 1)]
        public string DataDistributionType { get; set; }

        /// <summary>
        /// Gets or sets the last successful synchronize date.
        /// </summary>
        /// <value>The last successful synchronize date.</value>
        [JsonProperty("lastsuccessfulsyncdate", Order = 3)]
        public DateTime LastSuccessfulSyncDate { get; set; }

        /// <summary>
        /// Gets or sets the last synchronize date.
        /// </summary>
        /// <value>The last synchronize date.</value>
        [JsonProperty("lastsyncdate", Order = 2)]
        public DateTime LastSyncDate { get; set; }
    }
}
