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
            var strnetsettings = JsonConvert.SerializeObject(obj);

            return JsonConvert.DeserializeObject<NetworkSettings>(strnetsettings);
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
                var strnetsettingsThis = JsonConvert.SerializeObject(obj);
                var strnetsettingsAnother = JsonConvert.SerializeObject(another);

                // Both objects are of the same type and are serialized the same way, so equal
                // member values give identical strings.
                return strnetsettingsThis == strnetsettingsAnother;
            }
        }
    }
}
