namespace Evlelix.DiagnosisPlatform.Objects
{
    using System;
    using System.Collections.Generic;
    using System.Diagnostics.CodeAnalysis;
    using Evlelix.DiagnosisPlatform.Interfaces;
    using Evlelix.DiagnosisPlatform.Services.Serialization;
    using Newtonsoft.Json;

    /// <summary>
    /// Represents a catalog information DTO.
    /// </summary>
    [ExcludeFromCodeCoverage]
    internal class CatalogInformationDto : ValidResponseDto, ICatalogInformation
    {
        /// <summary>
        /// Gets or sets the count.
        /// </summary>
        /// <value>The count.</value>
        [JsonProperty("count")]
        public long Count { get; set; }

        /// <summary>
        /// Gets or sets the file items.
        /// </summary>
        /// <value>The file items.</value>
        [JsonProperty("fileitems", ItemConverterType = typeof(JsonConcreteConverter<FileItemDto>))]
        public ICollection<IFileItem> FileItems { get; set; } = new List<IFileItem>();

        /// <summary>
        /// Gets or sets the type of the data distribution.
        /// </summary>
        /// <value>The type of the data distribution.</value>
        [JsonProperty("ddt")]
        public string DataDistributionType { get; set; }

        /// <summary>
        /// Gets or sets the description.
        /// </summary>
        /// <value>The description.</value>
        [JsonProperty("description")]
        public string Description { get; set; }

        /// <summary>
        /// Gets or sets the filterstring.
        /// </summary>
        /// <value>The filterstring.</value>
        [JsonProperty("filterstring")]
        public string Filterstring { get; set; }

        /// <summary>
        /// Gets or sets the last change.
        /// </summary>
        /// <value>The last change.</value>
        [JsonProperty("lastchange")]
        public DateTime LastChange { get; set; }

        /// <summary>
        /// Gets or sets the version.
        /// </summary>
        /// <value>The version.</value>
        [JsonProperty("version")]
        public int Version { get; set; }
    }
}
