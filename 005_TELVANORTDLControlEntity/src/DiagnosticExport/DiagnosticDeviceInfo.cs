namespace TELVANOR.TDLControl.Entity.DiagnosticExport
{
    /// <summary>
    /// Class to store the device information for the diagnostic export.
    /// </summary>
    public class DiagnosticDeviceInfo
    {
        /// <summary>
        /// Auto-properties with no initializers start as null, unlike the empty-string defaults in
        /// the other entities.
        /// </summary>
        public string SerialNumber { get; set; }

        public string ArticleNumber { get; set; }

        public string OrderNumber { get; set; }

        public string SerialShaft { get; set; }

        public string ProductionState { get; set; }

        public string AlarmState { get; set; }

        public string Firmware { get; set; }
    }
}
