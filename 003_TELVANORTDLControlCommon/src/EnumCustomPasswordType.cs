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
        SetPassword = 1,

        /// <summary>
        /// Write access is locked: validate the password.
        /// </summary>
        Locked = 2,

        /// <summary>
        /// Write access is granted: set or clear the password.
        /// </summary>
        WriteAccess = 3
    }
}
