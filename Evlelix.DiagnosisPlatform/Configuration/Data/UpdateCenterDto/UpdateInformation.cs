/*
 * Root of an updateInformation XML document that pairs the release list with the add-ons element
 * and gives a one-line text summary of both.
 */
namespace Evlelix.DiagnosisPlatform.Configuration.Data.UpdateCenterDto
{
    using System;
    using System.Diagnostics.CodeAnalysis;
    using System.Text;
    using System.Xml.Serialization;

    [ExcludeFromCodeCoverage]
    [Serializable]
    [XmlRoot("updateInformation")]
    public class UpdateInformation : IUpdateInformation
    {
        /// <summary>
        /// Read from a releases wrapper holding one release element per entry.
        /// </summary>
        [XmlArray("releases")]
        [XmlArrayItem(ElementName = "release")]
        public Release[] Release { get; set; }

        [XmlElement(ElementName = "addOns")]
        public AddOns AddOns { get; set; }

        public override string ToString()
        {
            StringBuilder stringBuilder = new StringBuilder();
            // string.Format turns a null value into empty quotes.
            stringBuilder.Append(string.Format("{0}: '{1}';", nameof(this.Release), this.Release));
            stringBuilder.Append(string.Format("{0}: '{1}';", nameof(this.AddOns), this.AddOns));
            return stringBuilder.ToString();
        }
    }
}
