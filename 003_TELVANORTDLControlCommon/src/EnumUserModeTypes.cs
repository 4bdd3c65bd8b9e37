namespace TELVANOR.TDLControl.Common
{
    /// <summary>
    /// Definition of the application user modes.
    /// </summary>
    public enum EnumUserModeTypes
    {
        /// <summary>
        /// Normal mode
        /// </summary>
        Normal = 0,
        
        /// <summary>
        /// Expert mode
        /// </summary>
        Expert = 1,
        
        /// <summary>
        /// Service mode
        /// </summary>
        Service = 2,

        /// <summary>
        /// Default operator mode: the key was validated earlier.
        /// </summary>
        Default = 3
    }
}
