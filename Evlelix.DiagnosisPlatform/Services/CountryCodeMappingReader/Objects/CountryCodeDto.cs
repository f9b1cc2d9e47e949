namespace Evlelix.DiagnosisPlatform.Services.CountryCodeMappingReader.Objects
{
    using System;
    using System.Diagnostics.CodeAnalysis;
    using System.Xml.Serialization;

    using Evlelix.DiagnosisPlatform.Interfaces.Services.CountryCodeMappingReader;

    /// <summary>
    /// Data Transfer Object to deserialize the country code mapping xml file.
    /// </summary>
    [Serializable]
    [ExcludeFromCodeCoverage]
    public class CountryCodeDto : ICountryCode
    {
        /// <summary>
        /// Gets or sets the geo identifier in decimal.
        /// </summary>
        /// <value>
        /// The geo identifier in decimal.
        /// </value>
        [XmlAttribute("GeoIdDec")]
        public int GeoIdDec { get; set; }

        /// <summary>
        /// Gets or sets the country.
        /// </summary>
        /// <value>
        /// The country.
        /// </value>
        [XmlAttribute("Country")]
        public string Country { get; set; }

        /// <summary>
        /// Gets or sets the iso3166 alpha2.
        /// </summary>
        /// <value>
        /// The iso3166 alpha2.
        /// </value>
        [XmlAttribute("Iso3166Alpha2")]
        public string Iso3166Alpha2 { get; set; }

        /// <summary>
        /// Initializes a new instance of the <see cref="CountryCodeDto"/> class.
        /// </summary>
        public CountryCodeDto()
        {
        }
    }
}
