using System;

namespace Evlelix.DiagnosisPlatform.Services.Network
{
#pragma warning disable CS0419 // Ambiguous reference in cref attribute
    /// <summary>
    /// Since <see cref="Evlelix.NetworkInterface.NetworkAPI.Network"/> cannot be mocked, these methods are extracted to a wrapper.
    /// </summary>
    internal interface INetworkApiWrapper
    {
        /// <summary>
        /// Gets the proxy.
        /// </summary>
        /// <param name="url">The URL.</param>
        /// <returns></returns>
        Objects.Proxy GetProxy(Uri url);

        /// <summary>
        /// Checks the status indicator via NCSI.
        /// </summary>
        /// <returns></returns>
        bool CheckNetworkConnectivityStatusIndicator();
    }
#pragma warning restore CS0419 // Ambiguous reference in cref attribute
}
