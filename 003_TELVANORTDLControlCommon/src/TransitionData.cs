namespace TELVANOR.TDLControl.Common
{
    /// <summary>
    /// One row of the peak table. The CSV header is the property name, which the report's peak
    /// reader matches to PeakHistory.
    /// </summary>
    public class TransitionData
    {
        public string DisplayName { get; set; }

        public string Name { get; set; }

        public float Pos_nm { get; set; }

        public float Amplitude { get; set; }

        /// <summary>
        /// Wavenumber in cm⁻¹ (1e7 / Pos_nm).
        /// </summary>
        public float Pos_cm { get; set; }

        public int Scan_Pos { get; set; }
    }
}
