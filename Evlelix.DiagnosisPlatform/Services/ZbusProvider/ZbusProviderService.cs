namespace Evlelix.DiagnosisPlatform.Services.ZbusProvider
{
    using System;
    using System.Net.Http;

    using Evlelix.DiagnosisPlatform.Services.ProxyProvider;
    using Evlelix.DiagnosisPlatform.Services.ZbusProvider.Enumerations;
    using Evlelix.DiagnosisPlatform.Services.ZbusProvider.Objects;
    using Evlelix.DiagnosisPlatform.Shared.Exceptions.Services.Serialization;
    using Evlelix.DiagnosisPlatform.Shared.Interfaces.Services.Serialization;
    using Evlelix.DiagnosisPlatform.Shared.Wrappers.HttpClient;

    using global::Common.Logging;

    /// <summary>
    /// Asks the licensing key service (zbus) for the system number of this system. Any failure,
    /// and any answer other than OK, gives null.
    /// </summary>
    internal class ZbusProviderService : IZbusProviderService
    {
        private static readonly ILog Logger = LogManager.GetLogger<ZbusProviderService>();

        private readonly IHttpClient _httpClient;

        private readonly IProxyProviderService _proxyProviderService;

        private readonly ISerializationService _serializationService;

        private readonly string _zbusUrl;

        public ZbusProviderService(IHttpClient httpClient, ISerializationService serializationService, string zbusUrl, IProxyProviderService proxyProviderService)
        {
            _httpClient = httpClient ?? throw new ArgumentNullException(nameof(httpClient));
            _serializationService = serializationService ?? throw new ArgumentNullException(nameof(serializationService));
            _zbusUrl = zbusUrl ?? throw new ArgumentNullException(nameof(zbusUrl));
            _proxyProviderService = proxyProviderService ?? throw new ArgumentNullException(nameof(proxyProviderService));
        }

        public string GetSystemNumber(int applicationId, string hardwareId, string oldHardwareId)
        {
            try
            {
                var request = new RequestDto { ApplicationId = applicationId, HardwareId = hardwareId, OldHardwareId = oldHardwareId };
                using (var content = _serializationService.ConvertToStringContent(request))
                using (var response = _httpClient.PostAsync(_zbusUrl, content, _proxyProviderService.GetProxy(_zbusUrl)).Result)
                {
                    var body = response.Content.ReadAsStringAsync().Result;
                    Logger.Trace($"Answer of '{_zbusUrl}' is {(int)response.StatusCode}: {body}");

                    if (!response.IsSuccessStatusCode)
                    {
                        return null;
                    }

                    var result = _serializationService.Deserialize<ResponseDto>(body);
                    if (result.StatusCode != ZbusStatusCodes.Ok)
                    {
                        Logger.Warn($"The licensing key service refused the system number: {result.StatusCode} {result.Message}");
                        return null;
                    }

                    return result.SystemNumber;
                }
            }
            catch (Exception ex) when (ex is AggregateException || ex is HttpRequestException || ex is SerializationServiceException || ex is InvalidOperationException)
            {
                Logger.Warn($"Requesting the system number from '{_zbusUrl}' failed.", ex);
                return null;
            }
        }
    }
}
