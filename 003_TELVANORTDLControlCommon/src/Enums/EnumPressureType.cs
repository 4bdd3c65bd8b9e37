namespace TELVANOR.TDLControl.Common.Enums
{
    using System.ComponentModel;

    /// <summary>
    /// Enum Pressure Type
    /// </summary>
    public enum EnumPressureType
    {
        /// <summary>
        /// Numeric values put psi at 0 and mBar at 1; stored settings depend on this order.
        /// </summary>
        [Description("psi")]
        /// <summary>
        /// PSI
        /// </summary>
        PSI = 0,

        [Description("mBar")]
        /// <summary>
        /// MBAR
        /// </summary>
        MBar = 1,

        [Description("SL")]
        /// <summary>
        /// SL
        /// </summary>
        SL = 2
    }
}
