namespace Evlelix.DiagnosisPlatform
{
    using System;
    using System.Linq;
    using System.Net;
    using System.Net.Http;
    using System.Threading.Tasks;

    using Evlelix.DiagnosisPlatform.CatalogFilter;
    using Evlelix.DiagnosisPlatform.Exceptions;
    using Evlelix.DiagnosisPlatform.Interfaces;
    using Evlelix.DiagnosisPlatform.Interfaces.CatalogFilter;
    using Evlelix.DiagnosisPlatform.Interfaces.Services.DownloadRestClient;
    using Evlelix.DiagnosisPlatform.Interfaces.Services.Serialization;
    using Evlelix.DiagnosisPlatform.Objects;
    using Evlelix.DiagnosisPlatform.Services.ConfigurationReader;
    using Evlelix.DiagnosisPlatform.Services.DownloadRestClient;
    using Evlelix.DiagnosisPlatform.Services.Serialization;
    using Evlelix.DiagnosisPlatform.Shared.Enumerations;
    using Evlelix.DiagnosisPlatform.Shared.Services.DiagnosisPlatformConfigurationReader;
    using Evlelix.DiagnosisPlatform.Shared.Wrappers.HttpClient;
    using Evlelix.DiagnosisPlatform.Shared.Wrappers.HttpClient.Adaptor;

    using SystemWrapper;
    using SystemWrapper.IO;

    /// <summary>
    /// Access to the XUS Download Service: filtered catalog, downloads and XUS state.
    /// </summary>
    public class Download : IDownload
    {
        private readonly IDownloadRestClient downloadRestClient;

        /// <summary>
        /// Initializes a new instance of the <see cref="Download" /> class with the address of the
        /// download-API configuration file named in DiagnosisPlatformApiCfg.xml.
        /// </summary>
        public Download()
        {
            var fileInstance = new FileWrap();
            var diagnosisPlatformConfigurationReaderService = new DiagnosisPlatformConfigurationReaderService(fileInstance, new EnvironmentWrap(), new PathWrap());
            var configurationReaderService = new ConfigurationReaderService(new SerializationService(SerializationType.Xml), fileInstance, diagnosisPlatformConfigurationReaderService);

            IHttpClient httpClient = new HttpClientAdaptor(new HttpClientFactory(), new HttpClientHandlerFactory());
            this.downloadRestClient = new DownloadRestClient(httpClient, new SerializationService(SerializationType.Json), configurationReaderService);

            this.CatalogFilterRequestFactory = new CatalogFilterRequestFactory(new QueryStringFactory());
        }

        public ICatalogFilterRequestFactory CatalogFilterRequestFactory { get; }

        public async Task<long> CancelDownload(long downloadId)
        {
            var response = await this.downloadRestClient.DeleteAsyncEx("download/" + downloadId, ReadResponse<DownloadFileResponseDto>);
            return ((DownloadFileResponseDto)ValidResponse(response)).DownloadId;
        }

        public async Task<ICatalogInformation> GetFilteredCatalog(ICatalogFilterRequest catalogFilterRequest)
        {
            if (catalogFilterRequest == null)
            {
                throw new ArgumentNullException(nameof(catalogFilterRequest));
            }

            var parts = catalogFilterRequest.QueryStringsSequence.Select(queryString => EscapeValue(queryString.Value)).ToList();
            if (catalogFilterRequest.SearchString?.Value != null)
            {
                parts.Insert(0, "s=" + Uri.EscapeDataString(catalogFilterRequest.SearchString.Value));
            }

            var response = await this.downloadRestClient.GetAsyncEx("catalog?" + string.Join("&", parts), ReadResponse<CatalogInformationDto>);
            return (CatalogInformationDto)ValidResponse(response);
        }

        public async Task<IDownloadInformation> GetDownloadInformation(long downloadId)
        {
            var response = await this.downloadRestClient.GetAsyncEx("download/" + downloadId, ReadResponse<DownloadInformationDto>);
            return (DownloadInformationDto)ValidResponse(response);
        }

        public Task<IXusStateInformation> GetXusState()
        {
            return this.GetXusState(false);
        }

        public async Task<IXusStateInformation> GetXusState(bool force)
        {
            var response = await this.downloadRestClient.GetAsyncEx(force ? "state?force=true" : "state", ReadResponse<XusStateInformationDto>);
            return (XusStateInformationDto)ValidResponse(response);
        }

        public async Task<long> StartDownload(string rssid, string destinationPath)
        {
            var body = new DownloadRequestDto { Dest = destinationPath };
            var response = await this.downloadRestClient.PostAsyncEx("download/" + Uri.EscapeDataString(rssid), body, ReadResponse<DownloadFileResponseDto>);
            return ((DownloadFileResponseDto)ValidResponse(response)).DownloadId;
        }

        /// <summary>
        /// Escapes the value part of a query string ("f=a b" becomes "f=a%20b"); a string without '=' is escaped whole.
        /// </summary>
        private static string EscapeValue(string queryString)
        {
            var separator = queryString.IndexOf('=');
            return separator < 0
                       ? Uri.EscapeDataString(queryString)
                       : queryString.Substring(0, separator + 1) + Uri.EscapeDataString(queryString.Substring(separator + 1));
        }

        /// <summary>
        /// Reads a success body as <typeparamref name="T" />, an error body as the error DTO its status and content name.
        /// </summary>
        private static async Task<ResponseDto> ReadResponse<T>(HttpResponseMessage response, ISerializationService serializationService)
            where T : ValidResponseDto
        {
            var content = await response.Content.ReadAsStringAsync();
            if (response.IsSuccessStatusCode)
            {
                return new ResponseDto { ValidResponse = serializationService.Deserialize<T>(content) };
            }

            if (content.IndexOf("\"downloadid\"", StringComparison.OrdinalIgnoreCase) >= 0 && content.IndexOf("\"error\"", StringComparison.Ordinal) < 0)
            {
                return new ResponseDto { ErrorResponse = serializationService.Deserialize<CatalogNotReadyErrorResponseDto>(content) };
            }

            switch (response.StatusCode)
            {
                case HttpStatusCode.BadRequest:
                    return new ResponseDto { ErrorResponse = serializationService.Deserialize<BadRequestErrorResponseDto>(content) };
                case HttpStatusCode.NotFound:
                    return new ResponseDto { ErrorResponse = serializationService.Deserialize<NotFoundErrorResponseDto>(content) };
                default:
                    return new ResponseDto { ErrorResponse = serializationService.Deserialize<DefaultErrorResponseDto>(content) };
            }
        }

        private static ValidResponseDto ValidResponse(ResponseDto response)
        {
            if (response.IsValid)
            {
                return response.ValidResponse;
            }

            switch (response.ErrorResponse)
            {
                case CatalogNotReadyErrorResponseDto catalogNotReady:
                    throw new CatalogNotReadyException(catalogNotReady.DownloadId);
                case DefaultErrorResponseDto error:
                    throw new DownloadServiceResponseException(error.ErrorCode, error.ErrorDescription);
                default:
                    throw new DownloadServiceResponseException();
            }
        }
    }
}
