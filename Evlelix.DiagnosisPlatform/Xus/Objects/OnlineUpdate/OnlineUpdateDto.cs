/*
 * XML root for an online update file: a configuration element whose userSettings child is
 * deserialized into UserSettingsDto.
 */
using System;
using System.Diagnostics.CodeAnalysis;
using System.Xml.Serialization;

namespace Evlelix.DiagnosisPlatform.Xus.Objects.OnlineUpdate
{
    [Serializable]
    [XmlRoot("configuration")]
    [ExcludeFromCodeCoverage]
    public class OnlineUpdateDto : IOnlineUpdate
    {
        [XmlElement("userSettings")]
        public UserSettingsDto UserSettings { get; set; }
    }
}
