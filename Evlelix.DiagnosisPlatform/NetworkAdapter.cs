using System.Net.NetworkInformation;

namespace Evlelix.DiagnosisPlatform
{
    /// <summary>
    /// Helper class to store retrieved network adapter data temporarily
    /// </summary> 
    internal class NetworkAdapter
    {
        /// <summary>
        /// DHCP ip addresses
        /// </summary>
        public IPAddressCollection DhcpIpAddresses { get; set; }

        /// <summary>
        /// Gateway ip addresses
        /// </summary>
        public GatewayIPAddressInformationCollection GatewayIpAddresses { get; set; }

        /// <summary>
        /// Gateway cost metric list
        /// </summary>
        public ushort[] GatewayMetricCostList { get; set; }

        /// <summary>
        /// All ip addresses assigned to network adapter
        /// </summary>
        public UnicastIPAddressInformationCollection IpAddresses { get; set; }

        /// <summary>
        /// Network adapter description
        /// </summary>
        public string NetworkAdapterDescription { get; set; }
    }
}
