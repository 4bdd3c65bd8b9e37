namespace TELVANOR.TDLControl.Common.Enums
{
    using System.ComponentModel;

    /// <summary>
    /// Type of the AnalyserPlace while doing the calibration.
    /// </summary>
    public enum EnumAnalyzerPlaceType
    {
        /// <summary>
        /// At the process adaption.
        /// </summary>
        [Description("Process Adaption")]
        ProcessAdaption = 0,

        /// <summary>
        /// At the calibration tube.
        /// </summary>
        [Description("Calibration Tube")]
        CalibrationTube = 1,

        /// <summary>
        /// Fixed installation.
        /// </summary>
        [Description("Fixed")]
        Fixed = 2,
    }
}
