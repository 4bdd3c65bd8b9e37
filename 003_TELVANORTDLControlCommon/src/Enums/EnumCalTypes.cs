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
        OnePoint = 1
    }
}
