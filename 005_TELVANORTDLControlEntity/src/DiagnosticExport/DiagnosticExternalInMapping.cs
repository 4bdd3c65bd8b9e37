namespace TELVANOR.TDLControl.Entity.DiagnosticExport
{
    /// <summary>
    /// Class to store the external input mapping for the diagnostic export.
    /// </summary>
    public class DiagnosticExternalInMapping
    {
        /// <summary>
        /// Nothing keeps the reading between the lower and upper limits, or the lower limit below
        /// the upper.
        /// </summary>
        public float PressureReading { get; set; }

        public float PressureLowerLimit { get; set; }

        public float PressureUpperLimit { get; set; }
        
        public float TemperatureReading { get; set; }

        public float TemperatureUpperLimit { get; set; }

        public float TemperatureLowerLimit { get; set; }
    }
}
