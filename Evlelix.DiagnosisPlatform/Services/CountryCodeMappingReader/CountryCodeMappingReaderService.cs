/*
 * Exposes the country code mapping through the service interface by handing back the content held
 * by CountryCodeMappingData, with no reading or parsing done here.
 */
namespace Evlelix.DiagnosisPlatform.Services.CountryCodeMappingReader
{
    using Evlelix.DiagnosisPlatform.Interfaces.Services.CountryCodeMappingReader;
    using Evlelix.DiagnosisPlatform.Services.CountryCodeMappingReader.Objects;

    /// <summary>
    /// The country code mapping reader service.
    /// </summary>
    internal class CountryCodeMappingReaderService : ICountryCodeMappingReaderService
    {
        public ICountryCodeMapping GetCountryCodeMapping()
        {
            return CountryCodeMappingData.CountryCodeMappingContent;
        }
    }
}
