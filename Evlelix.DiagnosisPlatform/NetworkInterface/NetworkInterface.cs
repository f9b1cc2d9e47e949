namespace Evlelix.DiagnosisPlatform.NetworkInterface
{
    /// <summary>
    /// A network interface of this system.
    /// </summary>
    public class NetworkInterface
    {
        public string Name { get; set; }

        public string Description { get; set; }

        public string DriverKey { get; set; }

        public string HardwareId { get; set; }

        public string NetConfigInstanceId { get; set; }

        public bool IsWifi { get; set; }
    }
}
