/*
 * Answers connection questions for the device by combining three dependencies. The platform API's
 * device-type checks decide the online-capable mode. The connectivity service gives the network
 * connectivity status indicator, using a configuration flag. The time server service reports clock
 * reachability. IsOnlineCapableMode reduces the detailed integer mode to a bool by testing whether
 * it is greater than zero.
 */
using System;
using Common.Logging;
using Evlelix.DiagnosisPlatform.Configuration;
using Evlelix.DiagnosisPlatform.Exceptions;
using Evlelix.DiagnosisPlatform.Interfaces.Services.Connection;
using Evlelix.DiagnosisPlatform.Interfaces.Services.TimeServer;
using Evlelix.DiagnosisPlatform.Wrapper.PlatformApi;

namespace Evlelix.DiagnosisPlatform.Services.Connection
{
    internal class ConnectionService : IConnectionService
    {
        private static readonly ILog Logger = LogManager.GetLogger(System.Reflection.MethodBase.GetCurrentMethod().DeclaringType);

        private readonly IConnectivityService connectivityService;
        private readonly ITimeServerService timeServer;
        private readonly IPlatformApi platformApiInstance;

        public ConnectionService(
            ITimeServerService timeServerService,
            IConnectivityService connectivityService,
            IPlatformApi platformApiInstance)
        {
            this.connectivityService =
                connectivityService ?? throw new ArgumentNullException(nameof(connectivityService));

            timeServer = timeServerService ?? throw new ArgumentNullException(nameof(timeServerService));
            this.platformApiInstance = platformApiInstance ?? throw new ArgumentNullException(nameof(platformApiInstance));
        }

        /// <summary>
        /// The platform checks run in a fixed order and the first match returns. The first four
        /// types always give 1, and the fifth returns whatever its network manager reports. No
        /// match gives -10.
        /// </summary>
        public int GetDetailedOnlineCapableMode()
        {
            try
            {
                const int platformOnlineCapable = 1;

                if (platformApiInstance.IsOpenShell())
                {
                    Logger.Info("Platform 'Openshell' detected");
                    return platformOnlineCapable;
                }

                if (platformApiInstance.IsXentryStandardPc())
                {
                    Logger.Info("Platform 'XENTRY Standard PC' detected");
                    return platformOnlineCapable;
                }

                if (platformApiInstance.IsXentryTab())
                {
                    Logger.Info("Platform 'XENTRY Tab' detected");
                    return platformOnlineCapable;
                }

                if (platformApiInstance.IsXentryDiagnosis())
                {
                    Logger.Info("Platform 'XENTRY Diagnosis Pad' detected");
                    return platformOnlineCapable;
                }

                if (platformApiInstance.IsXentryConnect())
                {
                    Logger.Info("Platform 'XentryConnect' detected");

                    // A new NetworkManager is created on every call; its profile type value is
                    // returned unchanged and decides the result of IsOnlineCapableMode.
                    var networkManager = new NetworkManager();
                    return networkManager.GetXentryControlNetworkProfileType();
                }

                const int unknownPlatform = -10;
                return unknownPlatform;
            }
            catch (Exception)
            {
                // Any exception from the checks is swallowed and gives 1, which
                // IsOnlineCapableMode reads as online capable.
                const int valueDefined = 1;
                return valueDefined;
            }
        }

        /// <summary>
        /// Get the Network connectivity status indicator.
        /// </summary>
        public bool GetNetworkConnectivityStatusIndicator()
        {
            bool result;

            try
            {
                // The IgnoreNcsiFileBody setting from the shared NetworkConfiguration is passed
                // through. Any failure is rethrown as NetworkConnectivityException with the same
                // message and the original as inner exception, so nothing is logged in that case.
                result = connectivityService.GetStatusindicator(
                    NetworkConfiguration.Instance.IgnoreNcsiFileBody);
            }
            catch (Exception e)
            {
                throw new NetworkConnectivityException(e.Message,e);
            }

            Logger.Debug($"GetNetworkConnectivityStatusIndicator = '{result}'");

            return result;
        }

        public bool IsOnlineCapableMode()
        {
            // Only positive modes count: 1 gives true, and 0 or -10 give false.
            var isOnlineCapable = GetDetailedOnlineCapableMode() > 0;
            Logger.Info($"isOnlineCapableMode = '{isOnlineCapable}'");

            return isOnlineCapable;
        }

        public bool IsTimeServerAvailable()
        {
            var isClockAvailable = timeServer.TimeServerCheck();
            return isClockAvailable;
        }
    }
}
