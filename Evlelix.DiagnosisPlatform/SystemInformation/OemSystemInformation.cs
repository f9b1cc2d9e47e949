using System;
using System.Collections.Generic;
using System.Linq;
using Evlelix.DiagnosisPlatform.Wmi;

namespace Evlelix.DiagnosisPlatform.SystemInformation
{
    /// <summary>
    /// Reads the system id and country from the OEM strings of the BIOS, read once when created.
    /// Each OEM string is "Key=Value"; the keys are "SystemId" and "CountryIso". A missing key gives null.
    /// </summary>
    internal class OemSystemInformation : IOemSystemInformation
    {
        private const char OemStringSeparator = ';';

        private readonly IDictionary<string, string> oemValues;

        public OemSystemInformation(IPlatformWmiWorker platformWmiWorker)
        {
            if (platformWmiWorker == null)
            {
                throw new ArgumentNullException(nameof(platformWmiWorker));
            }

            this.oemValues = (platformWmiWorker.GetOemSystemInformation() ?? string.Empty)
                .Split(new[] { OemStringSeparator }, StringSplitOptions.RemoveEmptyEntries)
                .Select(entry => entry.Split(new[] { '=' }, 2))
                .Where(pair => pair.Length == 2)
                .GroupBy(pair => pair[0].Trim(), StringComparer.OrdinalIgnoreCase)
                .ToDictionary(group => group.Key, group => group.First()[1].Trim(), StringComparer.OrdinalIgnoreCase);
        }

        public string GetCountryIso()
        {
            return this.oemValues.TryGetValue("CountryIso", out var countryIso) ? countryIso : null;
        }

        public string GetSystemId()
        {
            return this.oemValues.TryGetValue("SystemId", out var systemId) ? systemId : null;
        }
    }
}
