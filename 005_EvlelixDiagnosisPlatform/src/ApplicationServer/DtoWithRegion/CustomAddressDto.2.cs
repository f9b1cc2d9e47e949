namespace Evlelix.DiagnosisPlatform.ApplicationServer.DtoWithRegion
{
    /// <summary>
    /// Contains the region.
    /// </summary>
    internal class CustomAddressDto
    {
        /// <summary>
        /// Gets or sets a value indicating whether this instance is alternative.
        /// </summary>
        /// <value>
        ///   <c>true</c> if this instance is alternative; otherwise, <c>false</c>.
        /// </value>
        public bool IsAlternative { get; set; }

        /// <summary>
        /// Gets or sets a value indicating whether this instance is selected.
        /// </summary>
        /// <value>
        ///   <c>true</c> if this instance is selected; otherwise, <c>false</c>.
        /// </value>
        public bool IsSelected { get; set; }
    }
}
