namespace Evlelix.DiagnosisPlatform.Services.ConfigurationReader.Objects
{
    using System.Diagnostics.CodeAnalysis;
    using System.Xml.Serialization;

    /// <summary>
    /// A configuration containing the download api service address and port.
    /// </summary>
    [ExcludeFromCodeCoverage]
    [XmlRoot("downloadApiConfiguration")]
    public class Configuration
    {
        /// <summary>
        /// Gets or sets the download service address.
        /// </summary>
        /// <value>The download service address.</value>
        [XmlElement("downloadServiceAddress")]
        public string DownloadServiceAddress { get; set; }

        /// <summary>
        /// Gets or sets the download service port.
        /// </summary>
        /// <value>The download service port.</value>
        [XmlElement("downloadServicePort")]
        public int DownloadServicePort { get; set; }
    }
}
