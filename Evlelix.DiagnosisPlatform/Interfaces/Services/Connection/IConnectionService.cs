namespace Evlelix.DiagnosisPlatform.Interfaces.Services.Connection
{
    /// <summary>
    /// Answers the connection state of the current platform.
    /// </summary>
    internal interface IConnectionService
    {
        int GetDetailedOnlineCapableMode();

        bool GetNetworkConnectivityStatusIndicator();

        bool IsOnlineCapableMode();

        bool IsTimeServerAvailable();
    }
}
