using System;

namespace TELVANOR.TDLControl.Entity.DiagnosticExport
{
    /// <summary>
    /// This call represents the other diagnostic data.
    /// </summary>
    [Serializable]
    public class OtherDiagnosticData
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="OtherDiagnosticData"/> class.
        /// Constructor for Other diagnostic Data 
        /// </summary>
        /// <param name="xoffsetvalue">The xoffsetvalue.</param>
        /// <param name="intervalValue">The interval value.</param>
        /// <param name="sampleNumber">The sample number.</param>
        /// <param name="startIndex">The start index.</param>
        public OtherDiagnosticData(int xoffsetvalue, int intervalValue, int sampleNumber, int startIndex)
        {
            // Arguments are stored exactly as given, with no range check, so zero or negative
            // values pass through unchanged. The setters stay public, so any value can still be
            // changed after construction.
            this.XOffset = xoffsetvalue;
            // Interval, SampleNumber and StartIndex are kept independently. Nothing here relates
            // them to one another or checks that the sampling window they describe fits any data
            // set.
            this.Interval = intervalValue;
            this.SampleNumber = sampleNumber;
            this.StartIndex = startIndex;
        }

        /// <summary>
        /// Gets or sets the x value.
        /// </summary>
        /// <value>
        /// The x value.
        /// </value>
        public int XOffset { get; set;  }

        /// <summary>
        /// Gets or sets the interval.
        /// </summary>
        /// <value>
        /// The interval.
        /// </value>
        public int Interval { get; set; }

        /// <summary>
        /// Gets or sets the no of samples.
        /// </summary>
        /// <value>
        /// The sample number.
        /// </value>
        public int SampleNumber { get; set; }

        /// <summary>
        /// Gets or sets the start index.
        /// </summary>
        /// <value>
        /// The start index.
        /// </value>
        public int StartIndex { get; set; }



    }
}
