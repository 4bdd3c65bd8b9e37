namespace TELVANOR.TDLControl.Common.Enums
{
    using System.ComponentModel;

    /// <summary>
    /// Enum for ProductionError
    /// </summary>
    public enum EnumProductionError
    {
        /// <summary>
        /// errorless
        /// </summary>
        [Description("without errors")]
        WithoutErrors = 0,

        /// <summary>
        /// Error flag set
        /// </summary>
        [Description("Errorflag SET!")]
        ErrorFlagSet = 1,
    }
}
