namespace TELVANOR.TDLControl.Common
{
    /// <summary>
    /// Type of the Tabview
    /// </summary>
    public enum EnumTabViewTypes
    {
        /// <summary>
        /// none
        /// </summary>
        None = 0,

        /// <summary>
        /// the GasPPM trend view
        /// </summary>
        PPMTrend = 1,

        /// <summary>
        /// the Transmission view
        /// </summary>
        TransmTrend = 2,

        /// <summary>
        /// the Datalogging view
        /// </summary>
        DataLogging = 3,

        /// <summary>
        /// the Diagnostics view
        /// </summary>
        Diagnostics = 4,

        /// <summary>
        /// the Calibration view
        /// </summary>
        Calibration = 5,

        /// <summary>
        /// the External input view
        /// </summary>
        ExtIn = 6,

        /// <summary>
        /// the Raw Data view
        /// </summary>
        RawData = 7,

        /// <summary>
        /// the Peak Analysis view
        /// </summary>
        Peaks = 8,

        /// <summary>
        /// the Laser Ramp view
        /// </summary>
        LaserRamp = 9,

        /// <summary>
        /// the Raw Results view
        /// </summary>
        RawResults = 10,

        /// <summary>
        /// the Factory view
        /// </summary>
        Factory = 11,

        /// <summary>
        /// the External output view
        /// </summary>
        ExtOut = 12
    }
}
