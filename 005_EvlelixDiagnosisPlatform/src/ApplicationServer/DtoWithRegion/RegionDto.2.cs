namespace Evlelix.DiagnosisPlatform.ApplicationServer.DtoWithRegion
{
    /// <summary>
    /// Dto object which contains one complete region config.
    /// </summary>
    internal class RegionDto
    {
        /// <summary>
        /// Gets or sets the id.
        /// </summary>
        /// <value>
        /// The id.
        /// </value>
        public int Id { get; set; }

        /// <summary>
        /// Gets or sets the countries.
        /// </summary>
        /// <value>
        /// The countries.
        /// </value>
        public string Countries { get; set; }

        /// <summary>
        /// Gets or sets the port.
        /// </summary>
        /// <value>
        /// The port.
        /// </value>
        public int Port { get; set; }

        /// <summary>
        /// Gets or sets the server check.
        /// </summary>
        /// <value>
        /// The server check.
        /// </value>
        public ServerCheckDto ServerCheck { get; set; }

        /// <summary>
        /// Gets or sets the url.
        /// </summary>
        /// <value>
        /// The url.
        /// </value>
        public string Url { get; set; }
    }
}
