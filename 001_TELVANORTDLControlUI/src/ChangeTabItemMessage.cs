namespace TELVANOR.TDLControl.UI
{
    /// <summary>
    /// Use to switch to another tab.
    /// </summary>
    public class ChangeTabItemMessage
    {
        #region Properties
        /// <summary>
        /// Gets or sets the current tab index <see cref="CurrentTabIndex"/>
        /// </summary>
        public int CurrentTabIndex { get; set; }
        #endregion

        /// <summary>
        /// Initializes member variable.
        /// </summary>
        public ChangeTabItemMessage(int tabIndex)
        {
            // The index is stored unchecked; negative or out-of-range values are passed on
            // unchanged.
            CurrentTabIndex = tabIndex;
        }
    }
}
