using System;
using System.Diagnostics.CodeAnalysis;
using System.Xml.Serialization;
using System.Xml.Schema;

namespace Evlelix.DiagnosisPlatform.VehicleNetworkSettings.Objects
{
    /// <summary>
    /// This class gets the lan and wifi settings to apply
    /// </summary>
    [Serializable()]
    [ExcludeFromCodeCoverage]
    [XmlRoot("networkSettings")]
    public class NetworkSettings
    {
        /// <summary>
        /// The lan settings to apply
        /// </summary>
        [XmlElement("lanSettings")]
        public LanSettings LanSettings { get; set; }
        
        /// <summary>
        /// The wifi settings to apply
        /// </summary>
        [XmlElement("wifiSettings")]
        public WifiSettings WifiSettings { get; set; }
    }
}
