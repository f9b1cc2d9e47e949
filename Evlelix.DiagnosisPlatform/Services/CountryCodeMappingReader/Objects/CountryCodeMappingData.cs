/*
 * Supplies a fixed, in-code table that pairs a numeric GeoIdDec with a country or territory name
 * and a two-letter code, and exposes it only through the ICountryCodeMapping interface. Nothing is
 * read from a file, the network or any other input: the whole table is written out as object
 * initializers inside one property getter. Every read of that property builds the mapping anew, so
 * callers share no state and need no setup step or call order. Code that looks values up in this
 * table must handle repeated codes and names, and entries that are not in numeric order.
 */
using Evlelix.DiagnosisPlatform.Interfaces.Services.CountryCodeMappingReader;
using System.Collections.Generic;

#pragma warning disable SA1600 // Elements should be documented

namespace Evlelix.DiagnosisPlatform.Services.CountryCodeMappingReader.Objects
{
    /// <summary>
    /// Representation of the DTO Country Code Mapping content.
    /// </summary>
    static class CountryCodeMappingData
    {
        /// <summary>
        /// The property is typed as the interface rather than CountryCodeMappingDto, so code
        /// outside this class sees only what ICountryCodeMapping exposes. It is internal and is the
        /// class's only member, which makes it the sole way into the table. Changing its return
        /// type or visibility affects every caller in the assembly that reads the mapping.
        /// </summary>
        internal static ICountryCodeMapping CountryCodeMappingContent
        {
            // There is no backing field or cache. The getter body runs on every access and each
            // time allocates one DTO, one list and one CountryCodeDto per entry. A caller that
            // reads the property inside a loop pays that cost on every pass, so keeping the
            // returned object in a local variable is cheaper than reading the property again.
            get
            {
                // Each read returns a fresh DTO and list, so anything a caller changes on one
                // returned object is not seen by later reads. The only way to change the table is
                // to edit this initializer. The list holds its entries in the order written here,
                // so moving an entry changes where it appears when the list is enumerated but not
                // its content.
                return new CountryCodeMappingDto
                {
                    CountryCodes = new List<CountryCodeDto>() {
                        new CountryCodeDto
                        {
                              // Every entry sets the same three properties. No GeoIdDec value
                              // repeats, but the list is not sorted throughout: Anguilla (300)
                              // comes before South Sudan (276), and the last entries run from
                              // 15126 up to 10028789, so a search must scan the list rather than
                              // assume ascending order. Names and codes do repeat. "Micronesia"
                              // appears with both 80 and 21206, and "UM" is shared by Johnston
                              // Atoll, Wake Island, Midway Islands and others, so a first-match
                              // lookup by "UM" returns Johnston Atoll (127). Names such as Côte
                              // d'Ivoire and Åland Islands contain non-ASCII letters.
                              GeoIdDec = 2 ,
                              Country = "Antigua and Barbuda",
                              Iso3166Alpha2 = "AG"
                        },
                        new CountryCodeDto
                        {
                              GeoIdDec = 3 ,
                              Country = "Afghanistan",
                              Iso3166Alpha2 = "AF"
                        },
                        new CountryCodeDto
                        {
                              GeoIdDec = 4 ,
                              Country = "Algeria",
                              Iso3166Alpha2 = "DZ"
                        },
                        new CountryCodeDto
                        {
                              GeoIdDec = 5 ,
                              Country = "Azerbaijan",
                              Iso3166Alpha2 = "AZ"
                        },
                        new CountryCodeDto
                        {
                              GeoIdDec = 6 ,
                              Country = "Albania",
                              Iso3166Alpha2 = "AL"
                        },
                        new CountryCodeDto
                        {
                              GeoIdDec = 7 ,
                              Country = "Armenia",
                              Iso3166Alpha2 = "AM"
                        },
                        new CountryCodeDto
                        {
                              GeoIdDec = 8 ,
                              Country = "Andorra",
                              Iso3166Alpha2 = "AD"
                        },
                        new CountryCodeDto
                        {
                              GeoIdDec = 9 ,
                              Country = "Angola",
                              Iso3166Alpha2 = "AO"
                        },
                        new CountryCodeDto
                        {
                              GeoIdDec = 10 ,
                              Country = "American Samoa",
                              Iso3166Alpha2 = "AS"
                        },
                        new CountryCodeDto
                        {
                              GeoIdDec = 11 ,
                              Country = "Argentina",
                              Iso3166Alpha2 = "AR"
                        },
                        new CountryCodeDto
                        {
                              GeoIdDec = 12 ,
                              Country = "Australia",
                              Iso3166Alpha2 = "AU"
                        },
                        new CountryCodeDto
                        {
                              GeoIdDec = 14 ,
                              Country = "Austria",
                              Iso3166Alpha2 = "AT"
                        },
                        new CountryCodeDto
                        {
                              GeoIdDec = 17 ,
                              Country = "Bahrain",
                              Iso3166Alpha2 = "BH"
                        },
                        new CountryCodeDto
                        {
                              GeoIdDec = 18 ,
                              Country = "Barbados",
                              Iso3166Alpha2 = "BB"
                        },
                        new CountryCodeDto
                        {
                              GeoIdDec = 19 ,
                              Country = "Botswana",
                              Iso3166Alpha2 = "BW"
                        },
                        new CountryCodeDto
                        {
                              GeoIdDec = 20 ,
                              Country = "Bermuda",
                              Iso3166Alpha2 = "BM"
                        },
                        new CountryCodeDto
                        {
                              GeoIdDec = 21 ,
                              Country = "Belgium",
                              Iso3166Alpha2 = "BE"
                        },
                        new CountryCodeDto
                        {
                              GeoIdDec = 22 ,
                              Country = "Bahamas, The",
                              Iso3166Alpha2 = "BS"
                        },
                        new CountryCodeDto
                        {
                              GeoIdDec = 23 ,
                              Country = "Bangladesh",
                              Iso3166Alpha2 = "BD"
                        },
                        new CountryCodeDto
                        {
                              GeoIdDec = 24 ,
                              Country = "Belize",
                              Iso3166Alpha2 = "BZ"
                        },
                        new CountryCodeDto
                        {
                              GeoIdDec = 25 ,
                              Country = "Bosnia and Herzegovina",
                              Iso3166Alpha2 = "BA"
                        },
                        new CountryCodeDto
                        {
                              GeoIdDec = 26 ,
                              Country = "Bolivia",
                              Iso3166Alpha2 = "BO"
                        },
                        new CountryCodeDto
                        {
                              GeoIdDec = 27 ,
                              Country = "Myanmar",
                              Iso3166Alpha2 = "MM"
                        },
                        new CountryCodeDto
                        {
                              GeoIdDec = 28 ,
                              Country = "Benin",
                              Iso3166Alpha2 = "BJ"
                        },
                        new CountryCodeDto
                        {
                              GeoIdDec = 29 ,
                              Country = "Belarus",
                              Iso3166Alpha2 = "BY"
                        },
                        new CountryCodeDto
                        {
                              GeoIdDec = 30 ,
                              Country = "Solomon Islands",
                              Iso3166Alpha2 = "SB"
                        },
                        new CountryCodeDto
                        {
                              GeoIdDec = 32 ,
                              Country = "Brazil",
                              Iso3166Alpha2 = "BR"
                        },
                        new CountryCodeDto
                        {
                              GeoIdDec = 34 ,
                              Country = "Bhutan",
                              Iso3166Alpha2 = "BT"
                        },
                        new CountryCodeDto
                        {
                              GeoIdDec = 35 ,
                              Country = "Bulgaria",
                              Iso3166Alpha2 = "BG"
                        },
                        new CountryCodeDto
                        {
                              GeoIdDec = 37 ,
                              Country = "Brunei",
                              Iso3166Alpha2 = "BN"
                        },
                        new CountryCodeDto
                        {
                              GeoIdDec = 38 ,
                              Country = "Burundi",
                              Iso3166Alpha2 = "BI"
                        },
                        new CountryCodeDto
                        {
                              GeoIdDec = 39,
                              Country = "Canada",
                              Iso3166Alpha2 = "CA"
                        },
                        new CountryCodeDto
                        {
                              GeoIdDec = 40 ,
                              Country = "Cambodia",
                              Iso3166Alpha2 = "KH"
                        },
                        new CountryCodeDto
                        {
                              GeoIdDec = 41 ,
                              Country = "Chad",
                              Iso3166Alpha2 = "TD"
                        },
                        new CountryCodeDto
                        {
                              GeoIdDec = 42 ,
                              Country = "Sri Lanka",
                              Iso3166Alpha2 = "LK"
                        },
                        new CountryCodeDto
                        {
                              GeoIdDec = 43 ,
                              Country = "Congo",
                              Iso3166Alpha2 = "CG"
                        },
                        new CountryCodeDto
                        {
                              GeoIdDec = 44 ,
                              Country = "Congo (DRC)",
                              Iso3166Alpha2 = "CD"
                        },
                        new CountryCodeDto
                        {
                              GeoIdDec = 45 ,
                              Country = "China",
                              Iso3166Alpha2 = "CN"
                        },
                        new CountryCodeDto
                        {
                              GeoIdDec = 46 ,
                              Country = "Chile",
                              Iso3166Alpha2 = "CL"
                        },
                        new CountryCodeDto
                        {
                              GeoIdDec = 49 ,
                              Country = "Cameroon",
                              Iso3166Alpha2 = "CM"
                        },
                        new CountryCodeDto
                        {
                              GeoIdDec = 50 ,
                              Country = "Comoros",
                              Iso3166Alpha2 = "KM"
                        },
                        new CountryCodeDto
                        {
                              GeoIdDec = 51 ,
                              Country = "Colombia",
                              Iso3166Alpha2 = "CO"
                        },
                        new CountryCodeDto
                        {
                              GeoIdDec = 54 ,
                              Country = "Costa Rica",
                              Iso3166Alpha2 = "CR"
                        },
                        new CountryCodeDto
                        {
                              GeoIdDec = 55 ,
                              Country = "Central African Republic",
                              Iso3166Alpha2 = "CF"
                        },
                        new CountryCodeDto
                        {
                              GeoIdDec = 56 ,
                              Country = "Cuba",
                              Iso3166Alpha2 = "CU"
                        },
                        new CountryCodeDto
                        {
                              GeoIdDec = 57 ,
                              Country = "Cabo Verde",
                              Iso3166Alpha2 = "CV"
                        },
                        new CountryCodeDto
                        {
                              GeoIdDec = 59 ,
                              Country = "Cyprus",
                              Iso3166Alpha2 = "CY"
                        },
                        new CountryCodeDto
                        {
                              GeoIdDec = 61 ,
                              Country = "Denmark",
                              Iso3166Alpha2 = "DK"
                        },
                        new CountryCodeDto
                        {
                              GeoIdDec = 62 ,
                              Country = "Djibouti",
                              Iso3166Alpha2 = "DJ"
                        },
                        new CountryCodeDto
                        {
                              GeoIdDec = 63 ,
                              Country = "Dominica",
                              Iso3166Alpha2 = "DM"
                        },
                        new CountryCodeDto
                        {
                              GeoIdDec = 65 ,
                              Country = "Dominican Republic",
                              Iso3166Alpha2 = "DO"
                        },
                        new CountryCodeDto
                        {
                              GeoIdDec = 66 ,
                              Country = "Ecuador",
                              Iso3166Alpha2 = "EC"
                        },
                        new CountryCodeDto
                        {
                              GeoIdDec = 67 ,
                              Country = "Egypt",
                              Iso3166Alpha2 = "EG"
                        },
                        new CountryCodeDto
                        {
                              GeoIdDec = 68 ,
                              Country = "Ireland",
                              Iso3166Alpha2 = "IE"
                        },
                        new CountryCodeDto
                        {
                              GeoIdDec = 69 ,
                              Country = "Equatorial Guinea",
                              Iso3166Alpha2 = "GQ"
                        },
                        new CountryCodeDto
                        {
                              GeoIdDec = 70 ,
                              Country = "Estonia",
                              Iso3166Alpha2 = "EE"
                        },
                        new CountryCodeDto
                        {
                              GeoIdDec = 71 ,
                              Country = "Eritrea",
                              Iso3166Alpha2 = "ER"
                        },
                        new CountryCodeDto
                        {
                              GeoIdDec = 72 ,
                              Country = "El Salvador",
                              Iso3166Alpha2 = "SV"
                        },
                        new CountryCodeDto
                        {
                              GeoIdDec = 73 ,
                              Country = "Ethiopia",
                              Iso3166Alpha2 = "ET"
                        },
                        new CountryCodeDto
                        {
                              GeoIdDec = 75 ,
                              Country = "Czech Republic",
                              Iso3166Alpha2 = "CZ"
                        },
                        new CountryCodeDto
                        {
                              GeoIdDec = 77 ,
                              Country = "Finland",
                              Iso3166Alpha2 = "FI"
                        },
                        new CountryCodeDto
                        {
                              GeoIdDec = 78 ,
                              Country = "Fiji",
                              Iso3166Alpha2 = "FJ"
                        },
                        new CountryCodeDto
                        {
                              GeoIdDec = 80 ,
                              Country = "Micronesia",
                              Iso3166Alpha2 = "FM"
                        },
                        new CountryCodeDto
                        {
                              GeoIdDec = 81 ,
                              Country = "Faroe Islands",
                              Iso3166Alpha2 = "FO"
                        },
                        new CountryCodeDto
                        {
                              GeoIdDec = 84 ,
                              Country = "France",
                              Iso3166Alpha2 = "FR"
                        },
                        new CountryCodeDto
                        {
                              GeoIdDec = 86 ,
                              Country = "Gambia",
                              Iso3166Alpha2 = "GM"
                        },
                        new CountryCodeDto
                        {
                              GeoIdDec = 87 ,
                              Country = "Gabon",
                              Iso3166Alpha2 = "GA"
                        },
                        new CountryCodeDto
                        {
                              GeoIdDec = 88 ,
                              Country = "Georgia",
                              Iso3166Alpha2 = "GE"
                        },
                        new CountryCodeDto
                        {
                              GeoIdDec = 89 ,
                              Country = "Ghana",
                              Iso3166Alpha2 = "GH"
                        },
                        new CountryCodeDto
                        {
                              GeoIdDec = 90 ,
                              Country = "Gibraltar",
                              Iso3166Alpha2 = "GI"
                        },
                        new CountryCodeDto
                        {
                              GeoIdDec = 91 ,
                              Country = "Grenada",
                              Iso3166Alpha2 = "GD"
                        },
                        new CountryCodeDto
                        {
                              GeoIdDec = 93 ,
                              Country = "Greenland",
                              Iso3166Alpha2 = "GL"
                        },
                        new CountryCodeDto
                        {
                              GeoIdDec = 94 ,
                              Country = "Germany",
                              Iso3166Alpha2 = "DE"
                        },
                        new CountryCodeDto
                        {
                              GeoIdDec = 98 ,
                              Country = "Greece",
                              Iso3166Alpha2 = "GR"
                        },
                        new CountryCodeDto
                        {
                              GeoIdDec = 99 ,
                              Country = "Guatemala",
                              Iso3166Alpha2 = "GT"
                        },
                        new CountryCodeDto
                        {
                              GeoIdDec = 100 ,
                              Country = "Guinea",
                              Iso3166Alpha2 = "GN"
                        },
                        new CountryCodeDto
                        {
                              GeoIdDec = 101 ,
                              Country = "Guyana",
                              Iso3166Alpha2 = "GY"
                        },
                        new CountryCodeDto
                        {
                              GeoIdDec = 103 ,
                              Country = "Haiti",
                              Iso3166Alpha2 = "HT"
                        },
                        new CountryCodeDto
                        {
                              GeoIdDec = 104 ,
                              Country = "Hong Kong SAR",
                              Iso3166Alpha2 = "HK"
                        },
                        new CountryCodeDto
                        {
                              GeoIdDec = 106 ,
                              Country = "Honduras",
                              Iso3166Alpha2 = "HN"
                        },
                        new CountryCodeDto
                        {
                              GeoIdDec = 108 ,
                              Country = "Croatia",
                              Iso3166Alpha2 = "HR"
                        },
                        new CountryCodeDto
                        {
                              GeoIdDec = 109 ,
                              Country = "Hungary",
                              Iso3166Alpha2 = "HU"
                        },
                        new CountryCodeDto
                        {
                              GeoIdDec = 110 ,
                              Country = "Iceland",
                              Iso3166Alpha2 = "IS"
                        },
                        new CountryCodeDto
                        {
                              GeoIdDec = 111 ,
                              Country = "Indonesia",
                              Iso3166Alpha2 = "ID"
                        },
                        new CountryCodeDto
                        {
                              GeoIdDec = 113 ,
                              Country = "India",
                              Iso3166Alpha2 = "IN"
                        },
                        new CountryCodeDto
                        {
                              GeoIdDec = 114 ,
                              Country = "British Indian Ocean Territory",
                              Iso3166Alpha2 = "IO"
                        },
                        new CountryCodeDto
                        {
                              GeoIdDec = 116 ,
                              Country = "Iran",
                              Iso3166Alpha2 = "IR"
                        },
                        new CountryCodeDto
                        {
                              GeoIdDec = 117 ,
                              Country = "Israel",
                              Iso3166Alpha2 = "IL"
                        },
                        new CountryCodeDto
                        {
                              GeoIdDec = 118 ,
                              Country = "Italy",
                              Iso3166Alpha2 = "IT"
                        },
                        new CountryCodeDto
                        {
                              GeoIdDec = 119 ,
                              Country = "Côte d'Ivoire",
                              Iso3166Alpha2 = "CI"
                        },
                        new CountryCodeDto
                        {
                              GeoIdDec = 121 ,
                              Country = "Iraq",
                              Iso3166Alpha2 = "IQ"
                        },
                        new CountryCodeDto
                        {
                              GeoIdDec = 122 ,
                              Country = "Japan",
                              Iso3166Alpha2 = "JP"
                        },
                        new CountryCodeDto
                        {
                              GeoIdDec = 124 ,
                              Country = "Jamaica",
                              Iso3166Alpha2 = "JM"
                        },
                        new CountryCodeDto
                        {
                              GeoIdDec = 125 ,
                              Country = "Jan Mayen",
                              Iso3166Alpha2 = "SJ"
                        },
                        new CountryCodeDto
                        {
                              GeoIdDec = 126 ,
                              Country = "Jordan",
                              Iso3166Alpha2 = "JO"
                        },
                        new CountryCodeDto
                        {
                              GeoIdDec = 127 ,
                              Country = "Johnston Atoll",
                              Iso3166Alpha2 = "UM"
                        },
                        new CountryCodeDto
                        {
                              GeoIdDec = 129 ,
                              Country = "Kenya",
                              Iso3166Alpha2 = "KE"
                        },
                        new CountryCodeDto
                        {
                              GeoIdDec = 130 ,
                              Country = "Kyrgyzstan",
                              Iso3166Alpha2 = "KG"
                        },
                        new CountryCodeDto
                        {
                              GeoIdDec = 131 ,
                              Country = "North Korea",
                              Iso3166Alpha2 = "KP"
                        },
                        new CountryCodeDto
                        {
                              GeoIdDec = 133 ,
                              Country = "Kiribati",
                              Iso3166Alpha2 = "KI"
                        },
                        new CountryCodeDto
                        {
                              GeoIdDec = 134 ,
                              Country = "Korea",
                              Iso3166Alpha2 = "KR"
                        },
                        new CountryCodeDto
                        {
                              GeoIdDec = 136 ,
                              Country = "Kuwait",
                              Iso3166Alpha2 = "KW"
                        },
                        new CountryCodeDto
                        {
                              GeoIdDec = 137 ,
                              Country = "Kazakhstan",
                              Iso3166Alpha2 = "KZ"
                        },
                        new CountryCodeDto
                        {
                              GeoIdDec = 138 ,
                              Country = "Laos",
                              Iso3166Alpha2 = "LA"
                        },
                        new CountryCodeDto
                        {
                              GeoIdDec = 139 ,
                              Country = "Lebanon",
                              Iso3166Alpha2 = "LB"
                        },
                        new CountryCodeDto
                        {
                              GeoIdDec = 140 ,
                              Country = "Latvia",
                              Iso3166Alpha2 = "LV"
                        },
                        new CountryCodeDto
                        {
                              GeoIdDec = 141 ,
                              Country = "Lithuania",
                              Iso3166Alpha2 = "LT"
                        },
                        new CountryCodeDto
                        {
                              GeoIdDec = 142 ,
                              Country = "Liberia",
                              Iso3166Alpha2 = "LR"
                        },
                        new CountryCodeDto
                        {
                              GeoIdDec = 143 ,
                              Country = "Slovakia",
                              Iso3166Alpha2 = "SK"
                        },
                        new CountryCodeDto
                        {
                              GeoIdDec = 145 ,
                              Country = "Liechtenstein",
                              Iso3166Alpha2 = "LI"
                        },
                        new CountryCodeDto
                        {
                              GeoIdDec = 146 ,
                              Country = "Lesotho",
                              Iso3166Alpha2 = "LS"
                        },
                        new CountryCodeDto
                        {
                              GeoIdDec = 147 ,
                              Country = "Luxembourg",
                              Iso3166Alpha2 = "LU"
                        },
                        new CountryCodeDto
                        {
                              GeoIdDec = 148 ,
                              Country = "Libya",
                              Iso3166Alpha2 = "LY"
                        },
                        new CountryCodeDto
                        {
                              GeoIdDec = 149 ,
                              Country = "Madagascar",
                              Iso3166Alpha2 = "MG"
                        },
                        new CountryCodeDto
                        {
                              GeoIdDec = 151 ,
                              Country = "Macao SAR",
                              Iso3166Alpha2 = "MO"
                        },
                        new CountryCodeDto
                        {
                              GeoIdDec = 152 ,
                              Country = "Moldova",
                              Iso3166Alpha2 = "MD"
                        },
                        new CountryCodeDto
                        {
                              GeoIdDec = 154 ,
                              Country = "Mongolia",
                              Iso3166Alpha2 = "MN"
                        },
                        new CountryCodeDto
                        {
                              GeoIdDec = 156 ,
                              Country = "Malawi",
                              Iso3166Alpha2 = "MW"
                        },
                        new CountryCodeDto
                        {
                              GeoIdDec = 157 ,
                              Country = "Mali",
                              Iso3166Alpha2 = "ML"
                        },
                        new CountryCodeDto
                        {
                              GeoIdDec = 158 ,
                              Country = "Monaco",
                              Iso3166Alpha2 = "MC"
                        },
                        new CountryCodeDto
                        {
                              GeoIdDec = 159 ,
                              Country = "Morocco",
                              Iso3166Alpha2 = "MA"
                        },
                        new CountryCodeDto
                        {
                              GeoIdDec = 160 ,
                              Country = "Mauritius",
                              Iso3166Alpha2 = "MU"
                        },
                        new CountryCodeDto
                        {
                              GeoIdDec = 162 ,
                              Country = "Mauritania",
                              Iso3166Alpha2 = "MR"
                        },
                        new CountryCodeDto
                        {
                              GeoIdDec = 163 ,
                              Country = "Malta",
                              Iso3166Alpha2 = "MT"
                        },
                        new CountryCodeDto
                        {
                              GeoIdDec = 164 ,
                              Country = "Oman",
                              Iso3166Alpha2 = "OM"
                        },
                        new CountryCodeDto
                        {
                              GeoIdDec = 165 ,
                              Country = "Maldives",
                              Iso3166Alpha2 = "MV"
                        },
                        new CountryCodeDto
                        {
                              GeoIdDec = 166 ,
                              Country = "Mexico",
                              Iso3166Alpha2 = "MX"
                        },
                        new CountryCodeDto
                        {
                              GeoIdDec = 167 ,
                              Country = "Malaysia",
                              Iso3166Alpha2 = "MY"
                        },
                        new CountryCodeDto
                        {
                              GeoIdDec = 168 ,
                              Country = "Mozambique",
                              Iso3166Alpha2 = "MZ"
                        },
                        new CountryCodeDto
                        {
                              GeoIdDec = 173 ,
                              Country = "Niger",
                              Iso3166Alpha2 = "NE"
                        },
                        new CountryCodeDto
                        {
                              GeoIdDec = 174 ,
                              Country = "Vanuatu",
                              Iso3166Alpha2 = "VU"
                        },
                        new CountryCodeDto
                        {
                              GeoIdDec = 175 ,
                              Country = "Nigeria",
                              Iso3166Alpha2 = "NG"
                        },
                        new CountryCodeDto
                        {
                              GeoIdDec = 176 ,
                              Country = "Netherlands",
                              Iso3166Alpha2 = "NL"
                        },
                        new CountryCodeDto
                        {
                              GeoIdDec = 177 ,
                              Country = "Norway",
                              Iso3166Alpha2 = "NO"
                        },
                        new CountryCodeDto
                        {
                              GeoIdDec = 178 ,
                              Country = "Nepal",
                              Iso3166Alpha2 = "NP"
                        },
                        new CountryCodeDto
                        {
                              GeoIdDec = 180 ,
                              Country = "Nauru",
                              Iso3166Alpha2 = "NR"
                        },
                        new CountryCodeDto
                        {
                              GeoIdDec = 181 ,
                              Country = "Suriname",
                              Iso3166Alpha2 = "SR"
                        },
                        new CountryCodeDto
                        {
                              GeoIdDec = 182 ,
                              Country = "Nicaragua",
                              Iso3166Alpha2 = "NI"
                        },
                        new CountryCodeDto
                        {
                              GeoIdDec = 183 ,
                              Country = "New Zealand",
                              Iso3166Alpha2 = "NZ"
                        },
                        new CountryCodeDto
                        {
                              GeoIdDec = 184 ,
                              Country = "Palestinian Authority",
                              Iso3166Alpha2 = "PS"
                        },
                        new CountryCodeDto
                        {
                              GeoIdDec = 185 ,
                              Country = "Paraguay",
                              Iso3166Alpha2 = "PY"
                        },
                        new CountryCodeDto
                        {
                              GeoIdDec = 187 ,
                              Country = "Peru",
                              Iso3166Alpha2 = "PE"
                        },
                        new CountryCodeDto
                        {
                              GeoIdDec = 190 ,
                              Country = "Pakistan",
                              Iso3166Alpha2 = "PK"
                        },
                        new CountryCodeDto
                        {
                              GeoIdDec = 191 ,
                              Country = "Poland",
                              Iso3166Alpha2 = "PL"
                        },
                        new CountryCodeDto
                        {
                              GeoIdDec = 192 ,
                              Country = "Panama",
                              Iso3166Alpha2 = "PA"
                        },
                        new CountryCodeDto
                        {
                              GeoIdDec = 193 ,
                              Country = "Portugal",
                              Iso3166Alpha2 = "PT"
                        },
                        new CountryCodeDto
                        {
                              GeoIdDec = 194 ,
                              Country = "Papua New Guinea",
                              Iso3166Alpha2 = "PG"
                        },
                        new CountryCodeDto
                        {
                              GeoIdDec = 195 ,
                              Country = "Palau",
                              Iso3166Alpha2 = "PW"
                        },
                        new CountryCodeDto
                        {
                              GeoIdDec = 196 ,
                              Country = "Guinea-Bissau",
                              Iso3166Alpha2 = "GW"
                        },
                        new CountryCodeDto
                        {
                              GeoIdDec = 197 ,
                              Country = "Qatar",
                              Iso3166Alpha2 = "QA"
                        },
                        new CountryCodeDto
                        {
                              GeoIdDec = 198 ,
                              Country = "Réunion",
                              Iso3166Alpha2 = "RE"
                        },
                        new CountryCodeDto
                        {
                              GeoIdDec = 199 ,
                              Country = "Marshall Islands",
                              Iso3166Alpha2 = "MH"
                        },
                        new CountryCodeDto
                        {
                              GeoIdDec = 200 ,
                              Country = "Romania",
                              Iso3166Alpha2 = "RO"
                        },
                        new CountryCodeDto
                        {
                              GeoIdDec = 201 ,
                              Country = "Philippines",
                              Iso3166Alpha2 = "PH"
                        },
                        new CountryCodeDto
                        {
                              GeoIdDec = 202 ,
                              Country = "Puerto Rico",
                              Iso3166Alpha2 = "PR"
                        },
                        new CountryCodeDto
                        {
                              GeoIdDec = 203 ,
                              Country = "Russia",
                              Iso3166Alpha2 = "RU"
                        },
                        new CountryCodeDto
                        {
                              GeoIdDec = 204 ,
                              Country = "Rwanda",
                              Iso3166Alpha2 = "RW"
                        },
                        new CountryCodeDto
                        {
                              GeoIdDec = 205 ,
                              Country = "Saudi Arabia",
                              Iso3166Alpha2 = "SA"
                        },
                        new CountryCodeDto
                        {
                              GeoIdDec = 206 ,
                              Country = "Saint Pierre and Miquelon",
                              Iso3166Alpha2 = "PM"
                        },
                        new CountryCodeDto
                        {
                              GeoIdDec = 207 ,
                              Country = "Saint Kitts and Nevis",
                              Iso3166Alpha2 = "KN"
                        },
                        new CountryCodeDto
                        {
                              GeoIdDec = 208 ,
                              Country = "Seychelles",
                              Iso3166Alpha2 = "SC"
                        },
                        new CountryCodeDto
                        {
                              GeoIdDec = 209 ,
                              Country = "South Africa",
                              Iso3166Alpha2 = "ZA"
                        },
                        new CountryCodeDto
                        {
                              GeoIdDec = 210 ,
                              Country = "Senegal",
                              Iso3166Alpha2 = "SN"
                        },
                        new CountryCodeDto
                        {
                              GeoIdDec = 212 ,
                              Country = "Slovenia",
                              Iso3166Alpha2 = "SI"
                        },
                        new CountryCodeDto
                        {
                              GeoIdDec = 213 ,
                              Country = "Sierra Leone",
                              Iso3166Alpha2 = "SL"
                        },
                        new CountryCodeDto
                        {
                              GeoIdDec = 214 ,
                              Country = "San Marino",
                              Iso3166Alpha2 = "SM"
                        },
                        new CountryCodeDto
                        {
                              GeoIdDec = 215 ,
                              Country = "Singapore",
                              Iso3166Alpha2 = "SG"
                        },
                        new CountryCodeDto
                        {
                              GeoIdDec = 216 ,
                              Country = "Somalia",
                              Iso3166Alpha2 = "SO"
                        },
                        new CountryCodeDto
                        {
                              GeoIdDec = 217 ,
                              Country = "Spain",
                              Iso3166Alpha2 = "ES"
                        },
                        new CountryCodeDto
                        {
                              GeoIdDec = 218 ,
                              Country = "Saint Lucia",
                              Iso3166Alpha2 = "LC"
                        },
                        new CountryCodeDto
                        {
                              GeoIdDec = 219 ,
                              Country = "Sudan",
                              Iso3166Alpha2 = "SD"
                        },
                        new CountryCodeDto
                        {
                              GeoIdDec = 220 ,
                              Country = "Svalbard",
                              Iso3166Alpha2 = "SJ"
                        },
                        new CountryCodeDto
                        {
                              GeoIdDec = 221 ,
                              Country = "Sweden",
                              Iso3166Alpha2 = "SE"
                        },
                        new CountryCodeDto
                        {
                              GeoIdDec = 222 ,
                              Country = "Syria",
                              Iso3166Alpha2 = "SY"
                        },
                        new CountryCodeDto
                        {
                              GeoIdDec = 223 ,
                              Country = "Switzerland",
                              Iso3166Alpha2 = "CH"
                        },
                        new CountryCodeDto
                        {
                              GeoIdDec = 224 ,
                              Country = "United Arab Emirates",
                              Iso3166Alpha2 = "AE"
                        },
                        new CountryCodeDto
                        {
                              GeoIdDec = 225 ,
                              Country = "Trinidad and Tobago",
                              Iso3166Alpha2 = "TT"
                        },
                        new CountryCodeDto
                        {
                              GeoIdDec = 227 ,
                              Country = "Thailand",
                              Iso3166Alpha2 = "TH"
                        },
                        new CountryCodeDto
                        {
                              GeoIdDec = 228 ,
                              Country = "Tajikistan",
                              Iso3166Alpha2 = "TJ"
                        },
                        new CountryCodeDto
                        {
                              GeoIdDec = 231 ,
                              Country = "Tonga",
                              Iso3166Alpha2 = "TO"
                        },
                        new CountryCodeDto
                        {
                              GeoIdDec = 232 ,
                              Country = "Togo",
                              Iso3166Alpha2 = "TG"
                        },
                        new CountryCodeDto
                        {
                              GeoIdDec = 233 ,
                              Country = "São Tomé and Príncipe",
                              Iso3166Alpha2 = "ST"
                        },
                        new CountryCodeDto
                        {
                              GeoIdDec = 234 ,
                              Country = "Tunisia",
                              Iso3166Alpha2 = "TN"
                        },
                        new CountryCodeDto
                        {
                              GeoIdDec = 235 ,
                              Country = "Turkey",
                              Iso3166Alpha2 = "TR"
                        },
                        new CountryCodeDto
                        {
                              GeoIdDec = 236 ,
                              Country = "Tuvalu",
                              Iso3166Alpha2 = "TV"
                        },
                        new CountryCodeDto
                        {
                              GeoIdDec = 237 ,
                              Country = "Taiwan",
                              Iso3166Alpha2 = "TW"
                        },
                        new CountryCodeDto
                        {
                              GeoIdDec = 238 ,
                              Country = "Turkmenistan",
                              Iso3166Alpha2 = "TM"
                        },
                        new CountryCodeDto
                        {
                              GeoIdDec = 239 ,
                              Country = "Tanzania",
                              Iso3166Alpha2 = "TZ"
                        },
                        new CountryCodeDto
                        {
                              GeoIdDec = 240 ,
                              Country = "Uganda",
                              Iso3166Alpha2 = "UG"
                        },
                        new CountryCodeDto
                        {
                              GeoIdDec = 241 ,
                              Country = "Ukraine",
                              Iso3166Alpha2 = "UA"
                        },
                        new CountryCodeDto
                        {
                              GeoIdDec = 242 ,
                              Country = "United Kingdom",
                              Iso3166Alpha2 = "GB"
                        },
                        new CountryCodeDto
                        {
                              GeoIdDec = 244 ,
                              Country = "United States",
                              Iso3166Alpha2 = "US"
                        },
                        new CountryCodeDto
                        {
                              GeoIdDec = 245 ,
                              Country = "Burkina Faso",
                              Iso3166Alpha2 = "BF"
                        },
                        new CountryCodeDto
                        {
                              GeoIdDec = 246 ,
                              Country = "Uruguay",
                              Iso3166Alpha2 = "UY"
                        },
                        new CountryCodeDto
                        {
                              GeoIdDec = 247 ,
                              Country = "Uzbekistan",
                              Iso3166Alpha2 = "UZ"
                        },
                        new CountryCodeDto
                        {
                              GeoIdDec = 248 ,
                              Country = "Saint Vincent and the Grenadines",
                              Iso3166Alpha2 = "VC"
                        },
                        new CountryCodeDto
                        {
                              GeoIdDec = 249 ,
                              Country = "Venezuela",
                              Iso3166Alpha2 = "VE"
                        },
                        new CountryCodeDto
                        {
                              GeoIdDec = 251 ,
                              Country = "Vietnam",
                              Iso3166Alpha2 = "VN"
                        },
                        new CountryCodeDto
                        {
                              GeoIdDec = 252 ,
                              Country = "U.S. Virgin Islands",
                              Iso3166Alpha2 = "VI"
                        },
                        new CountryCodeDto
                        {
                              GeoIdDec = 253 ,
                              Country = "Vatican City",
                              Iso3166Alpha2 = "VA"
                        },
                        new CountryCodeDto
                        {
                              GeoIdDec = 254 ,
                              Country = "Namibia",
                              Iso3166Alpha2 = "NA"
                        },
                        new CountryCodeDto
                        {
                              GeoIdDec = 258 ,
                              Country = "Wake Island",
                              Iso3166Alpha2 = "UM"
                        },
                        new CountryCodeDto
                        {
                              GeoIdDec = 259 ,
                              Country = "Samoa",
                              Iso3166Alpha2 = "WS"
                        },
                        new CountryCodeDto
                        {
                              GeoIdDec = 260 ,
                              Country = "Swaziland",
                              Iso3166Alpha2 = "SZ"
                        },
                        new CountryCodeDto
                        {
                              GeoIdDec = 261 ,
                              Country = "Yemen",
                              Iso3166Alpha2 = "YE"
                        },
                        new CountryCodeDto
                        {
                              GeoIdDec = 263 ,
                              Country = "Zambia",
                              Iso3166Alpha2 = "ZM"
                        },
                        new CountryCodeDto
                        {
                              GeoIdDec = 264 ,
                              Country = "Zimbabwe",
                              Iso3166Alpha2 = "ZW"
                        },
                        new CountryCodeDto
                        {
                              GeoIdDec = 269 ,
                              Country = "Serbia and Montenegro (Former)",
                              Iso3166Alpha2 = "CS"
                        },
                        new CountryCodeDto
                        {
                              GeoIdDec = 270 ,
                              Country = "Montenegro",
                              Iso3166Alpha2 = "ME"
                        },
                        new CountryCodeDto
                        {
                              GeoIdDec = 271 ,
                              Country = "Serbia",
                              Iso3166Alpha2 = "RS"
                        },
                        new CountryCodeDto
                        {
                              GeoIdDec = 273 ,
                              Country = "Curaçao",
                              Iso3166Alpha2 = "CW"
                        },
                        new CountryCodeDto
                        {
                              GeoIdDec = 300 ,
                              Country = "Anguilla",
                              Iso3166Alpha2 = "AI"
                        },
                        new CountryCodeDto
                        {
                              GeoIdDec = 276 ,
                              Country = "South Sudan",
                              Iso3166Alpha2 = "SS"
                        },
                        new CountryCodeDto
                        {
                              GeoIdDec = 301 ,
                              Country = "Antarctica",
                              Iso3166Alpha2 = "AQ"
                        },
                        new CountryCodeDto
                        {
                              GeoIdDec = 302 ,
                              Country = "Aruba",
                              Iso3166Alpha2 = "AW"
                        },
                        new CountryCodeDto
                        {
                              GeoIdDec = 303 ,
                              Country = "Ascension Island",
                              Iso3166Alpha2 = "AC"
                        },
                        new CountryCodeDto
                        {
                              GeoIdDec = 304 ,
                              Country = "Ashmore and Cartier Islands",
                              Iso3166Alpha2 = "AU"
                        },
                        new CountryCodeDto
                        {
                              GeoIdDec = 305 ,
                              Country = "Baker Island",
                              Iso3166Alpha2 = "UM"
                        },
                        new CountryCodeDto
                        {
                              GeoIdDec = 306 ,
                              Country = "Bouvet Island",
                              Iso3166Alpha2 = "BV"
                        },
                        new CountryCodeDto
                        {
                              GeoIdDec = 307 ,
                              Country = "Cayman Islands",
                              Iso3166Alpha2 = "KY"
                        },
                        new CountryCodeDto
                        {
                              GeoIdDec = 308 ,
                              Country = "Channel Islands",
                              Iso3166Alpha2 = "GG"
                        },
                        new CountryCodeDto
                        {
                              GeoIdDec = 309 ,
                              Country = "Christmas Island",
                              Iso3166Alpha2 = "CX"
                        },
                        new CountryCodeDto
                        {
                              GeoIdDec = 310 ,
                              Country = "Clipperton Island",
                              Iso3166Alpha2 = "CP"
                        },
                        new CountryCodeDto
                        {
                              GeoIdDec = 311 ,
                              Country = "Cocos (Keeling) Islands",
                              Iso3166Alpha2 = "CC"
                        },
                        new CountryCodeDto
                        {
                              GeoIdDec = 312 ,
                              Country = "Cook Islands",
                              Iso3166Alpha2 = "CK"
                        },
                        new CountryCodeDto
                        {
                              GeoIdDec = 313 ,
                              Country = "Coral Sea Islands",
                              Iso3166Alpha2 = "AU"
                        },
                        new CountryCodeDto
                        {
                              GeoIdDec = 314 ,
                              Country = "Diego Garcia",
                              Iso3166Alpha2 = "DG"
                        },
                        new CountryCodeDto
                        {
                              GeoIdDec = 315 ,
                              Country = "Falkland Islands",
                              Iso3166Alpha2 = "FK"
                        },
                        new CountryCodeDto
                        {
                              GeoIdDec = 317 ,
                              Country = "French Guiana",
                              Iso3166Alpha2 = "GF"
                        },
                        new CountryCodeDto
                        {
                              GeoIdDec = 318 ,
                              Country = "French Polynesia",
                              Iso3166Alpha2 = "PF"
                        },
                        new CountryCodeDto
                        {
                              GeoIdDec = 319 ,
                              Country = "French Southern Territories",
                              Iso3166Alpha2 = "TF"
                        },
                        new CountryCodeDto
                        {
                              GeoIdDec = 321 ,
                              Country = "Guadeloupe",
                              Iso3166Alpha2 = "GP"
                        },
                        new CountryCodeDto
                        {
                              GeoIdDec = 322 ,
                              Country = "Guam",
                              Iso3166Alpha2 = "GU"
                        },
                        new CountryCodeDto
                        {
                              GeoIdDec = 323 ,
                              Country = "Guantanamo Bay",
                              Iso3166Alpha2 = "US"
                        },
                        new CountryCodeDto
                        {
                              GeoIdDec = 324 ,
                              Country = "Guernsey",
                              Iso3166Alpha2 = "GG"
                        },
                        new CountryCodeDto
                        {
                              GeoIdDec = 325 ,
                              Country = "Heard Island and McDonald Islands",
                              Iso3166Alpha2 = "HM"
                        },
                        new CountryCodeDto
                        {
                              GeoIdDec = 326 ,
                              Country = "Howland Island",
                              Iso3166Alpha2 = "UM"
                        },
                        new CountryCodeDto
                        {
                              GeoIdDec = 327 ,
                              Country = "Jarvis Island",
                              Iso3166Alpha2 = "UM"
                        },
                        new CountryCodeDto
                        {
                              GeoIdDec = 328 ,
                              Country = "Jersey",
                              Iso3166Alpha2 = "JE"
                        },
                        new CountryCodeDto
                        {
                              GeoIdDec = 329 ,
                              Country = "Kingman Reef",
                              Iso3166Alpha2 = "UM"
                        },
                        new CountryCodeDto
                        {
                              GeoIdDec = 330 ,
                              Country = "Martinique",
                              Iso3166Alpha2 = "MQ"
                        },
                        new CountryCodeDto
                        {
                              GeoIdDec = 331 ,
                              Country = "Mayotte",
                              Iso3166Alpha2 = "YT"
                        },
                        new CountryCodeDto
                        {
                              GeoIdDec = 332 ,
                              Country = "Montserrat",
                              Iso3166Alpha2 = "MS"
                        },
                        new CountryCodeDto
                        {
                              GeoIdDec = 333 ,
                              Country = "Netherlands Antilles (Former)",
                              Iso3166Alpha2 = "AN"
                        },
                        new CountryCodeDto
                        {
                              GeoIdDec = 334 ,
                              Country = "New Caledonia",
                              Iso3166Alpha2 = "NC"
                        },
                        new CountryCodeDto
                        {
                              GeoIdDec = 335 ,
                              Country = "Niue",
                              Iso3166Alpha2 = "NU"
                        },
                        new CountryCodeDto
                        {
                              GeoIdDec = 336 ,
                              Country = "Norfolk Island",
                              Iso3166Alpha2 = "NF"
                        },
                        new CountryCodeDto
                        {
                              GeoIdDec = 337 ,
                              Country = "Northern Mariana Islands",
                              Iso3166Alpha2 = "MP"
                        },
                        new CountryCodeDto
                        {
                              GeoIdDec = 338 ,
                              Country = "Palmyra Atoll",
                              Iso3166Alpha2 = "UM"
                        },
                        new CountryCodeDto
                        {
                              GeoIdDec = 339 ,
                              Country = "Pitcairn Islands",
                              Iso3166Alpha2 = "PN"
                        },
                        new CountryCodeDto
                        {
                              GeoIdDec = 340 ,
                              Country = "Rota Island",
                              Iso3166Alpha2 = "UM"
                        },
                        new CountryCodeDto
                        {
                              GeoIdDec = 341 ,
                              Country = "Saipan",
                              Iso3166Alpha2 = "MP"
                        },
                        new CountryCodeDto
                        {
                              GeoIdDec = 342 ,
                              Country = "South Georgia and the South Sandwich Islands",
                              Iso3166Alpha2 = "GS"
                        },
                        new CountryCodeDto
                        {
                              GeoIdDec = 343 ,
                              Country = "St Helena, Ascension and Tristan da Cunha",
                              Iso3166Alpha2 = "SH"
                        },
                        new CountryCodeDto
                        {
                              GeoIdDec = 346 ,
                              Country = "Tinian Island",
                              Iso3166Alpha2 = "MP"
                        },
                        new CountryCodeDto
                        {
                              GeoIdDec = 347 ,
                              Country = "Tokelau",
                              Iso3166Alpha2 = "TK"
                        },
                        new CountryCodeDto
                        {
                              GeoIdDec = 348 ,
                              Country = "Tristan da Cunha",
                              Iso3166Alpha2 = "TA"
                        },
                        new CountryCodeDto
                        {
                              GeoIdDec = 349 ,
                              Country = "Turks and Caicos Islands",
                              Iso3166Alpha2 = "TC"
                        },
                        new CountryCodeDto
                        {
                              GeoIdDec = 351 ,
                              Country = "British Virgin Islands",
                              Iso3166Alpha2 = "VG"
                        },
                        new CountryCodeDto
                        {
                              GeoIdDec = 352 ,
                              Country = "Wallis and Futuna",
                              Iso3166Alpha2 = "WF"
                        },
                        new CountryCodeDto
                        {
                              GeoIdDec = 15126 ,
                              Country = "Isle of Man",
                              Iso3166Alpha2 = "IM"
                        },
                        new CountryCodeDto
                        {
                              GeoIdDec = 19618 ,
                              Country = "North Macedonia",
                              Iso3166Alpha2 = "MK"
                        },
                        new CountryCodeDto
                        {
                              GeoIdDec = 21206 ,
                              Country = "Micronesia",
                              Iso3166Alpha2 = "FM"
                        },
                        new CountryCodeDto
                        {
                              GeoIdDec = 21242 ,
                              Country = "Midway Islands",
                              Iso3166Alpha2 = "UM"
                        },
                        new CountryCodeDto
                        {
                              GeoIdDec = 30967 ,
                              Country = "Sint Maarten",
                              Iso3166Alpha2 = "SX"
                        },
                        new CountryCodeDto
                        {
                              GeoIdDec = 31706 ,
                              Country = "Saint Martin",
                              Iso3166Alpha2 = "MF"
                        },
                        new CountryCodeDto
                        {
                              GeoIdDec = 7299303 ,
                              Country = "Timor-Leste",
                              Iso3166Alpha2 = "TL"
                        },
                        new CountryCodeDto
                        {
                              GeoIdDec = 9914689 ,
                              Country = "Kosovo",
                              Iso3166Alpha2 = "XK"
                        },
                        new CountryCodeDto
                        {
                              GeoIdDec = 10028789 ,
                              Country = "Åland Islands",
                              Iso3166Alpha2 = "AX"
                        }
                    }
                };
            }
        }
    }
}
