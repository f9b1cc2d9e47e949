namespace Evlelix.DiagnosisPlatform.Interfaces.Services.Connection
{
    /// <summary>
    /// Checks the internet connectivity and the reachability of a time server.
    /// </summary>
    internal interface IConnectivityService
    {
        bool GetStatusindicator(bool skipBodyCheck);

        bool IsTimeServerAvailable(string hostName, int port);
    }
}
