using System.Linq;

namespace TELVANOR.TDLControl.Common.Utilities
{
    public static class MacAddressConverter
    {
        /// <summary>
        /// The six low bytes, most significant first, as "02:00:C0:00:02:0A".
        /// </summary>
        public static string GetString(ulong macAddress) =>
            string.Join(":", Enumerable.Range(0, 6).Select(i => ((macAddress >> (8 * (5 - i))) & 0xFF).ToString("X2")));
    }
}
