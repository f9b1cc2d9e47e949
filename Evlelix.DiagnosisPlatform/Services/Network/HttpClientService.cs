namespace Evlelix.DiagnosisPlatform.Services.Network
{
    using System;
    using System.IO;
    using System.Net;
    using System.Text;
    using Common.Logging;
    using Evlelix.DiagnosisPlatform.Services.Network.Exceptions;

    /// <summary>
    /// This class contains all members related to the HTTP service.
    /// </summary>
    internal class HttpClientService : IHttpClientService
    {
        /// <summary>
        /// The System.Network.NetworkApiWrapper instance.
        /// </summary>
        private readonly INetworkApiWrapper networkApiWrapper;

        /// <summary>
        /// The unified diagnosis logging instance.
        /// </summary>
        private static readonly ILog Log = LogManager.GetLogger(typeof(HttpClientService));

        /// <summary>
        /// The web request timeout in milliseconds.
        /// </summary>
        private static readonly int WebRequestTimeout = 10000;

        /// <summary>
        /// Gets the HTTP status code.
        /// </summary>
        /// <value>
        /// The HTTP status code.
        /// </value>
        public int GetHttpStatusCode { get; internal set; }

        /// <summary>
        /// Gets the HTTP response body.
        /// </summary>
        /// <value>
        /// The HTTP reponse body.
        /// </value>
        public string GetHttpResponseBody { get; internal set; }

        /// <summary>
        /// Initializes a new instance of the <see cref="HttpClientService" /> class.
        /// </summary>
        /// <param name="networkApiService">The System.Network.NetworkApiService instance.</param>
        /// <exception cref="T:System.ArgumentNullException"><paramref name="networkApiService"/> is <see langword="null"/>.</exception>
        public HttpClientService(INetworkApiWrapper networkApiService)
        {
            this.networkApiWrapper = networkApiService ?? throw new ArgumentNullException("networkApiService");
        }

        /// <summary>
        /// Checks the availability of the network connectiity.
        /// </summary>
        /// <returns>
        /// True in case the network connectiity is available, false otherwise.
        /// </returns>
        public bool CheckNetworkConnectivityStatusIndicator() => this.networkApiWrapper.CheckNetworkConnectivityStatusIndicator();

        /// <summary>
        /// Sends the HTTP request.
        /// </summary>
        /// <param name="url">The URL.</param>
        /// <param name="valuePairs">The value pairs.</param>
        /// <exception cref="HttpClientException">Thrown when an error occured while sending the HTTP request.</exception>
        public void SendHttpRequest(string url, string valuePairs)
        {
            try
            {
                Log.Debug($"Send http request to URL '{url}' with value pairs '{valuePairs}'.");
                // The value pairs are appended unchanged as the query string, so callers must pass
                // them already encoded; with none, the URL is used as is.
                var webRequest = WebRequest.Create(string.IsNullOrEmpty(valuePairs) ? url : $"{url}?{valuePairs}") as HttpWebRequest;
                // Ten seconds, in milliseconds, for the whole request before a timeout
                // WebException is raised.
                webRequest.Timeout = WebRequestTimeout;
                webRequest.Method = "GET";
                var proxy = this.networkApiWrapper.GetProxy(webRequest.RequestUri);
                // The proxy is only applied when one is returned and it is not the request's own
                // host and port; otherwise the request keeps the default proxy settings.
                if (proxy != null && !(string.Equals(proxy.Address, webRequest.RequestUri.Host, StringComparison.OrdinalIgnoreCase) && proxy.Port == webRequest.RequestUri.Port))
                {
                    // With no proxy user name the current process credentials are sent, otherwise
                    // an explicit credential is built from the configured user name and password.
                    ICredentials credentials = string.IsNullOrEmpty(proxy.UserName) ? CredentialCache.DefaultCredentials : new NetworkCredential(proxy.UserName, proxy.Password);
                    var webProxy = new WebProxy(proxy.Address, proxy.Port)
                    {
                        Credentials = credentials
                    };

                    webRequest.Proxy = webProxy;
                }

                using (var webResponse = (HttpWebResponse)webRequest.GetResponse())
                {
                    // The status code is stored before the check so callers can read it even when
                    // an exception follows.
                    this.GetHttpStatusCode = (int)webResponse.StatusCode;
                    if (webResponse.StatusCode == HttpStatusCode.OK)
                    {
                        using (var reader = new StreamReader(webResponse.GetResponseStream(), Encoding.UTF8))
                        {
                            this.GetHttpResponseBody = reader.ReadToEnd();
                        }
                    }
                    else
                    {
                        // A success status other than 200 still counts as a failure, and the
                        // response body from the previous call is kept because it is not
                        // overwritten.
                        throw new HttpClientException($"Error (response:{webResponse.StatusCode}) occured, while accessing '{url}'.");
                    }
                }
            }
            catch (WebException ex)
            {
                var exceptionMessage = $"Error occured, while accessing '{url}'.";
                if (ex.Status == WebExceptionStatus.ProtocolError)
                {
                    // A protocol error carries the server's response, so its status code is
                    // recorded and put in the message before rethrowing.
                    this.GetHttpStatusCode = (int)((HttpWebResponse)ex.Response).StatusCode;
                    exceptionMessage =
                        $"Error (response:{this.GetHttpStatusCode}) occured, while accessing '{url}'.";
                }

                // Every WebException, including timeouts and name resolution failures, leaves this
                // method as an HttpClientException with the original as inner exception.
                throw new HttpClientException(exceptionMessage, ex);
            }
            catch (Exception ex) when (ex is System.InvalidOperationException || ex is System.Net.ProtocolViolationException || ex is System.NotSupportedException)
            {
                // Only these exception types are wrapped; any other exception propagates
                // unchanged.
                throw new HttpClientException($"Error occured, while accessing '{url}'.", ex);
            }
        }
    }
}
