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
        LeftYAxis = 0,

        /// <summary>
        /// Right Y axis
        /// </summary>
        RightYAxis = 1
    }
}
