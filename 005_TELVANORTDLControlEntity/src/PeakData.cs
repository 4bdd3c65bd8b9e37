using TELVANOR.TDLControl.Common;
using TELVANOR.TDLControl.Common.RangeObservableCollection;

namespace TELVANOR.TDLControl.Entity
{
    /// <summary>
    /// Class to store Peak Data
    /// </summary>
    public class PeakData
    {
        /// <summary>
        ///  Field for Transition Data Collection variable.
        /// </summary>
        private RangeObservableCollection<TransitionData> transitionDataCollection = new RangeObservableCollection<TransitionData>();

        /// <summary>
        /// int variable to Store First Peak of the Device
        /// </summary>
        private int firstPeak = 0;

        /// <summary>
        /// Gets or sets Transition Data Collection object variable.
        /// </summary>
        public RangeObservableCollection<TransitionData> TransitionDataCollection
        {
            get
            {
                return transitionDataCollection;
            }
            set
            {
                // Assigning a new collection replaces the reference. Callers that add ranges to
                // the old instance will not affect this one.
                transitionDataCollection = value;
            }
        }

        /// <summary>
        /// Gets or sets the FirstPeak value 
        /// </summary>
        public int FirstPeak
        {
            get
            {
                return firstPeak;
            }
            set
            {
                // The value is stored unvalidated and defaults to 0.
                firstPeak = value;
            }
        }
    }
}
