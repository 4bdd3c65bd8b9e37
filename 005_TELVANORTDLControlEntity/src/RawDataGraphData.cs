using TELVANOR.TDLControl.Common.Enums;

namespace TELVANOR.TDLControl.Entity
{
    /// <summary>
    /// Class to store RawData Plot Data
    /// </summary>
    public class RawDataGraphData
    {
        /// <summary>
        /// uint variable to store Coadded Scans
        /// </summary>
        private uint coaddedScans = 0;

        /// <summary>
        ///  Field analysis mode variable.
        /// </summary>
        private EnumAnalysisMode analysisMode;        

        /// <summary>
        /// Field detailed status variable.
        /// </summary>
        private EnumDetailedStatus detailedStatus;        

        /// <summary>
        /// Gets or sets the coadded scans.
        /// </summary>
        public uint CoaddedScans
        {
            get
            {
                return coaddedScans;
            }
            set { coaddedScans = value; }
        }

        /// <summary>
        /// Gets or sets the Analysis Mode
        /// </summary>
        public EnumAnalysisMode AnalysisMode
        {
            get
            {
                // Without assignment, this holds the enum's zero value, because the field has no
                // initializer.
                return analysisMode;
            }
            set { analysisMode = value; }
        }

        /// <summary>
        /// Gets or sets DetailedStatus
        /// </summary>
        public EnumDetailedStatus DetailedStatus
        {
            get
            {
                // This also defaults to the enum's zero value until it is assigned.
                return detailedStatus;
            }
            set { detailedStatus = value; }
        }        
    }
}
