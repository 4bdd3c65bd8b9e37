namespace TELVANOR.TDLControl.Common.Enums
{
    /// <summary>
    /// Enum for Calibration Gas Selection
    /// </summary>
    public enum EnumCalGasSelector
    {
        /// <summary>
        /// Unknown Calibartion Gas>
        /// </summary>
        Unknown = 0,
        /// <summary>
        /// Factory Calibartion Gas>
        /// </summary>
        Factory = 1,
        /// <summary>
        /// Process Calibration Gas
        /// </summary>
        Process = 2,
        /// <summary>
        /// OnePoint Calibartion Gas>
        /// </summary>
        OnePoint = 3,
        /// <summary>
        /// Pathlength Calibartionr Gas>
        /// </summary>
        PathLength = 4,
        /// <summary>
        /// Validation Calibration Gas
        /// </summary>
        Validation = 5,
        /// <summary>
        /// Fixed Calibration Gas
        /// </summary>
        Fixed = 6,
        /// <summary>
        /// First Linearity Calibration Gas
        /// </summary>
        Linearity1 = 7,
        /// <summary>
        /// Second Linearity Calibration Gas
        /// </summary>
        Linearity2 = 8,
        /// <summary>
        /// One Point Gas Selector
        /// </summary>
        GasSelector1Point = 9,
        /// <summary>
        /// No Gas Selector
        /// </summary>
        NoGasSelector = 10
    }
}
