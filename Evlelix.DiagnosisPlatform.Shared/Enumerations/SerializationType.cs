/*
 * Names the two formats, JSON and XML, that serialization can use.
 */
namespace Evlelix.DiagnosisPlatform.Shared.Enumerations
{
    public enum SerializationType
    {
        Json,
        Xml,
    }
}
