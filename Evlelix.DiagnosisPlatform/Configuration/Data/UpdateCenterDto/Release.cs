/*
 * Holds one release entry read by XmlSerializer, where installation date and status come from
 * attributes and the element's text becomes the name.
 */
namespace Evlelix.DiagnosisPlatform.Configuration.Data.UpdateCenterDto
{
    using System;
    using System.Diagnostics.CodeAnalysis;
    using System.Xml.Serialization;

    [ExcludeFromCodeCoverage]
    [Serializable]
    public class Release
    {
        /// <summary>
        /// Kept as the raw attribute text, with no date parsing.
        /// </summary>
        [XmlAttribute(AttributeName = "installationDate")]
        public string InstallationDate { get; set; }

        [XmlAttribute(AttributeName = "status")]
        public ReleaseState Status { get; set; }

        [XmlText]
        public string Name { get; set; }
    }
}
