namespace TELVANOR.TDLControl.Common.Enums
{
    using System.ComponentModel;

    /// <summary>
    /// Enum PowerType
    /// </summary>
    public enum EnumGProPowerType
    {
        /// <summary>
        /// The attribute sits above the doc comment, so the description still applies to this
        /// member.
        /// </summary>
        [Description("M400")]
        /// <summary>
        /// M400 Powered
        /// </summary>
        M400 = 0,

        [Description("External Power Supply")]
        /// <summary>
        /// External Power Supply Powered
        /// </summary>
        ExternalPowerSupply = 1,

        [Description("Unknown")]
        /// <summary>
        /// Power supply not known
        /// </summary>
        Unknown = 2
    }
}
