namespace Evlelix.DiagnosisPlatform.ApplicationServer.DtoWithRegion
{
    /// <summary>
    /// Represents Usecases or other key-value-pairs.
    /// </summary>
    internal class CustomParameterDto
    {
        /// <summary>
        /// Gets or sets the key.
        /// </summary>
        /// <value>
        /// The key.
        /// </value>
        public string Key { get; set; }

        /// <summary>
        /// Gets or sets the value.
        /// </summary>
        /// <value>
        /// The value.
        /// </value>
        public string Value { get; set; }
    }
}
