namespace TELVANOR.TDLControl.Entity
{
    /// <summary>
    /// Class to store the RawDataTabPlot Data
    /// </summary>
    public class RawDataTabGraphData
    {
        /// <summary>
        /// Field to store EnableFilterView
        /// </summary>
        private bool enableFilterView = false;

        /// <summary>
        /// bool variable to store Raw Data ProbePlotState
        /// </summary>
        private bool showRawDataProbePlot = false;

        /// <summary>
        /// bool variable to store Raw Data ReferencePlotState
        /// </summary>
        private bool showRawDataReferencePlot = false;

        /// <summary>
        /// Gets or sets the Enable Filter View value
        /// </summary>
        public bool EnableFilterView
        {
            get
            {
                return enableFilterView;
            }
            set
            {
                // This is separate from ScanParameterData.EnableFilterView. Nothing here keeps the
                // two in step.
                enableFilterView = value;
            }
        }

        /// <summary>
        /// Gets or sets the Plot boolean value of Raw Data Probe
        /// </summary>
        public bool ShowRawDataProbePlot
        {
            get
            {
                return showRawDataProbePlot;
            }
            set
            {
                // This only controls visibility. The probe and reference flags can each be true or
                // false independently.
                showRawDataProbePlot = value;
            }
        }

        /// <summary>
        /// Gets or sets the Plot boolean value of Raw Data Reference
        /// </summary>
        public bool ShowRawDataReferencePlot
        {
            get
            {
                return showRawDataReferencePlot;
            }
            set
            {
                showRawDataReferencePlot = value;
            }
        }      
    }
}
