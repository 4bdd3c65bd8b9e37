namespace TELVANOR.TDLControl.Common.Enums
{
    /// <summary>
    /// Enum for Error Mode
    /// </summary>
    public enum EnumErrorMode
    {
        /// <summary>
        /// Analysis Error Mode
        /// </summary>
        AnalysisMode,

        /// <summary>
        /// Detailed Status Error Mode
        /// </summary>
        DetailedStatusMode,

        /// <summary>
        /// Error
        /// </summary>
        ERROR
    }
}
