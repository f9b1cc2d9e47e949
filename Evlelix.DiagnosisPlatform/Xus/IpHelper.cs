using System;
using System.Net;
using System.Net.Sockets;
using System.Reflection;
using Common.Logging;
using Evlelix.DiagnosisPlatform.Exceptions;

namespace Evlelix.DiagnosisPlatform.Xus
{
    /// <summary>
    /// Turns a configured server location into a dotted IPv4 string; IPv6 results are never
    /// returned.
    /// </summary>
    internal class IpHelper
    {
        /// <summary>
        /// Gets an IP V.4 address.
        /// </summary>
        /// <param name="hostNameOrIpOrUrl">A DNS name, IP address or a URL.</param>
        /// <param name="serverName">The name of the server whose IP address is to be returned.</param>
        /// <returns>An IP V.4 address.</returns>
        public string GetIpAddress(string hostNameOrIpOrUrl, string serverName)
        {
            if (string.IsNullOrEmpty(hostNameOrIpOrUrl))
            {
                Log.Warn("Argument 'hostNameOrIpOrUrl' is null or empty. Nothing to parse.");
                return null;
            }

            IPAddress address;
            // A literal IPv4 address is returned as is without DNS; a literal IPv6 address falls
            // through and is resolved like a name.
            if (IPAddress.TryParse(hostNameOrIpOrUrl, out address) && address.AddressFamily == AddressFamily.InterNetwork)
            {
                return address.ToString();
            }

            try
            {
                if (Uri.CheckHostName(hostNameOrIpOrUrl) != UriHostNameType.Dns)
                {
                    if (IPAddress.TryParse((new Uri(hostNameOrIpOrUrl)).Host, out address) && address.AddressFamily == AddressFamily.InterNetwork)
                    {
                        return address.ToString();
                    }
                }

                // Names, and URIs whose host is not an IPv4 literal, go through DNS; resolution
                // failures arrive already wrapped as NetworkSettingsException.
                return ResolveHostNameToIpAddress(hostNameOrIpOrUrl);
            }
            catch (Exception ex) when (ex is UriFormatException || ex is InvalidOperationException)
            {
                // Malformed input is reported under the server name so the message points at the
                // configuration entry rather than the raw value.
                throw new NetworkSettingsException("Error with '" + serverName + "' configuration.", ex);
            }
        }

        /// <summary>
        /// Resolves a host name to its IP V.4 address.
        /// </summary>
        /// <param name="hostName">The DNS name of the host whose IP V.4 address is to be resolved.</param>
        /// <returns>An IP V.4 address of a host.</returns>
        /// <exception cref="NetworkSettingsException">If the DNS name can not be resolved.</exception>
        public string ResolveHostNameToIpAddress(string hostName)
        {
            IPHostEntry hostEntry;
            try
            {
                // Bare DNS names are looked up directly; all other input must be an absolute URI
                // or the constructor throws UriFormatException, which is wrapped below.
                if (Uri.CheckHostName(hostName) == UriHostNameType.Dns)
                {
                    hostEntry = Dns.GetHostEntry(hostName);
                }
                else
                {
                    Uri uri = new Uri(hostName);
                    // An absolute URI can still have no host (for example a file URI), which
                    // cannot be looked up.
                    if (uri.Host == string.Empty)
                    {
                        throw new NetworkSettingsException("The host name '" + hostName + "' is unknown.");
                    }

                    hostEntry = Dns.GetHostEntry(uri.Host);
                }
            }
            catch (Exception ex) when (ex is ArgumentException || ex is UriFormatException || ex is SocketException)
            {
                throw new NetworkSettingsException("An error was encountered when resolving the '" + hostName + "'.", ex);
            }

            // The first IPv4 entry in resolver order wins; a host with only IPv6 addresses falls
            // through to the exception.
            foreach (IPAddress ipaddress in hostEntry.AddressList)
            {
                if (IPAddress.TryParse(ipaddress.ToString(), out IPAddress addr) && addr.AddressFamily == AddressFamily.InterNetwork)
                {
                    return addr.ToString();
                }
            }

            throw new NetworkSettingsException("An IP addresses that are associated with a host '" + hostName + "' was not found.");
        }

        #region Fields

        private static readonly ILog Log = LogManager.GetLogger(MethodInfo.GetCurrentMethod().DeclaringType);
        #endregion
    }
}
