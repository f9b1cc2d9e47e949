namespace Evlelix.DiagnosisPlatform.Services.Network
{
    using System;
    using Evlelix.DiagnosisPlatform.Exceptions;
    using Evlelix.DiagnosisPlatform.Services.Network.Exceptions;
    using Evlelix.DiagnosisPlatform.Services.Network.Objects;

    /// <summary>
    /// This class wraps all members of the Network API.
    /// </summary>
    internal class NetworkApiWrapper : INetworkApiWrapper
    {
        /// <summary>
        /// The System.Network.NetworkAPI.
        /// </summary>
        private static readonly Evlelix.DiagnosisPlatform.Network NetworkApi = new Evlelix.DiagnosisPlatform.Network();

        /// <summary>
        /// Checks the availability of the network connectiity.
        /// </summary>
        /// <returns>
        /// True in case the network connectiity is available, false otherwise.
        /// </returns>
        public bool CheckNetworkConnectivityStatusIndicator()
        {
            try
            {
                return NetworkApi.GetNetworkConnectivityStatusIndicator();
            }
            catch (NetworkCoreException ex)
            {
                // Core network failures are rewrapped so callers only deal with
                // NetworkApiException from this wrapper.
                throw new NetworkApiException("Error while checking http://www.msftncsi.com/ncsi.txt.", ex);
            }
        }

        /// <summary>
        /// Gets the proxy.
        /// </summary>
        /// <param name="url">The URL.</param>
        /// <returns>
        /// An external proxy if configuration is set up, otherwise the default.
        /// </returns>
        public Proxy GetProxy(Uri url)
        {
            try
            {
                // A null URI is passed on as a null string rather than causing an exception here.
                var proxy = NetworkApi.GetProxy(url?.ToString());
                // The core proxy is copied into the service's own Proxy type; a null result stays
                // null, which the HTTP client treats as no proxy.
                return proxy != null ? new Proxy
                {
                    Address = proxy.Address,
                    Password = proxy.Password,
                    Port = proxy.Port,
                    UserName = proxy.UserName
                } : null;
            }
            catch (NetworkCoreException ex)
            {
                throw new NetworkApiException("Error while getting proxy information from the DPAPI.NetworkAPI.", ex);
            }
        }
    }
}
