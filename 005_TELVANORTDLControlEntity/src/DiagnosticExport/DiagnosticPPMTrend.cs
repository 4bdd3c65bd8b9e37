using System;

namespace TELVANOR.TDLControl.Entity.DiagnosticExport
{
    /// <summary>
    ///  This call represents the PPM Trend Diagnostic Data
    /// </summary>
    [Serializable]
    public class DiagnosticPPMTrend
    {
        /// <summary>
        /// Gets or sets the X value.
        /// </summary>
        public double X { get; set; }

        /// <summary>
        ///Gets or sets the Y value.
        /// </summary>
        public double Y { get; set; }

        /// <summary>
        /// Gets or sets the Y1 value.
        /// </summary>
        public double Y1 { get; set; }
    }
}
