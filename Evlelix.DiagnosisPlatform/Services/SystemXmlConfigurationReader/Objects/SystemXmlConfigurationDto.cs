/*
 * Describes the system XML document for deserialization: a root element named SystemDataOrig
 * holding a settings element, whose country child becomes Settings.Country.
 */
using System;
using System.Diagnostics.CodeAnalysis;
using System.Xml.Serialization;
using Evlelix.DiagnosisPlatform.Interfaces.Services.SystemXmlConfigurationReader;

namespace Evlelix.DiagnosisPlatform.Services.SystemXmlConfigurationReader.Objects
{
    [XmlRootAttribute("SystemDataOrig")]
    [ExcludeFromCodeCoverage]
    [Serializable]
    public class SystemXmlConfigurationDto : ISystemXmlConfiguration
    {
        /// <summary>
        /// Stays null when the document has no settings element, so callers must check it before
        /// reading Country.
        /// </summary>
        private Settings _settings;

        [XmlElement("settings")]
        public Settings Settings
        {
            get { return _settings; }
            set { _settings = value; }
        }
    }

    [ExcludeFromCodeCoverage]
    [Serializable]
    public class Settings
    {
        private string _country;

        [XmlElement("country")]
        public string Country
        {
            get { return _country; }
            set { _country = value; }
        }
    }
}
