/*
 * Wraps System.Net.Http so callers can send get, post and delete requests, each optionally through
 * a proxy, and have every request and response traced. Each call asks one factory for a fresh
 * handler, puts the proxy on it, then asks the other factory for a client built on that handler;
 * both are disposed when the call ends, so no connection state is shared between calls. Only
 * HttpRequestException is caught, traced and rethrown; any other exception passes through
 * unlogged. The proxy-less overloads just forward a null proxy.
 */
using System;
using System.Diagnostics.CodeAnalysis;
using System.Net;
using System.Net.Http;
using System.Threading.Tasks;
using Common.Logging;
using Evlelix.DiagnosisPlatform.Shared.Helpers;

namespace Evlelix.DiagnosisPlatform.Shared.Wrappers.HttpClient.Adaptor
{
    /// <summary>
    /// <see cref="IHttpClient"/> implementation to perform get operations via http.
    /// </summary>
    [ExcludeFromCodeCoverage]
    public sealed class HttpClientAdaptor : IHttpClient
    {
        /// <summary>
        /// Static, so all instances share one logger; every message here goes out at trace level.
        /// </summary>
        private static readonly ILog Logger = LogManager.GetLogger<HttpClientAdaptor>();
        private readonly IHttpClientFactory _httpClientFactory;
        private readonly IHttpClientHandlerFactory _httpClientHandlerFactory;
        private bool disposedValue;

        /// <summary>
        /// Creates a new instance of the <see cref="HttpClientAdaptor"/> class.
        /// </summary>
        /// <param name="httpClientFactory">the <see cref="IHttpClientFactory"/> to create the <see cref="System.Net.Http.HttpClient"/> with.</param>
        /// <param name="httpClientHandlerFactory">the <see cref="IHttpClientHandlerFactory"/> to create the <see cref="HttpClientHandler"/> with.</param>
        public HttpClientAdaptor(IHttpClientFactory httpClientFactory, IHttpClientHandlerFactory httpClientHandlerFactory)
        {
            // Both factories are required; a null fails here at construction rather than on the
            // first request.
            _httpClientFactory = httpClientFactory ?? throw new ArgumentNullException(nameof(httpClientFactory));
            _httpClientHandlerFactory = httpClientHandlerFactory ?? throw new ArgumentNullException(nameof(httpClientHandlerFactory));
        }

        /// <inheritdoc />
        public async Task<HttpResponseMessage> DeleteAsync(string uri)
        {
            // Passing null sets the handler's Proxy to null for this request.
            return await DeleteAsync(uri, null);
        }

        /// <inheritdoc />
        public async Task<HttpResponseMessage> DeleteAsync(string uri, IWebProxy proxy)
        {
            try
            {
                // A new handler per call lets each request carry its own proxy without touching
                // other requests.
                using (HttpClientHandler clientHandler = _httpClientHandlerFactory.CreateHttpClientHandler())
                {
                    // Set before the handler is handed to the client, since HttpClientHandler
                    // rejects property changes once it has started sending.
                    clientHandler.Proxy = proxy;
                    using (System.Net.Http.HttpClient client = _httpClientFactory.CreateHttpClient(clientHandler))
                    {
                        Logger.Trace($"Send {nameof(DeleteAsync)} to '{uri}'.");
                        HttpResponseMessage response = await client.DeleteAsync(uri);
                        // Only the response is dumped here; unlike GetAsync, its content is not
                        // logged.
                        Logger.Trace($"Response of {nameof(DeleteAsync)} from '{uri}' is '{response.LazyDump()}'.");
                        return response;
                    }
                }
            }
            catch (HttpRequestException e)
            {
                Logger.Trace($"Error getting response of {nameof(DeleteAsync)} from '{uri}'. Reason: {e.Message}");
                // A bare throw keeps the original stack trace for the caller after the trace entry
                // is written.
                throw;
            }
        }

        /// <summary>
        /// Dispose(true) only marks the instance disposed; a second call finds the flag set and
        /// does nothing more.
        /// </summary>
        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }

        /// <inheritdoc />
        public async Task<HttpResponseMessage> GetAsync(string uri)
        {
            return await GetAsync(uri, null);
        }

        /// <inheritdoc />
        public async Task<HttpResponseMessage> GetAsync(string uri, IWebProxy proxy)
        {
            try
            {
                using (HttpClientHandler clientHandler = _httpClientHandlerFactory.CreateHttpClientHandler())
                {
                    clientHandler.Proxy = proxy;
                    using (System.Net.Http.HttpClient client = _httpClientFactory.CreateHttpClient(clientHandler))
                    {
                        Logger.Trace($"Send {nameof(GetAsync)} to '{uri}'.");
                        HttpResponseMessage response = await client.GetAsync(uri);
                        // Also dumps the response content, so the trace shows the body returned
                        // for a get.
                        Logger.Trace($"Response of {nameof(GetAsync)} from '{uri}' is '{response.LazyDump()}' with Content'{response.Content.LazyDump()}'");
                        return response;
                    }
                }
            }
            catch (HttpRequestException e)
            {
                Logger.Trace($"Error getting response of {nameof(GetAsync)} from '{uri}'. Reason: {e.Message}");
                throw;
            }
        }

        /// <inheritdoc />
        public async Task<HttpResponseMessage> PostAsync(string uri, HttpContent body)
        {
            return await PostAsync(uri, body, null);
        }

        /// <inheritdoc />
        public async Task<HttpResponseMessage> PostAsync(string uri, HttpContent body, IWebProxy proxy)
        {
            try
            {
                using (HttpClientHandler clientHandler = _httpClientHandlerFactory.CreateHttpClientHandler())
                {
                    clientHandler.Proxy = proxy;
                    using (System.Net.Http.HttpClient client = _httpClientFactory.CreateHttpClient(clientHandler))
                    {
                        // The request body is dumped before sending, so the trace holds what was
                        // posted even if the send fails.
                        Logger.Trace($"Send {nameof(PostAsync)}  to '{uri}' with body '{body.LazyDump()}'.");
                        HttpResponseMessage response = await client.PostAsync(uri, body);
                        Logger.Trace($"Response of {nameof(PostAsync)} from '{uri}' is '{response.LazyDump()}'.");
                        return response;
                    }
                }
            }
            catch (HttpRequestException e)
            {
                Logger.Trace($"Error getting response of {nameof(PostAsync)} from '{uri}'. Reason: {e.Message}");
                throw;
            }
        }

        /// <summary>
        /// Sets disposedValue once; later calls skip the block.
        /// </summary>
        private void Dispose(bool disposing)
        {
            if (!disposedValue)
            {
                disposedValue = true;
            }
        }
    }
}
