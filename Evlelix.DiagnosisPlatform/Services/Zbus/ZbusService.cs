/*
 * Fetches a start key license for the local installation from a Zbus server over HTTP. Depending
 * on the server's answer, it then stores the key in or removes it from the local start key store.
 * DownloadAndSaveStartKey reads the local application id, hardware ids and current key, sends a
 * request built from them, and turns the response code into an action. If the server answers
 * DoesNotExist and an old hardware id is known, the request is repeated with that id. The
 * exception types it catches become ZbusExitCode values. ZbusResponse holds the last evaluated
 * response, which SaveStartKey reads.
 */
using System;
using Common.Logging;
using Evlelix.DiagnosisPlatform.Services.Network;
using Evlelix.DiagnosisPlatform.Services.Network.Exceptions;
using Evlelix.DiagnosisPlatform.Services.Zbus.Constants;
using Evlelix.DiagnosisPlatform.Services.Zbus.Enumerations;
using Evlelix.DiagnosisPlatform.Services.Zbus.Exceptions;
using Evlelix.DiagnosisPlatform.Services.Zbus.Objects;
using Evlelix.DiagnosisPlatform.Shared.Interfaces.Services.DiagnosisPlatformConfigurationReader;
using Evlelix.DiagnosisPlatform.Shared.Wrappers.StartKey;
using Evlelix.DiagnosisPlatform.Shared.Wrappers.StartKey.Exceptions;
using Evlelix.DiagnosisPlatform.Shared.Wrappers.StartKey.Interfaces;

namespace Evlelix.DiagnosisPlatform.Services.Zbus
{
    internal class ZbusService : IZbusService
    {
        // Log
        private static readonly ILog Log = LogManager.GetLogger<ZbusService>();

        // Fields
        private readonly IDiagnosisPlatformConfiguration diagnosisPlatformConfiguration;
        private readonly IHttpClientService httpClientService;
        /// <summary>
        /// Lazy, so the start key store is created from PathToHPSK only on first use, and every
        /// later access reuses that instance.
        /// </summary>
        private readonly Lazy<IStartKey> startKeyInstance;
        /// <summary>
        /// Replaced on each DownloadAndSaveStartKey call; EvaluateResponseBody depends on it having
        /// been set there first.
        /// </summary>
        private IZbusResponseReader zbusResponseReader;

        // Const
        private readonly string codeAutorisationPart1 = "xxxxxxxxxxxx";
        private readonly string codeAutorisationPart2 = "0000000x";
        private readonly string parameterNameCodedAuthorization = "codedAuthorization";
        private readonly string parameterNameRequestType = "requestType";
        /// <summary>
        /// Sent as the first query parameter, ahead of requestType and codedAuthorization.
        /// </summary>
        private readonly string parameterTimeZone = "timezone=UTC";

        //Startkey-response-xml will not be stored because it is needed while the process runs only.
        //At the end, only the received license in hup-file will be stored.

        private readonly string virtualFileNameStartKey = "StartKey.xml";


        public ZbusService(IStartKeyFactory startKeyFactoryInstance, IHttpClientService httpClientService, IDiagnosisPlatformConfiguration diagnosisPlatformConfiguration)
        {
            this.httpClientService = httpClientService ?? throw new ArgumentNullException(nameof(httpClientService));
    
            this.diagnosisPlatformConfiguration = diagnosisPlatformConfiguration ?? throw new ArgumentNullException(nameof(diagnosisPlatformConfiguration));

            // A missing or empty ZbusUrl is rejected up front, so no request is ever sent to an
            // empty address.
            if (string.IsNullOrEmpty(this.diagnosisPlatformConfiguration.ZbusUrl))
            {
                throw new ZbusConfigurationException("Configured directory path 'ZbusUrl' in DiagnosisPlatformApiCfg.xml does not exist.");
            }

            if (startKeyFactoryInstance == null)
            {
                throw new ArgumentNullException(nameof(startKeyFactoryInstance));
            }

            // The factory call is deferred: errors from CreateStartKey surface at the first
            // startKeyInstance.Value access inside DownloadAndSaveStartKey, not in this
            // constructor.
            startKeyInstance = new Lazy<IStartKey>(() => startKeyFactoryInstance.CreateStartKey(diagnosisPlatformConfiguration.PathToHPSK));
        }

        /// <summary>
        /// Set by EvaluateResponseBody after each successful deserialization; it holds the second
        /// answer when the old-hardware-id retry ran.
        /// </summary>
        public IZbusResponse ZbusResponse { get; private set; }

        // Public method
        public ZbusExitCode DownloadAndSaveStartKey()
        {
            try
            {
                // A fresh reader on each call. A schema problem throws ZbusValidationException,
                // which the last catch below maps to UnknownState.
                zbusResponseReader = new ZbusResponseReader(virtualFileNameStartKey, diagnosisPlatformConfiguration.SchemaPath);

                var localStartKeyDto = LoadStartKeyLicenseInformation();

                Log.Debug(m => m("Try to send request to server with AppId='{0}' and  HardwareId='{1}'...", localStartKeyDto.ApplicationId, localStartKeyDto.HardwareId));
                ZbusExitCode exitCode;
                // A failed request throws, so the response is only evaluated after a request that
                // returned normally.
                SendRequestToServer(localStartKeyDto.ApplicationId, localStartKeyDto.HardwareId, out exitCode);
                var actionType = EvaluateResponseBody(out exitCode);

                // Example: the current id gets DoesNotExist and OldHardwareId is "B", so the
                // request is repeated for "B" and that answer decides the action. Without an old
                // id, DoesNotExist goes straight to DeleteKey.
                if (!string.IsNullOrEmpty(localStartKeyDto.OldHardwareId) && ZbusResponse.Code == ZbusCode.DoesNotExist)
                {
                    Log.Debug(m => m("Try to send request to server with AppId='{0}' and  oldHardwareId='{1}'...", localStartKeyDto.ApplicationId, localStartKeyDto.OldHardwareId));
                    SendRequestToServer(localStartKeyDto.ApplicationId, localStartKeyDto.OldHardwareId, out exitCode);
                    actionType = EvaluateResponseBody(out exitCode);
                }

                // For any action other than SaveKey or DeleteKey, the code chosen by
                // EvaluateResponseBody is returned unchanged, for example ResponseIpBlocked.
                if (actionType == ZbusActionType.SaveKey)
                {
                    exitCode = SaveStartKey(localStartKeyDto);
                }
                else if (actionType == ZbusActionType.DeleteKey)
                {
                    exitCode = DeleteStartKey(localStartKeyDto);
                }

                return exitCode;
            }
            catch (InvalidLicenseException)
            {
                // Exception types not matched by these clauses propagate to the caller.
                return ZbusExitCode.NoValidAppId;
            }
            catch (InvalidHardwareException)
            {
                return ZbusExitCode.NoValidHwdId;
            }
            catch (ZbusSaveException)
            {
                return ZbusExitCode.KeyNotSaved;
            }
            catch (ZbusDeleteException)
            {
                return ZbusExitCode.KeyNotDeleted;
            }
            catch (ZbusConnectivityException)
            {
                return ZbusExitCode.SystemIsOffline;
            }
            catch (Exception ex) when (ex is HttpClientException || ex is ZbusValidationException)
            {
                return ZbusExitCode.UnknownState;
            }
        }

        // Private method

        private ZbusExitCode DeleteStartKey(StartKeyDto localStartKeyDto)
        {
            // With no local key there is nothing to delete, so the result is NoKeyOnServer.
            if (localStartKeyDto.StartKey == null)
            {
                return ZbusExitCode.NoKeyOnServer;
            }

            try
            {
                // The license is looked up by application id and then removed.
                // InvalidLicenseException from either step gives KeyNotDeleted; other exceptions
                // propagate.
                var license = startKeyInstance.Value.ReadLicenseWithoutCheck(localStartKeyDto.ApplicationId);
                startKeyInstance.Value.RemoveLicense(license);
                return ZbusExitCode.KeyDeletedSuccessfully;
            }
            catch (Exception exception) when (exception is InvalidLicenseException)
            {
                return ZbusExitCode.KeyNotDeleted;
            }
        }

        // Process message from server
        private ZbusActionType EvaluateResponseBody(out ZbusExitCode startKeyExitCode)
        {
            // Ok and DoesNotExist change only the action, while every other code changes only the
            // exit code.
            var actionType = ZbusActionType.None;
            startKeyExitCode = ZbusExitCode.UnknownState;
            
            try
            {
                // Reads the body of the last request sent through httpClientService, so it must
                // run after SendRequestToServer.
                ZbusResponse = zbusResponseReader.DeserializeResponse(httpClientService.GetHttpResponseBody);

                switch (ZbusResponse.Code)
                {
                    case ZbusCode.Ok:
                        actionType = ZbusActionType.SaveKey;
                        break;
                    case ZbusCode.IpBlocked:
                        startKeyExitCode = ZbusExitCode.ResponseIpBlocked;
                        break;
                    // Asks for the local key to be removed; DownloadAndSaveStartKey may first
                    // retry with the old hardware id.
                    case ZbusCode.DoesNotExist:
                        actionType = ZbusActionType.DeleteKey;
                        break;
                    case ZbusCode.InvalidInput:
                    case ZbusCode.InvalidParameter:
                        startKeyExitCode = ZbusExitCode.ResponseInvalidInput;
                        break;
                    case ZbusCode.DecodingError:
                        startKeyExitCode = ZbusExitCode.ResponseDecodingError;
                        break;
                    case ZbusCode.DatabaseError:
                        startKeyExitCode = ZbusExitCode.ResponseDatabaseError;
                        break;
                    case ZbusCode.XmlParsingError:
                        startKeyExitCode = ZbusExitCode.ResponseXmlParsingError;
                        break;
                    case ZbusCode.ConnectionError:
                        startKeyExitCode = ZbusExitCode.ResponseConnectionError;
                        break;
                    case ZbusCode.SystemError:
                        startKeyExitCode = ZbusExitCode.ResponseSystemError;
                        break;
                    default:
                        startKeyExitCode = ZbusExitCode.UnknownState;
                        break;
                }

                return actionType;
            }
            catch (ZbusValidationException)
            {
                Log.Debug(m => m("Error validation the response message."));
                startKeyExitCode = ZbusExitCode.ServerResponseNotValid;
                // Rethrown so DownloadAndSaveStartKey reports it as UnknownState.
                throw;
            }
        }

        // Read license information from the start key and fill the dto
        private StartKeyDto LoadStartKeyLicenseInformation()
        {
            // The application id and hardware id are read outside the try, so a StartKeyException
            // here propagates. Failures below only leave the remaining fields null.
            var localStartKeyDto = new StartKeyDto
            {
                ApplicationId = startKeyInstance.Value.GetInDiaAppId(),
                HardwareId = startKeyInstance.Value.GetHardwareId()
            };

            try
            {
                localStartKeyDto.OldHardwareId = startKeyInstance.Value.GetOldHardwareId(localStartKeyDto.ApplicationId);
                var license = startKeyInstance.Value.ReadLicenseWithoutCheck(localStartKeyDto.ApplicationId);
                // RemoveFormat gives the bare key string that SaveStartKey compares with the
                // server's key.
                var startKey = startKeyInstance.Value.RemoveFormat(license.LicenseString);
                localStartKeyDto.StartKey = startKey;
            }
            catch (StartKeyException)
            {
                //can throw exception from StartKey if the hup file does not exist
            }

            return localStartKeyDto;
        }

        private ZbusExitCode SaveStartKey(StartKeyDto localStartKeyDto)
        {
            try
            {
                // The comparison ignores case: a local "ABC1" and a server "abc1" count as the
                // same key, and nothing is stored.
                if (localStartKeyDto.StartKey != null && ZbusResponse.StartKey.Equals(localStartKeyDto.StartKey, StringComparison.InvariantCultureIgnoreCase))
                {
                    return ZbusExitCode.CurrentKeyOk;
                }

                // Validation of the key returned from the server is necessary to prevent a frequently problem
                // that the old or other application id's license will be stored if the start key is not from the right
                // Application and so it saves it into the license database, which is not wanted.
                Log.Debug(m => m("Validate StartKey licence..."));
                // The application id decoded from the server key must match the local one. For
                // example, 7 against 12 throws ZbusSaveException, which the caller reports as
                // KeyNotSaved.
                if (startKeyInstance.Value.ValidateLicense(ZbusResponse.StartKey).ApplicationId != localStartKeyDto.ApplicationId)
                {
                    throw new ZbusSaveException("Startkey license was not saved.");
                }

                Log.Debug(m => m("Save the StartKey licence..."));
                startKeyInstance.Value.StoreLicense(ZbusResponse.StartKey);
                return ZbusExitCode.KeyUpdateSuccessfully;
            }
            catch (Exception exception) when (exception is StartKeyException)
            {
                // StartKey errors from validating or storing are wrapped in ZbusSaveException,
                // which DownloadAndSaveStartKey turns into KeyNotSaved.
                throw new ZbusSaveException("Startkey license does not saved.", exception);
            }
        }

        private void SendRequestToServer(int applicationId, string hardwareId, out ZbusExitCode startKeyExitCode)
        {

            startKeyExitCode = ZbusExitCode.UnknownState;
            try
            {
                // Example: application id 12 and hardware id "H1" give codeAutorisationPart1 +
                // "12H1" + codeAutorisationPart2.
                var codedAuthorisation = string.Format("{0}{1}{2}{3}", codeAutorisationPart1, 
                                                                applicationId, 
                                                                hardwareId, 
                                                                codeAutorisationPart2);
                
                // Joined with "&" in the fixed order timezone, requestType, codedAuthorization.
                var parameters = parameterTimeZone + "&" +
                                 parameterNameRequestType + "=" + RequestTypeConstants.DetermineAuthorization + "&" +
                                 parameterNameCodedAuthorization + "=" + codedAuthorisation;

                httpClientService.SendHttpRequest(diagnosisPlatformConfiguration.ZbusUrl, parameters);
            }
            catch (HttpClientException)
            {
                var httpStatusCode = httpClientService.GetHttpStatusCode;
                // With no HTTP status, the network connectivity indicator decides between
                // reporting the system offline and treating the server as unreachable.
                if (httpStatusCode == 0) //means timeout, login error or other...
                {
                    if (!httpClientService.CheckNetworkConnectivityStatusIndicator())
                    {
                        // This replaces the HttpClientException and becomes SystemIsOffline in
                        // DownloadAndSaveStartKey.
                        throw new ZbusConnectivityException("System is offline.");
                    }

                    startKeyExitCode = ZbusExitCode.ServerNotAvailableButMsNcsi;
                }
                else if (httpStatusCode >= 201 && httpStatusCode < 300)
                {
                    startKeyExitCode = ZbusExitCode.UnknownState;
                }
                else if (httpStatusCode >= 300 && httpStatusCode < 500)
                {
                    startKeyExitCode = ZbusExitCode.ServerNotAvailableType1;
                }
                else if (httpStatusCode >= 500 && httpStatusCode < 600)
                {
                    startKeyExitCode = ZbusExitCode.ServerNotAvailableType2;
                }
                else
                {
                    // Status codes outside the ranges above, 200 included and 600 or more, only
                    // get this debug line.
                    Log.Debug(m => m("Unknown error getting the http request!"));
                }

                // Every path except the offline case rethrows the original HttpClientException,
                // which DownloadAndSaveStartKey reports as UnknownState.
                throw;
            }

        }
    }
}
