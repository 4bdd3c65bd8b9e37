using TELVANOR.TDLControl.Common.AnalysisMode;
using System.Collections.ObjectModel;

namespace TELVANOR.TDLControl.Entity
{
    /// <summary>
    /// Class to store MeasurementPlot Data
    /// </summary>
    public class MeasurementGraphData
    {
        /// <summary>
        /// uint variable to store Coadded Scans
        /// </summary>
        private uint coaddedScans = 0;

        /// <summary>
        /// bool variable to store showmeasurementplot
        /// </summary>
        private bool showMeasurementPlot = false;

        /// <summary>
        /// bool variable to store showsimulationplot
        /// </summary>
        private bool showSimulationPlot = false;

        /// <summary>
        /// ObservableCollection of DisplayErrorMode variable for AnalysisModeWithDetailedStatus 
        /// </summary>
        private ObservableCollection<DisplayErrorMode> analysisModeWithDetailedStatus = new ObservableCollection<DisplayErrorMode>();

        /// <summary>
        /// Gets or sets the show measurement plot
        /// </summary>
        public bool ShowMeasurementPlot
        {
            get
            {
                return showMeasurementPlot;
            }
            set
            {
                // This plot flag and the simulation flag are independent, so both can be true at
                // once.
                showMeasurementPlot = value;
            }
        }

        /// <summary>
        /// Gets or sets the show simulation plot state
        /// </summary>
        public bool ShowSimulationPlot
        {
            get
            {
                return showSimulationPlot;
            }
            set
            {
                showSimulationPlot = value;
            }
        }

        /// <summary>
        /// Gets or sets the Coadded Scans  value.
        /// </summary>
        public uint CoaddedScans
        {
            get
            {
                return coaddedScans;
            }
            // The value is unsigned and defaults to 0, so a negative count cannot be stored.
            set { coaddedScans = value; }
        }

        /// <summary>
        /// Gets or sets the AnalysisModeWith DetailedStatus value
        /// </summary>
        public ObservableCollection<DisplayErrorMode> AnalysisModeWithDetailedStatus
        {
            get { return analysisModeWithDetailedStatus; }
            // Assigning a new collection replaces the reference. Views holding the old collection
            // see no further changes.
            set { analysisModeWithDetailedStatus = value; }
        }
    }
}
