using System;

namespace TELVANOR.TDLControl.Entity.DiagnosticExport
{
    /// <summary>
    /// This call represents the laser settings diagnostic data.
    /// </summary>
    [Serializable]
    public class DiagnosticLaserSettings
    {
        /// <summary>
        /// Gets or sets the center of the analysis window in fractional channels.
        /// </summary>
        /// <value>
        /// The center.
        /// </value>
        public float Center { get; set; } = -1;

        /// <summary>
        /// Gets or sets the Range (fractional channels).
        /// </summary>
        /// <value>
        /// The range.
        /// </value>
        public float Range { get; set; } = -1;

        /// <summary>
        /// Gets or sets the start of optimization range in fractional.
        /// </summary>
        /// <value>
        /// The start.
        /// </value>
        public float Start { get; set; } = -1;

        /// <summary>
        /// Gets or sets the stop of optimization range in fractional.
        /// </summary>
        /// <value>
        /// The stop.
        /// </value>
        public float Stop { get; set; } = -1;

        /// <summary>
        /// Gets or sets the Dither Offset in % of range.
        /// </summary>
        /// <value>
        /// The offset.
        /// </value>
        public int Offset { get; set; } = -1;

        /// <summary>
        /// Gets or sets the dither amplitude in % of range [0.0.. 72.0].
        /// </summary>
        /// <value>
        /// The amplitude.
        /// </value>
        public int Amplitude { get; set; } = -1;

        /// <summary>
        /// Gets or sets the dither duty cycle in % [0.0  .. 50.0].
        /// </summary>
        /// <value>
        /// The duty cycle.
        /// </value>
        public int DutyCycle { get; set; } = -1;
        
        /// <summary>
        /// Gets or sets the Exponent for nonlinear IR Curve.
        /// </summary>
        /// <value>
        /// The exponent.
        /// </value>
        public float Exponent { get; set; } = -1;
    }
}
