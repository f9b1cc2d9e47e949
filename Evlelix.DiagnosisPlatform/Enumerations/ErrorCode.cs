namespace Evlelix.DiagnosisPlatform.Enumerations
{
    /// <summary>
    /// Specific error code indicators:
    /// 1  Connectivity       (general/proxy/accessServer)
    /// 2  Installation       (xentry/addOn)
    /// 3  Update             (xentry/addOn)
    /// 4  RuntimeEnvironment (Windows/Java)
    /// 5  FileSystem         (for objects inside the installation)
    /// 6  Configuration      (logfiles/configurations)
    /// </summary>
    public enum ErrorCode : uint
    {
        /// <summary>
        /// Location of specified file could not be found
        /// </summary>
        FileDoesNotExist = 101,
        /// <summary>
        /// Deserialization of given xml-file failed
        /// </summary>
        DeserializationFailed = 102,
        /// <summary>
        /// Serialization of given xml-file failed
        /// </summary>
        SerializationFailed = 103,
        /// <summary>
        /// Given xml had a newer schema version
        /// </summary>
        SchemaNewerVersion = 104,
        /// <summary>
        /// There was an error while checking xml for valid schema; check logfile for further information
        /// </summary>
        SchemaCheckError = 105,
        /// <summary>
        /// Given xml had an older schema version
        /// </summary>
        SchemaLegacyVersion = 106,
        /// <summary>
        /// Given xml had an unknown schema version
        /// </summary>
        SchemaUnknownVersion = 107,
        /// <summary>
        /// Parameter @schemaPath was not set to a valid URI.
        /// </summary>
        InvalidSchemasPath = 108,
        /// <summary>
        /// Given xml had a schema version above the newest schema
        /// </summary>
        SchemaVersionNotAvailable = SchemaNewerVersion,
        /// <summary>
        /// Given xml had a schema version for which no schema exists
        /// </summary>
        SchemaVersionNotSupported = SchemaUnknownVersion,
    }
}
