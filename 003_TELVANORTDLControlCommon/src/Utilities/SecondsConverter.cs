/*
 * Converts a count of minutes or hours to seconds with UnitsNet durations.
 */
using TELVANOR.TDLControl.Common.Enums;
using UnitsNet;

namespace TELVANOR.TDLControl.Common.Utilities
{
    public static class SecondsConverter
    {
        /// <summary>
        /// Example: Minutes with 2 gives 120 and Hours with 1 gives 3600; any other
        /// EnumTimeDuration value yields 0.
        /// </summary>
        public static double ConvertToSeconds(EnumTimeDuration enumTimeDuration, int value) => enumTimeDuration switch
        {
            EnumTimeDuration.Minutes => Duration.FromMinutes(value).Seconds,
            EnumTimeDuration.Hours => Duration.FromHours(value).Seconds,
            _ => 0
        };
    }
}
