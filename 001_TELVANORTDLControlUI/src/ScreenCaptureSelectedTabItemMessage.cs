namespace TELVANOR.TDLControl.UI
{
    /// <summary>
    /// Use to capture the screen of the selected tab.
    /// </summary>
    public class ScreenCaptureSelectedTabItemMessage
    {
        #region Properties
        /// <summary>
        /// Contains Current Tab Header Text
        /// </summary>
        public string HeaderText { get; set; }

        /// <summary>
        /// Gets or sets the current tab index <see cref="CurrentTabIndex" />
        /// </summary>
        public int CurrentTabIndex { get; set; }
        #endregion

        #region Constructor

        /// <summary>
        /// Only the index is set here; HeaderText stays null until a sender assigns it.
        /// </summary>
        public ScreenCaptureSelectedTabItemMessage(int tabIndex)
        {
            CurrentTabIndex = tabIndex;
        }
        #endregion
    }
}
