namespace TELVANOR.TDLControl.Common.Enums
{
    /// <summary>
    /// Enum Time Duration
    /// </summary>
    public enum EnumTimeDuration
    {
        /// <summary>
        /// Minutes
        /// </summary>
        Minutes = 0,

        /// <summary>
        /// Hours
        /// </summary>
        Hours = 1
    }
}
