/*
 * Holds a sensor type, MAC address and signal and reference delays for the diagnostic export; the
 * constructor sets all four, and each stays writable afterwards through its public setter.
 */
namespace TELVANOR.TDLControl.Entity.DiagnosticExport
{
    /// <summary>
    /// Class to store the delay settings for the diagnostic export.
    /// </summary>
    public class DiagnosticDelaySettings
    {
        public DiagnosticDelaySettings(string sensortype, string macaddress, float delaysignal, float delayreference)
        {            
            SensorType = sensortype;
            MacAddress = macaddress;
            DelaySignal = delaysignal;
            DelayReference = delayreference;
        }

        public string SensorType { get; set; }

        public string MacAddress { get; set; }

        /// <summary>
        /// The -1 initializer runs before the constructor body, so the delaysignal argument always
        /// replaces it when an object is built through this constructor.
        /// </summary>
        public float DelaySignal { get; set; } = -1;

        public float DelayReference { get; set; }
    }
}
