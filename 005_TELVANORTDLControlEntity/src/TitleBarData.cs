namespace TELVANOR.TDLControl.Entity
{
    /// <summary>
    /// Class to store MainWindow TitleBar data
    /// </summary>
    public class TitleBarData
    {
        /// <summary>
        /// bool variable for ConnectionState
        /// </summary>
        private bool connectionState = false;

        /// <summary>
        /// string variable for connectedTitle
        /// </summary>
        private string connectedTitle = string.Empty;

        /// <summary>
        /// Gets or sets the Connection State
        /// </summary>
        public bool ConnectionState
        {
            get
            {
                return connectionState;
            }
            set
            {
                // This is a plain field with no change event. Callers must push a new state to the
                // title bar themselves.
                connectionState = value;
            }
        }

        /// <summary>
        /// Gets or sets the string to be shown as Title
        /// </summary>
        public string ConnectedTitle
        {
            get
            {
                return connectedTitle;
            }
            set
            {
                // Any string is accepted, including null.
                connectedTitle = value;
            }
        }

    }
}
