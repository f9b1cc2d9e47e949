// Stand-in for the vendor's PAC proxy library. GetProxyForUrl loads the PAC script (http or file
// URL), runs its FindProxyForURL(url, host) with the Jint JavaScript engine and answers the proxies
// as "host:port;host:port" (empty for DIRECT), as the WinHTTP lookup does. Failures are Win32Exception.
using System;
using System.ComponentModel;
using System.Linq;
using System.Net;
using System.Text.RegularExpressions;
using Jint;

namespace Gigatronik.ProxyLibrary
{
    public interface IProxyClient
    {
        string GetProxyForUrl(string destinationUrl, string pacFileUrl);
    }

    public class ProxyClient : IProxyClient
    {
        // The PAC helper functions a script may call.
        private const string PacFunctions = @"
function isPlainHostName(host) { return host.indexOf('.') < 0; }
function dnsDomainIs(host, domain) { return host.length >= domain.length && host.substring(host.length - domain.length) === domain; }
function localHostOrDomainIs(host, hostdom) { return host === hostdom || hostdom.lastIndexOf(host + '.', 0) === 0; }
function shExpMatch(str, shexp) { return shExpMatchNative(str, shexp); }
function isResolvable(host) { return dnsResolve(host) !== null; }
function isInNet(host, pattern, mask) { return isInNetNative(dnsResolve(host) || host, pattern, mask); }
function dnsDomainLevels(host) { return host.split('.').length - 1; }
";

        public string GetProxyForUrl(string destinationUrl, string pacFileUrl)
        {
            try
            {
                string script;
                using (var client = new WebClient { Proxy = null })
                {
                    script = client.DownloadString(pacFileUrl);
                }

                var engine = new Engine()
                    .SetValue("shExpMatchNative", new Func<string, string, bool>((value, pattern) =>
                        Regex.IsMatch(value, "^" + Regex.Escape(pattern).Replace(@"\*", ".*").Replace(@"\?", ".") + "$", RegexOptions.IgnoreCase)))
                    .SetValue("dnsResolve", new Func<string, string>(Resolve))
                    .SetValue("myIpAddress", new Func<string>(() => "127.0.0.1"))
                    .SetValue("isInNetNative", new Func<string, string, string, bool>(IsInNet))
                    .Execute(PacFunctions)
                    .Execute(script);
                var answer = engine.Invoke("FindProxyForURL", destinationUrl, new Uri(destinationUrl).Host).AsString();

                return string.Join(";", answer.Split(';')
                    .Select(entry => entry.Trim())
                    .Where(entry => entry.StartsWith("PROXY ", StringComparison.OrdinalIgnoreCase) || entry.StartsWith("HTTP ", StringComparison.OrdinalIgnoreCase))
                    .Select(entry => entry.Substring(entry.IndexOf(' ') + 1).Trim()));
            }
            catch (Exception ex) when (!(ex is Win32Exception))
            {
                throw new Win32Exception(12167, "The PAC script could not be run: " + ex.Message);
            }
        }

        private static string Resolve(string host)
        {
            if (IPAddress.TryParse(host, out var address))
            {
                return address.ToString();
            }

            try
            {
                return Dns.GetHostAddresses(host).FirstOrDefault(a => a.AddressFamily == System.Net.Sockets.AddressFamily.InterNetwork)?.ToString();
            }
            catch (System.Net.Sockets.SocketException)
            {
                return null;
            }
        }

        private static bool IsInNet(string host, string pattern, string mask)
        {
            if (!IPAddress.TryParse(host, out var address) || !IPAddress.TryParse(pattern, out var net) || !IPAddress.TryParse(mask, out var netMask))
            {
                return false;
            }

            var a = address.GetAddressBytes();
            var n = net.GetAddressBytes();
            var m = netMask.GetAddressBytes();
            return a.Length == 4 && Enumerable.Range(0, 4).All(i => (a[i] & m[i]) == (n[i] & m[i]));
        }
    }
}
