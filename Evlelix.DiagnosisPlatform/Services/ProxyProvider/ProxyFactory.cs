namespace Evlelix.DiagnosisPlatform.Services.ProxyProvider
{
    using System;
    using System.Linq;
    using System.Net;
    using System.Text.RegularExpressions;

    using Evlelix.DiagnosisPlatform.Shared.Exceptions.Services.OperatingSystem.Registry;
    using Evlelix.DiagnosisPlatform.Shared.Helpers;
    using Evlelix.DiagnosisPlatform.Shared.Interfaces.Services.OperatingSystem.Registry;

    using global::Common.Logging;

    /// <summary>
    /// Class to create proxies
    /// </summary>
    internal class ProxyFactory : IProxyFactory
    {
        private static readonly ILog Logger = LogManager.GetLogger<ProxyFactory>();

        /// <summary>
        /// The auto config URL key name.
        /// </summary>
        private readonly string _autoConfigUrlKeyName = "AutoConfigURL";

        /// <summary>
        /// Fiel to save the bypass list separator.
        /// </summary>
        private readonly char _bypassListSeparator = ';';

        /// <summary>
        /// Field to save the bypass local descriptor.
        /// </summary>
        private readonly string _bypassLocalDescriptor = "<local>";

        /// <summary>
        /// The proxy enable key name.
        /// </summary>
        private readonly string _proxyEnableKeyName = "ProxyEnable";

        /// <summary>
        /// The proxy internet settings path.
        /// </summary>
        private readonly string _proxyInternetSettingsPath =
            @"Software\Microsoft\Windows\CurrentVersion\Internet Settings";

        /// <summary>
        /// The proxy override key name.
        /// </summary>
        private readonly string _proxyOverrideKeyName = "ProxyOverride";

        /// <summary>
        /// The server address key name.
        /// </summary>
        private readonly string _serverAddressKeyName = "ProxyServer";

        /// <summary>
        /// Class to check and resolve given URLs via PAC file
        /// </summary>
        private readonly IProxyPacService _proxyPacService;

        /// <summary>
        /// Initializes a new instance of the <see cref="ProxyFactory"/> class.
        /// </summary>
        /// <param name="proxyPacService">The proxy PAC service.</param>
        /// <exception cref="ArgumentNullException"></exception>
        public ProxyFactory(IProxyPacService proxyPacService)
        {
            _proxyPacService = proxyPacService ?? throw new ArgumentNullException(nameof(proxyPacService));
        }

        /// <summary>
        /// Creates based on the current settings in registry, a web proxy.
        /// </summary>
        /// <param name="registryKeyOfUser">The registry key of user.</param>
        /// <param name="destinationUrl">The destination URL.</param>
        /// <returns>
        /// Returns the created web proxy.
        /// </returns>
        public IWebProxy CreateProxyFromRegistryKey(IRegistryKey registryKeyOfUser, string destinationUrl)
        {
            try
            {
                using (var registryKeyProxySettings =
                    registryKeyOfUser?.OpenSubKey(_proxyInternetSettingsPath, false))
                {
                    Logger.Trace($"Registry key '{registryKeyProxySettings}' opened.");

                    // A missing settings key or an unreadable value counts as proxy disabled, so
                    // no proxy is built.
                    var proxyEnable = registryKeyProxySettings?.GetRegistryValue<bool>(_proxyEnableKeyName, true) ?? false;

                    Logger.Trace("_proxyEnableKeyName: " + _proxyEnableKeyName);

                    if (proxyEnable)
                    {
                        var registryOverrideValue =
                            registryKeyProxySettings?.GetRegistryValue<string>(_proxyOverrideKeyName, true);

                        var (bypassLocal, bypassList) = GetBypassLocalAndBypassList(registryOverrideValue);

                        var proxyAutoConfigUrl = registryKeyProxySettings?.GetRegistryValue<string>(_autoConfigUrlKeyName, true);

                        // A PAC script address takes precedence over the fixed server address;
                        // when both are set the fixed one is ignored. A null address from either
                        // source still yields a proxy object.
                        var proxy = new WebProxy(
                            proxyAutoConfigUrl != null
                                ? _proxyPacService.GetProxyForUrlFromPac(destinationUrl, proxyAutoConfigUrl)
                                : registryKeyProxySettings?.GetRegistryValue<string>(_serverAddressKeyName, true),
                            bypassLocal,
                            bypassList);

                        Logger.Trace("This proxy instance will be used " + proxy.LazyDump());

                        return proxy;
                    }
                }
            }
            catch (RegistryServiceException registryServiceException)
            {
                Logger.Warn("Error reading proxy settings from registry", registryServiceException);
            }
            catch (UriFormatException uriFormatException)
            {
                Logger.Warn("Error creating a proxy instance, address is not vaild", uriFormatException);
            }

            return null;
        }

        /// <summary>
        /// Parses the override list, e.g. "*.a.com;b.com;&lt;local&gt;" gives bypassLocal true and
        /// the patterns of "*.a.com" and "b.com"; empty entries are dropped, and each wildcard
        /// entry becomes the regular expression that the web proxy expects.
        /// </summary>
        private (bool, string[]) GetBypassLocalAndBypassList(string registryOverrideValue)
        {
            // The local marker is honoured only at the end of the list; elsewhere it is still
            // removed but does not enable local bypass.
            var bypassLocal = registryOverrideValue
                              ?.EndsWith(this._bypassLocalDescriptor) ?? false;

            var bypassList =
                registryOverrideValue?.Replace(_bypassLocalDescriptor, null)
                    ?.Split(new[] { _bypassListSeparator }, StringSplitOptions.RemoveEmptyEntries)
                    .Select(entry => Regex.Escape(entry).Replace(@"\*", ".*")).ToArray()
                ?? Array.Empty<string>();

            return (bypassLocal, bypassList);
        }
    }
}
