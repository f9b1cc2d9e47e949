/*
 * Returns a new HttpClientHandler with default settings on each call, so no two clients share a
 * handler.
 */
using System.Net.Http;
using Evlelix.DiagnosisPlatform.Shared.Wrappers.StartKey;

namespace Evlelix.DiagnosisPlatform.Shared.Wrappers.HttpClient
{
    [System.Diagnostics.CodeAnalysis.ExcludeFromCodeCoverage]
    public class HttpClientHandlerFactory : IHttpClientHandlerFactory
    {
        public HttpClientHandler CreateHttpClientHandler()
        {
            return new HttpClientHandler();
        }
    }
}
