namespace Evlelix.DiagnosisPlatform.Interfaces.Services.Registry
{
    /// <summary>
    /// Reads the network values of the registry.
    /// </summary>
    internal interface INetworkRegistryWorker
    {
        bool GetSimulation();

        string GetTimeServers();
    }
}
