using Evlelix.DiagnosisPlatform.VehicleNetworkSettings.Objects;

namespace Evlelix.DiagnosisPlatform.VehicleNetworkSettings
{
    /// <summary>
    /// Reads and writes the vehicle network settings.
    /// </summary>
    internal interface IVehicleNetworkSettingsService
    {
        NetworkSettings GetVehicleNetworkSettings();

        NetworkSettings GetVehicleNetworkSettings(string publicKey);

        void SetVehicleNetworkSettings(NetworkSettings vehicleNetworkSettings);
    }
}
