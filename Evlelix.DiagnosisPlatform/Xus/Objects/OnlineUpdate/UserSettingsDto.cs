/*
 * Maps the single child element named Bririfen.UpdateCenter.Properties.Settings under userSettings
 * to a SettingsDto.
 */
using System;
using System.Diagnostics.CodeAnalysis;
using System.Xml.Serialization;

namespace Evlelix.DiagnosisPlatform.Xus.Objects.OnlineUpdate
{
    [Serializable]
    [ExcludeFromCodeCoverage]
    public class UserSettingsDto
    {
        [XmlElement("Bririfen.UpdateCenter.Properties.Settings")]
        public SettingsDto Settings { get; set; }
    }
}
