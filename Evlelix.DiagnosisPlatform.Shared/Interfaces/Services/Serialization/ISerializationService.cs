/*
 * Declares string serialization for classes with a parameterless constructor, plus wrapping any
 * object as HTTP StringContent.
 */
using System.Net.Http;
using System.Xml.Serialization;

namespace Evlelix.DiagnosisPlatform.Shared.Interfaces.Services.Serialization
{
    public  interface ISerializationService
    {
        StringContent ConvertToStringContent(object input);

        T Deserialize<T>(string source) where T : class, new();

       
        string Serialize<T>(T source) where T : class, new();
    }
}
