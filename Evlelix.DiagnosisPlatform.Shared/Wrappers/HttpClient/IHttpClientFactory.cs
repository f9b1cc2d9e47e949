/*
 * Declares creation of an HttpClient from a handler that the caller supplies.
 */
using System.Net.Http;
using Evlelix.DiagnosisPlatform.Shared.Wrappers.StartKey;

namespace Evlelix.DiagnosisPlatform.Shared.Wrappers.HttpClient
{
    public interface IHttpClientFactory
    {
        System.Net.Http.HttpClient CreateHttpClient(HttpClientHandler httpClientHandler);
    }
}
