/*
 * Builds a new HttpClient around the handler the caller passes in. This HttpClient constructor
 * overload disposes the handler together with the client.
 */
using System.Net.Http;

namespace Evlelix.DiagnosisPlatform.Shared.Wrappers.HttpClient
{
    [System.Diagnostics.CodeAnalysis.ExcludeFromCodeCoverage]
    public class HttpClientFactory : IHttpClientFactory
    {
        public System.Net.Http.HttpClient CreateHttpClient(HttpClientHandler httpClientHandler)
        {
            return new System.Net.Http.HttpClient(httpClientHandler);
        }
    }
}
