/*
 * Turns a server response string into an IZbusResponse by deserializing it and validating it
 * against a schema. Serialization and argument failures become ZbusValidationException. The
 * constructor builds the serializer once from the schema path and file name. DeserializeResponse
 * can then be called for each response and logs the code, hardware id and message it read.
 */
using Common.Logging;
using Evlelix.DiagnosisPlatform.Exceptions;
using Evlelix.DiagnosisPlatform.Helpers;
using Evlelix.DiagnosisPlatform.Services.Zbus.Exceptions;
using Evlelix.DiagnosisPlatform.Services.Zbus.Objects;
using System;

namespace Evlelix.DiagnosisPlatform.Services.Zbus
{
    internal class ZbusResponseReader : IZbusResponseReader
    {
        private readonly SerializationService<ZbusResponseDto> serializationService;

        private static readonly ILog Log = LogManager.GetLogger<ZbusResponseReader>();

        public ZbusResponseReader(string fileName, string schemaPath)
        {
            try
            {
                // Argument, format and serialization-service errors raised during construction are
                // rewrapped with the original as inner exception; other exception types pass
                // through unchanged.
                this.serializationService = new SerializationService<ZbusResponseDto>(schemaPath, fileName, null);
            }
            catch (Exception ex) when(ex is ArgumentNullException || ex is FormatException || ex is DiagnosisSerializationServiceException)
            {
                throw new ZbusValidationException("Schema can not be valided.", ex);
            }
        }

        public IZbusResponse DeserializeResponse(string response)
        {
            // Only DiagnosisSerializationServiceException and ArgumentNullException are turned
            // into ZbusValidationException here; any other exception propagates as it is.
            try
            {
                var deserializedServerResponse = serializationService.DeserializeAndValidateSchema(response);
                Log.Info(m => m("Current response values\nCode='{0}', Hwid='{1}', Msg='{2}' ", deserializedServerResponse.Code, deserializedServerResponse.HardwareID, deserializedServerResponse.Message));
                return deserializedServerResponse;
            }
            catch (Exception ex) when (ex is DiagnosisSerializationServiceException || ex is ArgumentNullException)
            {
                throw new ZbusValidationException("Response can not be deserialized.");
            }
        }
    }
}
