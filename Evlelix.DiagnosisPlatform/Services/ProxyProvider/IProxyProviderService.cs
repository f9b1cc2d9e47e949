/*
 * Declares looking up the web proxy to use for a given URL.
 */
using System.Net;

namespace Evlelix.DiagnosisPlatform.Services.ProxyProvider
{
    internal interface IProxyProviderService
    {
        IWebProxy GetProxy(string url);
    }
}
