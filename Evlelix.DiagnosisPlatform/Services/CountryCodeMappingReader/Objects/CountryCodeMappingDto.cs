namespace Evlelix.DiagnosisPlatform.Services.CountryCodeMappingReader.Objects
{
    using System;
    using System.Collections.Generic;
    using System.Diagnostics.CodeAnalysis;

    using Evlelix.DiagnosisPlatform.Interfaces.Services.CountryCodeMappingReader;

    [Serializable]
    [ExcludeFromCodeCoverage]
    public class CountryCodeMappingDto : ICountryCodeMapping
    {
        public IReadOnlyCollection<CountryCodeDto> CountryCodes { get; set; }
    }
}
