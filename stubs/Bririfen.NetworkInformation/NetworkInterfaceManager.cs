// Stand-in for the vendor's network information library (Windows SetupAPI, WLAN API and registry).
// Here the interfaces come from System.Net.NetworkInformation; the driver, the Wi-Fi signal and the
// radio (airplane mode) state come from Linux's /sys and /proc files. Only the members this project calls.
using System;
using System.IO;
using System.Linq;
using System.Net.NetworkInformation;

namespace Bririfen.NetworkInformation
{
    public class NetworkInterface
    {
        public string Name { get; set; }

        public string Description { get; set; }

        public string DriverKey { get; set; }

        public string HardwareId { get; set; }

        public string NetConfigInstanceId { get; set; }

        public bool IsWifi { get; set; }
    }

    public class NetworkInterfaceInformation
    {
        public bool IsActivated { get; set; }

        public bool IsConnected { get; set; }

        public int SignalStrength { get; set; }
    }

    public static class NetworkInterfaceManager
    {
        public static NetworkInterface[] GetNetworkInterfaces()
        {
            try
            {
                return System.Net.NetworkInformation.NetworkInterface.GetAllNetworkInterfaces()
                    .Where(ni => ni.NetworkInterfaceType != NetworkInterfaceType.Loopback)
                    .Select(ni => new NetworkInterface
                    {
                        Name = ni.Name,
                        Description = ni.Description,
                        DriverKey = Driver(ni.Name),
                        HardwareId = ni.GetPhysicalAddress().ToString(),
                        NetConfigInstanceId = ni.Id,
                        IsWifi = ni.NetworkInterfaceType == NetworkInterfaceType.Wireless80211 || Directory.Exists($"/sys/class/net/{ni.Name}/wireless")
                    })
                    .ToArray();
            }
            catch (NetworkInformationException e)
            {
                throw new Exceptions.SetupApiException(e.Message);
            }
        }

        public static NetworkInterfaceInformation GetNetworkInterfaceInformation(NetworkInterface networkInterface)
        {
            var ni = System.Net.NetworkInformation.NetworkInterface.GetAllNetworkInterfaces()
                .FirstOrDefault(i => i.Id == networkInterface.NetConfigInstanceId || i.Name == networkInterface.Name);
            if (ni == null)
            {
                // a removed device is neither activated nor connected
                return new NetworkInterfaceInformation();
            }

            return new NetworkInterfaceInformation
            {
                IsActivated = ni.OperationalStatus != OperationalStatus.Down && ni.OperationalStatus != OperationalStatus.NotPresent,
                IsConnected = ni.OperationalStatus == OperationalStatus.Up,
                SignalStrength = networkInterface.IsWifi ? SignalStrength(ni.Name) : 0
            };
        }

        /// <summary>
        /// Airplane mode is on when the system has radios and every one of them is blocked.
        /// </summary>
        public static bool IsAirplaneModeActivated()
        {
            const string rfkill = "/sys/class/rfkill";
            if (!Directory.Exists(rfkill))
            {
                return false;
            }

            var radios = Directory.GetDirectories(rfkill);
            return radios.Length > 0 && radios.All(radio =>
                File.ReadAllText(Path.Combine(radio, "soft")).Trim() == "1" || File.ReadAllText(Path.Combine(radio, "hard")).Trim() == "1");
        }

        private static string Driver(string name)
        {
            var driver = $"/sys/class/net/{name}/device/driver";
            return Directory.Exists(driver) ? Path.GetFileName(new DirectoryInfo(driver).FullName) : string.Empty;
        }

        /// <summary>
        /// The link quality of /proc/net/wireless in percent (of its maximum 70).
        /// </summary>
        private static int SignalStrength(string name)
        {
            const string wireless = "/proc/net/wireless";
            if (!File.Exists(wireless))
            {
                return 0;
            }

            var line = File.ReadAllLines(wireless).Select(l => l.Trim()).FirstOrDefault(l => l.StartsWith(name + ":"));
            var fields = line?.Split(new[] { ' ', ':' }, StringSplitOptions.RemoveEmptyEntries);
            return fields != null && fields.Length > 2 && double.TryParse(fields[2].TrimEnd('.'), out var quality) ? (int)Math.Min(100, quality * 100 / 70) : 0;
        }
    }
}

namespace Bririfen.NetworkInformation.Exceptions
{
    public class WlanApiException : Exception
    {
        public WlanApiException(string message) : base(message)
        {
        }
    }

    public class SetupApiException : Exception
    {
        public SetupApiException(string message) : base(message)
        {
        }
    }

    public class RegistryException : Exception
    {
        public RegistryException(string message) : base(message)
        {
        }
    }

    public class NotSupportedException : Exception
    {
        public NotSupportedException(string message) : base(message)
        {
        }
    }
}
