using System.Linq;
using System.Net.NetworkInformation;
using Newtonsoft.Json;

namespace Utility.Common
{
    public static class AssetTrackingInfo
    {
        /// <summary>
        /// Returns a JSON object whose MacAddress is the physical address of the first network
        /// interface that is up and not loopback, or empty where there is none.
        /// </summary>
        public static string GetMacAddresses()
        {
            NetworkInterface nic = NetworkInterface.GetAllNetworkInterfaces()
                .FirstOrDefault(n => n.OperationalStatus == OperationalStatus.Up
                                     && n.NetworkInterfaceType != NetworkInterfaceType.Loopback);
            string macAddress = nic == null ? string.Empty : nic.GetPhysicalAddress().ToString();
            return JsonConvert.SerializeObject(new { MacAddress = macAddress });
        }
    }
}
