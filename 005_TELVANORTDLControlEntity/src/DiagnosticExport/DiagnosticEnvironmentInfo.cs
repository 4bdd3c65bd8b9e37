namespace TELVANOR.TDLControl.Entity.DiagnosticExport
{
    /// <summary>
    /// Class to store the environment settings for the diagnostic export.
    /// </summary>
    public class DiagnosticEnvironmentInfo
    {
        /// <summary>
        /// These start with default values, false and 0, until they are assigned. The class keeps
        /// no link to EnvironmentData.
        /// </summary>
        public bool EnableFixedTemperature { get; set; }

        public float TemperatureValue { get; set; }

        public bool EnableFixedPressure { get; set; }

        public float PressureValue { get; set; }

        public float PathLength { get; set; }

        public float Gas1Simulation { get; set; }

        public float Gas2Simulation { get; set; }
    }
}
