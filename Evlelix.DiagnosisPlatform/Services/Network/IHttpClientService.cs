namespace Evlelix.DiagnosisPlatform.Services.Network
{
    /// <summary>
    /// Sends HTTP requests and keeps the last response. GetHttpResponseBody and GetHttpStatusCode
    /// describe the most recent SendHttpRequest call, so read them only after it returns.
    /// valuePairs is appended to the url as a query string.
    /// </summary>
    internal interface IHttpClientService
    {

        /// <summary>
        /// Gets the HTTP response body.
        /// </summary>
        /// <value>
        /// The HTTP response body.
        /// </value>
        string GetHttpResponseBody { get; }

        /// <summary>
        /// Gets the HTTP response status code.
        /// </summary>
        /// <value>
        /// The HTTP response status code.
        /// </value>
        int GetHttpStatusCode { get; }

        /// <summary>
        /// Sends the HTTP request.
        /// </summary>
        /// <param name="url">The URL.</param>
        /// <param name="valuePairs">Possible url parameters to attach to the url E.g. ...?&lt;keyname&gt;=&lt;value&gt;. In the desired format name1=value&amp;name2=value2.</param>
        void SendHttpRequest(string url, string valuePairs);

        /// <summary>
        /// Checks the status indicator via NCSI.
        /// </summary>
        /// <returns></returns>
        bool CheckNetworkConnectivityStatusIndicator();
    }
}
