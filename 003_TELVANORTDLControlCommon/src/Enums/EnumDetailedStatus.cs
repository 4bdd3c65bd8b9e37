namespace TELVANOR.TDLControl.Common.Enums
{
    using System;
    using System.ComponentModel;

    /// <summary>
    /// Enum Detailed Status
    /// </summary>
    [Flags]
    public enum EnumDetailedStatus : int
    {
        /// <summary>
        /// Each member is a single bit, so one status word can carry several conditions at once,
        /// e.g. 0x30 means Transmission Lost plus Transmission Low.
        /// </summary>
        [Description("Analysis Fitting")]
        /// <summary>
        /// Analysis Fitting
        /// </summary>
        AnalysisFitting = 0x1,
        [Description("Analysis Laser drift")]
        /// <summary>
        /// Analysis Laser drift
        /// </summary>
        AnalysisLaserdrift = 0x2,
        [Description("Analysis Line Locking")]
        /// <summary>
        /// Analysis Line Locking
        /// </summary>
        AnalysisLineLocking = 0x4,
        [Description("Analysis Measurement Quality")]
        /// <summary>
        /// Analysis Measurement Quality
        /// </summary>
        AnalysisMeasurementQuality = 0x8,
        [Description("Analysis Transmission Lost")]
        /// <summary>
        /// Analysis Transmission Lost
        /// </summary>
        AnalysisTransmissionLost = 0x10,
        [Description("Analysis Transmission Low")]
        /// <summary>
        /// Analysis Transmission Low
        /// </summary>
        AnalysisTransmissionLow = 0x20,
        /// <summary>
        /// The Database flags take bits 0x40 to 0x100, just after the six Analysis bits.
        /// </summary>
        [Description("Database Calibration Invalid")]
        /// <summary>
        /// Database Calibration Invalid
        /// </summary>
        DatabaseCalibrationInvalid = 0x40,
        [Description("Database Configuration Invalid")]
        /// <summary>
        /// Database Configuration Invalid
        /// </summary>
        DatabaseConfigurationInvalid = 0x80,
        [Description("Database Peakdata Invalid")]
        /// <summary>
        /// Database Peakdata Invalid
        /// </summary>
        DatabasePeakdataInvalid = 0x100,
        [Description("AnalogOut Reserved")]
        /// <summary>
        /// Analog Output Reserved
        /// </summary>
        AnalogOutReserved = 0x200,
        /// <summary>
        /// The External Pressure and External Temperature groups each use three adjacent bits,
        /// Failure, Range and Uncertain in that order.
        /// </summary>
        [Description("External Pressure Failure")]
        /// <summary>
        /// External Pressure Failure
        /// </summary>
        ExternalPressureFailure = 0x400,
        [Description("External Pressure Range")]
        /// <summary>
        /// External Pressure Range
        /// </summary>
        ExternalPressureRange = 0x800,
        [Description("External Pressure Uncertain")]
        /// <summary>
        /// External Pressure Uncertain
        /// </summary>
        ExternalPressureUncertain = 0x1000,
        [Description("External Temperature Failure")]
        /// <summary>
        /// External Temperature Failure
        /// </summary>
        ExternalTemperatureFailure = 0x2000,
        [Description("External Temperature Range")]
        /// <summary>
        /// External Temperature Range
        /// </summary>
        ExternalTemperatureRange = 0x4000,
        [Description("External Temperature Uncertain")]
        /// <summary>
        /// External Temperature Uncertain
        /// </summary>
        ExternalTemperatureUncertain = 0x8000,
        [Description("Io Diskspace")]
        /// <summary>
        /// IO Diskspace
        /// </summary>
        IoDiskspace = 0x10000,
        [Description("Io Error")]
        /// <summary>
        /// IO Error
        /// </summary>
        IoError = 0x20000,
        [Description("Tec Ctrl Failure")]
        /// <summary>
        /// Tec Ctrl Failure
        /// </summary>
        TecCtrlFailure = 0x40000,
        [Description("Tec Temperature")]
        /// <summary>
        /// Tec Temperature
        /// </summary>
        TecTemperature = 0x80000,
        [Description("System Temperature")]
        /// <summary>
        /// System Temperature
        /// </summary>
        SystemTemperature = 0x100000,
        [Description("System Control Connection")]
        /// <summary>
        /// System Control Connection
        /// </summary>
        SystemControlConnection = 0x200000,
        [Description("System Hardware Inconsistence")]
        /// <summary>
        /// System Hardware Inconsistence
        /// </summary>
        SystemHardwareInconsistence = 0x400000,
        [Description("System Power Failure")]
        /// <summary>
        /// System Power Failure
        /// </summary>
        SystemPowerFailure = 0x800000,
        [Description("Laser Current Failure")]
        /// <summary>
        /// Laser Current Failure
        /// </summary>
        LaserCurrentFailure = 0x1000000,
        [Description("Gas Concentration Low")]
        /// <summary>
        /// Gas Concentration Low
        /// </summary>
        GasConcentrationLow = 0x2000000,
        [Description("Head Humidity Critical")]
        /// <summary>
        /// Head Humidity Critical
        /// </summary>
        HeadHumidityCritical = 0x4000000,
        /// <summary>
        /// This is the highest defined bit, 0x8000000; bits above it have no name and print as
        /// numbers.
        /// </summary>
        [Description("Spectral T Error")]
        /// <summary>
        /// Spectral T Error
        /// </summary>
        SpectralTError = 0x8000000
    }
}
