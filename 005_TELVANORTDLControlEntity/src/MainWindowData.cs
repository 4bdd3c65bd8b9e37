namespace TELVANOR.TDLControl.Entity
{
    /// <summary>
    /// Class to store MainWindow Data
    /// </summary>
    public class MainWindowData
    {
        /// <summary>
        /// Bool variable to check while raw data graph to be shown
        /// </summary>
        private bool showRawDataGraph = false;

        /// <summary>
        /// Gets or sets the value of Raw Data Graph show
        /// </summary>
        public bool ShowRawDataGraph
        {
            get
            {
                return showRawDataGraph;
            }
            set
            {
                // This has no change notification. Readers must fetch the value again to see an
                // update.
                showRawDataGraph = value;
            }
        }
    }
}
