namespace Evlelix.DiagnosisPlatform.Services.ProxyProvider
{
    using System;
    using System.Linq;

    using global::Common.Logging;

    using Gigatronik.ProxyLibrary;

    /// <summary>
    /// Class to check and resolve given URLs via PAC file.
    /// </summary>
    internal class ProxyPacService : IProxyPacService
    {
        private static readonly ILog Logger = LogManager.GetLogger<ProxyPacService>();
        private readonly IProxyClient _proxyClient;

        private readonly char[] SeparatorBetweenProxies = { ';' };

        /// <summary>
        /// Initializes a new instance of the <see cref="ProxyPacService"/> class.
        /// </summary>
        /// <param name="proxyClient">The proxy client.</param>
        /// <exception cref="ArgumentNullException"></exception>
        public ProxyPacService(IProxyClient proxyClient)
        {
            _proxyClient = proxyClient ?? throw new ArgumentNullException(nameof(proxyClient));
        }

        /// <summary>
        /// Gets the current proxy from PAC for an URL.
        /// </summary>
        /// <param name="destinationUrl">The destination url.</param>
        /// <param name="pacFileUrl">The pac file URL.</param>
        /// <returns>
        /// URL from Proxy
        /// </returns>
        public string GetProxyForUrlFromPac(string destinationUrl, string pacFileUrl)
        {
            try
            {
                var destinationUri = new UriBuilder(destinationUrl).Uri.AbsoluteUri;
                var pacFile = new UriBuilder(pacFileUrl).Uri.AbsoluteUri;
                var multipleProxies = _proxyClient.GetProxyForUrl(destinationUri, pacFile);

                // The PAC result may list several proxies separated by semicolons; only the first
                // non-empty one is used, and an empty result gives null.
                return multipleProxies.Split(SeparatorBetweenProxies, StringSplitOptions.RemoveEmptyEntries)
                    .FirstOrDefault();
            }
            catch (Exception ex) when (ex is ArgumentNullException || ex is UriFormatException
                                                                   || ex is InvalidOperationException)
            {
                Logger.Warn("destinationUrl or pacFileUrl not a valid URL.", ex);
            }
            catch (System.ComponentModel.Win32Exception win32Exception)
            {
                Logger.Warn("Proxy Library failed reading Proxy.pac.", win32Exception);
            }

            return null;
        }
    }
}
