namespace Evlelix.DiagnosisPlatform.VehicleNetworkSettings
{
    /// <summary>
    /// Creates the vehicle network settings service, real or simulated.
    /// </summary>
    internal interface IVehicleNetworkSettingsServiceFactory
    {
        IVehicleNetworkSettingsService Create();
    }
}
