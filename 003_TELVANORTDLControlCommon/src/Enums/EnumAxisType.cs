namespace TELVANOR.TDLControl.Common.Enums
{
    /// <summary>
    /// Enumeration for Y Axis Encoding
    /// </summary>
    public enum EnumAxisType
    {
        /// <summary>
        /// Left Y axis
        /// </summary>
        Left = 0,

        /// <summary>
        /// Right Y axis
        /// </summary>
        Right = 1
    }
}
