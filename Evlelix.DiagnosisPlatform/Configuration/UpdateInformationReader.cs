namespace Evlelix.DiagnosisPlatform.Configuration
{
    using System;

    using Common.Logging;

    using Evlelix.DiagnosisPlatform.Configuration.Data.UpdateCenterDto;
    using Evlelix.DiagnosisPlatform.Exceptions;
    using Evlelix.DiagnosisPlatform.Helpers;

    /// <summary>
    /// Provides a reader for the update information
    /// </summary>
    internal class UpdateInformationReader : IUpdateInformationReader
    {
        /// <summary>
        /// Provides a static instance of the logging interface.
        /// </summary>
        private static readonly ILog Log = LogManager.GetLogger<UpdateInformationReader>();

        /// <summary>
        /// Initializes a new instance of the <see cref="UpdateInformationReader" /> class.
        /// </summary>
        /// <param name="fileName">Name and path of the UpdateInformation.xml</param>
        /// <param name="schemaPath">The path to the xsd file for the xml validation</param>
        public UpdateInformationReader(string fileName, string schemaPath)
        {
            // The same file name is passed both to the SerializationService constructor and to
            // DeserializeAndValidate. The schema path is used to validate the XML against the XSD.
            try
            {
                this.UpdateInformationData = new SerializationService<UpdateInformation>(schemaPath, fileName).DeserializeAndValidate(fileName);
                Log.Info($"Current configuration values\n{this.UpdateInformationData}");
            }
            catch (Exception ex) when (ex is ArgumentNullException ||
                                       ex is FormatException ||
                                       ex is DiagnosisSerializationServiceException)
            {
                // Only null-argument, format and serialization-service failures are logged and
                // wrapped here. The original message is kept as the new message, and every other
                // exception propagates unchanged.
                Log.Debug($"Values can not be read from file '{fileName}'");
                throw new DiagnosisConfigurationException(ex.Message, ex);
            }
        }

        /// <summary>
        /// Gets the update information values.
        /// </summary>
        public IUpdateInformation UpdateInformationData { get; }
    }
}
