/*
 * Declares a disposable HTTP client with DELETE, GET and POST calls. Each call has two overloads,
 * one plain and one taking an IWebProxy for that request, and POST also takes an HttpContent body.
 */
using System;
using System.Net;
using System.Net.Http;
using System.Threading.Tasks;

namespace Evlelix.DiagnosisPlatform.Shared.Wrappers.HttpClient
{
    public interface IHttpClient : IDisposable
    {
        Task<HttpResponseMessage> DeleteAsync(string uri);
        Task<HttpResponseMessage> DeleteAsync(string uri, IWebProxy proxy);
        Task<HttpResponseMessage> GetAsync(string uri);
        Task<HttpResponseMessage> GetAsync(string uri, IWebProxy proxy);
        Task<HttpResponseMessage> PostAsync(string uri, HttpContent body);
        Task<HttpResponseMessage> PostAsync(string uri, HttpContent body, IWebProxy proxy);
    }
}
