namespace Evlelix.DiagnosisPlatform.Services.Serialization
{
    using System;
    using System.Net.Http;
    using System.Text;
    using Evlelix.DiagnosisPlatform.Helpers;
    using Evlelix.DiagnosisPlatform.Interfaces.Services.Serialization;
    using Evlelix.DiagnosisPlatform.Shared.Enumerations;
    using Newtonsoft.Json;

    /// <summary>
    /// <see cref="ISerializationService" /> in JSON (REST bodies) or XML (configuration files).
    /// </summary>
    internal class SerializationService : ISerializationService
    {
        private readonly SerializationType serializationType;

        public SerializationService(SerializationType serializationType)
        {
            this.serializationType = serializationType;
        }

        public StringContent ConvertToStringContent(object input)
        {
            return this.serializationType == SerializationType.Json
                       ? new StringContent(this.Serialize(input), Encoding.UTF8, "application/json")
                       : new StringContent(this.Serialize(input), Encoding.UTF8, "application/xml");
        }

        public T Deserialize<T>(string source)
            where T : class
        {
            return this.serializationType == SerializationType.Json ? source.DeserializeJson<T>() : source.DeserializeXml<T>();
        }

        public string Serialize(object source)
        {
            if (source == null)
            {
                throw new ArgumentNullException(nameof(source), "Object to serialize cannot be null.");
            }

            if (this.serializationType == SerializationType.Json)
            {
                return JsonConvert.SerializeObject(source);
            }

            var serializer = new System.Xml.Serialization.XmlSerializer(source.GetType());
            using (var writer = new System.IO.StringWriter())
            {
                serializer.Serialize(writer, source);
                return writer.ToString();
            }
        }
    }
}
