using Common.Logging;
using Evlelix.DiagnosisPlatform.Configuration;
using Evlelix.DiagnosisPlatform.Extensions;
using Evlelix.DiagnosisPlatform.Interfaces.Services.Connection;
using System;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Security;

namespace Evlelix.DiagnosisPlatform.Services.Connection
{
    
    /// <summary>
    /// Connectivity checks: internet access through the NCSI probe and reachability of a time
    /// server over SNTP.
    /// </summary>
    internal class ConnectivityService : IConnectivityService
    {
        private static readonly ILog Logger = LogManager.GetLogger<ConnectivityService>();
        private static readonly string NcsiResponseBody = "Microsoft NCSI";
        private static readonly Uri NcsiUrl = new Uri("http://www.msftncsi.com/ncsi.txt");

        /// <summary>
        /// Uses the configured HTTP timeout, and redirects stay off so that a login portal
        /// answering with a redirect does not count as success.
        /// </summary>
        public bool GetStatusindicator(bool skipBodyCheck)
        {
            Http http = new Http();
            http.Request(NcsiUrl.AbsoluteUri, false, NetworkConfiguration.Instance.HttpRequestTimeout);
           
            if (skipBodyCheck)
            {
                return http.StatusCode == 200;
            }
            // The body must match exactly and case-sensitively, which catches portals that answer
            // 200 with their own page.
            return http.StatusCode == 200 && http.ResponseBody.Equals(NcsiResponseBody);
        }

        public bool IsTimeServerAvailable(string hostName, int port)
        {
            Logger.Info($"Timeserver to check availability: Host='{hostName}', Port='{port}'");
            var resolvedIpAddress = GetFirstIpAddressOrDefault(hostName);
            if (resolvedIpAddress == null)
            {
                return false;
            }

            // Create a RFC 2030 (SNTP v4) request (NTP = Network Time Protocol)
            // This is sent to our NTP server
            byte[] ntpData = new byte[48]; // SNTP v4 protocol message is 48 bytes long, see RFC2030.
            // 0x1B = LI 0, version 3 (011), mode 3 (011); this is the usual minimal client
            // request.
            ntpData[0] = 0x1B; // LeapIndicator: No warning | Version Number: 4 | Mode: 3 (client)

            try
            {
                // The socket is IPv4 only, so an IPv6 literal fails with a SocketException and
                // gives false.
                using (Socket socket = new Socket(AddressFamily.InterNetwork, SocketType.Dgram, ProtocolType.Udp))
                {
                    // Sets SendTimeout and ReceiveTimeout to a satisfactory value 
                    // so that an exception (usually a SocketException) will be thrown 
                    // in case that nobody is listening to port 123.
                    socket.SendTimeout = 10000;
                    // Both timeouts are 10000 ms, so an unanswered check takes about 10 seconds
                    // before returning false.
                    socket.ReceiveTimeout = 10000;

                    var ipEndPoint = new IPEndPoint(resolvedIpAddress, port);

                    Logger.Debug("Try Socket.Connect(ipEndPoint)");
                    // Connect on UDP only sets the default peer; no packet is sent here.
                    socket.Connect(ipEndPoint);

                    Logger.Debug("Try Socket.Send(ntpData)");
                    socket.Send(ntpData);

                    Logger.Debug("Try Socket.Receive(ntpData)");
                    socket.Receive(ntpData);

                    // The server time is only logged; any answer that arrives counts as available.
                    var serverDate = ConvertNtpReplyToDateTime(ntpData);
                    Logger.Info($"TimeServer date: '{serverDate}'");
                    return true;
                }
            }
            catch (Exception ex) when
                (ex is ArgumentException ||
                 ex is SocketException ||
                 ex is ObjectDisposedException ||
                 ex is SecurityException)
            {
                // Logging without exception is correct!
                Logger.Warn(ex.Message);

                return false;
            }
        }

        private DateTime ConvertNtpReplyToDateTime(byte[] ntpData)
        {
            // Offset of the transmit timestamp in the 48-byte reply: 4 bytes of seconds, then 4
            // bytes of fraction.
            const byte serverReplyTime = 40;

            //  Get the seconds part
            ulong intPart = BitConverter.ToUInt32(ntpData, serverReplyTime);
            //  Get the seconds fraction
            ulong fractPart = BitConverter.ToUInt32(ntpData, serverReplyTime + 4);
            //  Convert From big-endian to little-endian
            intPart = intPart.ConvertBigToLittleEndian();
            fractPart = fractPart.ConvertBigToLittleEndian();
            // Fraction scaled by 2^32, for example 0x80000000 gives 500 ms; the seconds count from
            // 1900-01-01 UTC.
            var milliseconds = (intPart * 1000) + ((fractPart * 1000) / 0x100000000L);

            //  **UTC** time
            var serverDateTime = new DateTime(1900, 1, 1, 0, 0, 0, DateTimeKind.Utc).AddMilliseconds((long)milliseconds);
            return serverDateTime;
        }

        private IPAddress GetFirstIpAddressOrDefault(string hostName)
        {
            // An IP literal is used directly without a DNS lookup.
            if (IPAddress.TryParse(hostName, out IPAddress resolvedAfterParse))
            {
                return resolvedAfterParse;
            }

            try
            {
                // The first IPv4 address; null when DNS yields none, as well as on lookup errors.
                return Dns.GetHostEntry(hostName).AddressList.FirstOrDefault(address => address.AddressFamily == AddressFamily.InterNetwork);
            }
            catch (Exception ex) when (ex is SocketException || ex is ArgumentException)
            {
                Logger.Warn($"Problem resolving IP from DNS for '{hostName}'.", ex);
                return null;
            }
        }
    }
}
