namespace Evlelix.DiagnosisPlatform.Proxy
{
    using System;
    using System.IO;
    using System.Linq;
    using System.Net;
    using System.Text.RegularExpressions;
    using Evlelix.DiagnosisPlatform.Configuration;
    using Evlelix.DiagnosisPlatform.Exceptions;
    using Evlelix.DiagnosisPlatform.Services.ProxyProvider;
    using Evlelix.DiagnosisPlatform.Shared.Exceptions.Services.OperatingSystem.Registry;
    using Evlelix.DiagnosisPlatform.Shared.Exceptions.Services.OperatingSystem.WindowsSession;
    using Evlelix.DiagnosisPlatform.Shared.Interfaces.Services.OperatingSystem.Registry;
    using Evlelix.DiagnosisPlatform.Shared.Services.OperatingSystem.Registry;
    using Evlelix.DiagnosisPlatform.Shared.Services.OperatingSystem.WindowsSession;
    using Gigatronik.ProxyLibrary;
    using Microsoft.Win32;

    /// <summary>
    /// Keeps the two proxy configurations: the application's (in the file ProxyConfigurationFilePath) and
    /// the current desktop user's (the Internet Settings of the user of the active session in the registry).
    /// The desktop user's one is used while it is enabled (in the file SettingsFilePath, by default on).
    /// </summary>
    internal static class ProxyManager
    {
        private const string InternetSettings = @"Software\Microsoft\Windows\CurrentVersion\Internet Settings";

        private const int DefaultProxyPort = 80;

        public static ProxyConfiguration GetApplicationProxyConfiguration()
        {
            var filename = NetworkConfiguration.Instance.ProxyConfigurationFilePath;
            // not configured yet: no proxy
            return File.Exists(filename) ? ProxyConfiguration.Load(filename) : new ProxyConfiguration();
        }

        public static void SetApplicationProxyConfiguration(ProxyConfiguration proxyConfig)
        {
            ProxyConfiguration.Save(NetworkConfiguration.Instance.ProxyConfigurationFilePath, proxyConfig ?? throw new ArgumentNullException(nameof(proxyConfig)));
        }

        public static ProxyConfiguration GetCurrentDesktopUserProxyConfiguration()
        {
            return UseDesktopUserInternetSettings(false, key =>
            {
                var proxyConfig = new ProxyConfiguration
                {
                    ProxyEnabled = Value(key, "ProxyEnable", 0) == 1,
                    AutoConfigUrl = Value(key, "AutoConfigURL", string.Empty)
                };

                var server = Value(key, "ProxyServer", string.Empty);
                var portSeparator = server.LastIndexOf(':');
                proxyConfig.Proxy.Address = portSeparator > 0 ? server.Substring(0, portSeparator) : server;
                proxyConfig.Proxy.Port = portSeparator > 0 && int.TryParse(server.Substring(portSeparator + 1), out var port) ? port : Proxy.DefaultUnsetPort;

                var bypass = Value(key, "ProxyOverride", string.Empty).Split(new[] { ProxyConfiguration.BypassListSeparator }, StringSplitOptions.RemoveEmptyEntries).ToList();
                proxyConfig.BypassOnLocal = bypass.Remove(ProxyConfiguration.BypassLocal);
                proxyConfig.BypassList = string.Join(ProxyConfiguration.BypassListSeparator, bypass);
                return proxyConfig;
            });
        }

        public static void SetCurrentDesktopUserProxyConfiguration(ProxyConfiguration proxyConfig)
        {
            if (proxyConfig == null)
            {
                throw new ArgumentNullException(nameof(proxyConfig));
            }

            UseDesktopUserInternetSettings(true, key =>
            {
                key.SetRegistryValue("ProxyEnable", proxyConfig.ProxyEnabled ? 1 : 0, RegistryValueKind.DWord);
                key.SetRegistryValue("ProxyServer", proxyConfig.FullPath, RegistryValueKind.String);
                key.SetRegistryValue("ProxyOverride", proxyConfig.FullBypassList, RegistryValueKind.String);
                if (proxyConfig.AutoConfigEnabled)
                {
                    key.SetRegistryValue("AutoConfigURL", proxyConfig.AutoConfigUrl, RegistryValueKind.String);
                }
                else if (key.ExistsRegistryValue("AutoConfigURL"))
                {
                    key.DeleteRegistryValue("AutoConfigURL");
                }

                return proxyConfig;
            });
        }

        public static bool GetIsCurrentDesktopUserProxyEnabled()
        {
            var filename = NetworkConfiguration.Instance.SettingsFilePath;
            return (File.Exists(filename) ? Settings.Load(filename) : new Settings()).IsCurrentDesktopUserProxyEnabled;
        }

        public static void SetIsCurrentDesktopUserProxyEnabled(bool isEnabled)
        {
            Settings.Save(NetworkConfiguration.Instance.SettingsFilePath, new Settings { IsCurrentDesktopUserProxyEnabled = isEnabled });
        }

        /// <summary>
        /// The desktop user's configuration while it is enabled and can be read, otherwise the application's.
        /// </summary>
        public static ProxyConfiguration GetCurrentProxyConfiguration()
        {
            if (GetIsCurrentDesktopUserProxyEnabled())
            {
                try
                {
                    return GetCurrentDesktopUserProxyConfiguration();
                }
                catch (NetworkProxyConfigException)
                {
                    // no desktop user session: the application's configuration applies
                }
            }

            return GetApplicationProxyConfiguration();
        }

        /// <summary>
        /// The proxy for a URL, or null for a direct connection.
        /// </summary>
        public static Proxy GetProxy(string url)
        {
            var proxyConfig = GetCurrentProxyConfiguration();
            if (!proxyConfig.ProxyEnabled)
            {
                return null;
            }

            if (proxyConfig.AutoConfigEnabled)
            {
                var fromPac = new ProxyPacService(new ProxyClient()).GetProxyForUrlFromPac(url, proxyConfig.AutoConfigUrl);
                if (string.IsNullOrEmpty(fromPac))
                {
                    return null;
                }

                var pacUri = new Uri("http://" + fromPac);
                return new Proxy { Address = pacUri.Host, Port = pacUri.Port, UserName = proxyConfig.Proxy.UserName, Password = proxyConfig.Proxy.Password };
            }

            if (string.IsNullOrEmpty(proxyConfig.Proxy.Address) || IsBypassed(new Uri(url).Host, proxyConfig))
            {
                return null;
            }

            if (proxyConfig.Proxy.Port == Proxy.DefaultUnsetPort)
            {
                proxyConfig.Proxy.Port = DefaultProxyPort;
            }

            return proxyConfig.Proxy;
        }

        private static bool IsBypassed(string host, ProxyConfiguration proxyConfig)
        {
            if (proxyConfig.BypassOnLocal && (!host.Contains(".") || (IPAddress.TryParse(host, out var address) && IPAddress.IsLoopback(address))))
            {
                return true;
            }

            // Windows wildcards: "*.corp.local", "10.*"
            return (proxyConfig.BypassList ?? string.Empty).Split(new[] { ProxyConfiguration.BypassListSeparator }, StringSplitOptions.RemoveEmptyEntries)
                .Select(entry => entry.Trim())
                .Any(entry => Regex.IsMatch(host, "^" + Regex.Escape(entry).Replace(@"\*", ".*") + "$", RegexOptions.IgnoreCase));
        }

        private static T Value<T>(IRegistryKey key, string name, T defaultValue)
        {
            return key.ExistsRegistryValue(name) ? key.GetRegistryValue<T>(name) : defaultValue;
        }

        private static ProxyConfiguration UseDesktopUserInternetSettings(bool writable, Func<IRegistryKey, ProxyConfiguration> use)
        {
            try
            {
                var sid = new WindowsSessionService().GetSidFromActiveSession();
                using (var users = new RegistryService(RegistryHive.Users, RegistryView.Registry32))
                using (var key = users.Open(sid + "\\" + InternetSettings, writable))
                {
                    return use(key);
                }
            }
            catch (Exception ex) when (ex is WindowsSessionServiceException || ex is RegistryServiceException)
            {
                throw new NetworkProxyConfigException("Error accessing the proxy settings of the current desktop user", ex);
            }
        }
    }
}
