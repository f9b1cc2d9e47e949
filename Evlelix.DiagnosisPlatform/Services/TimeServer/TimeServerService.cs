/*
 * Checks whether at least one configured network time server can be reached. The registry worker
 * supplies the space-separated server string. Each entry loses its comma postfix, and the
 * connectivity service probes the names one by one on the NTP port. Registry read errors are
 * logged and give false; other exceptions pass through to the caller.
 */
using System;
using System.Collections.Generic;
using System.Linq;

using Common.Logging;
using Evlelix.DiagnosisPlatform.Exceptions;
using Evlelix.DiagnosisPlatform.Interfaces.Services.Connection;
using Evlelix.DiagnosisPlatform.Interfaces.Services.Registry;
using Evlelix.DiagnosisPlatform.Interfaces.Services.TimeServer;

namespace Evlelix.DiagnosisPlatform.Services.TimeServer
{
    internal class TimeServerService : ITimeServerService
    {
        /// <summary>
        /// 123 is the standard UDP port of the Network Time Protocol.
        /// </summary>
        private const int Port = 123;
        private static readonly ILog Logger = LogManager.GetLogger<TimeServerService>();
        private readonly IConnectivityService connectivityService;
        private readonly INetworkRegistryWorker networkRegistryWorker;
        private readonly char[] serverSeparator = {' '};
        private readonly char[] serverPostfixSeparator = {','};

        public TimeServerService(
            INetworkRegistryWorker networkRegistryWorker,
            IConnectivityService connectivityService)
        {
            this.connectivityService = connectivityService ?? throw new ArgumentNullException(nameof(connectivityService));
            this.networkRegistryWorker = networkRegistryWorker ?? throw new ArgumentNullException(nameof(networkRegistryWorker));
        }

        /// <summary>
        /// Check if one of the time servers is available.
        /// </summary>
        public bool TimeServerCheck()
        {
            try
            {
                var timeServers = networkRegistryWorker.GetTimeServers();
                var names = PrepareTimeServerNames(timeServers);

                // Any stops at the first reachable server, so later servers are not probed. An
                // empty or all-space registry value gives no names and returns false.
                var result = names.Any(x => connectivityService.IsTimeServerAvailable(x, Port));

                return result;
            }
            catch (NetworkRegistryException e)
            {
                // Only registry failures are caught here; an exception from the availability probe
                // or from name parsing reaches the caller.
                Logger.Error("Error checking time servers",e);
                return false;
            }
        }

        /// <summary>
        /// Get the time server name from input.
        ///
        /// If the input contains a secondary- and/or primary detection settings: "ip1:123,0x9".
        /// Those should be removed. For example "ip1:123,0x9" -> "ip1:123".
        /// </summary>
        /// <param name="timeServer">The time server, potentially with type detection postfix</param>
        /// <returns>The time server name without type detection parameter</returns>
        private string GetTimeServerWithoutPostfix(string timeServer)
        {
            const int serverNameWithoutPostfixIndex = 0;

            // Only the part before the first comma is kept. With RemoveEmptyEntries a token ",0x9"
            // yields "0x9", and a token of commas only yields an empty array, so index 0 throws
            // IndexOutOfRangeException.
            return timeServer.Split(serverPostfixSeparator, StringSplitOptions.RemoveEmptyEntries)[serverNameWithoutPostfixIndex];
        }

        private IReadOnlyCollection<string> PrepareTimeServerNames(string timeServersAsString)
        {
            var result = new List<string>();

            // Splits on spaces only, with repeated spaces collapsed. For example, "a:123,0x9  b"
            // becomes "a:123" and "b", while tab-separated entries stay one token.
            timeServersAsString
                .Split(serverSeparator, StringSplitOptions.RemoveEmptyEntries)
               .ToList()
               .ForEach(
                    x =>
                    {
                        var name = GetTimeServerWithoutPostfix(x);
                        result.Add(name);
                    });

            return result;
        }
    }
}
