/*
 * Works out the update server address and the update service operation mode for the current
 * platform. Both public methods ask the platform API for the platform name first: two platform
 * names are answered by a RetUSxTabInfo instance, and otherwise the configuration flag
 * IsXusManagerUsed picks either the JSON-style XUS manager file or the online update settings
 * file, both read through the reader service. Reader and lookup errors are wrapped in
 * NetworkPlatformException with the file name, so callers see one exception type for most
 * failures.
 */
using System;
using System.Diagnostics.CodeAnalysis;
using System.Linq;
using System.Net;
using Common.Logging;
using Evlelix.DiagnosisPlatform.Exceptions;
using Evlelix.DiagnosisPlatform.Shared.Helpers;
using Evlelix.DiagnosisPlatform.Shared.Interfaces.Services.DiagnosisPlatformConfigurationReader;
using Evlelix.DiagnosisPlatform.Wrapper.PlatformApi;
using Evlelix.DiagnosisPlatform.Xus.Objects.OnlineUpdate;
using Evlelix.DiagnosisPlatform.Xus.Objects.XusConfiguration;
using Evlelix.DiagnosisPlatform.Xus.XusInformationReaderService;

namespace Evlelix.DiagnosisPlatform.Xus
{
    internal class XusInformationService : IXusInformationService
    {
        private static readonly ILog Log = LogManager.GetLogger<XusInformationService>();

        private readonly string loopbackAdapterIpString = IPAddress.Loopback.ToString();
        /// <summary>
        /// The setting names are matched with string.Equals, so the match is ordinal and
        /// case-sensitive: a setting named "onlineupdateenabled" would not be found.
        /// </summary>
        private readonly string xusOnlineUpdateSettingNameOnlineUpdateEnabled = "OnlineUpdateEnabled";
        private readonly string xusOnlineUpdateSettingNameHostNameOrIp = "ServerUrl";
        private readonly string xusOnlineUpdateSettingNameUsbMode = "UsbMode";

        private readonly IDiagnosisPlatformConfiguration diagnosisPlatformConfiguration;
        private readonly IPlatformApi platformApiInstance;
        private readonly IXusInformationReaderService xusInformationReaderService;

        public XusInformationService(
            IPlatformApi platformApiInstance,
            IDiagnosisPlatformConfiguration diagnosisPlatformConfiguration,
            IXusInformationReaderService xusInformationReaderService)
        {
            this.diagnosisPlatformConfiguration = diagnosisPlatformConfiguration ?? throw new ArgumentNullException(nameof(diagnosisPlatformConfiguration));
            this.platformApiInstance = platformApiInstance ?? throw new ArgumentNullException(nameof(platformApiInstance));
            this.xusInformationReaderService = xusInformationReaderService ?? throw new ArgumentNullException(nameof(xusInformationReaderService));
        }

        public string GetServerIp()
        {
            try
            {
                var platformName = this.platformApiInstance.GetPlatformName();
                // For these two platforms the configuration files are not consulted at all; a
                // warning is logged and the answer comes from a new RetUSxTabInfo object.
                if (platformName.Equals(Platform.PLATFORMNAMEXENTRYTAB) || platformName.Equals(Platform.PLATFORMNAMEXENTRYSTANDARDPC))
                {
                    Log.Warn("The platform '" + platformName + "' is not supported");
                    var retUsTab = new RetUSxTabInfo();
                    return retUsTab.GetRetusServerIP();
                }

                // The catch below wraps any PlatformApiException raised anywhere in this try,
                // including inside the file readers, with the same platform-name message.
                return this.diagnosisPlatformConfiguration.IsXusManagerUsed
                    ? this.GetServerIpFromXusFileDependentOnOperationMode(this.diagnosisPlatformConfiguration.XusManagerConfigurationFileName)
                    : this.GetServerIpFromOnlineUpdateFile(this.diagnosisPlatformConfiguration.OnlineUpdateConfigFileName);
            }
            catch (PlatformApiException)
            {
                throw new NetworkPlatformException("Platform name could not be determined");
            }
        }

        public NetworkEnums.OperationMode GetServiceMode()
        {
            try
            {
                var platformName = this.platformApiInstance.GetPlatformName();

                // This platform has no service mode, so the call fails here before any file is
                // read, while GetServerIp has no such check.
                if (platformName.Equals(Platform.PLATFORMNAMEXENTRYCONNECT))
                {
                    throw new NetworkPlatformException("XentryUpdateServiceMode is not available on the current platform: '" + platformName + "'");
                }

                if (platformName.Equals(Platform.PLATFORMNAMEXENTRYTAB) || platformName.Equals(Platform.PLATFORMNAMEXENTRYSTANDARDPC))
                {
                    Log.Warn("The platform '" + platformName + "' is not supported");
                    var retUsTab = new RetUSxTabInfo();
                    return retUsTab.GetXentryUpdateServiceMode();
                }

                return this.diagnosisPlatformConfiguration.IsXusManagerUsed
                    ? this.GetServiceModeFromXusFile(this.diagnosisPlatformConfiguration.XusManagerConfigurationFileName)
                    : this.GetServiceModeFromOnlineUpdateFile(this.diagnosisPlatformConfiguration.OnlineUpdateConfigFileName);
            }
            catch (PlatformApiException)
            {
                throw new NetworkPlatformException("Platform name could not be determined");
            }
        }

        private string GetOnlineUpdateEnabledFromOnlineUpdateSetting(IOnlineUpdate onlineUpdateInformation)
        {
            // The Where step drops settings without a name so Equals cannot hit null; with
            // duplicate names the first one wins, and a missing chain or setting yields null.
            return onlineUpdateInformation?.UserSettings?.Settings?.Setting?
                .Where(r => r.Name != null)
                .FirstOrDefault(x => x.Name.Equals(this.xusOnlineUpdateSettingNameOnlineUpdateEnabled))?.Value;
        }

        private string GetHostNameOrIpFromOnlineUpdateSetting(IOnlineUpdate onlineUpdateInformation)
        {
            return onlineUpdateInformation?.UserSettings?.Settings?.Setting?
                .Where(r => r.Name != null)
                .FirstOrDefault(x => x.Name.Equals(this.xusOnlineUpdateSettingNameHostNameOrIp))?.Value;
        }

        private string GetUsbModeFromOnlineUpdateSetting(IOnlineUpdate onlineUpdateInformation)
        {
            return onlineUpdateInformation?.UserSettings?.Settings?.Setting?
                .Where(r => r.Name != null)
                .FirstOrDefault(x => x.Name.Equals(this.xusOnlineUpdateSettingNameUsbMode))?.Value;
        }

        private string GetServerIpFromXusFileDependentOnOperationMode(string fileName)
        {
            try
            {
                // The catch filter wraps both reader failures and the NotSupportedException raised
                // for an unrecognised mode; the exception thrown for an empty remote IP passes
                // through unwrapped.
                var xusInformations = this.xusInformationReaderService.GetXusInformationFromXusFile(fileName);
                return this.GetServerIpDependentOnOperationMode(xusInformations);
            }
            catch (Exception exception) when (exception is NetworkSettingsException || exception is NotSupportedException)
            {
                throw new NetworkPlatformException("Error reading XusInformation from file '" + fileName + "'");
            }
        }

        private string GetServerIpDependentOnOperationMode(IXusConfiguration xusInformations)
        {
            // A null configuration, null result or null mode all land in the null case, so an
            // empty file means no server rather than an error.
            switch (xusInformations?.Result?.Mode)
            {
                case null:
                    return null;
                case NetworkEnums.OperationMode.Deactivated:
                    return null;
                case NetworkEnums.OperationMode.Unknown:
                    return null;
                // Only the remote mode takes its address from the file, and the value is returned
                // as written, not resolved or validated as an IP.
                case NetworkEnums.OperationMode.XentryUpdateServiceRds:
                    var remoteIp = xusInformations?.Result?.RemoteIp;

                    if (string.IsNullOrEmpty(remoteIp))
                    {
                        throw new NetworkPlatformException($"Remote ip in operation mode '{NetworkEnums.OperationMode.XentryUpdateServiceRds}' cannot be null or empty");
                    }

                    return remoteIp;
                // The light mode runs locally, so its address is always the loopback string
                // whatever RemoteIp holds.
                case NetworkEnums.OperationMode.XentryUpdateServiceLight:
                    return this.loopbackAdapterIpString;
                // Any other enum value, including XentryUpdateServiceLightUsb, has no server
                // address and is rejected.
                default:
                    throw new NotSupportedException($"'{xusInformations?.Result?.Mode}' is a not supported mode");
            }
        }

        private string GetServerIpFromOnlineUpdateFile(string fileName)
        {
            try
            {
                // Only NetworkSettingsException is wrapped here, which also covers the
                // missing-setting exceptions thrown by GetServerIpFromOnlineUpdateInformation.
                var informations = this.xusInformationReaderService.GetXusInformationFromOnlineUpdateFile(fileName);
                Log.Trace("Online update information: " + informations.LazyDump());
                return this.GetServerIpFromOnlineUpdateInformation(informations);
            }
            catch (NetworkSettingsException)
            {
                throw new NetworkPlatformException("Error reading online update configuration from file '" + fileName + "'");
            }
        }

        private string GetServerIpFromOnlineUpdateInformation(IOnlineUpdate onlineUpdateInformation)
        {
            var onlineUpdateEnabledString = this.GetOnlineUpdateEnabledFromOnlineUpdateSetting(onlineUpdateInformation);

            // A missing OnlineUpdateEnabled setting is an error, but a present value that is not a
            // boolean is treated as disabled below.
            if (onlineUpdateEnabledString == null)
            {
                throw new NetworkSettingsException("The OnlineUpdateEnabled configuration does not exist.");
            }

            // The server setting must exist even when updates are disabled; otherwise this throws
            // before the enabled flag is looked at.
            var xusOnlineUpdateSettingHostName =
                this.GetHostNameOrIpFromOnlineUpdateSetting(onlineUpdateInformation) ??
                throw new NetworkSettingsException("The '" + this.xusOnlineUpdateSettingNameHostNameOrIp + "' configuration does not exist.");

            // bool.TryParse accepts "true" or "True" but not "1" or "yes", so for example "1"
            // gives false and the method returns null.
            var isOnlineUpdateEnabled = bool.TryParse(onlineUpdateEnabledString, out var result) && result;

            // Disabled updates or an empty ServerUrl both mean no server, returned as null rather
            // than an exception.
            if (!isOnlineUpdateEnabled || xusOnlineUpdateSettingHostName.ToString() == string.Empty)
            {
                return null;
            }

            // The host name or IP is converted by IpHelper, which also receives the setting name.
            var xusIpAddress = new IpHelper().GetIpAddress(xusOnlineUpdateSettingHostName.ToString(), this.xusOnlineUpdateSettingNameHostNameOrIp);
            return xusIpAddress;
        }

        private NetworkEnums.OperationMode GetServiceModeFromOnlineUpdateFile(string fileName)
        {
            try
            {
                var onlineUpdateInformation = this.xusInformationReaderService.GetXusInformationFromOnlineUpdateFile(fileName);

                // Missing settings give a null string, which TryParse rejects, so both flags
                // default to false.
                var isOnlineUpdateEnabled = bool.TryParse(this.GetOnlineUpdateEnabledFromOnlineUpdateSetting(onlineUpdateInformation), out var resultOnlineUpdateEnabled) && resultOnlineUpdateEnabled;
                var isUsbModeEnabled = bool.TryParse(this.GetUsbModeFromOnlineUpdateSetting(onlineUpdateInformation), out var resultUsbMode) && resultUsbMode;

                string ipAddress = null;
                // Failing to find the server settings is only logged here, leaving ipAddress null,
                // so the mode can still be computed from the flags.
                try
                {
                    ipAddress = this.GetServerIpFromOnlineUpdateInformation(onlineUpdateInformation);
                }
                catch (NetworkSettingsException)
                {
                    Log.Warn("Server ip could not be determined");
                }

                return this.GetServiceMode(isOnlineUpdateEnabled, isUsbModeEnabled, ipAddress);
            }
            catch (NetworkSettingsException)
            {
                throw new NetworkPlatformException("Error reading online update configuration from file '" + fileName + "'");
            }
        }

        /// <summary>
        /// The checks run in priority order: disabled wins over USB mode, and USB mode wins over a
        /// missing IP, so USB mode is returned even when no server address could be found.
        /// </summary>
        private NetworkEnums.OperationMode GetServiceMode(bool isOnlineUpdateEnabled, bool isUsbModeEnabled, string xentryUpdateServiceIp)
        {
            if (!isOnlineUpdateEnabled)
            {
                return NetworkEnums.OperationMode.Deactivated;
            }

            if (isUsbModeEnabled)
            {
                return NetworkEnums.OperationMode.XentryUpdateServiceLightUsb;
            }

            // A null IP here means either disabled updates, an empty ServerUrl or a swallowed
            // settings error, and all are reported as Deactivated.
            if (xentryUpdateServiceIp == null)
            {
                return NetworkEnums.OperationMode.Deactivated;
            }

            if (!xentryUpdateServiceIp.Equals(this.loopbackAdapterIpString))
            {
                return NetworkEnums.OperationMode.XentryUpdateServiceRds;
            }

            return NetworkEnums.OperationMode.XentryUpdateServiceLight;
        }

        private NetworkEnums.OperationMode GetServiceModeFromXusFile(string fileName)
        {
            try
            {
                var xusInformation = this.xusInformationReaderService.GetXusInformationFromXusFile(fileName);

                Log.Trace("Xus information: " + xusInformation.LazyDump());

                // Unlike the server IP path, a missing mode is an error here, while Deactivated or
                // Unknown read from the file are returned as they are.
                var operationMode = xusInformation?.Result?.Mode;

                if (!operationMode.HasValue)
                {
                    throw new NetworkPlatformException("XusInformation is missing in file '" + fileName + "'");
                }

                return operationMode.GetValueOrDefault();
            }
            catch (NetworkSettingsException)
            {
                throw new NetworkPlatformException("Error reading XusInformation from file '" + fileName + "'");
            }
        }
    }
}
