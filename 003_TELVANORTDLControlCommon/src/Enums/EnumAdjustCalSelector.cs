namespace TELVANOR.TDLControl.Common.Enums
{
    /// <summary>
    /// Enum for Adjustment Calibration Selection
    /// </summary>
    public enum EnumAdjustCalSelector
    {
        /// <summary>
        /// unknown adjust calibration
        /// </summary>
        Unknown = 0,
        /// <summary>
        /// "Null"
        /// </summary>
        Null = 3,
        /// <summary>
        /// "Adjust"
        /// </summary>
        Adjust = 4,
        /// <summary>
        /// "Calibrate"
        /// </summary>
        Calibrate = 5,
        /// <summary>
        /// "eGasCalibrate"
        /// </summary>
        eGasCalibrate = 21
    }
}
