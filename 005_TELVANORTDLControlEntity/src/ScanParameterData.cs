using System;

namespace TELVANOR.TDLControl.Entity
{
    /// <summary>
    /// Class to store the Scan Parameter Data.
    /// </summary>
    [Serializable]
    public class ScanParameterData : ICloneable
    {
        /// <summary>
        /// float variable to store TLaserSet
        /// </summary>
        private float tLaserSet = 0.0f;

        /// <summary>
        /// float variable to store TSetTRef.
        /// </summary>
        private float tSetTRef = 0.0f;

        /// <summary>
        /// float variable to store TLaserActRead
        /// </summary>
        private float tLaserActRead = 0.0f;

        /// <summary>
        /// bool variable to store enableI0Detect
        /// </summary>
        private bool enableI0Detect = false;

        /// <summary>
        /// bool variable to store enableTMeas
        /// </summary>
        private bool enableTMeas = false;

        /// <summary>
        /// bool variable to store enableTec
        /// </summary>
        private bool enableTec = false;

        /// <summary>
        /// bool variable to store enableLaser
        /// </summary>
        private bool enableLaser = false;

        /// <summary>
        /// bool variable to store enableAverage
        /// </summary>
        private bool enableAverage = false;

        /// <summary>
        /// bool variable to store enableFilterView
        /// </summary>
        private bool enableFilterView = false;

        /// <summary>
        /// int variable to store startIndex
        /// </summary>
        private int startIndex = 0;

        /// <summary>
        /// int variable to store sampleCount
        /// </summary>
        private int sampleCount = 0;

        /// <summary>
        /// int variable to store measIntMs
        /// </summary>
        private int measIntMs = 0;

        /// <summary>
        /// int variable to store xOffset
        /// </summary>
        private int xOffset = 0;

        /// <summary>
        /// Gets or sets the TLaserSet value
        /// </summary>
        public float TLaserSet
        {
            get
            {
                return tLaserSet;
            }
            set
            {
                // The value is stored as given and defaults to 0.0f.
                tLaserSet = value;
            }
        }

        /// <summary>
        /// Gets or sets the TSetTRef value
        /// </summary>
        public float TSetTRef
        {
            get { return tSetTRef; }
            set { tSetTRef = value; }
        }

        /// <summary>
        /// Gets or sets the TLaserActRead value
        /// </summary>
        public float TLaserActRead
        {
            get { return tLaserActRead; }
            set { tLaserActRead = value; }
        }

        /// <summary>
        /// Gets or sets the enableI0Detect state.
        /// </summary>
        public bool EnableI0Detect
        {
            get { return enableI0Detect; }
            set { enableI0Detect = value; }
        }

        /// <summary>
        /// Gets or sets the enableTMeas state.
        /// </summary>
        public bool EnableTMeas
        {
            get { return enableTMeas; }
            set { enableTMeas = value; }
        }

        /// <summary>
        /// Gets or sets the enableTec state.
        /// </summary>
        public bool EnableTec
        {
            get { return enableTec; }
            set { enableTec = value; }
        }

        /// <summary>
        /// Gets or sets the  enableLaser state.
        /// </summary>
        public bool EnableLaser
        {
            get { return enableLaser; }
            set { enableLaser = value; }
        }

        /// <summary>
        /// Gets or sets the enableAverage state.
        /// </summary>
        public bool EnableAverage
        {
            get { return enableAverage; }
            set { enableAverage = value; }
        }

        /// <summary>
        /// Gets or sets the enableFilterView state.
        /// </summary>
        public bool EnableFilterView
        {
            get { return enableFilterView; }
            set { enableFilterView = value; }
        }

        /// <summary>
        /// Gets or sets the StartIndex.
        /// </summary>
        public int StartIndex
        {
            get { return startIndex; }
            // There is no check that StartIndex and SampleCount stay inside any sample range, or
            // that either is non-negative.
            set { startIndex = value; }
        }

        /// <summary>
        /// Gets or sets the SampelCount.
        /// </summary>
        public int SampleCount
        {
            get { return sampleCount; }
            set { sampleCount = value; }
        }

        /// <summary>
        /// Gets or sets the MeasInt in miliseconds.
        /// </summary>
        public int MeasIntMs
        {
            get { return measIntMs; }
            // The value is in milliseconds, as the name says, and defaults to 0.
            set { measIntMs = value; }
        }

        /// <summary>
        /// Gets or sets the XOffset.
        /// </summary>
        public int XOffset
        {
            get { return xOffset; }
            set { xOffset = value; }
        }

        /// <summary>
        /// This method returns the cloned object of ScanParameterData class
        /// </summary>
        /// <returns></returns>
        public object Clone()
        {
            // This is a shallow copy. Every field is a float, bool or int, so the copy is fully
            // independent of the source.
            return MemberwiseClone();
        }
    }
}
