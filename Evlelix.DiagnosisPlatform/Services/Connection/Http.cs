/*
 * Sends HTTP GET requests with WebRequest through the proxy that ProxyManager picks for each URL,
 * and keeps the outcome of the latest call in instance fields. Request resets those fields and
 * sets proxy, credentials, timeout and user agent. BuildResponse then reads the whole body and
 * stores status, body, time and the response object. The properties only read that state, so they
 * mean something after Request or CheckResponse has run, and each new call overwrites it.
 * CheckResponse adds an echo check on top of Request, while the static CheckProxy tests a proxy
 * with a hand-written request over a raw TCP socket.
 */
using System;
using System.Diagnostics;
using System.Diagnostics.CodeAnalysis;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Reflection;
using System.Text;
using Common.Logging;

using Evlelix.DiagnosisPlatform.Exceptions;
using Evlelix.DiagnosisPlatform.Configuration;
using Evlelix.DiagnosisPlatform.Proxy;
using Evlelix.DiagnosisPlatform.Shared.Helpers;
using Evlelix.DiagnosisPlatform.Interfaces.Services.Connection;
using System.Linq;
using System.Security;

namespace Evlelix.DiagnosisPlatform.Services.Connection
{
    internal class Http
    {

        public Http()
        {
            netCfg = NetworkConfiguration.Instance;
        }


        /// <summary>
        /// Rebuilt from the current body on every read, so it follows the latest Request.
        /// </summary>
        public string EscapedBody => GetEscapedBody();
        /// <summary>
        /// Reads the last response kept by Request; its stream is closed, but its headers stay
        /// readable.
        /// </summary>
        public string Headers => GetHeaders(globalResponse);
        public string ResponseBody => responseBody;
        /// <summary>
        /// Seconds as a fraction covering request and full body read; for example, 1534 ms gives
        /// 1.534.
        /// </summary>
        public double ResponseTime => responseTime;
        /// <summary>
        /// 0 when the last request got no HTTP response at all, such as after a timeout or DNS
        /// failure.
        /// </summary>
        public int StatusCode => statusCode;        
        public string StatusLine => GetStatusLine(globalResponse);



        /// <summary>
        /// Returns the status code a proxy gives for a request to localhost sent through it, or 0
        /// on any failure. timeout goes straight into the socket options and is therefore in
        /// milliseconds, unlike the seconds taken by Request.
        /// </summary>
        public static  int CheckProxy(string server, int port, int timeout)
        {
            int statusCode = 0;
            Socket socket = null;
            try
            {
                // The socket is IPv4, so the first resolved IPv4 address is used; a host with
                // none returns 0.
                IPHostEntry hostEntry = Dns.GetHostEntry(server);                
                socket = new Socket(AddressFamily.InterNetwork, SocketType.Stream, ProtocolType.Tcp);
                // Both timeouts are set, so Receive below gives up when the proxy does not answer.
                socket.SetSocketOption(SocketOptionLevel.Socket, SocketOptionName.SendTimeout, timeout);
                socket.SetSocketOption(SocketOptionLevel.Socket, SocketOptionName.ReceiveTimeout, timeout);
                IPEndPoint ipEndpoint = new IPEndPoint(hostEntry.AddressList.First(address => address.AddressFamily == AddressFamily.InterNetwork), port);
                socket.Connect(ipEndpoint);
                // An absolute URI in the request line is the form sent to a proxy; only the status
                // code of the reply is used below.
                Byte[] data = Encoding.UTF8.GetBytes("GET http://localhost:80 HTTP/1.1\r\n" +
                    "Host: localhost\r\n" +
                    "User-Agent: Mozilla/4.0 (compatible; MSIE 6.0; Windows NT 5.1)\r\n" +
                    "Connection: Close\r\n" +
                    "\r\n");
                // Send the message to the connected TcpServer. 
                socket.Send(data);

                // Buffer to store the response bytes.
                data = new Byte[4096];

                // Receive the TcpServer.response.
                socket.Receive(data);
                StringBuilder respond = new StringBuilder();
                respond.Append(Encoding.ASCII.GetChars(data));
                // The three characters after the first space form the code: "HTTP/1.1 407 Proxy
                // Authentication Required" has its first space at index 8, so Substring(9, 3)
                // gives "407". Text that does not parse leaves 0.
                if (!int.TryParse(respond.ToString().Substring(respond.ToString().IndexOf(' ') + 1, 3).Trim(), out statusCode))
                {
                    Log.Error("Http CheckProxy Error: Cant parse response.");
                    statusCode = 0;
                }
            }
            catch (Exception ex)
            {
                Log.Error($"Http CheckProxy Error = '{ex.Message}'");
                statusCode = 0;
            }
            finally
            {               
                // Runs on success and failure alike; Shutdown is only valid on a connected socket,
                // so it is skipped when Connect never succeeded.
                if (socket != null)
                {
                    if (socket.Connected)
                    {
                        socket.Shutdown(SocketShutdown.Both);
                    }
                    socket.Close();
                }

            }
            return statusCode;
        }

        /// <summary>
        /// Returns true only when the URL answers 200 with a body equal to content, ignoring case.
        /// content travels as the challenge query parameter, so an endpoint that echoes it passes.
        /// Any exception, including one from a null url or content, gives false.
        /// </summary>
        public bool CheckResponse(string url, string content, bool allowRedirect, int timeout, string userAgent)
        {
            bool hasValidContent = false;
            try
            {
                string requestUrl;
                // Makes sure the query starts with "?"; a URL that already has parameters such as
                // "a?x=1" becomes "a?x=1&challenge=...".
                if (!url.EndsWith("?"))
                    requestUrl = url + (url.Contains("?") ? "&" : "?");
                else
                    requestUrl = url;

                // EscapeDataString percent-encodes the challenge, so "a b&c" becomes "a%20b%26c"
                // and cannot break the query.
                requestUrl = requestUrl + "challenge=" + Uri.EscapeDataString(content);

                Request(requestUrl, allowRedirect, timeout, userAgent);

                // Reads the fields Request just set; after a failed request statusCode is 0 or the
                // error code, so the check is false.
                hasValidContent = statusCode == HttpOk && responseBody.Equals(content, StringComparison.InvariantCultureIgnoreCase);

                Log.Debug($"CheckResponse  =  '{hasValidContent}'");
            }

            catch (Exception ex)
            {
                Log.Error("Http CheckResponse Error '" + ex.Message + "'");
                hasValidContent = false;
            }

            return hasValidContent;
        }

        /// <summary>
        /// Same as the full overload, with no User-Agent set here.
        /// </summary>
        public void Request(string url, bool allowRedirect, int timeout)
        {
            Request(url, allowRedirect, timeout, null);
        }

        

        /// <summary>
        /// Throws NetworkConnectivityException only for a null or empty url; every other failure is
        /// caught and logged, and the results stay in the fields. timeout is in seconds.
        /// </summary>
        public void Request(string url, bool allowRedirect, int timeout, string userAgent)
        {
            if (string.IsNullOrEmpty(url))
            {
                throw new NetworkConnectivityException(
                    "Requested URL isn't vaild.",
                    new ArgumentException("Null or empty string isn't allowed as an URL"));
            }

            // Clears results from an earlier call so a failed request never reports old values.
            globalResponse = null;
            responseBody = string.Empty;
            escapedBody = string.Empty;
            statusCode = 0;
            responseTime = 0;
            HttpWebRequest request;
            Stopwatch timer = new Stopwatch();
            StringBuilder responseBodyString = new StringBuilder();
            NetworkCredential proxyCredential = null;

            try
            {
                Proxy.Proxy proxy = ProxyManager.GetProxy(url);

                request = (HttpWebRequest)WebRequest.Create(new Uri(url));


                // With no proxy for this URL, an empty WebProxy is set so the request goes direct
                // instead of taking a system default proxy.
                if (proxy == null)
                {
                    request.Proxy = new WebProxy();
                }

                else
                {
                    //Set Proxy                   
                    proxyCredential = GetNetworkCredential(proxy);
                    // Local addresses skip the proxy, and the empty bypass list adds no other
                    // exceptions.
                    request.Proxy = new WebProxy(proxy.Address, proxy.Port)
                    {
                        BypassProxyOnLocal = true,
                        UseDefaultCredentials = true,
                        BypassList = new string[] { }
                    };

                    // Explicit proxy credentials replace the defaults set by
                    // UseDefaultCredentials; without them, the request itself also gets the
                    // logged-on user's default credentials.
                    if (proxyCredential != null)
                    {
                        request.Proxy.Credentials = proxyCredential;
                        Log.Debug("Credentials was added to request.");
                        if (request.Proxy != null)
                        {
                            Log.Debug($"Proxy UseDefaultCredentials = {((WebProxy)request.Proxy).UseDefaultCredentials}");                           
                        }
                    }
                    else
                    {
                        request.Credentials = CredentialCache.DefaultCredentials;
                    }
                }

                request.AllowAutoRedirect = allowRedirect;
                // Seconds to milliseconds, so 30 becomes 30000.
                request.Timeout = timeout * 1000;
                if (!string.IsNullOrEmpty(userAgent))
                {
                    request.UserAgent = userAgent;
                }

                // Measurement of total time - request + response!
                timer.Start();
                // Status, body, time and response are set only inside BuildResponse, after the
                // whole body has been read.
                BuildResponse(request, timer, responseBodyString);
                Log.Info(
                    $"Http Request ({url}) statusCode = '{statusCode}' in {responseTime} seconds");
                Log.Debug($"responseBody = {responseBody}");

            }

            catch (WebException ex)
            {
                Log.Debug(ex.LazyDump());
                responseTime = timer.ElapsedMilliseconds / 1000.0;
                // ProtocolError means the server did answer, for example with 404 or 407, so its
                // code and response are kept for StatusCode, Headers and StatusLine. Other kinds,
                // such as timeouts, leave statusCode 0 and the response null.
                if (ex.Status == WebExceptionStatus.ProtocolError)
                {
                    statusCode = (Int32)((HttpWebResponse)ex.Response).StatusCode;
                    globalResponse = (HttpWebResponse)ex.Response;
                    // Closing releases the connection; the headers stay readable.
                    globalResponse.Close();
                    Log.Info(
                        $"Http Request ('{url}') failed. StatusCode = '{statusCode}' in '{responseTime}' seconds");

                    // Takes whatever the builder holds at the time of the error.
                    responseBody = responseBodyString.ToString();
                }
                else
                {
                    Log.Info(
                        $"Http Request ('{url}') failed. {ex.Message} in '{responseTime}' seconds");
                }
            }

            catch (Exception ex)
            {
               
                // Any other failure, such as a malformed URL, only records the elapsed time, which
                // stays 0 when the failure comes before the timer starts.
                responseTime = timer.ElapsedMilliseconds / 1000.0;
                Log.Info(
                        $"Http Request ('{url}') failed. {ex.Message} in '{responseTime}' seconds");
            }
        }

        /// <summary>
        /// Internal method for procedural handling of requests
        /// </summary>
        /// <param name="request">Request</param>
        /// <param name="timer">Timer for request housekeeping</param>
        /// <param name="responseBodyString">Response body</param>
        private void BuildResponse(
            HttpWebRequest request,
            Stopwatch timer,
            StringBuilder responseBodyString)
        {
            // Only the response stream is closed when this block ends, which releases the
            // connection; the response itself stays readable through globalResponse.
            HttpWebResponse response = (HttpWebResponse)request.GetResponse();
            using (Stream httpWebResponseIoStream = response.GetResponseStream())
            {
                byte[] readBuffer = new byte[8192];
                Decoder decoder = Encoding.UTF8.GetDecoder();
                // Sized by GetMaxCharCount for a full read buffer, so one decoded chunk always
                // fits.
                char[] chars = new char[Encoding.UTF8.GetMaxCharCount(readBuffer.Length)];

                int bytesRead;

                // Reads until Read returns 0, which marks the end of the stream; single chunks may
                // be shorter than the buffer.
                do
                {
                    bytesRead = httpWebResponseIoStream.Read(readBuffer, 0, readBuffer.Length);
                    if (bytesRead != 0) // there are more bytes, so append and continue reading
                    {
                        // Decodes as UTF-8; the decoder keeps a character that is split between
                        // two chunks.
                        responseBodyString.Append(chars, 0, decoder.GetChars(readBuffer, 0, bytesRead, chars, 0));
                    }
                } while (bytesRead > 0);

                // Stopped after the last byte, so the time includes downloading the body, not just
                // receiving the first response.
                timer.Stop();
                globalResponse = response;
                responseBody = responseBodyString.ToString();
                statusCode = (int)response.StatusCode;
                responseTime = timer.ElapsedMilliseconds / 1000.0;
            }
        }

        /// <summary>
        /// Escapes the five XML special characters. &amp; is replaced first, because otherwise the
        /// entities added afterwards would be escaped again: "&lt;" would end up as "&amp;amp;lt;"
        /// instead of "&amp;lt;".
        /// </summary>
        private string GetEscapedBody()
        {
            string escBody = string.Empty;
            try
            {
                escBody = this.responseBody;
                escBody = escBody.Replace("&", "&amp;");
                escBody = escBody.Replace("<", "&lt;");
                escBody = escBody.Replace(">", "&gt;");
                escBody = escBody.Replace("'", "&apos;");
                escBody = escBody.Replace("\"", "&quot;");
                this.escapedBody = escBody;
            }
            catch (ArgumentException ex)
            {

                Log.Error($"Http GetEscapedBody Error = '{ex.Message}'");
                throw new NetworkConnectivityException(
                    "Unable to create response body");
            }
            

            return escBody;
        }

        /// <summary>
        /// This method generates the response header with all available content as a string
        /// </summary>
        /// <param name="response">HttpWebResponse</param>
        /// <returns>Header</returns>
        private String GetHeaders(HttpWebResponse response)
        {
            StringBuilder header = null;

            try
            {
                // Null when no request has run or when the last one got no HTTP response.
                if (response == null)
                {
                    return "No Server Response";
                }

                header = new StringBuilder();
                // Each header becomes one "Name: value" line ended by \n, such as "Content-Type:
                // text/html\n"; a response without headers gives an empty string.
                for (int i = 0; i < response.Headers.Count; i++)
                {
                    header.Append(response.Headers.Keys[i] + ": " + response.Headers[i] + "\n");
                }

                return header.ToString();
            }
            catch (Exception ex) when
            (ex is ObjectDisposedException ||
             ex is ArgumentOutOfRangeException)
            {
                Log.Error($"Http GetHeaders Error = '{ex.Message}'");
                throw new NetworkConnectivityException(
                    "Http header could not be created");
            }
           

        }

        private NetworkCredential GetNetworkCredential(Proxy.Proxy proxy)
        {
            NetworkCredential netCred = null;

            if (proxy != null)
            {
                {
                    Log.Debug($"Request is using proxy -> {proxy.Address}:{proxy.Port}");
                    if (!string.IsNullOrEmpty(proxy.UserName) && !string.IsNullOrEmpty(proxy.Password))
                    {
                        //try to split proxy username into name and domain.
                        try
                        {
                            var proxyUserNameParts = proxy.UserName.Split('\\');
                            switch (proxyUserNameParts.Length)
                            {
                                case 1:
                                    {
                                        //no separator, use proxy username without domain
                                        netCred = new NetworkCredential(proxy.UserName, proxy.Password);
                                        break;
                                    }
                                case 2:
                                    {
                                        Log.Debug("Proxyuser contains domain.");
                                        //add domain and proxy username
                                        netCred = new NetworkCredential(proxyUserNameParts[1], proxy.Password, proxyUserNameParts[0]);
                                        break;
                                    }
                                default:
                                    {
                                        Log.Warn("Problem to split proxy user string into name and domain");
                                        break;
                                    }
                            }

                        }
                        catch (OverflowException ex)
                        {

                            Log.Warn("Problem to split proxy user string into name and domain", ex);
                        }
                    }
                }

                
            }

            return netCred;
        }

        /// <summary>
        /// Returns the request's status line
        /// </summary>
        /// <param name="response">HttpWebResponse</param>
        /// <returns>Status line</returns>
        private String GetStatusLine(HttpWebResponse response)
        {
            if (response == null)
            {
                return "No Server Response";
            }

            // Protocol 1.1, code 200 and description OK give "HTTP/1.1 200 OK".
            return $"HTTP/{response.ProtocolVersion} {(int)response.StatusCode} {response.StatusDescription}";
        }


        private static readonly int HttpOk = 200;
        private static readonly ILog Log = LogManager.GetLogger(MethodBase.GetCurrentMethod().DeclaringType);
        private readonly NetworkConfiguration netCfg;
        private string escapedBody;
        /// <summary>
        /// Last HTTP response, from a success or a protocol error; it is null after other failures,
        /// which Headers and StatusLine report as "No Server Response".
        /// </summary>
        private HttpWebResponse globalResponse;
        private string responseBody;
        private double responseTime;
        private int statusCode;

    }
}
