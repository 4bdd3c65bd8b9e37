namespace TELVANOR.TDLControl.BusinessLayer.Model
{
    /// <summary>
    /// Value type of a device parameter, as MtTdlParameterData.GetDataType returns it.
    /// </summary>
    public enum EnumMtTdlParameterReadDataType
    {
        /// <summary>
        /// Flag with no text field
        /// </summary>
        Bool = 0,

        /// <summary>
        /// Number field
        /// </summary>
        Int = 1,

        /// <summary>
        /// Float field
        /// </summary>
        Float = 2
    }
}
