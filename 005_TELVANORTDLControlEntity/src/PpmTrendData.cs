using TELVANOR.TDLControl.Common.Chart;
using System.Collections.ObjectModel;

namespace TELVANOR.TDLControl.Entity
{
    /// <summary>
    /// Class to Store the values of PpmTrendData
    /// </summary>
    public class PpmTrendData
    {
        /// <summary>
        /// string variable to store trend label 
        /// </summary>
        private string trendLabel = string.Empty;

        /// <summary>
        /// string variable to store gas1 label 
        /// </summary>
        private string gas1Label = string.Empty;

        /// <summary>
        /// string variable to store gas2 label 
        /// </summary>
        private string gas2Label = string.Empty;

        /// <summary>
        /// bool variable to store shoiw gas1 trend value
        /// </summary>
        private bool showGas1Trend = false;

        /// <summary>
        /// bool variable to store shoiw gas2 trend value
        /// </summary>
        private bool showGas2Trend = false;

        /// <summary>
        /// ObservableCollection Variable for Gas1PPMTrendDataPoints
        /// </summary>
        private ObservableCollection<DataPoint> gas1PpmTrendDataPoints = new ObservableCollection<DataPoint>();

        /// <summary>
        /// ObservableCollection Variable for Gas2PPMTrendDataPoints
        /// </summary>
        private ObservableCollection<DataPoint> gas2PpmTrendDataPoints = new ObservableCollection<DataPoint>();

        /// <summary>
        /// Gets or sets the ShowGas1Trend value.
        /// </summary>
        public bool ShowGas1Trend
        {
            get { return showGas1Trend; }
            // Each gas has its own flag, so both trends, one trend or neither can be shown.
            set { showGas1Trend = value; }
        }

        /// <summary>
        /// Gets or sets the ShowGas2Trend value.
        /// </summary>
        public bool ShowGas2Trend
        {
            get { return showGas2Trend; }
            set { showGas2Trend = value; }
        }

        /// <summary>
        /// Gets or sets the trend label.
        /// </summary>
        public string TrendLabel
        {
            get
            {
                return trendLabel;
            }
            set
            {
                // The trend label is stored separately from the two gas labels and is not built
                // from them.
                trendLabel = value;
            }
        }

        /// <summary>
        /// Gets or sets the Gas1 label.
        /// </summary>
        public string Gas1Label
        {
            get
            {
                return gas1Label;
            }
            set
            {
                gas1Label = value;
            }
        }

        /// <summary>
        /// Gets or sets the gas2 label.
        /// </summary>
        public string Gas2Label
        {
            get
            {
                return gas2Label;
            }
            set
            {
                gas2Label = value;
            }
        }

        /// <summary>
        /// Gets or sets the Gas1 PPM Trend Data Points
        /// </summary>
        public ObservableCollection<DataPoint> Gas1PpmTrendDataPoints
        {
            get
            {
                return gas1PpmTrendDataPoints;
            }
            set
            {
                // The two gas series are separate collections. Replacing one leaves the other
                // unchanged.
                gas1PpmTrendDataPoints = value;
            }
        }

        /// <summary>
        /// Gets or sets the Gas2 PPM Trend Data Points
        /// </summary>
        public ObservableCollection<DataPoint> Gas2PpmTrendDataPoints
        {
            get
            {
                return gas2PpmTrendDataPoints;
            }
            set
            {
                // Assigning null is stored as given. Readers should not assume a non-null
                // collection after a caller has set this.
                gas2PpmTrendDataPoints = value;
            }
        }
    }
}
