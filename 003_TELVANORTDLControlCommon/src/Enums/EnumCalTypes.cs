namespace TELVANOR.TDLControl.Common.Enums
{
    /// <summary>
    /// Enum for Calibration Types
    /// </summary>
    public enum EnumCalTypes
    {
        /// <summary>
        /// Process Calibration
        /// </summary>
        Process = 0,

        /// <summary>
        /// OnePoint Calibartion
        /// </summary>
        OnePoint = 1,
        /// <summary>
        /// Adjustment
        /// </summary>
        Adjust = 2,
        /// <summary>
        /// Calibration
        /// </summary>
        Calibration = 3
    }
}
