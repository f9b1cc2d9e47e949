/*
 * Copies and compares NetworkSettings through a JSON round trip with Newtonsoft.Json default
 * settings, so only the members the serializer writes are copied or compared. Clone gives a new
 * object graph, and Compare compares the two JSON strings.
 */
using Evlelix.DiagnosisPlatform.VehicleNetworkSettings.Objects;
using Newtonsoft.Json;

namespace Evlelix.DiagnosisPlatform.Extensions
{
    public static class NetworkSettingsExtensions
    {
        public static NetworkSettings Clone(this NetworkSettings obj)
        {
            // A null input serializes to "null" and deserializes back to null, so cloning null
            // returns null.
            return JsonConvert.DeserializeObject<NetworkSettings>(JsonConvert.SerializeObject(obj));
        }

        public static bool Compare(this NetworkSettings obj, NetworkSettings another)
        {
            if (ReferenceEquals(obj, another))
            {
                return true;
            }
            else if (obj == null || another == null)
            {
                return false;
            }
            else
            {
                var serializedThis = JsonConvert.SerializeObject(obj);
                var serializedAnother = JsonConvert.SerializeObject(another);

                // Both objects are of the same type and are serialized the same way, so equal
                // member values give identical strings.
                return serializedThis == serializedAnother;
            }
        }
    }
}
