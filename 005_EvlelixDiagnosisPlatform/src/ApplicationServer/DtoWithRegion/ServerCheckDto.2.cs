namespace Evlelix.DiagnosisPlatform.ApplicationServer.DtoWithRegion
{
    /// <summary>
    /// Represents the server check parameters.
    /// </summary>
    internal class ServerCheckDto
    {
        /// <summary>
        /// Gets or sets the expected response.
        /// </summary>
        /// <value>
        /// The expected response.
        /// </value>
        public string ExpectedResponse { get; set; }

        /// <summary>
        /// Gets or sets the type.
        /// </summary>
        /// <value>
        /// The type.
        /// </value>
        public int Type { get; set; }

        /// <summary>
        /// Gets or sets the URL.
        /// </summary>
        /// <value>
        /// The URL.
        /// </value>
        public string Url { get; set; }
    }
}
