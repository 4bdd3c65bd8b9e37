using TELVANOR.TDLControl.Common.Chart;
using System.Collections.ObjectModel;

namespace TELVANOR.TDLControl.Entity
{
    /// <summary>
    /// Class to store RawResultPlot Data
    /// </summary>
    public class RawResultGraphData
    {
        /// <summary>
        /// float variable to store SpectralTemperatureCurrentValue
        /// </summary>
        private float spectralTemperatureCurrentValue = 0;

        /// <summary>
        /// ObservableCollection Variable for SpectralTemperatureTrendDataPoints
        /// </summary>
        private ObservableCollection<DataPoint> spectralTemperatureTrendDataPoints = new ObservableCollection<DataPoint>();

        /// <summary>
        /// Gets or sets the Spectral Temperature Current Value
        /// </summary>
        public float SpectralTemperatureCurrentValue
        {
            get
            {
                return spectralTemperatureCurrentValue;
            }
            set
            {
                // This has no change notification. It defaults to 0 until assigned.
                spectralTemperatureCurrentValue = value;
            }
        }

        /// <summary>
        /// Gets or sets the Spectral Temperature Trend Data Points
        /// </summary>
        public ObservableCollection<DataPoint> SpectralTemperatureTrendDataPoints
        {
            get
            {
                return spectralTemperatureTrendDataPoints;
            }
            set
            {
                // Assigning a new collection replaces the reference. Anything still holding the
                // old collection will not see points added to the new one.
                spectralTemperatureTrendDataPoints = value;
            }
        }
    }
}
