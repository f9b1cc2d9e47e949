/*
 * Reads string values from the registry through the injected registry service: the simulation flag
 * under the platform key and the NtpServer value under the time service parameters key. Each read
 * opens the key, reads one value and disposes the key. A RegistryServiceException is rethrown as
 * NetworkRegistryException, which is the type TimeServerService catches.
 */
using System;

using Evlelix.DiagnosisPlatform.Exceptions;
using Evlelix.DiagnosisPlatform.Interfaces.Services.Registry;
using Evlelix.DiagnosisPlatform.Shared.Exceptions.Services.OperatingSystem.Registry;
using Evlelix.DiagnosisPlatform.Shared.Interfaces.Services.OperatingSystem.Registry;

namespace Evlelix.DiagnosisPlatform.Services.Registry
{
    internal class NetworkRegistryWorker : INetworkRegistryWorker
    {
        private static readonly string RegistryKeyDiagnosisPlatform = @"Software\IxraFen\DPAPI";
        private static readonly string RegistrySubKeyParameters = @"SYSTEM\CurrentControlSet\Services\w32time\Parameters";
        private static readonly string RegistryValueForTimeServer = @"NtpServer";
        private static readonly string RegistryValueNameSimulation = "SIM";
        private static readonly string RegistryValueSimulation = "1";

        private readonly IRegistryService registryService;

        public NetworkRegistryWorker(IRegistryService registryService)
        {
            this.registryService = registryService ?? throw new ArgumentNullException(nameof(registryService));
        }

        public bool GetSimulation()
        {
            // The comparison is exact and case-sensitive with "1", so values such as "01" or " 1"
            // count as not simulated.
            return GetStringValueFromRegistry(RegistryKeyDiagnosisPlatform, RegistryValueNameSimulation).Equals(RegistryValueSimulation);
        }

        public string GetTimeServers()
        {
            return GetStringValueFromRegistry(RegistrySubKeyParameters, RegistryValueForTimeServer);
        }

        private string GetStringValueFromRegistry(string key, string value)
        {
            try
            {
                // The using disposes the opened key even when the value read throws.
                using (var timeServersRegistryKey = registryService.Open(key, false))
                {
                    return timeServersRegistryKey.GetRegistryValue<string>(value, true);
                }
            }
            catch (RegistryServiceException e)
            {
                // Only RegistryServiceException is translated; the new message names both the
                // value and the key path, and the original is kept as the inner exception.
                throw new NetworkRegistryException($"Error reading value '{value}' at registry key '{key}'.", e);
            }
        }
    }
}
