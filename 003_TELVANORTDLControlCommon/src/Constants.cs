/*
 * Holds the literals that the library shares: device parameter key strings, float tolerances, byte
 * masks, format strings, file and folder names, colour strings, and validation and error codes.
 * Everything is a compile-time const except the three unit arrays, which are static readonly.
 * Consts are copied into each assembly that uses them when it is compiled, so changing a value
 * here needs every dependent assembly rebuilt.
 */
using System;

namespace TELVANOR.TDLControl.Common
{
    public static class Constants
    {
        // tdl Param keys
        public const string EnableFixedTemperatureParamName = "Temperature_Manual";
        /// <summary>
        /// Spaces, case and bracketed unit text such as "[mBar]" are part of these key strings, so
        /// a key written without them is a different string.
        /// </summary>
        public const string TemperatureUnitParamName = "unit_temperature";
        public const string TemperatureValueParamName = "Temperatur [C]";

        public const string EnableFixedPressureParamName = "Pressure_Manual";
        public const string PressureUnitParamName = "unit_pressure";
        public const string PressureValueParamName = "Druck [mBar]";

        public const string PathLengthParamName = "O-Laenge [cm]";

        public const string GasUnitParamName = "unit_gas";
        public const string Gas1SimulationParamName = "O2-Ref [ppm]";
        public const string Gas2SimulationParamName = "Gas2-Ref [ppm]";

        // difference in floating point values
        public const float TemperatureValueTolerance = 0.01f;
        /// <summary>
        /// Float holds about seven significant digits, so a tolerance like SpectralRangeTolerance
        /// 0.000001f is finer than the float spacing once values reach 16, where it can tell only
        /// equal from unequal.
        /// </summary>
        public const float PressureValueTolerance = 0.001f;
        public const float PathLengthTolerance = 0.01f;
        public const float GasSimulationTolerance = 1f;
        public const float SpectralWavelengthTolerance = 0.0001f;
        public const float SpectralRangeTolerance = 0.000001f;
        public const float ScanParameterTolerance = 0.001f;
        public const float ExternalInTolerance = 0.1f;
        public const float ExternalOutTolerance = 0.1f;
        public const float ExponentTolerance = 0.1f;
        public const float RawResultDataTolerance = 1f;
        public const float FactoryAdjustmentTolerance = 0.001f;
        public const float FactoryCalibrationTolerance = 0.01f;

        public const int RawDataSamplesCount = 1024;

        public const string PeakDisplayName = "P";
        public const string FirstPeakParamName = "FirstPeakIdx";
        public const int PeakTableRowCount = 11;

        public const string EnableFilterViewParamName = "filter_view";
        public const string TLaserSetParamName = "T-Laser Set";
        public const string TSetTRefParamName = "TSet TRef";
        public const string EnableI0DetectParamName = "I0_detect";
        public const string EnableTMeasParamName = "RAGES-enable";
        public const string EnableTecParamName = "TEC-enable";
        public const string EnableLaserParamName = "LASER-enable";

        public const string EnableAverageParamName = "SUM-enable";
        public const string StartIndexParamName = "Start Index";
        public const string SampleCountParamName = "Sample Nr";
        public const string MeasIntMsParamName = "meas_int_ms";
        public const string XOffsetParamName = "X-Offset";
        public const string Gas1 = "G1";
        public const string Gas2 = "G2";

        // Conversion hex code
        public const byte BitMask1 = 0x01;
        /// <summary>
        /// Each mask's name spells its digits: 0x03 is binary 11, the low two bits, and 0x0F is
        /// binary 1111, the low nibble. BitMask1111 and BitMaskHexF hold the same value, 15.
        /// </summary>
        public const byte BitMask11 = 0x03;
        public const byte BitMask1111 = 0x0F;
        public const byte BitMaskHexF = 0xF;
        /// <summary>
        /// 0x10 is 16, bit 4 alone; for example 0x1A &amp; 0x10 gives 0x10.
        /// </summary>
        public const byte BitMaskHex10 = 0x10;
        public const byte BitMaskHexFf = 0xFF;
        /// <summary>
        /// Typed int because 0x100 (256) is one more than the largest byte value, 0xFF (255).
        /// </summary>
        public const int BitMaskHex100 = 0x100;
        
        // Analog out 
        public const string PressureLowerLimitParamName = "mbar@4mA";
        public const string PressureUpperLimitParamName = "mbar@20mA";
        public const string TemperatureLowerLimitParamName = "temp@4mA";
        public const string TemperatureUpperLimitParamName = "temp@20mA";

        /// <summary>
        /// These sit 0.1 below 4 and 0.1 above 20, the two current values named in the surrounding
        /// keys.
        /// </summary>
        public const float CurrentLowerLimit = 3.9f;
        public const float CurrentUpperLimit = 20.1f;
        public const string AnalogOutParamName = "ana_out_src";

        public const string ConcentrationPercentLowerLimitParamName = "perc_o@4mA";
        public const string ConcentrationPercentUpperLimitParamName = "perc_o@20mA";
        public const string TransmissionLowerLimitParamName = "perc_trs_o@4mA";
        public const string TransmissionUpperLimitParamName = "perc_trs_o@20mA";

        /// <summary>
        /// The "_o" keys repeat the same 4 mA and 20 mA pair for each unit: ppm, mbar and Celsius
        /// here, and psi, Fahrenheit and days below, matching the percent pairs above.
        /// </summary>
        public const string ConcentrationPpmLowerLimitParamName = "ppm_o@4mA";
        public const string ConcentrationPpmUpperLimitParamName = "ppm_o@20mA";
        public const string PressureMbarLowerLimitParamName = "mbar_o@4mA";
        public const string PressureMbarUpperLimitParamName = "mbar_o@20mA";
        public const string TemperatureCelsiusLowerLimitParamName = "cels_o@4mA";
        public const string TemperatureCelsiusUpperLimitParamName = "cels_o@20mA";

        public const string PressurePsiLowerLimitParamName = "psi_o@4mA";
        public const string PressurePsiUpperLimitParamName = "psi_o@20mA";
        public const string TemperatureFahrenheitLowerLimitParamName = "fahr_o@4mA";
        public const string TemperatureFahrenheitUpperLimitParamName = "fahr_o@20mA";
        public const string DaysLowerLimitParamName = "days_o@4mA";
        public const string DaysUpperLimitParamName = "days_o@20mA";
        public const string HoldValueChannel1ParamName = "hldval_ch1";
        public const string HoldValueChannel2ParamName = "hldval_ch2";
        public const string HoldAnalogOutParamName = "anaout_hold";

        public const string Channel1MaInversionParamName = "CH1 mA inversion";
        public const string Channel2MaInversionParamName = "CH2 mA inversion";
        public const string HoldValueSelectorParamName = "hold_select";
        public const string AnalogOutErrorChannel1ParamName = "al_mask_ch_1";
        public const string AnalogOutErrorChannel2ParamName = "al_mask_ch_2";

        public const string SpcViewerPath = "MT SPC Viewer.exe";
        public const string RunAs = "runas";
        public const string ControlX = "Ctrl+X";
        public const string ControlN = "Ctrl+N";
        public const string ControlE = "Ctrl+E";
        public const string ControlS = "Ctrl+S";

        public const string OffsetParamName = "Offset [mV]";
        public const string AmplitudeParamName = "Amplitude [mV]";
        public const string ExponentParamName = "Exponent";
        public const string DutyCycleParamName = "Duty Cycle";
        public const string SpcIntervalParamName = "spc_int_s";
        public const string ShowAll = "Show All";

        public const string DelaySignalParamName = "delay_sig [ns]";
        public const string DelayReferenceParamName = "delay_ref [ns]";
        public const string HasAnalogOutParamName = "has_analog_out";
        /// <summary>
        /// static readonly fixes only the array reference, and any caller can still reassign the
        /// elements. The degree sign is non-ASCII, so any text output that carries it needs an
        /// encoding that keeps it.
        /// </summary>
        public static readonly string[] TemperatureUnits = new string[] { "°C", "°F" };
        public static readonly string[] PressureUnits = new string[] { "mBar", "psi" };
        public static readonly string[] GasUnits = new string[] { "%", "ppm", "ppb", "Td °C" };
        public const string AnaDisableParamName = "ana disable";

        public const string CustomerAdjustmentG1ParamName = "custom_sratio";
        public const string CustomerAdjustmentG2ParamName = "custom_sratio2";
        public const string TransmissionAdjustmentParamName = "TRS_weight";
        public const string AnalogInTemperatureParamName = "Cal_T_4_20";
        public const string AnalogInPressureParamName = "Cal_P_4_20";

        public const string Out1OffsetParamName = "Out 1 offset mA";

        /// <summary>
        /// The leading space belongs to this key string, so "Out 1 slope mA" without it does not
        /// equal this constant.
        /// </summary>
        public const string Out1SlopeParamName = " Out 1 slope mA";

        public const string Out2OffsetParamName = "Out 2 offset mA";

        public const string Out2SlopeParamName = "Out 2 slope mA";

        public const string EGasCalStatus = "EGAS_cal_state";
        public const string ChangePasswordParamName = "write_protect_hash";
        public const string UnLockPasswordParamName = "rw_access_hash";
        /// <summary>
        /// "x2" is the .NET hex format with two-digit minimum padding, so 10 formats as "0a" and
        /// 255 as "ff".
        /// </summary>
        public const string HexaCode = "x2";
        /// <summary>
        /// "x16" pads to at least sixteen lowercase hex digits, so 255 becomes "00000000000000ff".
        /// Longer values are not cut.
        /// </summary>
        public const string HexaSixteenDigitCode = "x16";
        public const string MtTdlRecords = "MT_TDL_Records";
        /// <summary>
        /// Uses the 24-hour HH and only '-' and '_' as separators, so the result has no ':' or '/'
        /// and can be used in a file name.
        /// </summary>
        public const string CurrentDateTime = "yyyy-MM-dd_HH-mm-ss";
        /// <summary>
        /// Uses the 12-hour hh with the tt AM/PM designator and fff milliseconds. In .NET custom
        /// formats '/' and ':' are replaced by the current culture's date and time separators.
        /// </summary>
        public const string CsvDateTime = "dd/MM/yyyy_hh:mm:ss.fff tt";
        public const string TabKey = "\t";
        /// <summary>
        /// Only a line feed, unlike Environment.NewLine, which is a carriage return plus a line
        /// feed on Windows.
        /// </summary>
        public const string NewLine = "\n";
        public const string MacAddress = "MAC-Address";
        public const string FirmWare = "Firmware";
        public const string SerialNumber = "Serial_Number";
        public const string SerialShaftNumber = "Serial_Shaft_Number";
        public const string OrderNumber = "Order_Number";
        public const string ArticleNumber = "Article_Number";

        // key for saving
        public const string FileFormatTxt = ".txt";
        /// <summary>
        /// Base names without an extension; the extensions are separate constants such as
        /// FileFormatTxt and FileFormatPng.
        /// </summary>
        public const string DiagnosticFileName = "Diagnostic";
        public const string DiagramFileName = "Diagram";
        public const string FittParameterFileName = "FittParameter";
        public const string RawDataAbsorptionFileName = "RawData(Absorption)";
        public const string RawDataRampCSVFileName = "Rawdata(Ramp)";
        public const string MeasurementFileName = "Measurement";
        public const string CSVFileNamePrefix = "Select_";
        public const string FileFormatPng = ".png";
        /// <summary>
        /// Differs from CalibrationHistoryFileName below, which uses spaces and capitals, so the
        /// two give different file names.
        /// </summary>
        public const string CalibrationHistory = "calibration_hist";
        public const string PeakFileName = "Peak";
        public const string DataLoggingFileName = "Data_logging";
        public const string DelaySettingsFileName = "Delay_settings";
        public const string SpectralTempTrendFileName = "Spectral_temp_trend";
        public const string LaserSettingsFileName = "Laser_settings";
        public const string FactorySettingsFileName = "Factory_settings";
        public const string ExternalOutFileName = "External_OUT";
        public const string Ext_IN_TrendFileName = "Ext_IN_trends";
        public const string ExternalInMappingFileName = "External_IN_mapping";
        public const string PPMTrendFileName = "PPM_trend";
        public const string TransmissionTrendFileName = "Transmission_trend";
        public const string DeviceInfoFileName = "Device_info";
        public const string EnvironmentInfoFileName = "Environment_info";
        public const string CalibrationHistoryFileName = "Calibration History";

        /// <summary>
        /// 1 / 10f is float division because one operand is a float, giving 0.1f. Written as 1 /
        /// 10, it would be integer division and give 0.
        /// </summary>
        public const float MaxValueY = 1 / 10f;

        public const string CompanyName = "Synerex Alnolor";
        public const string ApplicationName = "TDL";
        public const string ApplicationFolderName = "Application";
        /// <summary>
        /// A full file name with its extension, unlike the base names above.
        /// </summary>
        public const string LogFileName = "TDL-Log.txt";
        public const string ZipFileFormat = ".zip";
        public const string TempFolderName = "TempTDLExport";
        public const string DiagnosticsFolderName = "MT-TDL";
        public const string SysLogName = "syslog";
        public const string LogFileExtension = ".log";
        /// <summary>
        /// A relative path; the escaped backslashes give Support\Licenses\License.rtf. A relative
        /// path resolves against the process's current directory unless it is combined with a base
        /// folder.
        /// </summary>
        public const string EulaLocation = "Support\\Licenses\\License.rtf";
        public const int MajorFiveStep = 5;
        public const int MajorTenStep = 10;
        public const int MajorFiftyStep = 50;
        public const int ResetBySeconds = 1;

        public const string ReferenceCellIdParamName = "ReferenceCellType";
        public const string PdfFileType = ".pdf";
        public const string JpgFileType = ".jpg";
        /// <summary>
        /// SampleNumberColumnName and StartIndexColumnName below have no spaces, so they differ
        /// from the parameter keys SampleCountParamName "Sample Nr" and StartIndexParamName "Start
        /// Index".
        /// </summary>
        public const string RampDataReference = "RampDataReference";
        public const string RampDataSignal = "RampDataSignal";
        public const string AbsorptionReference = "AbsorptionReference";
        public const string AbsorptionSignal = "AbsorptionSignal";
        public const string AbsorptionSignalMean = "AbsorptionSignalMean";
        public const string RawSignalAndMeasurementVector = "RawSignalAndMeasurementVector";
        public const string SampleNumberColumnName = "SampleNumber";
        public const string StartIndexColumnName = "StartIndex";
        public const string RawSignalAndMeasurementVectorIgnore = "RawSignalAndMeasurementVectorIgnore";
        /// <summary>
        /// Each is '#' followed by two hex digits each for red, green and blue.
        /// </summary>
        public const string SynerexBlueHashCode = "#003868";
        public const string SynerexGreenHashCode = "#6ab023";
        public const string ValueSeperator = "-";
        public const string ColNameSerialNumber = "SerialNumber";
        /// <summary>
        /// Uppercase MM means month, so this yields month, then day, year and time.
        /// </summary>
        public const string FullDateTimeFormat = "MMddyyyy_HHmmss";
        public const string ChartImages = "ChartImages";
        public const string TroubleShootingReport = "Troubleshooting";
        public const string ServiceReport = "Service";

        // Validation key

        //Diagnostic
        public const string Validation_Diagnostic_U_3V3 = "U_3V3";
        public const string Validation_Diagnostic_U_5V = "U_5V";
        public const string Validation_Diagnostic_U_24V = "U_24V";
        public const string Validation_Diagnostic_T1_Maximum = "T1_Maximum";
        public const string Validation_Diagnostic_T2_Maximum = "T2_Maximum";
        public const string Validation_Diagnostic_I_Total = "I-Total";
        public const string Validation_Diagnostic_T_LaserSet_Read = "T_LaserSet_read";
        public const string Validation_Diagnostic_T_LaserAct_Read = "T_LaserAct_read";
        public const string Validation_Diagnostic_Als_Status = "als_status";

        //Measurement
        public const string Validation_Measurement_NSL = "nsl";
        public const string Validation_Measurement_Transmission = "transmission";

        // Factory
        public const string Validation_Factory_Customer_AdjustmentG1 = "CustomerAdjustmentG1";
        /// <summary>
        /// Validation keys are separate strings from the device keys. For example, this group holds
        /// "CustomerAdjustmentG1", while CustomerAdjustmentG1ParamName is "custom_sratio".
        /// </summary>
        public const string Validation_Factory_Customer_AdjustmentG2 = "CustomerAdjustmentG2";
        public const string Validation_Factory_Analog_In_Pressure = "AnalogInPressure";
        public const string Validation_Factory_Customer_Analog_In_Temperature = "AnalogInTemperature";

        //Diagnostics Errors

        public const string Validation_Diagnostic_Error_D0001A = "D0001A";
        public const string Validation_Diagnostic_Error_D0001B = "D0001B";
        public const string Validation_Diagnostic_Error_D0002A = "D0002A";
        public const string Validation_Diagnostic_Error_D0002B = "D0002B";
        public const string Validation_Diagnostic_Error_D0003A = "D0003A";
        public const string Validation_Diagnostic_Error_D0004A = "D0004A";
        public const string Validation_Diagnostic_Error_D0005A = "D0005A";
        public const string Validation_Diagnostic_Error_D0006A = "D0006A";
        public const string Validation_Diagnostic_Error_D0007A = "D0007A";

        //Factory Errors

        public const string Validation_Factory_Error_F0001A = "F0001A";
        public const string Validation_Factory_Error_F0002A = "F0002A";
        public const string Validation_Factory_Error_F0003A = "F0003A";
        public const string Validation_Factory_Error_F0004A = "F0004A";

        //Measurement Errors

        public const string Validation_Measurement_Error_M0001A = "M0001A";
        public const string Validation_Measurement_Error_M0002A = "M0002A";
        public const string Validation_Measurement_Error_M0002B = "M0002B";

        //RDR_Errors

        public const string Validation_RDR_Error_RDR0001A = "RDR0001A";
        public const string Validation_RDR_Error_RDR0001B = "RDR0001B";

        //RDS_Errors

        public const string Validation_RDS_Error_RDS0001A = "RDS0001A";
        public const string Validation_RDS_Error_RDS0001B = "RDS0001B";
    }
}
