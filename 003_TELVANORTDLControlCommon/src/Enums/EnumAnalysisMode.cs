/*
 * Analysis modes, with their display text held in Description attributes.
 */
namespace TELVANOR.TDLControl.Common.Enums
{
    using System.ComponentModel;

    public enum EnumAnalysisMode
    {
        [Description("ERROR")]
        Error = 0,
        [Description("HOLD MODE")]
        HoldMode = 1,
        [Description("HIGH SENSITIVITY MODE")]
        HighSensitivityMode = 2,
        [Description("FITTING MODE")]
        FittingMode = 3,
        /// <summary>
        /// Set to 255 rather than 4, so the numeric values are not contiguous.
        /// </summary>
        [Description("COMPATIBILITY MODE")]
        CompatibilityMode = 255
    }
}
