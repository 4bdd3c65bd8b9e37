using TELVANOR.TDLControl.Common.Chart;
using System.Collections.ObjectModel;

namespace TELVANOR.TDLControl.Entity
{
    /// <summary>
    /// Class to store the values of TransmissionTrend Data
    /// </summary>
    public class TransmissionTrendData
    {
        /// <summary>
        /// ObservableCollection Variable for TransmissionTrendDataPoints
        /// </summary>
        private ObservableCollection<DataPoint> transmissionTrendDataPoints = new ObservableCollection<DataPoint>();

        /// <summary>
        /// Gets or sets the Transmission Trend Data Points
        /// </summary>
        public ObservableCollection<DataPoint> TransmissionTrendDataPoints
        {
            get
            {
                return transmissionTrendDataPoints;
            }
            set
            {
                // Assigning a new collection replaces the reference. Views bound to the old
                // collection keep the old points.
                transmissionTrendDataPoints = value;
            }
        }
    }
}
