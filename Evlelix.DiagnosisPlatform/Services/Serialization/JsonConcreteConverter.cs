namespace Evlelix.DiagnosisPlatform.Services.Serialization
{
    using System;
    using Newtonsoft.Json;

    /// <summary>
    /// Reads a JSON value declared as an interface as its concrete type <typeparamref name="T" />.
    /// </summary>
    /// <typeparam name="T">
    /// The concrete type to read.
    /// </typeparam>
    internal class JsonConcreteConverter<T> : JsonConverter
    {
        public override bool CanConvert(Type objectType)
        {
            return true;
        }

        public override object ReadJson(JsonReader reader, Type objectType, object existingValue, JsonSerializer serializer)
        {
            return serializer.Deserialize<T>(reader);
        }

        public override void WriteJson(JsonWriter writer, object value, JsonSerializer serializer)
        {
            serializer.Serialize(writer, value);
        }
    }
}
