namespace TELVANOR.TDLControl.Common.Enums
{
    using System.ComponentModel;

    /// <summary>
    /// Enumeration for Hold Value Selection
    /// </summary>                                  
    public enum EnumHoldValueSelector
    {
        /// <summary>
        /// Last GasPPM Value
        /// </summary>
        [Description("Last Value")]
        Last = 0,

        /// <summary>
        /// Defined Fixed GasPPM Value
        /// </summary>
        [Description("Fixed Value")]
        FixedValue = 1
    }
}
