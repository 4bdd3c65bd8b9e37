using System;
using System.Globalization;
using System.Linq;
using System.Net;

namespace TELVANOR.TDLControl.Common.Utilities
{
    /// <summary>
    /// Address texts of the analyzers found on the network. An entry of the device list reads
    /// "TDL&lt;firmware major&gt; &lt;ip&gt;", for example "TDL7 127.0.0.1".
    /// </summary>
    public static class IpAddressConverter
    {
        /// <summary>
        /// Dotted form of an address whose first octet is the lowest byte.
        /// </summary>
        public static string ConvertIPAddress(uint ipAddress) => new IPAddress(ipAddress).ToString();

        /// <summary>
        /// The address part of a device list entry.
        /// </summary>
        public static string ConvertIPAddress(string deviceTypeAndIpAddress) => deviceTypeAndIpAddress?.Split(' ').Last();

        public static string GetDeviceTypeAndIpAddress(string firmwareVersion, string ipAddress) =>
            $"TDL{(int)GetFirmwareVersion(firmwareVersion)} {ipAddress}";

        /// <summary>
        /// Major.minor of a version text such as "7.0.1" (7.0); 0 when it does not start with a number.
        /// </summary>
        public static decimal GetFirmwareVersion(string version)
        {
            string majorMinor = string.Join(".", (version ?? string.Empty).Split('.').Take(2));
            return decimal.TryParse(majorMinor, NumberStyles.Number, CultureInfo.InvariantCulture, out decimal result) ? result : 0;
        }
    }
}
