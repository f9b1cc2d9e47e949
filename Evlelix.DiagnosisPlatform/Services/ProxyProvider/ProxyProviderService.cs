namespace Evlelix.DiagnosisPlatform.Services.ProxyProvider
{
    using System;
    using System.Net;
    using System.Threading;

    using Evlelix.DiagnosisPlatform.Shared.Exceptions.Services.OperatingSystem.Registry;
    using Evlelix.DiagnosisPlatform.Shared.Exceptions.Services.OperatingSystem.WindowsSession;
    using Evlelix.DiagnosisPlatform.Shared.Helpers;
    using Evlelix.DiagnosisPlatform.Shared.Interfaces.Services.OperatingSystem.Registry;
    using Evlelix.DiagnosisPlatform.Shared.Interfaces.Services.OperatingSystem.WindowsSession;

    using global::Common.Logging;

    /// <summary>
    /// Service to handle proxy stuff.
    ///
    /// The proxy settings/configuration needs to set inside an active user session. Because that a service runs
    /// in a non user context, we
    /// have to get the proxy settings from the active Windows session.
    /// </summary>
    internal class ProxyProviderService : IProxyProviderService
    {
        private static readonly ILog Logger = LogManager.GetLogger<ProxyProviderService>();
        private readonly Lazy<string> _activeSessionUserSid;

        private readonly IProxyFactory _proxyFactory;

        private readonly IRegistryService _registryService;

        private readonly IWindowsSessionService _windowsSessionService;

        /// <summary>
        /// Initializes a new instance of the <see cref="ProxyProviderService"/> class.
        /// </summary>
        /// <param name="windowsSessionService">The windows session service.</param>
        /// <param name="registryService">The registry service.</param>
        /// <param name="proxyFactory">The proxy factory.</param>
        /// <exception cref="ArgumentNullException">
        /// </exception>
        public ProxyProviderService(
            IWindowsSessionService windowsSessionService,
            IRegistryService registryService,
            IProxyFactory proxyFactory)
        {
            _windowsSessionService = windowsSessionService ?? throw new ArgumentNullException(nameof(windowsSessionService));

            _registryService = registryService ?? throw new ArgumentNullException(nameof(registryService));

            _proxyFactory = proxyFactory ?? throw new ArgumentNullException(nameof(proxyFactory));

            // The session id is looked up once on first use and then reused, so a later change of
            // the signed-in user is not seen by this instance. A failed lookup is not kept, so it
            // runs again on the next call.
            _activeSessionUserSid = new Lazy<string>(
                () =>
                    {
                        return _windowsSessionService.GetSidFromActiveSession();
                    },
                LazyThreadSafetyMode.PublicationOnly);
        }

        /// <summary>
        /// Gets the proxy for the given URL
        /// </summary>
        /// <param name="url">
        /// The url.
        /// </param>
        /// <returns>
        /// this instance will be used as Proxy
        /// </returns>
        public IWebProxy GetProxy(string url)
        {
            try
            {
                Logger.Trace(
                    $"Try to open registry user key '{_activeSessionUserSid.Value}'.");

                using (var registryKeyOfUser = _registryService.Open(_activeSessionUserSid.Value, false))
                {
                    var proxy = _proxyFactory.CreateProxyFromRegistryKey(registryKeyOfUser, url);

                    Logger.Trace(
                        $"Proxy for '{url}' is '{proxy.LazyDump()}'");
                    
                    return proxy;
                }
            }
            catch (WindowsSessionServiceException wSsException)
            {
                Logger.Warn("Error getting current desktop session", wSsException);
            }
            catch (RegistryServiceException registryServiceException)
            {
                Logger.Warn("Error opening proxy settings registry key", registryServiceException);
            }

            return null;
        }
    }
}
