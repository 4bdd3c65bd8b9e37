namespace TELVANOR.TDLControl.Entity
{
    /// <summary>
    /// Class to store Spectral range Data
    /// </summary>
    public class SpectralRangeData
    {
        /// <summary>
        /// float Variable to store Center
        /// </summary>
        private float center = 0.0f;

        /// <summary>
        /// float variable to store Range
        /// </summary>
        private float range = 0.0f;

        /// <summary>
        /// float Variable to store Start index
        /// </summary>
        private float start = 0.0f;

        /// <summary>
        /// float variable to store Stop
        /// </summary>
        private float stop = 0.0f;

        /// <summary>
        /// Gets or Sets the Center to display the spectral range
        /// </summary>
        public float Center
        {
            get
            {
                return center;
            }
            set
            {
                // This value is stored independently of Start and Stop. Setting it does not
                // recompute them.
                center = value;
            }
        }

        /// <summary>
        /// Gets or Sets the Range to display spectral range.
        /// </summary>
        public float Range
        {
            get
            {
                return range;
            }
            set
            {
                // Nothing keeps Range equal to Stop minus Start. For example, Start 2 and Stop 6
                // do not force Range to 4.
                range = value;
            }
        }

        /// <summary>
        /// Gets or Sets the Start to display spectral range.
        /// </summary>
        public float Start
        {
            get
            {
                return start;
            }
            set
            {
                // Start is a float even though it is described as an index, so fractional values
                // are kept.
                start = value;
            }
        }

        /// <summary>
        /// Gets or Sets the Stop to display spectral range.
        /// </summary>
        public float Stop
        {
            get
            {
                return stop;
            }
            set
            {
                // There is no check that Stop is greater than or equal to Start.
                stop = value;
            }
        }    
    }
}
