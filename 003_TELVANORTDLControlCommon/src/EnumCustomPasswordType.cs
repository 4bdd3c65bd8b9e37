namespace TELVANOR.TDLControl.Common
{
    /// <summary>
    /// Type of the Password.
    /// </summary>
    public enum EnumCustomPasswordType
    {
        /// <summary>
        /// Validate the Password.
        /// </summary>
        ValidatePassword = 0,

        /// <summary>
        /// Set the Password
        /// </summary>
        SetPassword = 1
    }
}
