namespace Evlelix.DiagnosisPlatform.Configuration.Data
{
    using System;
    using System.Diagnostics.CodeAnalysis;
    using System.Text;
    using System.Xml.Serialization;

    /// <summary>
    /// Provides the configurations related with the data transfer object for the diagnose parameter
    /// </summary>
    [Serializable]
    [XmlRoot("DiagnosisParameterConfiguration")]
    [ExcludeFromCodeCoverage]
    public class DiagnoseParameterConfiguration : IDiagnoseParameterConfiguration
    {
        /// <summary>
        /// Both limits are kept as the raw strings from the XML. No numeric parsing or range check
        /// happens here.
        /// </summary>
        private string flashLimitSd;
        private string flashLimitXentry;

        /// <summary>
        /// The element names must match the XML exactly, including the upper-case "SD". A
        /// mismatched element leaves its property null.
        /// </summary>
        [XmlElement(ElementName = "FlashLimitSD")]
        public string FlashLimitSD
        {
            get => this.flashLimitSd;
            set => this.flashLimitSd = value;
        }

        [XmlElement(ElementName = "FlashLimitXentry")]
        public string FlashLimitXentry
        {
            get => this.flashLimitXentry;
            set => this.flashLimitXentry = value;
        }

        /// <summary>
        /// Returns a <see cref="string" /> that represents this instance.
        /// </summary>
        /// <returns>
        /// A <see cref="string" />
        /// that represents this instance.
        /// </returns>
        public override string ToString()
        {
            var builder = new StringBuilder();

            // Each value is quoted and followed by a semicolon, so an empty or null limit still
            // shows as ''. This text is what the reader writes to the log.
            builder
                    .Append($"FlashLimitSD: '{this.FlashLimitSD}';")
                    .Append($"FlashLimitXentry: '{this.FlashLimitXentry}';");

            return builder.ToString();
        }
    }
}
