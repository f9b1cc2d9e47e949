namespace Evlelix.DiagnosisPlatform.Services.DownloadRestClient
{
    using System;
    using System.Net.Http;
    using System.Threading.Tasks;

    using Evlelix.DiagnosisPlatform.Interfaces.Services.ConfigurationReader;
    using Evlelix.DiagnosisPlatform.Interfaces.Services.DownloadRestClient;
    using Evlelix.DiagnosisPlatform.Interfaces.Services.Serialization;
    using Evlelix.DiagnosisPlatform.Shared.Wrappers.HttpClient;

    /// <summary>
    /// <see cref="IDownloadRestClient" /> over HTTP. A relative URI is resolved against
    /// http://{DownloadServiceAddress}:{DownloadServicePort}/ of the download-API configuration.
    /// </summary>
    internal class DownloadRestClient : IDownloadRestClient
    {
        private readonly IHttpClient httpClient;

        private readonly ISerializationService serializationService;

        private readonly Uri baseAddress;

        public DownloadRestClient(IHttpClient httpClient, ISerializationService serializationService, IConfigurationReaderService configurationReaderService)
        {
            this.httpClient = httpClient ?? throw new ArgumentNullException(nameof(httpClient));
            this.serializationService = serializationService ?? throw new ArgumentNullException(nameof(serializationService));
            if (configurationReaderService == null)
            {
                throw new ArgumentNullException(nameof(configurationReaderService));
            }

            this.baseAddress = new Uri($"http://{configurationReaderService.DownloadServiceAddress}:{configurationReaderService.DownloadServicePort}/");
        }

        public Task<T> DeleteAsync<T>(string uri)
            where T : class
        {
            return this.DeleteAsyncEx(uri, this.ReadResponse<T>);
        }

        public async Task<T> DeleteAsyncEx<T>(string uri, Func<HttpResponseMessage, ISerializationService, Task<T>> customResponseHandler)
            where T : class
        {
            using (var response = await this.httpClient.DeleteAsync(this.Resolve(uri)))
            {
                return await customResponseHandler(response, this.serializationService);
            }
        }

        public Task<T> GetAsync<T>(string uri)
            where T : class
        {
            return this.GetAsyncEx(uri, this.ReadResponse<T>);
        }

        public async Task<T> GetAsyncEx<T>(string uri, Func<HttpResponseMessage, ISerializationService, Task<T>> customResponseHandler)
            where T : class
        {
            using (var response = await this.httpClient.GetAsync(this.Resolve(uri)))
            {
                return await customResponseHandler(response, this.serializationService);
            }
        }

        public Task<U> PostAsync<T, U>(string uri, T body)
            where T : class
            where U : class
        {
            return this.PostAsyncEx(uri, body, this.ReadResponse<U>);
        }

        public async Task<U> PostAsyncEx<T, U>(string uri, T body, Func<HttpResponseMessage, ISerializationService, Task<U>> customResponseHandler)
            where T : class
            where U : class
        {
            using (var content = this.serializationService.ConvertToStringContent(body))
            using (var response = await this.httpClient.PostAsync(this.Resolve(uri), content))
            {
                return await customResponseHandler(response, this.serializationService);
            }
        }

        private async Task<T> ReadResponse<T>(HttpResponseMessage response, ISerializationService serialization)
            where T : class
        {
            response.EnsureSuccessStatusCode();
            return serialization.Deserialize<T>(await response.Content.ReadAsStringAsync());
        }

        private string Resolve(string uri)
        {
            return new Uri(this.baseAddress, uri).ToString();
        }
    }
}
