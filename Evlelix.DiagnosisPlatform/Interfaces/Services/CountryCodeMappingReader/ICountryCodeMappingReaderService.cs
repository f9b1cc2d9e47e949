/*
 * Declares the country code contracts: one code with a decimal geographic id, a country name and
 * an ISO 3166 alpha-2 code, plus a mapping and a reader service that returns it.
 */
using System.Collections.Generic;

namespace Evlelix.DiagnosisPlatform.Interfaces.Services.CountryCodeMappingReader
{
    public interface ICountryCode
    {
        int GeoIdDec { get; }

        string Country { get; }

        string Iso3166Alpha2 { get; }
    }

    public interface ICountryCodeMapping
    {
        /// <summary>
        /// The collection's element type is the concrete CountryCodeDto, not ICountryCode.
        /// </summary>
        IReadOnlyCollection<Evlelix.DiagnosisPlatform.Services.CountryCodeMappingReader.Objects.CountryCodeDto> CountryCodes { get; }

    }

    public interface ICountryCodeMappingReaderService
    {
        ICountryCodeMapping GetCountryCodeMapping();
    }
}
