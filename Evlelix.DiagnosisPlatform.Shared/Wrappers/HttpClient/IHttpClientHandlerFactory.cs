/*
 * Declares creation of an HttpClientHandler without arguments.
 */
using System.Net.Http;

namespace Evlelix.DiagnosisPlatform.Shared.Wrappers.HttpClient
{
    public interface IHttpClientHandlerFactory
    {
        HttpClientHandler CreateHttpClientHandler();
    }
}
