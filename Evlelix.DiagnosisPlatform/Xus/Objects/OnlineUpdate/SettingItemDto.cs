using System;
using System.Diagnostics.CodeAnalysis;
using System.Xml.Serialization;

namespace Evlelix.DiagnosisPlatform.Xus.Objects.OnlineUpdate
{
    /// <summary>
    /// Maps one XML setting entry: the name comes from an attribute, the value from a child
    /// element, and either may be missing and therefore null.
    /// </summary>
    [Serializable]
    [ExcludeFromCodeCoverage]
    public class SettingItemDto
    {
        /// <summary>
        /// Gets or sets the Value.
        /// </summary>
        [XmlElement("value")]
        public string Value { get; set; }

        /// <summary>
        /// Gets or sets the Name.
        /// </summary>
        [XmlAttribute("name")]
        public string Name { get; set; }
    }
}
