/*
 * Maps repeated setting elements, listed directly under the parent without a wrapper element, into
 * a list of SettingItemDto.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using System.Xml.Serialization;

namespace Evlelix.DiagnosisPlatform.Xus.Objects.OnlineUpdate
{
    [Serializable]
    [ExcludeFromCodeCoverage]
    public class SettingsDto
    {
        [XmlElement("setting")]
        public List<SettingItemDto> Setting { get; set; }
    }
}
