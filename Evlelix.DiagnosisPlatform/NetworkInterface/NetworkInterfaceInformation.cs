namespace Evlelix.DiagnosisPlatform.NetworkInterface
{
    /// <summary>
    /// The state of a network interface.
    /// </summary>
    public class NetworkInterfaceInformation
    {
        public bool IsActivated { get; set; }

        public bool IsConnected { get; set; }

        public int SignalStrength { get; set; }
    }
}
