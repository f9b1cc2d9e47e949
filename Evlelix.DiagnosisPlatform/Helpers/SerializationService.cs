#region

using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text.RegularExpressions;
using System.Xml;
using System.Xml.Linq;
using System.Xml.Schema;
using Common.Logging;
using Evlelix.DiagnosisPlatform.Enumerations;
using Evlelix.DiagnosisPlatform.Exceptions;

#endregion

namespace Evlelix.DiagnosisPlatform.Helpers
{
    /// <summary>
    ///     Service for serialization and deserialization of XML files.
    /// </summary>
    /// <typeparam name="T">Type of the object that is serialized or deserialized.</typeparam>
    internal class SerializationService<T> : ISerializationService<T> where T : class, new()
    {
        #region Constants

        /// <summary>
        ///     Default schema version to select type of validation.
        /// </summary>
        private const string DefaultSchemaVersion = "1.0";

        /// <summary>
        ///     Pattern for schema version that is part of the filename of the xsd file.
        /// </summary>
        private const string SchemaVersionPattern = @"v(?<" + VersionAttributeName + @">\d*\.\d*)";

        /// <summary>
        ///     Name of the version attribute of the root element.
        /// </summary>
        private const string VersionAttributeName = "version";

        #endregion

        #region Fields

        /// <summary>
        ///     All schemas validation
        /// </summary>
        private readonly Dictionary<Version, XmlSchemaSet> validationSchemas = new Dictionary<Version, XmlSchemaSet>();

        #endregion

        #region Constructor

        /// <summary>
        ///     Initializes a new instance of the <see cref="SerializationService{T}" /> class.
        /// </summary>
        /// <param name="schemasPath">Path to the xml schemas file.</param>
        /// <param name="xmlFile">XML file that contains the scheme</param>
        /// <param name="targetNamespace">Namespace that will be checked</param>
        /// <exception cref="ArgumentNullException">
        ///     schemasPath
        ///     or
        ///     xmlFile
        /// </exception>
        /// <exception cref="DiagnosisSerializationServiceException">
        ///     schemasPath
        ///     or
        ///     Schemas
        /// </exception>
        public SerializationService(string schemasPath, string xmlFile, string targetNamespace = null)
        {
            if (string.IsNullOrWhiteSpace(schemasPath))
            {
                throw new ArgumentNullException("schemasPath");
            }

            if (string.IsNullOrWhiteSpace(xmlFile))
            {
                throw new ArgumentNullException("xmlFile");
            }

            try
            {
                if (!Directory.Exists(schemasPath))
                {
                    throw new DiagnosisSerializationServiceException("Schema path '" + schemasPath + "' does not exist.",
                                                                     ErrorCode.InvalidSchemasPath);
                }

                // Find all schemas files
                var schemaFilter = Path.GetFileNameWithoutExtension(xmlFile) + "_*.xsd";
                // Schemas are found by the XML file's base name. For example, "Meta.xml" gives the
                // filter "Meta_*.xsd", so "Meta_v1.2.xsd" matches.
                var schemaFiles = Directory.GetFiles(schemasPath, schemaFilter);

                // An empty schema set is rejected here. Later lookups rely on this, because
                // Keys.Max() would throw on an empty dictionary.
                if (schemaFiles.Length == 0)
                {
                    throw new DiagnosisSerializationServiceException(
                        "Schema files '" + schemaFilter + "' does not exists.", ErrorCode.FileDoesNotExist);
                }

                foreach (var schemaFile in schemaFiles)
                {
                    // Read version from filename
                    var versionString = Regex.Match(Path.GetFileName(schemaFile), SchemaVersionPattern).Groups[VersionAttributeName].Value;
                    if (string.IsNullOrWhiteSpace(versionString))
                    {
                        throw new FormatException("Version of schema '" + schemaFile + "' is invalid.");
                    }

                    // Create validation schema set
                    var validationSchemaSet = new XmlSchemaSet();
                    validationSchemaSet.Add(targetNamespace, schemaFile);
                    // Two files whose versions compare equal, such as "v1.0" and "v1.00", make Add
                    // throw an ArgumentException. That exception is reported below as an invalid
                    // schemas path.
                    validationSchemas.Add(new Version(versionString), validationSchemaSet);
                }
            }
            catch (Exception e) when (e is PathTooLongException || e is ArgumentException)
            {
                throw new DiagnosisSerializationServiceException("Schemas path '" + schemasPath + "' is invalid",
                                                                 ErrorCode.InvalidSchemasPath, e);
            }

            catch (XmlException e)
            {
                throw new DiagnosisSerializationServiceException(
                    $"Schema '{e.SourceUri}' could not be loaded (invalid at line {e.LineNumber} and position {e.LinePosition}).",
                    ErrorCode.InvalidSchemasPath, e);
            }

            catch (XmlSchemaException e)
            {
                throw new DiagnosisSerializationServiceException(
                    $"Schema '{e.SourceUri}' could not be loaded (invalid at line {e.LineNumber} and position {e.LinePosition}).",
                    ErrorCode.InvalidSchemasPath, e);
            }

            catch (Exception e) when (e is ArgumentOutOfRangeException || e is FormatException || e is OverflowException)
            {
                throw new DiagnosisSerializationServiceException(
                    "One or more schemas could not be loaded (invalid version format).",
                    ErrorCode.InvalidSchemasPath, e);
            }
        }

        #endregion

        #region Methods

        /// <summary>
        ///     Deserializes and validates the specified xml file. The schema that fits the version attribute of the file
        ///     (or version 1.0 if there is none) will be used for validation.
        /// </summary>
        /// <param name="filePath">Path of the file to deserialize and validate.</param>
        /// <returns>
        ///     Deserialized and validated file as object.
        /// </returns>
        public T DeserializeAndValidate(string filePath)
        {
            try
            {
                // Validate whether the file contains a valid XML file and contains no errors for its schema
                ValidateMetaInformation(filePath);
                // The file is read a second time here. Validation above worked on the XDocument,
                // and the serializer needs the raw text.
                return XmlHandling.DeserializeXml<T>(File.ReadAllText(filePath));
            }
            catch (InvalidOperationException e)
            {
                // XmlSerializer wraps the real cause in an InvalidOperationException. The inner
                // exception is passed on so that cause stays visible.
                throw new DiagnosisSerializationServiceException("The meta information file '" + filePath + "' could not be deserialized.",
                                                                 ErrorCode.DeserializationFailed, e.InnerException ?? e);
            }
        }

        /// <summary>
        ///     Takes the xml as string and validates and deserializes it. The schemas version 1.0 will be used for validation
        /// </summary>
        /// <param name="source">The string that should be deserialized</param>
        /// <returns>Returns the deserialized and validated file as object.</returns>
        public T DeserializeAndValidateSchema(string source)
        {
            try
            {
                // Validate whether the string contains valid XML and contains no errors for the schema
                ValidateSchemaFromString(source);
                return XmlHandling.DeserializeXml<T>(source);
            }
            catch (InvalidOperationException e)
            {
                throw new DiagnosisSerializationServiceException("The source '" + source + "' could not be deserialized.",
                                                                 ErrorCode.DeserializationFailed, e.InnerException ?? e);
            }
        }

        /// <summary>
        ///     Validates a meta information file against the schema that fits its version.
        /// </summary>
        /// <param name="filePath">Full path of the file to validate.</param>
        /// <param name="logger">The logger for logging warning if validation was not successful.</param>
        /// <returns>
        ///     True if validation was successful, otherwise false.
        /// </returns>
        public bool Validate(string filePath, ILog logger)
        {
            // Every failure becomes false. The reason goes only to the logger, and is dropped when
            // the logger is null.
            try
            {
                // Validate meta information files
                ValidateMetaInformation(filePath);
                return true;
            }
            catch (Exception e)
            {
                if (logger != null)
                {
                    logger.Warn("Error while validating file '" + filePath + "'.", e);
                }

                return false;
            }
        }

        #region Helper Methods

        /// <summary>
        ///     Validates the meta information from a given XML file against the XML schema.
        /// </summary>
        /// <param name="filePath">Full path of the file to validate.</param>
        /// <exception cref="System.ArgumentNullException">
        ///     If the given <paramref name="filePath" /> is <c>null</c>, empty or consists only of
        ///     white-space characters
        /// </exception>
        /// <exception cref="DiagnosisSerializationServiceException">
        ///     Thrown if file does not exists.
        ///     or
        ///     Thrown if file is not a valid XML file.
        /// </exception>
        /// <exception cref="DiagnosisSerializationServiceException">
        ///     Thrown if version in not a valid format.
        ///     or
        ///     Thrown if version of XML file could not be read.
        /// </exception>
        private void ValidateMetaInformation(string filePath)
        {
            if (string.IsNullOrWhiteSpace(filePath))
            {
                throw new ArgumentNullException("filePath");
            }

            if (!File.Exists(filePath))
            {
                throw new DiagnosisSerializationServiceException("Cannot validate file '" + filePath + "' because it does not exist.",
                                                                 ErrorCode.FileDoesNotExist);
            }

            try
            {
                // Get the version in the xml file
                var doc = XDocument.Load(filePath);
                // A root without a version attribute is treated as "1.0". A value such as "1" or
                // "abc" throws in Version and is mapped to SchemaUnknownVersion below.
                var version = new Version(doc.Root?.Attribute(VersionAttributeName)?.Value ?? DefaultSchemaVersion);

                // Get a validation schema set for the version
                if (!validationSchemas.TryGetValue(version, out var validationSchemaSet))
                {
                    // The dictionary is never empty here, because the constructor throws when
                    // there are no schemas. A version above the newest schema means NotAvailable.
                    // A version inside the range, or below it, with no exact match means
                    // NotSupported. For example, with schemas 1.0 and 1.2, version 1.3 is
                    // NotAvailable and 1.1 is NotSupported.
                    var errorCode = (validationSchemas.Keys.Max() < version ?
                        ErrorCode.SchemaVersionNotAvailable :
                        ErrorCode.SchemaVersionNotSupported);
                    throw new DiagnosisSerializationServiceException($"No schema for version '{version}' found.", errorCode);
                }

                // Validate against schema
                doc.Validate(validationSchemaSet, (o, e) =>
                                                  {
                                                      throw new DiagnosisSerializationServiceException(
                                                          "File '" + filePath + "' is not valid: " + e.Message + ".",
                                                          ErrorCode.SchemaCheckError, e.Exception);
                                                  });
            }
            catch (XmlException e)
            {
                throw new DiagnosisSerializationServiceException("The meta information file '" + filePath + "' is not a valid XML file.",
                                                                 ErrorCode.SchemaCheckError, e.InnerException ?? e);
            }

            catch (Exception e) when (e is ArgumentException || e is FormatException || e is OverflowException)
            {
                throw new DiagnosisSerializationServiceException("Could not read version from meta info '" + filePath + "'.",
                                                                 ErrorCode.SchemaUnknownVersion, e);
            }
        }

        /// <summary>
        ///     Validates the meta information from a given XML object as a string against the XML schema.
        /// </summary>
        /// <param name="source">String contains the serialized object</param>
        /// <exception cref="System.ArgumentNullException">
        ///     If the given <paramref name="source" /> is <c>null</c>, empty.
        /// </exception>
        /// <exception cref="DiagnosisSerializationServiceException">
        ///     Thrown if file is not a valid XML object for string.
        /// </exception>
        /// <exception cref="DiagnosisSerializationServiceException">
        ///     Thrown if version in not a valid format.
        ///     or
        ///     Thrown if version of XML file could not be read.
        /// </exception>
        private void ValidateSchemaFromString(string source)
        {
            // Only null and empty are rejected up front. A whitespace-only string reaches Parse
            // and fails there as an XmlException.
            if (string.IsNullOrEmpty(source))
            {
                throw new ArgumentNullException("source");
            }

            try
            {
                // Parse the xml and use the default version
                var doc = XDocument.Parse(source);
                // The version attribute of the string is never read. Version 1.0 is always used,
                // so a 1.0 schema file has to exist.
                var version = new Version(DefaultSchemaVersion);

                // Get a validation schema set for the version
                if (!validationSchemas.TryGetValue(version, out var validationSchemaSet))
                {
                    // This mirrors the file path. With no 1.0 schema, the error code depends on
                    // whether 1.0 lies above all loaded versions.
                    var errorCode = (validationSchemas.Keys.Max() < version ?
                        ErrorCode.SchemaVersionNotAvailable :
                        ErrorCode.SchemaVersionNotSupported);
                    throw new DiagnosisSerializationServiceException($"No schema for version '{version}' found.", errorCode);
                }

                // Validate against schema
                doc.Validate(validationSchemaSet, (o, e) =>
                                                  {
                                                      throw new DiagnosisSerializationServiceException(
                                                          "Parsed object '" + source + "' is not valid: " + e.Message + ".",
                                                          ErrorCode.SchemaCheckError, e.Exception);
                                                  });
            }
            catch (Exception e) when (e is XmlException || e is ArgumentOutOfRangeException || e is FormatException || e is OverflowException)
            {
                // Unlike the file path, parse errors and version errors share SchemaCheckError
                // here. The whole source string is embedded in the message.
                throw new DiagnosisSerializationServiceException("The object information '" + source + "' is not a valid.",
                                                                 ErrorCode.SchemaCheckError, e.InnerException ?? e);
            }
        }

        #endregion

        #endregion
    }
}
