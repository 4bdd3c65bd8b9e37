namespace TELVANOR.TDLControl.Common.Enums
{
    using System.ComponentModel;

    public enum EnumErrorSignalType
    {
        /// <summary>
        /// The display text names the current level each option drives.
        /// </summary>
        [Description("--------")]
        unknown = 0,
        [Description("Low (3.6mA)")]
        low = 1,
        [Description("High (22mA)")]
        high = 2,
        /// <summary>
        /// No signal chosen; left out of the selectable list.
        /// </summary>
        None = 3,
    }
}
