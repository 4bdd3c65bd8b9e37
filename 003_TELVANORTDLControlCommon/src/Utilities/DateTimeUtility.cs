using System;
using System.Globalization;

namespace TELVANOR.TDLControl.Common.Utilities
{
    /// <summary>
    /// Timestamps for reports and file names, in invariant culture.
    /// </summary>
    public static class DateTimeUtility
    {
        public static string GetDateTimeString(DateTime dateTime) =>
            dateTime.ToString("yyyy-MM-dd HH:mm:ss", CultureInfo.InvariantCulture);

        /// <summary>
        /// The current date and time for a file name, the separator between date and time.
        /// </summary>
        public static string GetDateTimeString(string separator)
        {
            DateTime now = DateTime.Now;
            return now.ToString("yyyy-MM-dd", CultureInfo.InvariantCulture) + separator + now.ToString("HH-mm-ss", CultureInfo.InvariantCulture);
        }

        public static string GetDateString() => DateTime.Now.ToString("yyyy-MM-dd", CultureInfo.InvariantCulture);
    }
}
