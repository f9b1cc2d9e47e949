namespace Evlelix.DiagnosisPlatform.Services.ConfigurationReader.Objects
{
    #region Usings

    using System;
    using System.Xml.Serialization;

    #endregion

    /// <summary>
    ///     Class that defines a server entry in the requesting supplier.
    /// </summary>
    [Serializable]
    public class ServerDto
    {
        #region Properties

        /// <summary>
        ///     Gets or sets the name of the server.
        /// </summary>
        [XmlAttribute("name")]
        public string Name { get; set; }

        /// <summary>
        ///     Gets or sets a value indicating whether the server application service is available.
        /// </summary>
        [XmlAttribute("isApplicationServerAvailable")]
        public string IsApplicationServerAvailable { get; set; }

        /// <summary>
        ///     Gets or sets the url to the xml-serialized data.
        /// </summary>
        [XmlText]
        public string Url { get; set; }

        #endregion
    }
}
