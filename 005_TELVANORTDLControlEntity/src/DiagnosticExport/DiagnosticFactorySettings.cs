using System;

namespace TELVANOR.TDLControl.Entity.DiagnosticExport
{
    /// <summary>
    ///  This call represents the Factory Setting Diagnostic Data
    /// </summary>
    [Serializable]
    public class DiagnosticFactorySettings
    {
        /// <summary>
        /// Gets or sets the against the largest number of cells (analog inputs were empty).
        /// </summary>
        public float AnalogInTemperature { get; set; } = -1;

        /// <summary>
        /// Gets or sets the against the largest number of cells (analog inputs were empty).
        /// </summary>
        public float AnalogInPressure { get; set; } = -1;

        /// <summary>
        /// Gets or sets the output offset value for channel1.
        /// </summary>
        public float Out1Offset { get; set; } = -1;

        /// <summary>
        /// Gets or sets the output slope value for channel1.
        /// </summary>
        public float Out1Slope { get; set; } = -1;

        /// <summary>
        /// Gets or sets the output offset value for channel2.
        /// </summary>
        public float Out2Offset { get; set; } = -1;

        /// <summary>
        /// Gets or sets the output slope value for channel2.
        /// </summary>
        public float Out2Slope { get; set; } = -1;

        /// <summary>
        /// Gets or sets the Egas approval status.
        /// </summary>
        public int EGasCalStatus { get; set; }

        /// <summary>
        /// Gets or sets the customer adjustment g1.
        /// </summary>
        public float CustomerAdjustmentG1 { get; set; } = -1;

        /// <summary>
        /// Gets or sets the customer adjustment g2.
        /// </summary>
        public float CustomerAdjustmentG2 { get; set; } = -1;

        /// <summary>
        /// Gets or sets the transmission adjustment.
        /// </summary>
        public float TransmissionAdjustment { get; set; } = -1;

        /// <summary>
        /// Gets or sets the Reference cell Id.
        /// </summary>
        public int ReferenceCellId { get; set; }
    }
}
