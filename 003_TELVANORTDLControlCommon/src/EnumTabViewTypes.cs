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
        ExtOut = 12,

        /// <summary>
        /// the tab of CalibrationHistoryViewModel
        /// </summary>
        CalibrationHistory = 13,

        /// <summary>
        /// the tab of FirmwareDiagnosticViewModel
        /// </summary>
        DIAGNOSTIC = 14,

        /// <summary>
        /// the tab of ExternalInGraphViewModel
        /// </summary>
        ExternalInGraph = 15,

        /// <summary>
        /// the tab of ExternalInMappingViewModel
        /// </summary>
        External_Analog_Out = 16,

        /// <summary>
        /// the tab of ExternalOutViewModel
        /// </summary>
        ExternalOut = 17,

        /// <summary>
        /// the tab of FactoryCalibrationViewModel
        /// </summary>
        FactoryCalibration = 18,

        /// <summary>
        /// the tab of FactoryAdjustmentViewModel and FactoryLocalLoggingViewModel
        /// </summary>
        TabView_FactoryAdjustment = 19,

        /// <summary>
        /// the tab of PeakDataViewModel
        /// </summary>
        PeakData = 20,

        /// <summary>
        /// the tab of RawDataTabGraphViewModel
        /// </summary>
        RawDataTab = 21,

        /// <summary>
        /// the tab of RawDataTabViewModel
        /// </summary>
        View_RawDataTab = 22,

        /// <summary>
        /// the tab of ScanParameterViewModel
        /// </summary>
        ViewScanParameters = 23,

        /// <summary>
        /// the tab of SpectralRangeViewModel
        /// </summary>
        SPECTRUM = 24,

        /// <summary>
        /// the tab of RawDataGraphViewModel
        /// </summary>
        RawLampMonitor = 25,

        /// <summary>
        /// the tab of LaserRampViewModel and LaserRampStimulusViewModel
        /// </summary>
        View_LaserRampStimulusTab = 26,

        /// <summary>
        /// the tab of RawResultDataViewModel
        /// </summary>
        RAWRESULTDATA_TABVIEW = 27,

        /// <summary>
        /// the tab of RawResultGraphViewModel
        /// </summary>
        RawResultGraph = 28
    }
}
