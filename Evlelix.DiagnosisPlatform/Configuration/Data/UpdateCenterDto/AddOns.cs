namespace Evlelix.DiagnosisPlatform.Configuration.Data.UpdateCenterDto
{
    using System;
    using System.Diagnostics.CodeAnalysis;
    using System.Xml.Serialization;

    /// <summary>
    /// Data transfer object AddOns information from UpdateCenter config file.
    /// </summary>
    [Serializable]
    [ExcludeFromCodeCoverage]
    public class AddOns
    {
        /// <summary>
        /// This holds the raw lastSync attribute text. ConfigurationService parses it as MM-dd-yyyy
        /// with either colon or dot time separators. A missing attribute leaves it null, which
        /// fails that parsing.
        /// </summary>
        private string lastSync;

        /// <summary>
        /// Gets or sets the last sync.
        /// </summary>
        /// <value>The last sync.</value>
        [XmlAttribute(AttributeName = "lastSync")]
        public string LastSuccessfulAddOnUpToDateCheck
        {
            get => this.lastSync;
            set => this.lastSync = value;
        }
    }
}
