/*
 * Writes the current state of the diagnostic screens into a set of tab-delimited .txt files under
 * FilePathAdapter.TempTDLPath. ExportOtherValues is the only public entry point, and it runs the
 * thirteen private exporters in a fixed order. Each exporter resolves the view models it reads
 * from App.Current.Services, copies their values into a diagnostic entity or into arrays of plot
 * coordinates, and hands them to CsvExport. The exporters share only the readonly delimiter and
 * header strings, so no state passes from one to the next and each file is written on its own.
 * Every exporter catches and logs its own exceptions, so a failing section does not stop the ones
 * after it.
 */
using TELVANOR.TDLControl.Common;
using TELVANOR.TDLControl.Common.RangeObservableCollection;
using TELVANOR.TDLControl.Entity;
using TELVANOR.TDLControl.Entity.DiagnosticExport;
using OxyPlot;
using System;
using System.Collections.Generic;
using System.Linq;

namespace TELVANOR.TDLControl.UI.ViewModel
{
    /// <summary>
    /// Holds no state beyond the three readonly strings below. Every value it writes is read from
    /// other view models at the moment of export. CLSCompliant(false) exempts the type from CLS
    /// compliance checks on its public surface.
    /// </summary>
    [CLSCompliant(false)]
    public sealed class ExportToCSVViewModel : TdlControlBaseViewModel
    {
        /// <summary>
        /// Separator passed to every CsvExport call, so the output files are tab-separated even
        /// though the helper and class names say CSV.
        /// </summary>
        private readonly string delimiter = "\t";
        /// <summary>
        /// Header for two-column trend files: X, then one Y series, each followed by a tab. Only
        /// the transmission trend export uses it.
        /// </summary>
        private readonly string graphHeader = "X\tY\t";
        /// <summary>
        /// Header for three-column trend files: X and Y from a first series, plus Y1 taken from the
        /// Y values of a second series. It is used by the External IN and PPM trend exports.
        /// </summary>
        private readonly string graphHeaderY1 = "X\tY\tY1\t";

        #region Export Diagnostic Screen CSV
        /// <summary>
        /// The order of the calls below is the order in which the files are written. Each exporter
        /// logs and swallows any exception raised inside its own try block. As a result, this
        /// method returns normally even when several sections fail, and the caller gets no
        /// indication of which files were actually produced.
        /// </summary>
        public void ExportOtherValues()
        {
            ExportPeakData();

            ExportDelaySettings();

            ExportSpectralTempTrend();

            ExportLaserSettings();

            ExportFactorySettings();

            ExportDataLogging();

            ExportExternalOut();

            // The three trend exports from here on write no file when a series collection they
            // read is null. This differs from the object exports, which only need their view
            // models to resolve.
            ExportExternalInTrend();

            ExportExternalInMapping();

            ExportPPMTrend();

            ExportTransmissionTrend();

            ExportDeviceInfo();

            ExportEnvironmentInfo();
        }


        /// <summary>
        /// Writes the transition entries from PeakDataViewModel item by item. Settings sections
        /// instead use the single-object export.
        /// </summary>
        private void ExportPeakData()
        {
            try
            {
                // GetService returns null when the type is not registered, and the as cast yields
                // null for an object of another type. A using statement over a null resource skips
                // Dispose, so both cases reach the null check below without throwing. A non-null
                // instance is disposed when the block ends.
                using (PeakDataViewModel peakDataViewModel = App.Current.Services.GetService(typeof(PeakDataViewModel)) as PeakDataViewModel)
                {
                    if (peakDataViewModel != null)
                    {
                        string filePath = System.IO.Path.Combine(FilePathAdapter.TempTDLPath, "Select_Peak.txt");
                        // The null-conditional leaves data null when the collection itself is
                        // null, and that null is passed on unchanged. Otherwise ToList builds a
                        // new list from the items present at this moment.
                        List<TransitionData> data = peakDataViewModel.TransitionDataCollection?.ToList();
                        CsvExport<TransitionData> csvExport = new();
                        // The return value is discarded. Only an exception thrown by the export
                        // reaches the catch below.
                        _ = csvExport.ExportToCSVByItem(data, filePath, delimiter);
                    }
                }
            }
            catch (Exception ex)
            {
                // Logs the stack trace as the message, together with the exception. Because
                // nothing is rethrown, ExportOtherValues carries on with the next exporter.
                LogManager.WriteError(ex?.StackTrace, ex);
            }
        }

        /// <summary>
        /// Builds one summary record from the SPC interval and the SPC fill state of
        /// DataLoggingViewModel and writes it with the single-object export.
        /// </summary>
        private void ExportDataLogging()
        {
            try
            {
                using (DataLoggingViewModel dataLoggingVM = App.Current.Services.GetService(typeof(DataLoggingViewModel)) as DataLoggingViewModel)
                {
                    if (dataLoggingVM != null)
                    {
                        string filePath = System.IO.Path.Combine(FilePathAdapter.TempTDLPath, "Select_Data_logging.txt");
                        // Arguments are positional: the interval comes first and the fill state
                        // second. Swapping them would silently mislabel the columns if the types
                        // are compatible.
                        DiagnosticDataLogging diagnosticDataLogging = new(dataLoggingVM.SPCInterval, dataLoggingVM.SPCFillState);
                        CsvExport<DiagnosticDataLogging> csvExport = new();
                        _ = csvExport.ExportToCsv(diagnosticDataLogging, filePath, delimiter);
                    }
                }
            }
            catch (Exception ex)
            {
                LogManager.WriteError(ex?.StackTrace, ex);
            }
        }

        /// <summary>
        /// Combines the sensor identity (type and MAC address) with the signal and reference delay
        /// values, all read from RawResultDataViewModel, into one record.
        /// </summary>
        private void ExportDelaySettings()
        {
            try
            {
                using (RawResultDataViewModel rawResultDataViewModel = App.Current.Services.GetService(typeof(RawResultDataViewModel)) as RawResultDataViewModel)
                {
                    if (rawResultDataViewModel != null)
                    {
                        string filePath = System.IO.Path.Combine(FilePathAdapter.TempTDLPath, "Select_Delay_settings.txt");
                        // These values are read into locals and passed positionally. The
                        // constructor order used below is sensor type, MAC address, signal delay,
                        // reference delay.
                        string sensorType = rawResultDataViewModel.SensorType;
                        string macAddress = rawResultDataViewModel.MacAddress;
                        float delaySignal = rawResultDataViewModel.DelaySignal;
                        float delayReference = rawResultDataViewModel.DelayReference;

                        DiagnosticDelaySettings diagnostic = new(sensorType, macAddress, delaySignal, delayReference);
                        CsvExport<DiagnosticDelaySettings> csvExport = new();
                        _ = csvExport.ExportToCsv(diagnostic, filePath, delimiter);
                    }
                }
            }
            catch (Exception ex)
            {
                LogManager.WriteError(ex?.StackTrace, ex);
            }
        }

        /// <summary>
        /// Dumps the spectral temperature trend as whole DataPoint items through the item-wise
        /// export. The other trend exports instead split X and Y into arrays and write them under a
        /// header.
        /// </summary>
        private void ExportSpectralTempTrend()
        {
            try
            {
                using (RawResultGraphViewModel rawResultGraphViewModel = App.Current.Services.GetService(typeof(RawResultGraphViewModel)) as RawResultGraphViewModel)
                {
                    if (rawResultGraphViewModel != null)
                    {
                        string filePath = System.IO.Path.Combine(FilePathAdapter.TempTDLPath, "Select_Spectral_temp_trend.txt");
                        // A null trend collection yields a null list, which is passed on as is.
                        // Unlike the array-based trends below, there is no null check that skips
                        // the write.
                        List<DataPoint> data = rawResultGraphViewModel.SpectralTemperatureTrendDataPoints?.ToList();
                        CsvExport<DataPoint> csvExport = new();
                        _ = csvExport.ExportToCSVByItem(data, filePath, delimiter);
                    }
                }
            }
            catch (Exception ex)
            {
                LogManager.WriteError(ex?.StackTrace, ex);
            }
        }

        /// <summary>
        /// Needs both the ramp stimulus and the spectral range view models. If either fails to
        /// resolve, no laser settings file is written, even when the other one has values.
        /// </summary>
        private void ExportLaserSettings()
        {
            try
            {
                // Stacked using statements dispose in reverse order: the spectral range view model
                // first, then the ramp stimulus view model.
                using (LaserRampStimulusViewModel laserRampStimulusViewModel = App.Current.Services.GetService(typeof(LaserRampStimulusViewModel)) as LaserRampStimulusViewModel)
                using (SpectralRangeViewModel spectralRangeViewModel = App.Current.Services.GetService(typeof(SpectralRangeViewModel)) as SpectralRangeViewModel)
                {
                    if (laserRampStimulusViewModel != null && spectralRangeViewModel != null)
                    {
                        string filePath = System.IO.Path.Combine(FilePathAdapter.TempTDLPath, "Select_Laser_settings.txt");
                        // Center, Range, Start and Stop come from SpectralRangeViewModel. Offset,
                        // Amplitude, DutyCycle and Exponent come from LaserRampStimulusViewModel.
                        DiagnosticLaserSettings diagnostic = new()
                        {
                            Center = spectralRangeViewModel.Center,
                            Range = spectralRangeViewModel.Range,
                            Start = spectralRangeViewModel.Start,
                            Stop = spectralRangeViewModel.Stop,
                            Offset = laserRampStimulusViewModel.Offset,
                            Amplitude = laserRampStimulusViewModel.Amplitude,
                            DutyCycle = laserRampStimulusViewModel.DutyCycle,
                            Exponent = laserRampStimulusViewModel.Exponent
                        };
                        CsvExport<DiagnosticLaserSettings> csvExport = new();
                        _ = csvExport.ExportToCsv(diagnostic, filePath, delimiter);
                    }
                }
            }
            catch (Exception ex)
            {
                LogManager.WriteError(ex?.StackTrace, ex);
            }
        }

        /// <summary>
        /// Merges three factory view models into one settings record. All three must resolve,
        /// otherwise the file is skipped entirely.
        /// </summary>
        private void ExportFactorySettings()
        {
            try
            {
                using (FactoryCalibrationViewModel factoryCalibrationViewModel = App.Current.Services.GetService(typeof(FactoryCalibrationViewModel)) as FactoryCalibrationViewModel)
                using (FactoryAdjustmentViewModel factoryAdjustmentViewModel = App.Current.Services.GetService(typeof(FactoryAdjustmentViewModel)) as FactoryAdjustmentViewModel)
                using (FactoryLocalLoggingViewModel factoryLocalLoggingViewModel = App.Current.Services.GetService(typeof(FactoryLocalLoggingViewModel)) as FactoryLocalLoggingViewModel)
                {
                    if (factoryCalibrationViewModel != null && factoryAdjustmentViewModel != null && factoryLocalLoggingViewModel != null)
                    {
                        string filePath = System.IO.Path.Combine(FilePathAdapter.TempTDLPath, "Select_Factory_settings.txt");
                        // The two customer adjustments and the transmission adjustment come from
                        // FactoryAdjustmentViewModel. The analog input, output slope and offset,
                        // and EGasCalStatus values come from FactoryCalibrationViewModel.
                        // ReferenceCellId comes from FactoryLocalLoggingViewModel.
                        DiagnosticFactorySettings diagnostic = new()
                        {
                            CustomerAdjustmentG1 = factoryAdjustmentViewModel.CustomerAdjustmentG1,
                            CustomerAdjustmentG2 = factoryAdjustmentViewModel.CustomerAdjustmentG2,
                            TransmissionAdjustment = factoryAdjustmentViewModel.TransmissionAdjustment,
                            AnalogInTemperature = factoryCalibrationViewModel.AnalogInTemperature,
                            AnalogInPressure = factoryCalibrationViewModel.AnalogInPressure,
                            Out1Slope = factoryCalibrationViewModel.Out1Slope,
                            Out1Offset = factoryCalibrationViewModel.Out1Offset,
                            Out2Slope = factoryCalibrationViewModel.Out2Slope,
                            Out2Offset = factoryCalibrationViewModel.Out2Offset,
                            ReferenceCellId = factoryLocalLoggingViewModel.ReferenceCellId,
                            EGasCalStatus = factoryCalibrationViewModel.EGasCalStatus
                        };
                        CsvExport<DiagnosticFactorySettings> csvExport = new();
                        _ = csvExport.ExportToCsv(diagnostic, filePath, delimiter);
                    }
                }
            }
            catch (Exception ex)
            {
                LogManager.WriteError(ex?.StackTrace, ex);
            }
        }

        /// <summary>
        /// Exports both analog output channels' configuration, their error flags and the hold
        /// settings as one record.
        /// </summary>
        private void ExportExternalOut()
        {
            try
            {
                using (ExternalOutViewModel externalOutViewModel = App.Current.Services.GetService(typeof(ExternalOutViewModel)) as ExternalOutViewModel)
                {
                    if (externalOutViewModel != null)
                    {
                        string filePath = System.IO.Path.Combine(FilePathAdapter.TempTDLPath, "Select_External_OUT.txt");
                        // Each channel's fields follow the same order: source, the two
                        // Display-prefixed current values, inversion, then five error flags. The
                        // hold selector, the per-channel hold values and HoldAnalogOut come last.
                        DiagnosticExternalOut diagnosticExternalOut = new()
                        {
                            AnalogOutSrcChannel1 = externalOutViewModel.AnalogOutSrcChannel1,
                            O4MaChannel1 = externalOutViewModel.DisplayO4MaChannel1,
                            O2OMaChannel1 = externalOutViewModel.DisplayO20MaChannel1,
                            Channel1MaInversion = externalOutViewModel.Channel1MaInversion,
                            AnalogOutSrcChannel2 = externalOutViewModel.AnalogOutSrcChannel2,
                            O4MaChannel2 = externalOutViewModel.DisplayO4MaChannel2,
                            O2OMaChannel2 = externalOutViewModel.DisplayO20MaChannel2,
                            Channel2MaInversion = externalOutViewModel.Channel2MaInversion,
                            HardwareErrorChannel1 = externalOutViewModel.HardwareErrorChannel1,
                            SoftwareErrorChannel1 = externalOutViewModel.SoftwareErrorChannel1,
                            SystemErrorChannel1 = externalOutViewModel.SystemErrorChannel1,
                            UnderrunErrorChannel1 = externalOutViewModel.UnderrunErrorChannel1,
                            OverflowErrorChannel1 = externalOutViewModel.OverflowErrorChannel1,
                            HardwareErrorChannel2 = externalOutViewModel.HardwareErrorChannel2,
                            SoftwareErrorChannel2 = externalOutViewModel.SoftwareErrorChannel2,
                            SystemErrorChannel2 = externalOutViewModel.SystemErrorChannel2,
                            UnderrunErrorChannel2 = externalOutViewModel.UnderrunErrorChannel2,
                            OverflowErrorChannel2 = externalOutViewModel.OverflowErrorChannel2,
                            HoldValueSelector = externalOutViewModel.HoldValueSelector,
                            HoldValueChannel1 = externalOutViewModel.HoldValueChannel1,
                            HoldValueChannel2 = externalOutViewModel.HoldValueChannel2,
                            HoldAnalogOut = externalOutViewModel.HoldAnalogOut
                        };
                        CsvExport<DiagnosticExternalOut> csvExport = new();
                        _ = csvExport.ExportToCsv(diagnosticExternalOut, filePath, delimiter);
                    }
                }
            }
            catch (Exception ex)
            {
                LogManager.WriteError(ex?.StackTrace, ex);
            }
        }

        /// <summary>
        /// Writes a three-column trend. X and Y come from the temperature series, and Y1 comes from
        /// the pressure series.
        /// </summary>
        private void ExportExternalInTrend()
        {
            try
            {
                using (ExternalInGraphViewModel externalInGraphViewModel = App.Current.Services.GetService(typeof(ExternalInGraphViewModel)) as ExternalInGraphViewModel)
                {
                    if (externalInGraphViewModel != null)
                    {
                        string filePath = System.IO.Path.Combine(FilePathAdapter.TempTDLPath, "Select_Ext_IN_trends.txt");
                        // X is taken only from the temperature series, and the pressure series
                        // contributes just its Y values. The arrays therefore line up by index,
                        // not by matching X. For example, temperature points (0,20),(1,21) and
                        // pressure points (0,1.0),(1,1.1) give X=[0,1], Y=[20,21] and
                        // Y1=[1.0,1.1].
                        double[] xValue = externalInGraphViewModel.TemperatureTrendDataPoints?.Select(x => x.X).ToArray();
                        double[] yValue = externalInGraphViewModel.TemperatureTrendDataPoints?.Select(x => x.Y).ToArray();
                        double[] y1Value = externalInGraphViewModel.PressureTrendDataPoints?.Select(x => x.Y).ToArray();

                        // A null series collection makes its array null and skips the file. Empty
                        // series give empty arrays and still reach the export.
                        if ((xValue != null) && (yValue != null) && (y1Value != null))
                        {
                            CsvExport<DataPoint> csvExport = new();
                            // The arrays follow in the same column order as graphHeaderY1: X, Y,
                            // Y1. enableColumnTrimming is set to true for every array-based trend
                            // in this class.
                            _ = csvExport.ExportCSVByArrayWithHeading(filePath, graphHeaderY1, delimiter,
                                enableColumnTrimming: true, xValue, yValue, y1Value);
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                LogManager.WriteError(ex?.StackTrace, ex);
            }
        }

        /// <summary>
        /// Exports the current pressure and temperature readings, together with each one's lower
        /// and upper mapping limits, as a single record.
        /// </summary>
        private void ExportExternalInMapping()
        {
            try
            {
                using (ExternalInMappingViewModel externalInMappingViewModel = App.Current.Services.GetService(typeof(ExternalInMappingViewModel)) as ExternalInMappingViewModel)
                {
                    if (externalInMappingViewModel != null)
                    {
                        string filePath = System.IO.Path.Combine(FilePathAdapter.TempTDLPath, "Select_External_IN_mapping.txt");
                        DiagnosticExternalInMapping diagnosticExternalInMapping = new()
                        {
                            PressureReading = externalInMappingViewModel.PressureReading,
                            PressureLowerLimit = externalInMappingViewModel.PressureLowerLimit,
                            PressureUpperLimit = externalInMappingViewModel.PressureUpperLimit,
                            TemperatureReading = externalInMappingViewModel.TemperatureReading,
                            TemperatureLowerLimit = externalInMappingViewModel.TemperatureLowerLimit,
                            TemperatureUpperLimit = externalInMappingViewModel.TemperatureUpperLimit
                        };
                        CsvExport<DiagnosticExternalInMapping> csvExport = new();
                        _ = csvExport.ExportToCsv(diagnosticExternalInMapping, filePath, delimiter);
                    }
                }
            }
            catch (Exception ex)
            {
                LogManager.WriteError(ex?.StackTrace, ex);
            }
        }

        /// <summary>
        /// Same shape as the External IN trend. X and Y come from the gas 1 series, and Y1 holds
        /// the gas 2 Y values aligned by index.
        /// </summary>
        private void ExportPPMTrend()
        {
            try
            {
                using (PpmTrendViewModel ppmTrendViewModel = App.Current.Services.GetService(typeof(PpmTrendViewModel)) as PpmTrendViewModel)
                {
                    if (ppmTrendViewModel != null)
                    {
                        string filePath = System.IO.Path.Combine(FilePathAdapter.TempTDLPath, "Select_PPM_trend.txt");
                        double[] xValue = ppmTrendViewModel.Gas1PpmTrendDataPoints?.Select(x => x.X).ToArray();
                        double[] yValue = ppmTrendViewModel.Gas1PpmTrendDataPoints?.Select(x => x.Y).ToArray();
                        double[] y1Value = ppmTrendViewModel.Gas2PpmTrendDataPoints?.Select(x => x.Y).ToArray();

                        // Both gas collections must be non-null. A null gas 2 series suppresses
                        // the whole file, even when gas 1 has data.
                        if ((xValue != null) && (yValue != null) && (y1Value != null))
                        {
                            CsvExport<DataPoint> csvExport = new();
                            _ = csvExport.ExportCSVByArrayWithHeading(filePath,
                                graphHeaderY1, delimiter, enableColumnTrimming: true, xValue, yValue, y1Value);
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                LogManager.WriteError(ex?.StackTrace, ex);
            }
        }

        /// <summary>
        /// Two-column variant under graphHeader. X and Y both come from the single transmission
        /// series, so only that one collection has to be non-null.
        /// </summary>
        private void ExportTransmissionTrend()
        {
            try
            {
                using (TransmissionTrendViewModel transmissionTrendViewModel = App.Current.Services.GetService(typeof(TransmissionTrendViewModel)) as TransmissionTrendViewModel)
                {
                    if (transmissionTrendViewModel != null)
                    {
                        string filePath = System.IO.Path.Combine(FilePathAdapter.TempTDLPath, "Select_Transmission_trend.txt");
                        double[] xValue = transmissionTrendViewModel.TransmissionTrendDataPoints?.Select(x => x.X).ToArray();
                        double[] yValue = transmissionTrendViewModel.TransmissionTrendDataPoints?.Select(x => x.Y).ToArray();
                        // With an empty series, both arrays are empty rather than null, so the
                        // export still runs.
                        if (xValue != null && yValue != null)
                        {
                            CsvExport<DataPoint> csvExport = new();
                            _ = csvExport.ExportCSVByArrayWithHeading(filePath,
                                graphHeader, delimiter, enableColumnTrimming: true, xValue, yValue);
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                LogManager.WriteError(ex?.StackTrace, ex);
            }
        }

        /// <summary>
        /// Combines order, serial, shaft, article and production-state fields from
        /// DeviceDiagnosticViewModel with the firmware version from DeviceInfoViewModel. Both view
        /// models must resolve for the file to be written.
        /// </summary>
        private void ExportDeviceInfo()
        {
            try
            {
                using (DeviceDiagnosticViewModel deviceDiagnosticViewModel = App.Current.Services.GetService(typeof(DeviceDiagnosticViewModel)) as DeviceDiagnosticViewModel)
                using (DeviceInfoViewModel deviceInfoViewModel = App.Current.Services.GetService(typeof(DeviceInfoViewModel)) as DeviceInfoViewModel)
                {
                    if (deviceDiagnosticViewModel != null && deviceInfoViewModel != null)
                    {
                        string filePath = System.IO.Path.Combine(FilePathAdapter.TempTDLPath, "Select_Device_info.txt");
                        // ProductionState takes the label property and AlarmState takes the value
                        // property of DeviceDiagnosticViewModel's production state. Firmware is
                        // the only field read from DeviceInfoViewModel.
                        DiagnosticDeviceInfo diagnosticDeviceInfo = new()
                        {
                            OrderNumber = deviceDiagnosticViewModel.OrderNumberValue,
                            SerialNumber = deviceDiagnosticViewModel.SerialNumberValue,
                            SerialShaft = deviceDiagnosticViewModel.SerialShaftValue,
                            ArticleNumber = deviceDiagnosticViewModel.ArticleNumberValue,
                            ProductionState = deviceDiagnosticViewModel.ProductionStateLabel,
                            AlarmState = deviceDiagnosticViewModel.ProductionStateValue,
                            Firmware = deviceInfoViewModel.FirmwareVersion
                        };
                        CsvExport<DiagnosticDeviceInfo> csvExport = new();
                        _ = csvExport.ExportToCsv(diagnosticDeviceInfo, filePath, delimiter);
                    }
                }
            }
            catch (Exception ex)
            {
                LogManager.WriteError(ex?.StackTrace, ex);
            }
        }

        /// <summary>
        /// Exports the fixed temperature and fixed pressure switches with their values, the path
        /// length, and both gas simulation settings as one record.
        /// </summary>
        private void ExportEnvironmentInfo()
        {
            try
            {
                using (EnvironmentDataViewModel environmentDataViewModel = App.Current.Services.GetService(typeof(EnvironmentDataViewModel)) as EnvironmentDataViewModel)
                {
                    if (environmentDataViewModel != null)
                    {
                        string filePath = System.IO.Path.Combine(FilePathAdapter.TempTDLPath, "Select_Environment_info.txt");
                        // Each enable flag sits directly before the value it governs, so the
                        // record reads in pairs of temperature and pressure before the path and
                        // simulation fields.
                        DiagnosticEnvironmentInfo diagnosticEnvironmentInfo = new()
                        {
                            EnableFixedTemperature = environmentDataViewModel.EnableFixedTemperature,
                            TemperatureValue = environmentDataViewModel.TemperatureValue,
                            EnableFixedPressure = environmentDataViewModel.EnableFixedPressure,
                            PressureValue = environmentDataViewModel.PressureValue,
                            PathLength = environmentDataViewModel.PathLength,
                            Gas1Simulation = environmentDataViewModel.Gas1Simulation,
                            Gas2Simulation = environmentDataViewModel.Gas2Simulation
                        };
                        CsvExport<DiagnosticEnvironmentInfo> csvExport = new();
                        _ = csvExport.ExportToCsv(diagnosticEnvironmentInfo, filePath, delimiter);
                    }
                }
            }
            catch (Exception ex)
            {
                LogManager.WriteError(ex?.StackTrace, ex);
            }
        }
        #endregion
    }
}
