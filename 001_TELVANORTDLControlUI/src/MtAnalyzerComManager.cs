namespace TELVANOR.TDLControl.UI
{
    using CommunityToolkit.Mvvm.ComponentModel;
    using CommunityToolkit.Mvvm.Messaging;
    using mtAnalyzerCom;
    using static mtAnalyzerCom.Proto;
    using TELVANOR.TDLControl.BusinessLayer.Model;
    using TELVANOR.TDLControl.Common;
    using TELVANOR.TDLControl.Common.AnalysisMode;
    using TELVANOR.TDLControl.Common.CalibrationHistory;
    using TELVANOR.TDLControl.Common.Chart;
    using TELVANOR.TDLControl.Common.Enums;
    using TELVANOR.TDLControl.Common.Localization;
    using TELVANOR.TDLControl.Common.RangeObservableCollection;
    using TELVANOR.TDLControl.Common.Utilities;
    using TELVANOR.TDLControl.DeviceLayer;
    using System;
    using System.Collections.Generic;
    using System.Collections.ObjectModel;
    using System.Linq;
    using System.Threading.Tasks;

    /// <summary>
    /// Represents a communication manager for the MtAnalyzerCommunicationWrapper.
    /// </summary>
    [CLSCompliant(false)]
    public class MtAnalyzerComManager : ObservableRecipient
    {
        private MtAnalyzerComWrapper mtAnalyzerComWrapper;
        /// <summary>
        /// This field is not readonly because it is replaced with an empty collection on every
        /// connect event.
        /// </summary>
        private MtTdlParameterDataModelCollection flashSettingCollection = MtTdlParameterDataModelCollection.Create();
        private readonly DeviceInfoModel deviceInfoModel = DeviceInfoModel.Create();
        private readonly EnvironmentDataModel environmentDataModel = EnvironmentDataModel.Create();
        private readonly MeasurementDataModel measurementDataModel = MeasurementDataModel.Create();
        private readonly MeasurementGraphModel measurementGraphModel = MeasurementGraphModel.Create();
        private readonly PpmTrendModel ppmTrendModel = PpmTrendModel.Create();
        private readonly PeakDataModel peakDataModel = PeakDataModel.Create();
        private readonly TitleBarModel titleBarModel = TitleBarModel.Create();
        private readonly TransmissionTrendModel transmissionTrendModel = TransmissionTrendModel.Create();
        private readonly RawDataGraphModel rawDataGraphModel = RawDataGraphModel.Create();
        private readonly RawDataTabGraphModel rawDataTabGraphModel = RawDataTabGraphModel.Create();
        private readonly CalibrationHistoryDataModel calibrationHistoryDataModel = CalibrationHistoryDataModel.Create();
        private readonly SpectralRangeModel spectralRangeModel = SpectralRangeModel.Create();
        private readonly CalibrationToolModel calibrationToolModel = CalibrationToolModel.Create();
        private readonly ScanParameterModel scanParameterModel = ScanParameterModel.Create();
        private readonly FirmwareDiagnosticModel firmwareDiagnosticModel = FirmwareDiagnosticModel.Create();
        private readonly DeviceDiagnosticModel deviceDiagnosticModel = DeviceDiagnosticModel.Create();
        private readonly ExternalInGraphModel externalInGraphModel = ExternalInGraphModel.Create();
        private readonly StatusBarModel statusBarModel = StatusBarModel.Create();
        private readonly ExternalInMappingModel externalInMappingModel = ExternalInMappingModel.Create();
        private readonly RawResultDataModel rawResultDataModel = RawResultDataModel.Create();
        private readonly RawResultGraphModel rawResultGraphModel = RawResultGraphModel.Create();
        private readonly ExternalOutModel externalOutModel = ExternalOutModel.Create();
        private readonly LaserRampStimulusModel laserRampStimulusModel = LaserRampStimulusModel.Create();
        private readonly DataLoggingModel dataLoggingModel = DataLoggingModel.Create();
        private readonly SignalAnalyzerModel signalAnalyzerModel = SignalAnalyzerModel.Create();
        private readonly FactoryAdjustmentModel factoryAdjustmentModel = FactoryAdjustmentModel.Create();
        private readonly FactoryCalibrationModel factoryCalibrationModel = FactoryCalibrationModel.Create();

        private DeviceMetaData deviceMetaData;
        /// <summary>
        /// This starts true so that the first connect event reads the device data.
        /// </summary>
        private bool IsConnectedFirstTime { get; set; } = true;
        private ILogManager LogManager => App.Current.ServiceManager.LogMgr;
        private MtTdlParameterDataModelCollection FlashSettingCollection => flashSettingCollection;
        internal DeviceInfoModel DeviceInfoModel => deviceInfoModel;
        internal EnvironmentDataModel EnvironmentDataModel => environmentDataModel;
        internal MeasurementDataModel MeasurementDataModel => measurementDataModel;
        internal MeasurementGraphModel MeasurementGraphModel => measurementGraphModel;
        internal PpmTrendModel PpmTrendModel => ppmTrendModel;
        internal PeakDataModel PeakDataModel => peakDataModel;
        internal TitleBarModel TitleBarModel => titleBarModel;
        internal TransmissionTrendModel TransmissionTrendModel => transmissionTrendModel;
        internal RawDataGraphModel RawDataGraphModel => rawDataGraphModel;
        internal RawDataTabGraphModel RawDataTabGraphModel => rawDataTabGraphModel;
        internal CalibrationHistoryDataModel CalibrationHistoryDataModel => calibrationHistoryDataModel;
        internal SpectralRangeModel SpectralRangeModel => spectralRangeModel;
        internal CalibrationToolModel CalibrationToolModel => calibrationToolModel;
        internal ScanParameterModel ScanParameterModel => scanParameterModel;
        internal FirmwareDiagnosticModel FirmwareDiagnosticModel => firmwareDiagnosticModel;
        internal DeviceDiagnosticModel DeviceDiagnosticModel => deviceDiagnosticModel;
        internal ExternalInGraphModel ExternalInGraphModel => externalInGraphModel;
        internal StatusBarModel StatusBarModel => statusBarModel;
        internal ExternalInMappingModel ExternalInMappingModel => externalInMappingModel;
        internal RawResultDataModel RawResultDataModel => rawResultDataModel;
        internal RawResultGraphModel RawResultGraphModel => rawResultGraphModel;
        internal ExternalOutModel ExternalOutModel => externalOutModel;
        internal LaserRampStimulusModel LaserRampStimulusModel => laserRampStimulusModel;
        internal DataLoggingModel DataLoggingModel => dataLoggingModel;
        internal SignalAnalyzerModel SignalAnalyzerModel => signalAnalyzerModel;
        internal FactoryAdjustmentModel FactoryAdjustmentModel => factoryAdjustmentModel;
        internal FactoryCalibrationModel FactoryCalibrationModel => factoryCalibrationModel;

        /// <summary>
        /// Represents the Mac address.
        /// </summary>
        public string MacAddress
        {
            get => deviceInfoModel.MacAddress;
            set
            {
                if (deviceInfoModel.MacAddress != value)
                {
                    deviceInfoModel.MacAddress = value;
                }
            }
        }

        /// <summary>
        /// Represents the Host Name.
        /// </summary>
        public string HostName
        {
            get => deviceInfoModel.HostName;
            set
            {
                if (deviceInfoModel.HostName != value)
                {
                    deviceInfoModel.HostName = value;
                }
            }
        }

        /// <summary>
        /// Gets or sets the firmware version.
        /// </summary>
        /// <value>
        /// The firmware version.
        /// </value>
        public string FirmwareVersion
        {
            get => deviceInfoModel.FirmwareVersion;
            set
            {
                if (deviceInfoModel.FirmwareVersion != value)
                {
                    deviceInfoModel.FirmwareVersion = value;
                }
            }
        }

        /// <summary>
        /// Gets or sets the connection status.
        /// </summary>
        /// <value>
        /// The connection status.
        /// </value>
        public bool ConnectionState
        {
            get => deviceInfoModel.ConnectionState;
            set
            {
                if (deviceInfoModel.ConnectionState != value)
                {
                    deviceInfoModel.ConnectionState = value;
                }
            }
        }

        /// <summary>
        /// Represents the Device Type and Ip Address.
        /// </summary>
        public string DeviceTypeAndIpAddress
        {
            get => deviceInfoModel.DeviceTypeAndIpAddress;
            set
            {
                if (deviceInfoModel.DeviceTypeAndIpAddress != value)
                {
                    deviceInfoModel.DeviceTypeAndIpAddress = value;
                }
            }
        }

        /// <summary>
        /// Represents the date time.
        /// </summary>
        public string InstrumentDateTime
        {
            get => deviceInfoModel.InstrumentDateTime;
            set
            {
                if (deviceInfoModel.InstrumentDateTime != value)
                {
                    deviceInfoModel.InstrumentDateTime = value;
                }
            }
        }

        /// <summary>
        /// Represents the date time synchronization.
        /// </summary>
        public bool IsDateTimeSynced
        {
            get => deviceInfoModel.IsDateTimeSynced;
            set
            {
                if (deviceInfoModel.IsDateTimeSynced != value)
                {
                    deviceInfoModel.IsDateTimeSynced = value;
                }
            }
        }

        /// <summary>
        /// Represents the Configuration Id.
        /// </summary>
        public ulong ConfigurationId
        {
            get => deviceInfoModel.ConfigurationId;
            set
            {
                if (deviceInfoModel.ConfigurationId != value)
                {
                    deviceInfoModel.ConfigurationId = value;
                }
            }
        }

        /// <summary>
        /// Gets or sets the boolean of fixed temperature.
        /// </summary>
        /// <value>
        /// The fixed temperature.
        /// </value>
        public bool EnableFixedTemperature
        {
            get => environmentDataModel.EnableFixedTemperature;
            set
            {
                if (environmentDataModel.EnableFixedTemperature != value)
                {
                    environmentDataModel.EnableFixedTemperature = value;
                }
            }
        }

        /// <summary>
        /// Gets or sets the boolean of fixed pressure.
        /// </summary>
        /// <value>
        /// The fixed pressure.
        /// </value>
        public bool EnableFixedPressure
        {
            get => environmentDataModel.EnableFixedPressure;
            set
            {
                if (environmentDataModel.EnableFixedPressure != value)
                {
                    environmentDataModel.EnableFixedPressure = value;
                }
            }
        }

        /// <summary>
        /// Gets or sets the temperature label.
        /// </summary>
        /// <value>
        /// The temperature label.
        /// </value>
        public string TemperatureLabel
        {
            get => environmentDataModel.TemperatureLabel;
            set
            {
                if (environmentDataModel.TemperatureLabel != value)
                {
                    environmentDataModel.TemperatureLabel = value;
                }
            }
        }

        /// <summary>
        /// Gets or sets the temperature value.
        /// </summary>
        /// <value>
        /// The temperature value.
        /// </value>
        public float TemperatureValue
        {
            get => environmentDataModel.TemperatureValue;
            set
            {
                if (environmentDataModel.TemperatureValue != value)
                {
                    environmentDataModel.TemperatureValue = value;
                }
            }
        }

        /// <summary>
        /// Gets or sets the pressure label.
        /// </summary>
        /// <value>
        /// The pressure label.
        /// </value>
        public string PressureLabel
        {
            get => environmentDataModel.PressureLabel;
            set
            {
                if (environmentDataModel.PressureLabel != value)
                {
                    environmentDataModel.PressureLabel = value;
                }
            }
        }

        /// <summary>
        /// Gets or sets the pressure value.
        /// </summary>
        /// <value>
        /// The pressure value.
        /// </value>
        public float PressureValue
        {
            get => environmentDataModel.PressureValue;
            set
            {
                if (environmentDataModel.PressureValue != value)
                {
                    environmentDataModel.PressureValue = value;
                }
            }
        }

        /// <summary>
        /// Gets or sets the path length.
        /// </summary>
        /// <value>
        /// The path length.
        /// </value>
        public float PathLength
        {
            get => environmentDataModel.PathLength;
            set
            {
                if (environmentDataModel.PathLength != value)
                {
                    environmentDataModel.PathLength = value;
                }
            }
        }

        /// <summary>
        /// Gets or sets the gas1 label.
        /// </summary>
        /// <value>
        /// The gas1 label.
        /// </value>
        public string Gas1Label
        {
            get => environmentDataModel.Gas1Label;
            set
            {
                if (environmentDataModel.Gas1Label != value)
                {
                    environmentDataModel.Gas1Label = value;
                }
            }
        }

        /// <summary>
        /// Gets or sets the gas1 simulation.
        /// </summary>
        /// <value>
        /// The gas1 simulation.
        /// </value>
        public float Gas1Simulation
        {
            get => environmentDataModel.Gas1Simulation;
            set
            {
                if (environmentDataModel.Gas1Simulation != value)
                {
                    environmentDataModel.Gas1Simulation = value;
                }
            }
        }

        /// <summary>
        /// Gets or sets the gas2 label.
        /// </summary>
        /// <value>
        /// The gas2 label.
        /// </value>
        public string Gas2Label
        {
            get => environmentDataModel.Gas2Label;
            set
            {
                if (environmentDataModel.Gas2Label != value)
                {
                    environmentDataModel.Gas2Label = value;
                }
            }
        }

        /// <summary>
        /// Gets or sets the gas2 simulation.
        /// </summary>
        /// <value>
        /// The gas2 simulation.
        /// </value>
        public float Gas2Simulation
        {
            get => environmentDataModel.Gas2Simulation;
            set
            {
                if (environmentDataModel.Gas2Simulation != value)
                {
                    environmentDataModel.Gas2Simulation = value;
                }
            }
        }

        /// <summary>
        /// Gets or sets the gas1 label.
        /// </summary>
        /// <value>
        /// The gas1 label.
        /// </value>
        public string MeasurementDataGas1Label
        {
            get => measurementDataModel.Gas1Label;
            set
            {
                if (measurementDataModel.Gas1Label != value)
                {
                    measurementDataModel.Gas1Label = value;
                }
            }
        }

        /// <summary>
        /// Gets or sets the gas1 concentration.
        /// </summary>
        /// <value>
        /// The gas1 concentration.
        /// </value>
        public float MeasurementDataGas1Concentration
        {
            get => measurementDataModel.Gas1Concentration;
            set
            {
                if (measurementDataModel.Gas1Concentration != value)
                {
                    measurementDataModel.Gas1Concentration = value;
                }
            }
        }

        /// <summary>
        /// Gets or sets the gas2 label.
        /// </summary>
        /// <value>
        /// The gas2 label.
        /// </value>
        public string MeasurementDataGas2Label
        {
            get => measurementDataModel.Gas2Label;
            set
            {
                if (measurementDataModel.Gas2Label != value)
                {
                    measurementDataModel.Gas2Label = value;
                }
            }
        }

        /// <summary>
        /// Gets or sets the gas2 concentration.
        /// </summary>
        /// <value>
        /// The gas2 concentration.
        /// </value>
        public float MeasurementDataGas2Concentration
        {
            get => measurementDataModel.Gas2Concentration;
            set
            {
                if (measurementDataModel.Gas2Concentration != value)
                {
                    measurementDataModel.Gas2Concentration = value;
                }
            }
        }

        /// <summary>
        /// Gets or sets the transmission percent.
        /// </summary>
        /// <value>
        /// The transmission percent.
        /// </value>
        public float MeasurementDataTransmissionPercent
        {
            get => measurementDataModel.TransmissionPercent;
            set
            {
                if (measurementDataModel.TransmissionPercent != value)
                {
                    measurementDataModel.TransmissionPercent = value;
                }
            }
        }

        /// <summary>
        /// Gets or sets the signal to noise ratio.
        /// </summary>
        /// <value>
        /// The signal to noise ratio.
        /// </value>
        public float MeasurementDataSignalToNoiseRatio
        {
            get => measurementDataModel.SignalToNoiseRatio;
            set
            {
                if (measurementDataModel.SignalToNoiseRatio != value)
                {
                    measurementDataModel.SignalToNoiseRatio = value;
                }
            }
        }

        /// <summary>
        /// Gets or sets the noise level.
        /// </summary>
        /// <value>
        /// The noise level.
        /// </value>
        public float MeasurementDataNoiseLevel
        {
            get => measurementDataModel.NoiseLevel;
            set
            {
                if (measurementDataModel.NoiseLevel != value)
                {
                    measurementDataModel.NoiseLevel = value;
                }
            }
        }

        /// <summary>
        /// Gets or sets the temperature label.
        /// </summary>
        /// <value>
        /// The temperature label.
        /// </value>
        public string MeasurementDataTemperatureLabel
        {
            get => measurementDataModel.TemperatureLabel;
            set
            {
                if (measurementDataModel.TemperatureLabel != value)
                {
                    measurementDataModel.TemperatureLabel = value;
                }
            }
        }

        /// <summary>
        /// Gets or sets the temperature value.
        /// </summary>
        /// <value>
        /// The temperature value.
        /// </value>
        public float MeasurementDataTemperatureValue
        {
            get => measurementDataModel.TemperatureValue;
            set
            {
                if (measurementDataModel.TemperatureValue != value)
                {
                    measurementDataModel.TemperatureValue = value;
                }
            }
        }

        /// <summary>
        /// Gets or sets the pressure label.
        /// </summary>
        /// <value>
        /// The pressure label.
        /// </value>
        public string MeasurementDataPressureLabel
        {
            get => measurementDataModel.PressureLabel;
            set
            {
                if (measurementDataModel.PressureLabel != value)
                {
                    measurementDataModel.PressureLabel = value;
                }
            }
        }

        /// <summary>
        /// Gets or sets the pressure value.
        /// </summary>
        /// <value>
        /// The pressure value.
        /// </value>
        public float MeasurementDataPressureValue
        {
            get => measurementDataModel.PressureValue;
            set
            {
                if (measurementDataModel.PressureValue != value)
                {
                    measurementDataModel.PressureValue = value;
                }
            }
        }

        /// <summary>
        /// Gets or sets the boolean of plot is visible or not.
        /// </summary>
        /// <value>
        /// The boolean of plot is visible or not.
        /// </value>
        public bool ShowMeasurementPlot
        {
            // The null guard applies only to the getter; the setter uses the model directly.
            get => measurementGraphModel != null && measurementGraphModel.ShowMeasurementPlot;
            set
            {
                if (measurementGraphModel.ShowMeasurementPlot != value)
                {
                    measurementGraphModel.ShowMeasurementPlot = value;
                }
            }
        }

        /// <summary>
        /// Gets or sets the boolean of plot is visible or not.
        /// </summary>
        /// <value>
        /// The boolean of plot is visible or not.
        /// </value>
        public bool ShowSimulationPlot
        {
            get => measurementGraphModel != null && measurementGraphModel.ShowSimulationPlot;
            set
            {
                if (measurementGraphModel.ShowSimulationPlot != value)
                {
                    measurementGraphModel.ShowSimulationPlot = value;
                }
            }
        }

        /// <summary>
        /// Gets or sets the value of coadded scans.
        /// </summary>
        /// <value>
        /// The coaddes scans.
        /// </value>
        public uint CoaddedScans
        {
            get => measurementGraphModel.CoaddedScans;
            set
            {
                if (measurementGraphModel.CoaddedScans != value)
                {
                    measurementGraphModel.CoaddedScans = value;
                }
            }
        }

        /// <summary>
        /// Gets or sets the observable collection of AnalysisModeWithDetailedStatus.
        /// </summary>
        /// <value>
        /// The observable collection of AnalysisModeWithDetailedStatus.
        /// </value>
        public ObservableCollection<DisplayErrorMode> AnalysisModeWithDetailedStatus
        {
            get => measurementGraphModel.AnalysisModeWithDetailedStatus;
            set
            {
                if (measurementGraphModel.AnalysisModeWithDetailedStatus != value)
                {
                    measurementGraphModel.AnalysisModeWithDetailedStatus = value;
                }
            }
        }

        /// <summary>
        /// Gets or sets the range observable collection of transition data.
        /// </summary>
        /// <value>
        /// The range observable collection of transition data.
        /// </value>
        public RangeObservableCollection<TransitionData> PeakTransitionDataCollection
        {
            get => PeakDataModel.TransitionDataCollection;
            set => PeakDataModel.TransitionDataCollection = value;
        }

        /// <summary>
        /// Gets or sets the first peak.
        /// </summary>
        /// <value>
        /// The first peak.
        /// </value>
        public int PeakFirstPeak
        {
            get => PeakDataModel.FirstPeak;
            set => PeakDataModel.FirstPeak = value;
        }

        /// <summary>
        /// Gets or sets the boolean flag for PPM show gas1 trend or not.
        /// </summary>
        /// <value>
        /// The boolean flag for ppm show gas1 trend or not.
        /// </value>
        public bool PPMShowGas1Trend
        {
            get => ppmTrendModel.ShowGas1Trend;
            set
            {
                if (ppmTrendModel.ShowGas1Trend != value)
                {
                    ppmTrendModel.ShowGas1Trend = value;
                }
            }
        }

        /// <summary>
        /// Gets or sets the boolean flag for PPM show gas2 trend or not.
        /// </summary>
        /// <value>
        /// The boolean flag for ppm show gas2 trend or not.
        /// </value>
        public bool PPMShowGas2Trend
        {
            get => ppmTrendModel.ShowGas2Trend;
            set
            {
                if (ppmTrendModel.ShowGas2Trend != value)
                {
                    ppmTrendModel.ShowGas2Trend = value;
                }
            }
        }

        /// <summary>
        /// Gets or sets the label for the PPM trend.
        /// </summary>
        /// <value> The label for the PPM trend.</value>
        public string PPMTrendLabel
        {
            get => ppmTrendModel.TrendLabel;
            set
            {
                if (ppmTrendModel.TrendLabel != value)
                {
                    ppmTrendModel.TrendLabel = value;
                }
            }
        }

        /// <summary>
        /// Gets a value indicating whether [PPM is dual gas device].
        /// </summary>
        /// <value>
        ///   <c>true</c> if [PPM is dual gas device]; otherwise, <c>false</c>.
        /// </value>
        public bool PPMIsDualGasDevice => ConnectionState && !string.IsNullOrEmpty(PPMGas1Label) && !Resources.Gas2.Equals(PPMGas2Label, StringComparison.OrdinalIgnoreCase);

        /// <summary>
        /// Gets or sets the label for the PPM Gas1 trend.
        /// </summary>
        /// <value> The label for the PPM Gas1 trend.</value>
        public string PPMGas1Label
        {
            get => ppmTrendModel.Gas1Label;
            set
            {
                if (ppmTrendModel.Gas1Label != value)
                {
                    ppmTrendModel.Gas1Label = value;
                }
            }
        }

        /// <summary>
        /// Gets or sets the label for the PPM Gas2 trend.
        /// </summary>
        /// <value> The label for the PPM Gas2 trend.</value>
        public string PPMGas2Label
        {
            get => ppmTrendModel.Gas2Label;
            set
            {
                if (ppmTrendModel.Gas2Label != value)
                {
                    ppmTrendModel.Gas2Label = value;
                    // PPMIsDualGasDevice depends on this label, so a change to it is announced
                    // here. Changes of Gas1Label or ConnectionState do not raise it in this class.
                    OnPropertyChanged(nameof(PPMIsDualGasDevice));
                }
            }
        }

        /// <summary>
        /// Gets or sets the GAS1 trend data points.
        /// </summary>
        /// <value>The GAS1 trend data points.</value>
        public ObservableCollection<DataPoint> Gas1PpmTrendDataPoints
        {
            get => ppmTrendModel.Gas1PpmTrendDataPoints;
            set
            {
                if (ppmTrendModel.Gas1PpmTrendDataPoints != value)
                {
                    ppmTrendModel.Gas1PpmTrendDataPoints = value;
                }
            }
        }

        /// <summary>
        /// Gets or sets the GAS2 trend data points.
        /// </summary>
        /// <value>The GAS2 trend data points.</value>
        public ObservableCollection<DataPoint> Gas2PpmTrendDataPoints
        {
            get => ppmTrendModel.Gas2PpmTrendDataPoints;
            set
            {
                if (ppmTrendModel.Gas2PpmTrendDataPoints != value)
                {
                    ppmTrendModel.Gas2PpmTrendDataPoints = value;
                }
            }
        }

        /// <summary>
        /// Gets or sets the title of the connected instrument.
        /// </summary>
        /// <value>
        /// The connected title.
        /// </value>
        public string ConnectedTitle
        {
            get => TitleBarModel.ConnectedTitle;
            set
            {
                if (TitleBarModel.ConnectedTitle != value)
                {
                    TitleBarModel.ConnectedTitle = value;
                }
            }
        }

        /// <summary>
        /// Gets or sets the transmission trend data points.
        /// </summary>
        /// <value>
        /// The transmission trend data points.
        /// </value>
        public ObservableCollection<DataPoint> TransmissionTrendDataPoints
        {
            get => transmissionTrendModel.TransmissionTrendDataPoints;
            set
            {
                if (transmissionTrendModel.TransmissionTrendDataPoints != value)
                {
                    transmissionTrendModel.TransmissionTrendDataPoints = value;
                }
            }
        }

        /// <summary>
        /// Gets or sets the boolean of filter view is enabled or not.
        /// </summary>
        /// <value>
        /// The boolean of filter view is enabled or not.
        /// </value>
        public bool RawDataTabGraphEnableFilterView
        {
            get => rawDataTabGraphModel != null && rawDataTabGraphModel.EnableFilterView;
            set
            {
                if (rawDataTabGraphModel.EnableFilterView != value)
                {
                    rawDataTabGraphModel.EnableFilterView = value;
                }
            }
        }

        /// <summary>
        /// Gets or sets the boolean of plot is visible or not.
        /// </summary>
        /// <value>
        /// The boolean of plot is visible or not.
        /// </value>
        public bool ShowRawDataProbePlot
        {
            get => rawDataTabGraphModel != null && rawDataTabGraphModel.ShowRawDataProbePlot;
            set
            {
                if (rawDataTabGraphModel.ShowRawDataProbePlot != value)
                {
                    rawDataTabGraphModel.ShowRawDataProbePlot = value;
                }
            }
        }

        /// <summary>
        /// Gets or sets the boolean of plot is visible or not.
        /// </summary>
        /// <value>
        /// The boolean of plot is visible or not.
        /// </value>
        public bool ShowRawDataReferencePlot
        {
            get => rawDataTabGraphModel != null && rawDataTabGraphModel.ShowRawDataReferencePlot;
            set
            {
                if (rawDataTabGraphModel.ShowRawDataReferencePlot != value)
                {
                    rawDataTabGraphModel.ShowRawDataReferencePlot = value;
                }
            }
        }

        /// <summary>
        /// Gets or sets the calibration history table row collection.
        /// </summary>
        /// <value>
        /// The calibration history table row collection.
        /// </value>
        public ObservableCollection<CalibrationHistoryTableData> CalibrationHistoryTableRowCollection
        {
            get => CalibrationHistoryDataModel.CalibrationHistoryTableRowCollection;
            set
            {
                if (calibrationHistoryDataModel.CalibrationHistoryTableRowCollection != value)
                {
                    calibrationHistoryDataModel.CalibrationHistoryTableRowCollection = value;
                }
            }
        }

        /// <summary>
        /// Gets or sets the center.
        /// </summary>
        /// <value>
        /// the center.
        /// </value>
        public float Center
        {
            get => spectralRangeModel.Center;
            set
            {
                // Changes of 0.0001 or less are ignored. For example, moving Center from 1.00000
                // to 1.00005 does not reach the model.
                if (Math.Abs(spectralRangeModel.Center - value) > Constants.SpectralWavelengthTolerance)
                {
                    spectralRangeModel.Center = value;
                }
            }
        }

        /// <summary>
        /// Gets or sets the Range.
        /// </summary>
        /// <value>
        /// the Range.
        /// </value>
        public float Range
        {
            get => spectralRangeModel.Range;
            set
            {
                // Range uses a tolerance a hundred times smaller (0.000001), so much smaller
                // changes still reach the model.
                if (Math.Abs(spectralRangeModel.Range - value) > Constants.SpectralRangeTolerance)
                {
                    spectralRangeModel.Range = value;
                }
            }
        }

        /// <summary>
        /// Gets or sets the start.
        /// </summary>
        /// <value>
        /// The start.
        /// </value>
        public float Start
        {
            get => spectralRangeModel.Start;
            set
            {
                if (Math.Abs(spectralRangeModel.Start - value) > Constants.SpectralWavelengthTolerance)
                {
                    spectralRangeModel.Start = value;
                }
            }
        }

        /// <summary>
        /// Gets or sets the value of stop.
        /// </summary>
        /// <value>
        /// The stop.
        /// </value>
        public float Stop
        {
            get => spectralRangeModel.Stop;
            set
            {
                if (Math.Abs(spectralRangeModel.Stop - value) > Constants.SpectralWavelengthTolerance)
                {
                    spectralRangeModel.Stop = value;
                }
            }
        }

        /// <summary>
        /// Gets or sets a value indicating whether [is older device FirmWare].
        /// </summary>
        /// <value>
        ///   <c>true</c> if [is older device FirmWare]; otherwise, <c>false</c>.
        /// </value>
        public bool IsOlderFirmware
        {
            get => firmwareDiagnosticModel.IsOlderFirmWare;
            set
            {
                if (firmwareDiagnosticModel.IsOlderFirmWare != value)
                {
                    firmwareDiagnosticModel.IsOlderFirmWare = value;
                }
            }
        }

        /// <summary>
        /// Gets or sets the state of the detailed status.
        /// </summary>
        /// <value>
        /// The state of the detailed status.
        /// </value>
        public string DetailedStatusValue
        {
            get => firmwareDiagnosticModel.DetailedStatusValue;
            set
            {
                if (firmwareDiagnosticModel.DetailedStatusValue != value)
                {
                    firmwareDiagnosticModel.DetailedStatusValue = value;
                }
            }
        }

        /// <summary>
        /// Gets or sets the current value of path length.
        /// </summary>
        /// <value>
        /// The path length value.
        /// </value>
        public double? PathLengthValue
        {
            get => firmwareDiagnosticModel.PathLengthValue;
            set
            {
                var oldValue = firmwareDiagnosticModel.PathLengthValue;
                var newValue = value;
                if (oldValue != newValue)
                {
                    firmwareDiagnosticModel.PathLengthValue = value;
                }
            }
        }

        /// <summary>
        /// Gets or sets the current value of NSL ReferenceValue.
        /// </summary>
        /// <value>
        /// The NSL ReferenceValue.
        /// </value>
        public float? NSLReferenceValue
        {
            get => firmwareDiagnosticModel.NSLReferenceValue;
            set
            {
                var oldValue = firmwareDiagnosticModel.NSLReferenceValue;
                var newValue = value;
                if (oldValue != newValue)
                {
                    firmwareDiagnosticModel.NSLReferenceValue = value;
                }
            }
        }

        /// <summary>
        /// Gets or sets the current value of SNR ReferenceValue.
        /// </summary>
        /// <value>
        /// The SNR ReferenceValue.
        /// </value>
        public float? SNRReferenceValue
        {
            get => firmwareDiagnosticModel.SNRReferenceValue;
            set
            {
                var oldValue = firmwareDiagnosticModel.SNRReferenceValue;
                var newValue = value;
                if (oldValue != newValue)
                {
                    firmwareDiagnosticModel.SNRReferenceValue = value;
                }
            }
        }

        /// <summary>
        /// Gets or sets the operating hours value.
        /// </summary>
        /// <value>
        /// The operating hours value.
        /// </value>
        public uint? OperatingHoursValue
        {
            get => firmwareDiagnosticModel.OperatingHoursValue;
            set
            {
                var oldValue = firmwareDiagnosticModel.OperatingHoursValue;
                var newValue = value;
                if (oldValue != newValue)
                {
                    firmwareDiagnosticModel.OperatingHoursValue = value;
                }
            }
        }

        /// <summary>
        /// Gets or sets the TNTC value.
        /// </summary>
        /// <value>
        /// The TNTC value.
        /// </value>
        public float? TNTCValue
        {
            get => firmwareDiagnosticModel.TNTCValue;
            set
            {
                var oldValue = firmwareDiagnosticModel.TNTCValue;
                var newValue = value;
                if (oldValue != newValue)
                {
                    firmwareDiagnosticModel.TNTCValue = value;
                }
            }
        }

        /// <summary>
        /// Gets or sets the TLaserSet value.
        /// </summary>
        /// <value>
        /// The TLaserSet value.
        /// </value>
        public float? TLaserSetValue
        {
            get => firmwareDiagnosticModel.TLaserSetValue;
            set
            {
                var oldValue = firmwareDiagnosticModel.TLaserSetValue;
                var newValue = value;
                if (oldValue != newValue)
                {
                    firmwareDiagnosticModel.TLaserSetValue = value;
                }
            }
        }

        /// <summary>
        /// Gets or sets the TJunction value.
        /// </summary>
        /// <value>
        /// The TJunction value.
        /// </value>
        public float? TJunctionValue
        {
            get => firmwareDiagnosticModel.TJunctionValue;
            set
            {
                var oldValue = firmwareDiagnosticModel.TJunctionValue;
                var newValue = value;
                if (oldValue != newValue)
                {
                    firmwareDiagnosticModel.TJunctionValue = value;
                }
            }
        }

        /// <summary>
        /// Gets or sets the TIntern value.
        /// </summary>
        /// <value>
        /// The TIntern value.
        /// </value>
        public float? TInternValue
        {
            get => firmwareDiagnosticModel.TInternValue;
            set
            {
                var oldValue = firmwareDiagnosticModel.TInternValue;
                var newValue = value;
                if (oldValue != newValue)
                {
                    firmwareDiagnosticModel.TInternValue = value;
                }
            }
        }

        /// <summary>
        /// Gets or sets the PIntern value.
        /// </summary>
        /// <value>
        /// The PIntern value.
        /// </value>
        public float? PInternValue
        {
            get => firmwareDiagnosticModel.PInternValue;
            set
            {
                var oldValue = firmwareDiagnosticModel.PInternValue;
                var newValue = value;
                if (oldValue != newValue)
                {
                    firmwareDiagnosticModel.PInternValue = value;
                }
            }
        }

        /// <summary>
        /// Gets or sets the I420P value.
        /// </summary>
        /// <value>
        /// The I420P value.
        /// </value>
        public float? I420PValue
        {
            get => firmwareDiagnosticModel.I420PValue;
            set
            {
                var oldValue = firmwareDiagnosticModel.I420PValue;
                var newValue = value;
                if (oldValue != newValue)
                {
                    firmwareDiagnosticModel.I420PValue = value;
                }
            }
        }

        /// <summary>
        /// Gets or sets the I420T value.
        /// </summary>
        /// <value>
        /// The I420T value.
        /// </value>
        public float? I420TValue
        {
            get => firmwareDiagnosticModel.I420TValue;
            set
            {
                var oldValue = firmwareDiagnosticModel.I420TValue;
                var newValue = value;
                if (oldValue != newValue)
                {
                    firmwareDiagnosticModel.I420TValue = value;
                }
            }
        }

        /// <summary>
        /// Gets or sets the ITotal value.
        /// </summary>
        /// <value>
        /// The ITotal value.
        /// </value>
        public uint? ITotalValue
        {
            get => firmwareDiagnosticModel.ITotalValue;
            set
            {
                var oldValue = firmwareDiagnosticModel.ITotalValue;
                var newValue = value;
                if (oldValue != newValue)
                {
                    firmwareDiagnosticModel.ITotalValue = value;
                }
            }
        }

        /// <summary>
        /// Gets or sets the Gas Matrix value.
        /// </summary>
        /// <value>
        /// The Gas Matrix value.
        /// </value>
        public uint? GasMatrixValue
        {
            get => firmwareDiagnosticModel.GasMatrixValue;
            set
            {
                var oldValue = firmwareDiagnosticModel.GasMatrixValue;
                var newValue = value;
                if (oldValue != newValue)
                {
                    firmwareDiagnosticModel.GasMatrixValue = value;
                }
            }
        }

        /// <summary>
        /// Gets or sets the UVDD value.
        /// </summary>
        /// <value>
        /// The UVDD value.
        /// </value>
        public float? UVDDValue
        {
            get => firmwareDiagnosticModel.UVDDValue;
            set
            {
                var oldValue = firmwareDiagnosticModel.UVDDValue;
                var newValue = value;
                if (oldValue != newValue)
                {
                    firmwareDiagnosticModel.UVDDValue = value;
                }
            }
        }

        /// <summary>
        /// Gets or sets the U5V value.
        /// </summary>
        /// <value>
        /// The U5V value.
        /// </value>
        public float? U5VValue
        {
            get => firmwareDiagnosticModel.U5VValue;
            set
            {
                var oldValue = firmwareDiagnosticModel.U5VValue;
                var newValue = value;
                if (oldValue != newValue)
                {
                    firmwareDiagnosticModel.U5VValue = value;
                }
            }
        }

        /// <summary>
        /// Gets or sets the U3V3 value.
        /// </summary>
        /// <value>
        /// The U3V3 value.
        /// </value>
        public float? U3V3Value
        {
            get => firmwareDiagnosticModel.U3V3Value;
            set
            {
                var oldValue = firmwareDiagnosticModel.U3V3Value;
                var newValue = value;
                if (oldValue != newValue)
                {
                    firmwareDiagnosticModel.U3V3Value = value;
                }
            }
        }

        /// <summary>
        /// Gets or sets the UPeltier value.
        /// </summary>
        /// <value>
        /// The UPeltier value.
        /// </value>
        public float? UPeltierValue
        {
            get => firmwareDiagnosticModel.UPeltierValue;
            set
            {
                var oldValue = firmwareDiagnosticModel.UPeltierValue;
                var newValue = value;
                if (oldValue != newValue)
                {
                    firmwareDiagnosticModel.UPeltierValue = value;
                }
            }
        }

        /// <summary>
        /// Gets or sets the IPeltier value.
        /// </summary>
        /// <value>
        /// The IPeltier value.
        /// </value>
        public float? IPeltierValue
        {
            get => firmwareDiagnosticModel.IPeltierValue;
            set
            {
                var oldValue = firmwareDiagnosticModel.IPeltierValue;
                var newValue = value;
                if (oldValue != newValue)
                {
                    firmwareDiagnosticModel.IPeltierValue = value;
                }
            }
        }

        /// <summary>
        /// Gets or sets the DLI value.
        /// </summary>
        /// <value>
        /// The DLI value.
        /// </value>
        public float? DLIValue
        {
            get => firmwareDiagnosticModel.DLIValue;
            set
            {
                var oldValue = firmwareDiagnosticModel.DLIValue;
                var newValue = value;
                if (oldValue != newValue)
                {
                    firmwareDiagnosticModel.DLIValue = value;
                }
            }
        }

        /// <summary>
        /// Gets or sets the TTM value.
        /// </summary>
        /// <value>
        /// The TTM value.
        /// </value>
        public float? TTMValue
        {
            get => firmwareDiagnosticModel.TTMValue;
            set
            {
                var oldValue = firmwareDiagnosticModel.TTMValue;
                var newValue = value;
                if (oldValue != newValue)
                {
                    firmwareDiagnosticModel.TTMValue = value;
                }
            }
        }

        /// <summary>
        /// Gets or sets the TMax extern value.
        /// </summary>
        /// <value>
        /// The TMax extern  value.
        /// </value>
        public float? TMaxExternValue
        {
            get => firmwareDiagnosticModel.TMaxExternValue;
            set
            {
                var oldValue = firmwareDiagnosticModel.TMaxExternValue;
                var newValue = value;
                if (oldValue != newValue)
                {
                    firmwareDiagnosticModel.TMaxExternValue = value;
                }
            }
        }

        /// <summary>
        /// Gets or sets the TMax intern value.
        /// </summary>
        /// <value>
        /// The TMax intern value.
        /// </value>
        public float? TMaxInternValue
        {
            get => firmwareDiagnosticModel.TMaxInternValue;
            set
            {
                var oldValue = firmwareDiagnosticModel.TMaxInternValue;
                var newValue = value;
                if (oldValue != newValue)
                {
                    firmwareDiagnosticModel.TMaxInternValue = value;
                }
            }
        }

        /// <summary>
        /// Gets or sets the TMax junction value.
        /// </summary>
        /// <value>
        /// The TMax junction value.
        /// </value>
        public float? TMaxJunctionValue
        {
            get => firmwareDiagnosticModel.TMaxJunctionValue;
            set
            {
                var oldValue = firmwareDiagnosticModel.TMaxJunctionValue;
                var newValue = value;
                if (oldValue != newValue)
                {
                    firmwareDiagnosticModel.TMaxJunctionValue = value;
                }
            }
        }

        /// <summary>
        /// Gets or sets the serial number value.
        /// </summary>
        /// <value>
        /// The Serial Number value.
        /// </value>
        public string SerialNumberValue
        {
            get => deviceDiagnosticModel.SerialNumberValue;
            set
            {
                if (deviceDiagnosticModel.SerialNumberValue != value)
                {
                    deviceDiagnosticModel.SerialNumberValue = value;
                }
            }
        }

        /// <summary>
        /// Gets or sets the article number value.
        /// </summary>
        /// <value>
        /// The article number value.
        /// </value>
        public string ArticleNumberValue
        {
            get => deviceDiagnosticModel.ArticleNumberValue;
            set
            {
                if (deviceDiagnosticModel.ArticleNumberValue != value)
                {
                    deviceDiagnosticModel.ArticleNumberValue = value;
                }
            }
        }

        /// <summary>
        /// Gets or sets the order number value.
        /// </summary>
        /// <value>
        /// The order number value.
        /// </value>
        public string OrderNumberValue
        {
            get => deviceDiagnosticModel.OrderNumberValue;
            set
            {
                if (deviceDiagnosticModel.OrderNumberValue != value)
                {
                    deviceDiagnosticModel.OrderNumberValue = value;
                }
            }
        }

        /// <summary>
        /// Gets or sets the shaft number value.
        /// </summary>
        /// <value>
        /// The shaft number value.
        /// </value>
        public string SerialShaftValue
        {
            get => deviceDiagnosticModel.SerialShaftValue;
            set
            {
                if (deviceDiagnosticModel.SerialShaftValue != value)
                {
                    deviceDiagnosticModel.SerialShaftValue = value;
                }
            }
        }

        /// <summary>
        /// Gets or sets the production state value.
        /// </summary>
        /// <value>
        /// The production state.
        /// </value>
        public string ProductionStateLabel
        {
            get => deviceDiagnosticModel.ProductionStateLabel;
            set
            {
                if (deviceDiagnosticModel.ProductionStateLabel != value)
                {
                    deviceDiagnosticModel.ProductionStateLabel = value;
                }
            }
        }

        /// <summary>
        /// Gets or sets the model of production state value.
        /// </summary>
        /// <value>
        /// The model of production state value.
        /// </value>
        public string ProductionStateValue
        {
            get => deviceDiagnosticModel.ProductionStateValue;
            set
            {
                if (deviceDiagnosticModel.ProductionStateValue != value)
                {
                    deviceDiagnosticModel.ProductionStateValue = value;
                }
            }
        }

        /// <summary>
        /// Gets or sets the value of TLaserSet.
        /// </summary>
        /// <value>
        /// the value of TLaserSet.
        /// </value>
        public float TLaserSet
        {
            get => scanParameterModel.TLaserSet;
            set
            {
                if (scanParameterModel.TLaserSet != value)
                {
                    scanParameterModel.TLaserSet = value;
                }
            }
        }

        /// <summary>
        /// Gets or sets the value of TSetTRef.
        /// </summary>
        /// <value>
        /// the value of TSetTRef.
        /// </value>
        public float TSetTRef
        {
            get => scanParameterModel.TSetTRef;
            set
            {
                if (scanParameterModel.TSetTRef != value)
                {
                    scanParameterModel.TSetTRef = value;
                }
            }
        }

        /// <summary>
        /// Gets or sets the value of TLaserActRead.
        /// </summary>
        /// <value>
        /// the value of TLaserActRead.
        /// </value>
        public float TLaserActRead
        {
            get => scanParameterModel.TLaserActRead;
            set
            {
                if (scanParameterModel.TLaserActRead != value)
                {
                    scanParameterModel.TLaserActRead = value;
                }
            }
        }

        /// <summary>
        /// Gets or sets the boolean flag of EnableI0Detect.
        /// </summary>
        /// <value>
        /// The boolean flag of EnableI0Detect.
        /// </value>
        public bool EnableI0Detect
        {
            get => scanParameterModel.EnableI0Detect;
            set
            {
                if (scanParameterModel.EnableI0Detect != value)
                {
                    scanParameterModel.EnableI0Detect = value;
                }
            }
        }

        /// <summary>
        /// Gets or sets the boolean flag of EnableTMeas.
        /// </summary>
        /// <value>
        /// The boolean flag of EnableTMeas.
        /// </value>
        public bool EnableTMeas
        {
            get => scanParameterModel.EnableTMeas;
            set
            {
                if (scanParameterModel.EnableTMeas != value)
                {
                    scanParameterModel.EnableTMeas = value;
                }
            }
        }

        /// <summary>
        /// Gets or sets the boolean flag of EnableTec.
        /// </summary>
        /// <value>
        /// The boolean flag of EnableTec.
        /// </value>
        public bool EnableTec
        {
            get => scanParameterModel.EnableTec;
            set
            {
                if (scanParameterModel.EnableTec != value)
                {
                    scanParameterModel.EnableTec = value;
                }
            }
        }

        /// <summary>
        /// Gets or sets the boolean flag of EnableLaser.
        /// </summary>
        /// <value>
        /// The boolean flag of EnableLaser.
        /// </value>
        public bool EnableLaser
        {
            get => scanParameterModel.EnableLaser;
            set
            {
                if (scanParameterModel.EnableLaser != value)
                {
                    scanParameterModel.EnableLaser = value;
                }
            }
        }

        /// <summary>
        /// Gets or sets the boolean flag of EnableAverage.
        /// </summary>
        /// <value>
        /// The boolean flag of EnableAverage.
        /// </value>
        public bool EnableAverage
        {
            get => scanParameterModel.EnableAverage;
            set
            {
                if (scanParameterModel.EnableAverage != value)
                {
                    scanParameterModel.EnableAverage = value;
                }
            }
        }

        /// <summary>
        /// Gets or sets the boolean flag of EnableFilterView.
        /// </summary>
        /// <value>
        /// The boolean flag of EnableFilterView.
        /// </value>
        public bool EnableFilterView
        {
            get => scanParameterModel.EnableFilterView;
            set
            {
                if (scanParameterModel.EnableFilterView != value)
                {
                    scanParameterModel.EnableFilterView = value;
                }
            }
        }

        /// <summary>
        /// Gets or sets the value of StartIndex.
        /// </summary>
        /// <value>
        /// the value of StartIndex.
        /// </value>
        public int StartIndex
        {
            get => scanParameterModel.StartIndex;
            set
            {
                if (scanParameterModel.StartIndex != value)
                {
                    scanParameterModel.StartIndex = value;
                }
            }
        }

        /// <summary>
        /// Gets or sets the value of SampleCount.
        /// </summary>
        /// <value>
        /// the value of SampleCount.
        /// </value>
        public int SampleCount
        {
            get => scanParameterModel.SampleCount;
            set
            {
                if (scanParameterModel.SampleCount != value)
                {
                    scanParameterModel.SampleCount = value;
                }
            }
        }

        /// <summary>
        /// Gets or sets the value of MeasIntMs.
        /// </summary>
        /// <value>
        /// the value of MeasIntMs.
        /// </value>
        public int MeasIntMs
        {
            get => scanParameterModel.MeasIntMs;
            set
            {
                if (scanParameterModel.MeasIntMs != value)
                {
                    scanParameterModel.MeasIntMs = value;
                }
            }
        }

        /// <summary>
        /// Gets or sets the value of XOffset.
        /// </summary>
        /// <value>
        /// the value of XOffset.
        /// </value>
        public int XOffset
        {
            get => scanParameterModel.XOffset;
            set
            {
                if (scanParameterModel.XOffset != value)
                {
                    scanParameterModel.XOffset = value;
                }
            }
        }

        /// <summary>
        /// Gets or sets the value of AdjustCalSelector.
        /// </summary>
        /// <value>
        /// the value of AdjustCalSelector.
        /// </value>
        public int CalibrationAdjustCalSelector
        {
            get => CalibrationToolModel.AdjustCalSelector;
            set => CalibrationToolModel.AdjustCalSelector = value;
        }

        /// <summary>
        /// Gets or sets the value of GasPpm.
        /// </summary>
        /// <value>
        /// the value of GasPpm.
        /// </value>
        public float CalibrationGasPpm
        {
            get => CalibrationToolModel.GasPpm;
            set => CalibrationToolModel.GasPpm = value;
        }

        /// <summary>
        /// Gets or sets the value of CalPressure.
        /// </summary>
        /// <value>
        /// the value of CalPressure.
        /// </value>
        public float CalibrationCalPressure
        {
            get => CalibrationToolModel.CalPressure;
            set => CalibrationToolModel.CalPressure = value;
        }

        /// <summary>
        /// Gets or sets the value of CalTemperature.
        /// </summary>
        /// <value>
        /// the value of CalTemperature.
        /// </value>
        public float CalibrationCalTemperature
        {
            get => CalibrationToolModel.CalTemperature;
            set => CalibrationToolModel.CalTemperature = value;
        }

        /// <summary>
        /// Gets or sets the value of CalPathLength.
        /// </summary>
        /// <value>
        /// the value of CalPathLength.
        /// </value>
        public float CalibrationCalPathLength
        {
            get => CalibrationToolModel.CalPathLength;
            set => CalibrationToolModel.CalPathLength = value;
        }

        /// <summary>
        /// Gets or sets the value of available gases.
        /// </summary>
        /// <value>
        /// the value of available gases .
        /// </value>
        public ObservableCollection<string> AvailableGases
        {
            get => CalibrationToolModel.AvailableGases;
            set
            {
                if (CalibrationToolModel.AvailableGases != value)
                {
                    CalibrationToolModel.AvailableGases = value;
                }
            }
        }

        /// <summary>
        /// Gets or sets a value indicating whether [hold out].
        /// </summary>
        /// <value>
        /// <c>true</c> if [hold out]; otherwise, <c>false</c>.
        /// </value>
        public bool HoldOut
        {
            get => CalibrationToolModel.HoldOut;
            set
            {
                if (CalibrationToolModel.HoldOut != value)
                {
                    CalibrationToolModel.HoldOut = value;
                }
            }
        }

        /// <summary>
        /// Gets or sets the alarm value.
        /// </summary>
        /// <value>
        /// The alarm value.
        /// </value>
        public string AlarmValue
        {
            get => StatusBarModel.AlarmValue;
            set
            {
                if (StatusBarModel.AlarmValue != value)
                {
                    StatusBarModel.AlarmValue = value;
                }
            }
        }

        /// <summary>
        /// Gets or sets a value indicating whether this instance is final.
        /// </summary>
        /// <value>
        ///   <c>true</c> if this instance is final; otherwise, <c>false</c>.
        /// </value>
        public bool IsFinal
        {
            get => StatusBarModel.IsFinal;
            set
            {
                if (StatusBarModel.IsFinal != value)
                {
                    StatusBarModel.IsFinal = value;
                }
            }
        }

        /// <summary>
        /// Gets or sets the progress percent.
        /// </summary>
        /// <value>
        /// The progress percent.
        /// </value>
        public double ProgressPercent
        {
            get => StatusBarModel.ProgressPercent;
            set
            {
                if (StatusBarModel.ProgressPercent != value)
                {
                    StatusBarModel.ProgressPercent = value;
                }
            }
        }

        /// <summary>
        /// Gets or sets the title text.
        /// </summary>
        /// <value>
        /// The title text.
        /// </value>
        public string TitleText
        {
            get => StatusBarModel.TitleText;
            set
            {
                if (StatusBarModel.TitleText != value)
                {
                    StatusBarModel.TitleText = value;
                }
            }
        }

        /// <summary>
        /// Gets or sets the pressure reading.
        /// </summary>
        /// <value>
        /// The pressure reading.
        /// </value>
        public float PressureReading
        {
            get => ExternalInMappingModel.PressureReading;
            set
            {
                if (ExternalInMappingModel.PressureReading != value)
                {
                    ExternalInMappingModel.PressureReading = value;
                }
            }
        }

        /// <summary>
        /// Gets or sets the pressure lower limit.
        /// </summary>
        /// <value>
        /// The pressure lower limit.
        /// </value>
        public float PressureLowerLimit
        {
            get => ExternalInMappingModel.PressureLowerLimit;
            set
            {
                if (ExternalInMappingModel.PressureLowerLimit != value)
                {
                    ExternalInMappingModel.PressureLowerLimit = value;
                }
            }
        }

        /// <summary>
        /// Gets or sets the pressure upper limit.
        /// </summary>
        /// <value>
        /// The pressure upper limit.
        /// </value>
        public float PressureUpperLimit
        {
            get => ExternalInMappingModel.PressureUpperLimit;
            set
            {
                if (ExternalInMappingModel.PressureUpperLimit != value)
                {
                    ExternalInMappingModel.PressureUpperLimit = value;
                }
            }
        }

        /// <summary>
        /// Gets or sets the temperature reading.
        /// </summary>
        /// <value>
        /// The temperature reading.
        /// </value>
        public float TemperatureReading
        {
            get => ExternalInMappingModel.TemperatureReading;
            set
            {
                if (ExternalInMappingModel.TemperatureReading != value)
                {
                    ExternalInMappingModel.TemperatureReading = value;
                }
            }
        }

        /// <summary>
        /// Gets or sets the temperature lower limit.
        /// </summary>
        /// <value>
        /// The temperature lower limit.
        /// </value>
        public float TemperatureLowerLimit
        {
            get => ExternalInMappingModel.TemperatureLowerLimit;
            set
            {
                if (ExternalInMappingModel.TemperatureLowerLimit != value)
                {
                    ExternalInMappingModel.TemperatureLowerLimit = value;
                }
            }
        }

        /// <summary>
        /// Gets or sets the temperature upper limit.
        /// </summary>
        /// <value>
        /// The temperature upper limit.
        /// </value>
        public float TemperatureUpperLimit
        {
            get => ExternalInMappingModel.TemperatureUpperLimit;
            set
            {
                if (ExternalInMappingModel.TemperatureUpperLimit != value)
                {
                    ExternalInMappingModel.TemperatureUpperLimit = value;
                }
            }
        }

        /// <summary>
        /// Gets or sets a value indicating whether [Temperature tend chart visibility] configuration.
        /// </summary>
        /// <value>
        ///   <c>true</c> if [show temperature trend]; otherwise, <c>false</c>.
        /// </value>
        public bool ShowTemperatureTrend
        {
            get => externalInGraphModel.ShowTemperatureTrend;
            set
            {
                if (externalInGraphModel.ShowTemperatureTrend != value)
                {
                    externalInGraphModel.ShowTemperatureTrend = value;
                }
            }
        }

        /// <summary>
        /// Gets or sets a value indicating the [Pressure trend chart visibility] configuration.
        /// </summary>
        /// <value>
        ///   <c>true</c> if [show pressure trend]; otherwise, <c>false</c>.
        /// </value>
        public bool ShowPressureTrend
        {
            get => externalInGraphModel.ShowPressureTrend;
            set
            {
                if (externalInGraphModel.ShowPressureTrend != value)
                {
                    externalInGraphModel.ShowPressureTrend = value;
                }
            }
        }

        /// <summary>
        /// Gets or sets the Temperature Trend Data Points.
        /// </summary>
        /// <value>
        /// The Temperature Trend Data points.
        /// </value>
        public ObservableCollection<DataPoint> TemperatureTrendDataPoints
        {
            get => externalInGraphModel.TemperatureTrendDataPoints;
            set
            {
                if (externalInGraphModel.TemperatureTrendDataPoints != value)
                {
                    externalInGraphModel.TemperatureTrendDataPoints = value;
                }
            }
        }

        /// <summary>
        /// Gets or sets the Pressure Trend Data Points.
        /// </summary>
        /// <value>
        /// The pressure Trend Data Points.
        /// </value>
        public ObservableCollection<DataPoint> PressureTrendDataPoints
        {
            get => externalInGraphModel.PressureTrendDataPoints;
            set
            {
                if (externalInGraphModel.PressureTrendDataPoints != value)
                {
                    externalInGraphModel.PressureTrendDataPoints = value;
                }
            }
        }

        /// <summary>
        /// Gets or sets the Mac Address.
        /// </summary>
        /// <value>The Mac Address.</value>
        public string RawResultMacAddress
        {
            get => rawResultDataModel.MacAddress;
            set
            {
                if (rawResultDataModel.MacAddress != value)
                {
                    rawResultDataModel.MacAddress = value;
                }
            }
        }

        /// <summary>
        /// Gets or sets the Sensor Type.
        /// </summary>
        /// <value>The Sensor Type.</value>
        public string SensorType
        {
            get => rawResultDataModel.SensorType;
            set
            {
                if (rawResultDataModel.SensorType != value)
                {
                    rawResultDataModel.SensorType = value;
                }
            }
        }

        /// <summary>
        /// Gets or sets the Gas1 Name.
        /// </summary>
        /// <value>The Gas1 Name.</value>
        public string Gas1Name
        {
            get => rawResultDataModel.Gas1Name;
            set
            {
                if (rawResultDataModel.Gas1Name != value)
                {
                    rawResultDataModel.Gas1Name = value;
                }
            }
        }

        /// <summary>
        /// Gets or sets the Gas2 Name.
        /// </summary>
        /// <value>The Gas2 Name.</value>
        public string Gas2Name
        {
            get => rawResultDataModel.Gas2Name;
            set
            {
                if (rawResultDataModel.Gas2Name != value)
                {
                    rawResultDataModel.Gas2Name = value;
                }
            }
        }

        /// <summary>
        /// Gets or sets the Delay Signal.
        /// </summary>
        /// <value>The Delay Signal.</value>
        public float DelaySignal
        {
            get => rawResultDataModel.DelaySignal;
            set
            {
                if (rawResultDataModel.DelaySignal != value)
                {
                    rawResultDataModel.DelaySignal = value;
                }
            }
        }

        /// <summary>
        /// Gets or sets the Delay Reference.
        /// </summary>
        /// <value>The Delay Reference.</value>
        public float DelayReference
        {
            get => rawResultDataModel.DelayReference;
            set
            {
                if (rawResultDataModel.DelayReference != value)
                {
                    rawResultDataModel.DelayReference = value;
                }
            }
        }

        /// <summary>
        /// Gets or sets the Has Analog Out.
        /// </summary>
        /// <value>The Has Analog Out.</value>
        public bool HasAnalogOut
        {
            get => rawResultDataModel.HasAnalogOut;
            set
            {
                if (rawResultDataModel.HasAnalogOut != value)
                {
                    rawResultDataModel.HasAnalogOut = value;
                }
            }
        }

        /// <summary>
        /// Gets or sets the Supports Analog Out Calibration.
        /// </summary>
        /// <value>The Supports Analog Out Calibration.</value>
        public bool SupportsAnalogOutCalibration
        {
            get => rawResultDataModel.SupportsAnalogOutCalibration;
            set
            {
                if (rawResultDataModel.SupportsAnalogOutCalibration != value)
                {
                    rawResultDataModel.SupportsAnalogOutCalibration = value;
                }
            }
        }

        /// <summary>
        /// Gets or sets the spectral temperature current value.
        /// </summary>
        /// <value>The Spectral temperate current value.</value>
        public float SpectralTemperatureCurrentValue
        {
            get => rawResultGraphModel.SpectralTemperatureCurrentValue;
            set
            {
                if (rawResultGraphModel.SpectralTemperatureCurrentValue != value)
                {
                    rawResultGraphModel.SpectralTemperatureCurrentValue = value;
                }
            }
        }

        /// <summary>
        /// Gets or sets the spectral temperature trend data points.
        /// </summary>
        /// <value>The Spectral temperate trend data points.</value>
        public ObservableCollection<DataPoint> SpectralTemperatureTrendDataPoints
        {
            get => rawResultGraphModel.SpectralTemperatureTrendDataPoints;
            set
            {
                if (rawResultGraphModel.SpectralTemperatureTrendDataPoints != value)
                {
                    rawResultGraphModel.SpectralTemperatureTrendDataPoints = value;
                }
            }
        }

        /// <summary>
        /// Gets or sets the source channel type for analog out channel 1.
        /// </summary>
        /// <value>The analog out channel 1 source type.</value>
        public EnumSourceChannelType AnalogOutSrcChannel1
        {
            get => ExternalOutModel.AnalogOutSrcChannel1;
            set
            {
                if (ExternalOutModel.AnalogOutSrcChannel1 != value)
                {
                    ExternalOutModel.AnalogOutSrcChannel1 = value;
                }
            }
        }

        /// <summary>
        /// Gets or sets the source channel type for analog out channel 2.
        /// </summary>
        /// <value>The analog out channel 2 source type.</value>
        public EnumSourceChannelType AnalogOutSrcChannel2
        {
            get => ExternalOutModel.AnalogOutSrcChannel2;
            set
            {
                if (ExternalOutModel.AnalogOutSrcChannel2 != value)
                {
                    ExternalOutModel.AnalogOutSrcChannel2 = value;
                }
            }
        }

        /// <summary>
        /// Gets or sets the Concentration Percent Lower Limit.
        /// </summary>
        /// <value>The Concentration Percent Lower Limit.</value>
        public float ConcentrationPercentLowerLimit
        {
            get => ExternalOutModel.ConcentrationPercentlowerLimit;
            set
            {
                if (ExternalOutModel.ConcentrationPercentlowerLimit != value)
                {
                    ExternalOutModel.ConcentrationPercentlowerLimit = value;
                }
            }
        }

        /// <summary>
        /// Gets or sets the Concentration Percent Upper Limit.
        /// </summary>
        /// <value>The Concentration Percent Upper Limit.</value>
        public float ConcentrationPercentUpperLimit
        {
            get => ExternalOutModel.ConcentrationPercentUpperLimit;
            set
            {
                if (ExternalOutModel.ConcentrationPercentUpperLimit != value)
                {
                    ExternalOutModel.ConcentrationPercentUpperLimit = value;
                }
            }
        }

        /// <summary>
        /// Gets or sets the Transmission Lower Limit.
        /// </summary>
        /// <value>The Transmission Lower Limit.</value>
        public float TransmissionLowerLimit
        {
            get => ExternalOutModel.TransmissionLowerLimit;
            set
            {
                if (ExternalOutModel.TransmissionLowerLimit != value)
                {
                    ExternalOutModel.TransmissionLowerLimit = value;
                }
            }
        }

        /// <summary>
        /// Gets or sets the Transmission Upper Limit.
        /// </summary>
        /// <value>The Transmission Upper Limit.</value>
        public float TransmissionUpperLimit
        {
            get => ExternalOutModel.TransmissionUpperLimit;
            set
            {
                if (ExternalOutModel.TransmissionUpperLimit != value)
                {
                    ExternalOutModel.TransmissionUpperLimit = value;
                }
            }
        }

        /// <summary>
        /// Gets or sets the Concentration Ppm Lower Limit.
        /// </summary>
        /// <value>The Concentration Ppm Lower Limit.</value>
        public float ConcentrationPpmLowerLimit
        {
            get => ExternalOutModel.ConcentrationPpmLowerLimit;
            set
            {
                if (ExternalOutModel.ConcentrationPpmLowerLimit != value)
                {
                    ExternalOutModel.ConcentrationPpmLowerLimit = value;
                }
            }
        }

        /// <summary>
        /// Gets or sets the Concentration Ppm Upper Limit.
        /// </summary>
        /// <value>The Concentration Ppm Upper Limit.</value>
        public float ConcentrationPpmUpperLimit
        {
            get => ExternalOutModel.ConcentrationPpmUpperLimit;
            set
            {
                if (ExternalOutModel.ConcentrationPpmUpperLimit != value)
                {
                    ExternalOutModel.ConcentrationPpmUpperLimit = value;
                }
            }
        }

        /// <summary>
        /// Gets or sets the Pressure Mbar Lower Limit.
        /// </summary>
        /// <value>The Pressure Mbar Lower Limit.</value>
        public float PressureMbarLowerLimit
        {
            get => ExternalOutModel.PressureMbarLowerLimit;
            set
            {
                if (ExternalOutModel.PressureMbarLowerLimit != value)
                {
                    ExternalOutModel.PressureMbarLowerLimit = value;
                }
            }
        }

        /// <summary>
        /// Gets or sets the Pressure Mbar Upper Limit.
        /// </summary>
        /// <value>The Pressure Mbar Upper Limit.</value>
        public float PressureMbarUpperLimit
        {
            get => ExternalOutModel.PressureMbarUpperLimit;
            set
            {
                if (ExternalOutModel.PressureMbarUpperLimit != value)
                {
                    ExternalOutModel.PressureMbarUpperLimit = value;
                }
            }
        }

        /// <summary>
        /// Gets or sets the Temperature Fahrenheit Lower Limit.
        /// </summary>
        /// <value>The Temperature Fahrenheit Lower Limit.</value>
        public float TemperatureFahrenheitLowerLimit
        {
            get => ExternalOutModel.TemperatureFahrenheitLowerLimit;
            set
            {
                if (ExternalOutModel.TemperatureFahrenheitLowerLimit != value)
                {
                    ExternalOutModel.TemperatureFahrenheitLowerLimit = value;
                }
            }
        }

        /// <summary>
        /// Gets or sets the Temperature Fahrenheit Upper Limit.
        /// </summary>
        /// <value>The Temperature Fahrenheit Upper Limit.</value>
        public float TemperatureFahrenheitUpperLimit
        {
            get => ExternalOutModel.TemperatureFahrenheitUpperLimit;
            set
            {
                if (ExternalOutModel.TemperatureFahrenheitUpperLimit != value)
                {
                    ExternalOutModel.TemperatureFahrenheitUpperLimit = value;
                }
            }
        }

        /// <summary>
        /// Gets or sets the Pressure Psi Lower Limit.
        /// </summary>
        /// <value>The Pressure Psi Lower Limit.</value>
        public float PressurePsiLowerLimit
        {
            get => ExternalOutModel.PressurePsiLowerLimit;
            set
            {
                if (ExternalOutModel.PressurePsiLowerLimit != value)
                {
                    ExternalOutModel.PressurePsiLowerLimit = value;
                }
            }
        }

        /// <summary>
        /// Gets or sets the Pressure Psi Upper Limit.
        /// </summary>
        /// <value>The Pressure Psi Upper Limit.</value>
        public float PressurePsiUpperLimit
        {
            get => ExternalOutModel.PressurePsiUpperLimit;
            set
            {
                if (ExternalOutModel.PressurePsiUpperLimit != value)
                {
                    ExternalOutModel.PressurePsiUpperLimit = value;
                }
            }
        }

        /// <summary>
        /// Gets or sets the Temperature Celsius Lower Limit.
        /// </summary>
        /// <value>The Temperature Celsius Lower Limit.</value>
        public float TemperatureCelsiusLowerLimit
        {
            get => ExternalOutModel.TemperatureCelsiusLowerLimit;
            set
            {
                if (ExternalOutModel.TemperatureCelsiusLowerLimit != value)
                {
                    ExternalOutModel.TemperatureCelsiusLowerLimit = value;
                }
            }
        }

        /// <summary>
        /// Gets or sets the Temperature Celsius Upper Limit.
        /// </summary>
        /// <value>The Temperature Celsius Upper Limit.</value>
        public float TemperatureCelsiusUpperLimit
        {
            get => ExternalOutModel.TemperatureCelsiusUpperLimit;
            set
            {
                if (ExternalOutModel.TemperatureCelsiusUpperLimit != value)
                {
                    ExternalOutModel.TemperatureCelsiusUpperLimit = value;
                }
            }
        }

        /// <summary>
        /// Gets or sets the Days Lower Limit.
        /// </summary>
        /// <value>The Days Lower Limit.</value>
        public float DaysLowerLimit
        {
            get => ExternalOutModel.DaysLowerLimit;
            set
            {
                if (ExternalOutModel.DaysLowerLimit != value)
                {
                    ExternalOutModel.DaysLowerLimit = value;
                }
            }
        }

        /// <summary>
        /// Gets or sets the Days Upper Limit.
        /// </summary>
        /// <value>The Days Upper Limit.</value>
        public float DaysUpperLimit
        {
            get => ExternalOutModel.DaysUpperLimit;
            set
            {
                if (ExternalOutModel.DaysUpperLimit != value)
                {
                    ExternalOutModel.DaysUpperLimit = value;
                }
            }
        }

        /// <summary>
        /// Gets or sets the Hold Value of channel 1.
        /// </summary>
        /// <value>The hold value of channel 1.</value>
        public float HoldValueChannel1
        {
            get => ExternalOutModel.HoldValueChannel1;
            set
            {
                if (ExternalOutModel.HoldValueChannel1 != value)
                {
                    ExternalOutModel.HoldValueChannel1 = value;
                }
            }
        }

        /// <summary>
        /// Gets or sets the Hold Value of channel 2.
        /// </summary>
        /// <value>The hold value of channel 2.</value>
        public float HoldValueChannel2
        {
            get => ExternalOutModel.HoldValueChannel2;
            set
            {
                if (ExternalOutModel.HoldValueChannel2 != value)
                {
                    ExternalOutModel.HoldValueChannel2 = value;
                }
            }
        }

        /// <summary>
        /// Gets or sets a value indicating whether [hold analog out].
        /// </summary>
        /// <value>
        ///   <c>true</c> if [hold analog out]; otherwise, <c>false</c>.
        /// </value>
        public bool HoldAnalogOut
        {
            get => ExternalOutModel.HoldAnalogOut;
            set
            {
                if (ExternalOutModel.HoldAnalogOut != value)
                {
                    ExternalOutModel.HoldAnalogOut = value;
                }
            }
        }

        /// <summary>
        /// Gets or sets the Value indicating Channel1 MA is Inversion.
        /// </summary>
        /// <value>
        ///   <c>true</c> if [Channel1MaInversion]; otherwise, <c>false</c>.
        /// </value>
        public bool Channel1MaInversion
        {
            get => ExternalOutModel.Channel1MaInversion;
            set
            {
                if (ExternalOutModel.Channel1MaInversion != value)
                {
                    ExternalOutModel.Channel1MaInversion = value;
                }
            }
        }

        /// <summary>
        /// Gets or sets the Value indicating Channel2 MA is Inversion.
        /// </summary>
        /// <value>
        ///   <c>true</c> if [Channel2MaInversion]; otherwise, <c>false</c>.
        /// </value>
        public bool Channel2MaInversion
        {
            get => ExternalOutModel.Channel2MaInversion;
            set
            {
                if (ExternalOutModel.Channel2MaInversion != value)
                {
                    ExternalOutModel.Channel2MaInversion = value;
                }
            }
        }

        /// <summary>
        /// Gets or sets the hold value selector.
        /// </summary>
        /// <value>The hold value selector.</value>
        public EnumHoldValueSelector HoldValueSelector
        {
            get => ExternalOutModel.HoldValueSelector;
            set
            {
                if (ExternalOutModel.HoldValueSelector != value)
                {
                    ExternalOutModel.HoldValueSelector = value;
                }
            }
        }

        /// <summary>
        /// Gets or sets the underrun error of channel 1.
        /// </summary>
        /// <value>The underrun error of channel 1.</value>
        public long UnderrunErrorChannel1
        {
            get => ExternalOutModel.UnderrunErrorChannel1;
            set
            {
                if (ExternalOutModel.UnderrunErrorChannel1 != value)
                {
                    ExternalOutModel.UnderrunErrorChannel1 = value;
                }
            }
        }

        /// <summary>
        /// Gets or sets the underrun error of channel 2.
        /// </summary>
        /// <value>The underrun error of channel 2.</value>
        public long UnderrunErrorChannel2
        {
            get => ExternalOutModel.UnderrunErrorChannel2;
            set
            {
                if (ExternalOutModel.UnderrunErrorChannel2 != value)
                {
                    ExternalOutModel.UnderrunErrorChannel2 = value;
                }
            }
        }

        /// <summary>
        /// Gets or sets the overflow error of channel 1.
        /// </summary>
        /// <value>The overflow error of channel 1.</value>
        public long OverflowErrorChannel1
        {
            get => ExternalOutModel.OverflowErrorChannel1;
            set
            {
                if (ExternalOutModel.OverflowErrorChannel1 != value)
                {
                    ExternalOutModel.OverflowErrorChannel1 = value;
                }
            }
        }

        /// <summary>
        /// Gets or sets the overflow error of channel 2.
        /// </summary>
        /// <value>The overflow error of channel 2.</value>
        public long OverflowErrorChannel2
        {
            get => ExternalOutModel.OverflowErrorChannel2;
            set
            {
                if (ExternalOutModel.OverflowErrorChannel2 != value)
                {
                    ExternalOutModel.OverflowErrorChannel2 = value;
                }
            }
        }

        /// <summary>
        /// Gets or sets the hardware error of channel 1.
        /// </summary>
        /// <value>The hardware error signal type of channel 1.</value>
        public EnumErrorSignalType HardwareErrorChannel1
        {
            get => ExternalOutModel.HardwareErrorChannel1;
            set
            {
                if (ExternalOutModel.HardwareErrorChannel1 != value)
                {
                    ExternalOutModel.HardwareErrorChannel1 = value;
                }
            }
        }

        /// <summary>
        /// Gets or sets the hardware error of channel 2.
        /// </summary>
        /// <value>The hardware error signal type of channel 2.</value>
        public EnumErrorSignalType HardwareErrorChannel2
        {
            get => ExternalOutModel.HardwareErrorChannel2;
            set
            {
                if (ExternalOutModel.HardwareErrorChannel2 != value)
                {
                    ExternalOutModel.HardwareErrorChannel2 = value;
                }
            }
        }

        /// <summary>
        /// Gets or sets the software error of channel 1.
        /// </summary>
        /// <value>The software error signal type of channel 1.</value>
        public EnumErrorSignalType SoftwareErrorChannel1
        {
            get => ExternalOutModel.SoftwareErrorChannel1;
            set
            {
                if (ExternalOutModel.SoftwareErrorChannel1 != value)
                {
                    ExternalOutModel.SoftwareErrorChannel1 = value;
                }
            }
        }

        /// <summary>
        /// Gets or sets the software error of channel 2.
        /// </summary>
        /// <value>The software error signal type of channel 2.</value>
        public EnumErrorSignalType SoftwareErrorChannel2
        {
            get => ExternalOutModel.SoftwareErrorChannel2;
            set
            {
                if (ExternalOutModel.SoftwareErrorChannel2 != value)
                {
                    ExternalOutModel.SoftwareErrorChannel2 = value;
                }
            }
        }

        /// <summary>
        /// Gets or sets the system error of channel 1.
        /// </summary>
        /// <value>The system error signal type of channel 1.</value>
        public EnumErrorSignalType SystemErrorChannel1
        {
            get => ExternalOutModel.SystemErrorChannel1;
            set
            {
                if (ExternalOutModel.SystemErrorChannel1 != value)
                {
                    ExternalOutModel.SystemErrorChannel1 = value;
                }
            }
        }

        /// <summary>
        /// Gets or sets the system error of channel 2.
        /// </summary>
        /// <value>The system error signal type of channel 2.</value>
        public EnumErrorSignalType SystemErrorChannel2
        {
            get => ExternalOutModel.SystemErrorChannel2;
            set
            {
                if (ExternalOutModel.SystemErrorChannel2 != value)
                {
                    ExternalOutModel.SystemErrorChannel2 = value;
                }
            }
        }

        /// <summary>
        /// Gets or sets the value of offset.
        /// </summary>
        public int Offset
        {
            get => laserRampStimulusModel.Offset;
            set
            {
                if (laserRampStimulusModel.Offset != value)
                {
                    laserRampStimulusModel.Offset = value;
                }
            }
        }

        /// <summary>
        /// Gets or sets the amplitude.
        /// </summary>
        public int Amplitude
        {
            get => laserRampStimulusModel.Amplitude;
            set
            {
                if (laserRampStimulusModel.Amplitude != value)
                {
                    laserRampStimulusModel.Amplitude = value;
                }
            }
        }

        /// <summary>
        /// Gets or sets the exponent.
        /// </summary>
        public float Exponent
        {
            get => laserRampStimulusModel.Exponent;
            set
            {
                if (laserRampStimulusModel.Exponent != value)
                {
                    laserRampStimulusModel.Exponent = value;
                }
            }
        }

        /// <summary>
        /// Gets or sets the duty cycle.
        /// </summary>
        public int DutyCycle
        {
            get => laserRampStimulusModel.DutyCycle;
            set
            {
                if (laserRampStimulusModel.DutyCycle != value)
                {
                    laserRampStimulusModel.DutyCycle = value;
                }
            }
        }

        /// <summary>
        /// Gets or sets the laser ramp data points collection.
        /// </summary>
        /// <value>The laser ramp Data Points.</value>
        public ObservableCollection<DataPoint> LaserRampDataPoints
        {
            get => laserRampStimulusModel.LaserRampDataPoints;
            set
            {
                if (laserRampStimulusModel.LaserRampDataPoints != value)
                {
                    laserRampStimulusModel.LaserRampDataPoints = value;
                }
            }
        }

        /// <summary>
        /// Gets or sets the SPC interval.
        /// </summary>
        /// <value>The SPC interval.</value>
        public int SpcInterval
        {
            get => dataLoggingModel.SpcInterval;
            set
            {
                if (dataLoggingModel.SpcInterval != value)
                {
                    dataLoggingModel.SpcInterval = value;
                }
            }
        }

        /// <summary>
        /// Gets or sets the SPC file fill state.
        /// </summary>
        /// <value>The SPC file fill state.</value>
        public float SpcFillState
        {
            get => dataLoggingModel.SpcFillState;
            set
            {
                if (dataLoggingModel.SpcFillState != value)
                {
                    dataLoggingModel.SpcFillState = value;
                }
            }
        }

        /// <summary>
        /// Gets or sets a value indicating whether the transmission signal plot is visible or not.
        /// </summary>
        /// <value>
        ///   <c>true</c> if the transmission signal plot is visible; otherwise, <c>false</c>.
        /// </value>
        public bool ShowTransmissionSignalPlot
        {
            get => signalAnalyzerModel != null && signalAnalyzerModel.ShowTransmissionSignalPlot;
            set
            {
                if (signalAnalyzerModel.ShowTransmissionSignalPlot != value)
                {
                    signalAnalyzerModel.ShowTransmissionSignalPlot = value;
                }
            }
        }

        /// <summary>
        /// Gets or sets a value indicating whether the transmission reference plot is visible or not.
        /// </summary>
        /// <value>
        ///   <c>true</c> if the transmission reference plot is visible; otherwise, <c>false</c>.
        /// </value>
        public bool ShowTransmissionReferencePlot
        {
            get => signalAnalyzerModel != null && signalAnalyzerModel.ShowTransmissionReferencePlot;
            set
            {
                if (signalAnalyzerModel.ShowTransmissionReferencePlot != value)
                {
                    signalAnalyzerModel.ShowTransmissionReferencePlot = value;
                }
            }
        }

        /// <summary>
        /// Gets or sets the transmission signal data points.
        /// </summary>
        /// <value>The transmission signal data points.</value>
        public ObservableCollection<DataPoint> TransmissionSignalDataPoints
        {
            get => signalAnalyzerModel.TransmissionSignalDataPoints;
            set
            {
                if (signalAnalyzerModel.TransmissionSignalDataPoints != value)
                {
                    signalAnalyzerModel.TransmissionSignalDataPoints = value;
                }
            }
        }

        /// <summary>
        /// Gets or sets the transmission reference data points.
        /// </summary>
        /// <value>The transmission reference data points.</value>
        public ObservableCollection<DataPoint> TransmissionReferenceDataPoints
        {
            get => signalAnalyzerModel.TransmissionReferenceDataPoints;
            set
            {
                if (signalAnalyzerModel.TransmissionReferenceDataPoints != value)
                {
                    signalAnalyzerModel.TransmissionReferenceDataPoints = value;
                }
            }
        }

        /// <summary>
        /// Gets or sets a value indicating whether the absorption signal plot is visible or not.
        /// </summary>
        /// <value>
        ///   <c>true</c> if the absorption signal plot is visible; otherwise, <c>false</c>.
        /// </value>
        public bool ShowAbsorptionSignalPlot
        {
            get => signalAnalyzerModel != null && signalAnalyzerModel.ShowAbsorptionSignalPlot;
            set
            {
                if (signalAnalyzerModel.ShowAbsorptionSignalPlot != value)
                {
                    signalAnalyzerModel.ShowAbsorptionSignalPlot = value;
                }
            }
        }

        /// <summary>
        /// Gets or sets a value indicating whether the absorption reference plot is visible or not.
        /// </summary>
        /// <value>
        ///   <c>true</c> if the absorption reference plot is visible; otherwise, <c>false</c>.
        /// </value>
        public bool ShowAbsorptionReferencePlot
        {
            get => signalAnalyzerModel != null && signalAnalyzerModel.ShowAbsorptionReferencePlot;
            set
            {
                if (signalAnalyzerModel.ShowAbsorptionReferencePlot != value)
                {
                    signalAnalyzerModel.ShowAbsorptionReferencePlot = value;
                }
            }
        }

        /// <summary>
        /// Gets or sets the absorption signal data points.
        /// </summary>
        /// <value>The absorption signal data points.</value>
        public ObservableCollection<DataPoint> AbsorptionSignalDataPoints
        {
            get => signalAnalyzerModel.AbsorptionSignalDataPoints;
            set
            {
                if (signalAnalyzerModel.AbsorptionSignalDataPoints != value)
                {
                    signalAnalyzerModel.AbsorptionSignalDataPoints = value;
                }
            }
        }

        /// <summary>
        /// Gets or sets the absorption reference data points.
        /// </summary>
        /// <value>The absorption reference data points.</value>
        public ObservableCollection<DataPoint> AbsorptionReferenceDataPoints
        {
            get => signalAnalyzerModel.AbsorptionReferenceDataPoints;
            set
            {
                if (signalAnalyzerModel.AbsorptionReferenceDataPoints != value)
                {
                    signalAnalyzerModel.AbsorptionReferenceDataPoints = value;
                }
            }
        }

        /// <summary>
        /// Gets or sets the refractive index.
        /// </summary>
        /// <value>The refractive index.</value>
        public float RefractiveIndex
        {
            get => signalAnalyzerModel.RefractiveIndex;
            set
            {
                if (signalAnalyzerModel.RefractiveIndex != value)
                {
                    signalAnalyzerModel.RefractiveIndex = value;
                }
            }
        }

        /// <summary>
        /// Gets or sets the wave number per sample.
        /// </summary>
        /// <value>The wave number per sample.</value>
        public double WaveNumberPerSample
        {
            get => signalAnalyzerModel.WaveNumberPerSample;
            set
            {
                if (signalAnalyzerModel.WaveNumberPerSample != value)
                {
                    signalAnalyzerModel.WaveNumberPerSample = value;
                }
            }
        }

        /// <summary>
        /// Gets or sets a value indicating whether the etalon composition signal plot is visible or not.
        /// </summary>
        /// <value>
        ///   <c>true</c> if the etalon composition signal plot is visible; otherwise, <c>false</c>.
        /// </value>
        public bool ShowEtalonCompositionSignalPlot
        {
            get => signalAnalyzerModel != null && signalAnalyzerModel.ShowEtalonCompositionSignalPlot;
            set
            {
                if (signalAnalyzerModel.ShowEtalonCompositionSignalPlot != value)
                {
                    signalAnalyzerModel.ShowEtalonCompositionSignalPlot = value;
                }
            }
        }

        /// <summary>
        /// Gets or sets a value indicating whether the etalon composition reference plot is visible or not.
        /// </summary>
        /// <value>
        ///   <c>true</c> if the etalon composition reference plot is visible; otherwise, <c>false</c>.
        /// </value>
        public bool ShowEtalonCompositionReferencePlot
        {
            get => signalAnalyzerModel != null && signalAnalyzerModel.ShowEtalonCompositionReferencePlot;
            set
            {
                if (signalAnalyzerModel.ShowEtalonCompositionReferencePlot != value)
                {
                    signalAnalyzerModel.ShowEtalonCompositionReferencePlot = value;
                }
            }
        }

        /// <summary>
        /// Gets or sets the etalon composition signal data points.
        /// </summary>
        /// <value>The etalon composition signal data points.</value>
        public ObservableCollection<DataPoint> EtalonCompositionSignalDataPoints
        {
            get => signalAnalyzerModel.EtalonCompositionSignalDataPoints;
            set
            {
                if (signalAnalyzerModel.EtalonCompositionSignalDataPoints != value)
                {
                    signalAnalyzerModel.EtalonCompositionSignalDataPoints = value;
                }
            }
        }

        /// <summary>
        /// Gets or sets the etalon composition reference data points.
        /// </summary>
        /// <value>The etalon composition reference data points.</value>
        public ObservableCollection<DataPoint> EtalonCompositionReferenceDataPoints
        {
            get => signalAnalyzerModel.EtalonCompositionReferenceDataPoints;
            set
            {
                if (signalAnalyzerModel.EtalonCompositionReferenceDataPoints != value)
                {
                    signalAnalyzerModel.EtalonCompositionReferenceDataPoints = value;
                }
            }
        }

        /// <summary>
        /// Gets or sets the active calibration channel.
        /// </summary>
        /// <value>
        /// The active calibration channel.
        /// </value>
        public SensorChannels ActiveCalibrationChannel
        {
            // The active channel is held by the wrapper, not by any of the models here.
            get => MtAnalyzerComWrapper.ActiveCalibrationChannel;
            set => MtAnalyzerComWrapper.ActiveCalibrationChannel = value;
        }

        /// <summary>
        /// Returns true if the connection has write access rights.
        /// </summary>
        public bool ConnectionHasWriteAccess => MtAnalyzerComWrapper.ConnectionHasWriteAccess;

        /// <summary>
        /// Returns true if the firmware supports password protection.
        /// </summary>
        public bool SupportsPasswordProtection => MtAnalyzerComWrapper.SupportsPasswordProtection;

        /// <summary>
        /// Check whether E-Gas Calibration is in progress.
        /// </summary>
        public bool EGasInProgress => MtAnalyzerComWrapper.EGasInProgress;

        /// <summary>
        /// Gets or sets the device IP Address.
        /// </summary>
        public string DeviceIPAddress
        {
            get => MtAnalyzerComWrapper.DeviceIPAddress;
            set => MtAnalyzerComWrapper.DeviceIPAddress = value;
        }

        /// <summary>
        /// Gets or sets the customer adjustment for G1.
        /// </summary>
        /// <value>
        /// The customer adjustment for G1.
        /// </value>
        public float CustomerAdjustmentG1
        {
            get => FactoryAdjustmentModel.CustomerAdjustmentG1;
            set
            {
                if (FactoryAdjustmentModel.CustomerAdjustmentG1 != value)
                {
                    FactoryAdjustmentModel.CustomerAdjustmentG1 = value;
                }
            }
        }

        /// <summary>
        /// Gets or sets the customer adjustment for G2.
        /// </summary>
        /// <value>
        /// The customer adjustment for G2.
        /// </value>
        public float CustomerAdjustmentG2
        {
            get => FactoryAdjustmentModel.CustomerAdjustmentG2;
            set
            {
                if (FactoryAdjustmentModel.CustomerAdjustmentG2 != value)
                {
                    FactoryAdjustmentModel.CustomerAdjustmentG2 = value;
                }
            }
        }

        /// <summary>
        /// Gets or sets the transmission adjustment.
        /// </summary>
        /// <value>
        /// The transmission adjustment factor to correct measurement offsets.
        /// </value>
        public float TransmissionAdjustment
        {
            get => FactoryAdjustmentModel.TransmissionAdjustment;
            set
            {
                if (FactoryAdjustmentModel.TransmissionAdjustment != value)
                {
                    FactoryAdjustmentModel.TransmissionAdjustment = value;
                }
            }
        }

        /// <summary>
        /// Gets or sets the ReferenceCellId.
        /// </summary>
        /// <value>
        /// The ReferenceCellId.
        /// </value>
        public int ReferenceCellId
        {
            get => FactoryAdjustmentModel.ReferenceCellId;
            set
            {
                if (FactoryAdjustmentModel.ReferenceCellId != value)
                {
                    FactoryAdjustmentModel.ReferenceCellId = value;
                }
            }
        }

        /// <summary>
        /// Gets or sets the analog input temperature in mA for 4-20mA calibration.
        /// </summary>
        /// <value>
        /// The analog input temperature in mA for 4-20mA calibration.
        /// </value>
        public float AnalogInTemperature
        {
            get => FactoryCalibrationModel.AnalogInTemperature;
            set
            {
                if (FactoryCalibrationModel.AnalogInTemperature != value)
                {
                    FactoryCalibrationModel.AnalogInTemperature = value;
                }
            }
        }

        /// <summary>
        /// Gets or sets the analog input pressure in mAmp.
        /// </summary>
        /// <value>
        /// The analog input pressure in mAmp.
        /// </value>
        public float AnalogInPressure
        {
            get => FactoryCalibrationModel.AnalogInPressure;
            set
            {
                if (FactoryCalibrationModel.AnalogInPressure != value)
                {
                    FactoryCalibrationModel.AnalogInPressure = value;
                }
            }
        }

        /// <summary>
        /// Gets or sets the analog out1 offset in mAmp.
        /// </summary>
        /// <value>
        /// The analog out1 offset in mAmp.
        /// </value>
        public float Out1Offset
        {
            get => FactoryCalibrationModel.Out1Offset;
            set
            {
                if (FactoryCalibrationModel.Out1Offset != value)
                {
                    FactoryCalibrationModel.Out1Offset = value;
                }
            }
        }

        /// <summary>
        /// Gets or sets the analog out1 slope.
        /// </summary>
        /// <value>
        /// The analog out1 slope .
        /// </value>
        public float Out1Slope
        {
            get => FactoryCalibrationModel.Out1Slope;
            set
            {
                if (FactoryCalibrationModel.Out1Slope != value)
                {
                    FactoryCalibrationModel.Out1Slope = value;
                }
            }
        }

        /// <summary>
        /// Gets or sets the analog out2 offset in mAmp.
        /// </summary>
        /// <value>
        /// The analog out2 offset in mAmp.
        /// </value>
        public float Out2Offset
        {
            get => FactoryCalibrationModel.Out2Offset;
            set
            {
                if (FactoryCalibrationModel.Out2Offset != value)
                {
                    FactoryCalibrationModel.Out2Offset = value;
                }
            }
        }

        /// <summary>
        /// Gets or sets the analog out2 slope.
        /// </summary>
        /// <value>
        /// The analog out2 slope.
        /// </value>
        public float Out2Slope
        {
            get => FactoryCalibrationModel.Out2Slope;
            set
            {
                if (FactoryCalibrationModel.Out2Slope != value)
                {
                    FactoryCalibrationModel.Out2Slope = value;
                }
            }
        }

        /// <summary>
        /// Gets or sets the E-Gas Calibration Status.
        /// </summary>
        /// <value>
        /// The E-Gas Calibration Status value.
        /// </value>
        public int EGasCalStatus
        {
            get => FactoryCalibrationModel.EGasCalStatus;
            set
            {
                if (FactoryCalibrationModel.EGasCalStatus != value)
                {
                    FactoryCalibrationModel.EGasCalStatus = value;
                }
            }
        }

        /// <summary>
        /// Gets the mt tdl parameter items.
        /// </summary>
        /// <value>
        /// The mt tdl parameter items.
        /// </value>
        public IList<MtTdlParameterDataModel> MtTdlParameterItems => FlashSettingCollection.MtTdlParameterCollection;

        private MtAnalyzerComWrapper MtAnalyzerComWrapper
        {
            get
            {
                // The wrapper is created lazily on first access. The constructor is the first
                // caller, so every later access sees the same instance.
                if (mtAnalyzerComWrapper == null)
                {
                    mtAnalyzerComWrapper = MtAnalyzerComWrapper.Create();
                }

                return mtAnalyzerComWrapper;
            }
        }

        /// <summary>
        /// Gets the localized resource.
        /// </summary>
        /// <value>
        /// The localized resource.
        /// </value>
        public LocalizedResources Resources => LocalizationService.Resources;

        /// <summary>
        /// Gets a localization service.
        /// </summary>
        public LocalizationService LocalizationService => LocalizationService.Instance;

        /// <summary>
        /// Gets the device meta data.
        /// </summary>
        /// <value>
        /// The device meta data.
        /// </value>
        internal DeviceMetaData DeviceMetaData => deviceMetaData ??= new DeviceMetaData();

        /// <summary>
        /// Initializes a new instance of the <see cref="MtAnalyzerComManager" /> class and subscribes to the device events.
        /// </summary>
        public MtAnalyzerComManager()
        {
            // The manager's own handlers are attached before the wrapper subscribes to its events.
            SubscribeEvents();
            MtAnalyzerComWrapper.SubscribeEvents();
        }

        /// <summary>
        /// Finalizes an instance of the <see cref="MtAnalyzerComManager"/> class.
        /// </summary>
        ~MtAnalyzerComManager()
        {
            // This runs on the finalizer thread whenever the garbage collector decides, not at a
            // defined point in the program.
            UnsubscribeEvents();
            MtAnalyzerComWrapper.UnsubscribeEvents();
        }

        private void SubscribeEvents()
        {
            // Detaching first keeps a repeated call from attaching the handlers twice. Removing a
            // handler that was never attached has no effect.
            UnsubscribeEvents();
            if (MtAnalyzerComWrapper != null)
            {
                MtAnalyzerComWrapper.OnRaiseConnectEvent += MtAnalyzerComWrapperOnRaiseConnectEvent;
                MtAnalyzerComWrapper.OnRaiseEnvironment2Event += MtAnalyzerComWrapperOnRaiseEnvironment2Event;
                MtAnalyzerComWrapper.OnRaiseDiagramm2Event += MtAnalyzerComWrapperOnRaiseDiagramm2Event;
                MtAnalyzerComWrapper.OnRaiseRawdataEvent += MtAnalyzerComWrapperOnRaiseRawdataEvent;
                // The field is used directly here. This relies on the property access above having
                // already created the wrapper.
                mtAnalyzerComWrapper.OnRaiseProgressEvent += MtAnalyzerComWrapperOnRaiseProgressEvent;
                mtAnalyzerComWrapper.OnRaiseDiagnosticEvent += MtAnalyzerComWrapperOnRaiseDiagnosticEvent;
                mtAnalyzerComWrapper.OnRaiseConfigurationIdEvent += MtAnalyzerComWrapper_OnRaiseConfigurationIdEvent;
            }
        }

        private void UnsubscribeEvents()
        {
            if (MtAnalyzerComWrapper != null)
            {
                MtAnalyzerComWrapper.OnRaiseConnectEvent -= MtAnalyzerComWrapperOnRaiseConnectEvent;
                MtAnalyzerComWrapper.OnRaiseEnvironment2Event -= MtAnalyzerComWrapperOnRaiseEnvironment2Event;
                MtAnalyzerComWrapper.OnRaiseDiagramm2Event -= MtAnalyzerComWrapperOnRaiseDiagramm2Event;
                MtAnalyzerComWrapper.OnRaiseRawdataEvent -= MtAnalyzerComWrapperOnRaiseRawdataEvent;
                mtAnalyzerComWrapper.OnRaiseProgressEvent -= MtAnalyzerComWrapperOnRaiseProgressEvent;
                mtAnalyzerComWrapper.OnRaiseDiagnosticEvent -= MtAnalyzerComWrapperOnRaiseDiagnosticEvent;
                mtAnalyzerComWrapper.OnRaiseConfigurationIdEvent -= MtAnalyzerComWrapper_OnRaiseConfigurationIdEvent;
            }
        }

        private void MtAnalyzerComWrapperOnRaiseConnectEvent(object sender, ConnectEventArgs args)
        {
            // The lock covers only the call that starts OnRaiseConnect. That async void method
            // returns at its first await, so the lock is released before the Task.Run body runs.
            // Connect events arriving close together can therefore have their bodies running at
            // the same time.
            lock (Globals.LockObjRaiseConnectEvent)
            {
                OnRaiseConnect(args);
            }
        }

        private async void OnRaiseConnect(ConnectEventArgs args)
        {
            await Task.Run(() =>
            {
                // The order matters. The connection state and a fresh parameter collection are set
                // first. The device parameters are then read into that collection and into
                // DeviceMetaData. Only after that is the message sent, so receivers see the data
                // of the new connection.
                SetConnectionParameters(args);
                GetTDLDeviceData();
                LogManager.WriteErrorInDebugMode("Start Connected Event");
                Messenger.Send(args);
                LogManager.WriteErrorInDebugMode("End Connected Event");
                // On a disconnect the flag is reset, so the next connection reads the device data
                // again. While connected, repeated connect events skip the reads.
                if (!ConnectionState)
                {
                    IsConnectedFirstTime = true;
                }
            });
        }

        private void SetConnectionParameters(ConnectEventArgs args)
        {
            ConnectionState = args.State;
            // Replacing the collection drops every old and new value from the previous connection.
            // Callers still holding the list from MtTdlParameterItems keep the previous list, not
            // the new one.
            flashSettingCollection = MtTdlParameterDataModelCollection.Create();
        }

        private void MtAnalyzerComWrapperOnRaiseRawdataEvent(object sender, RawdataEventArgs args)
        {
            lock (Globals.LockObjRawdataEvent)
            {
                OnRaiseRawData(args);
            }
        }

        private async void OnRaiseRawData(RawdataEventArgs args)
        {
            await Task.Run(() =>
            {
                LogManager.WriteErrorInDebugMode("Start Rawdata Event");
                Messenger.Send(args);
                LogManager.WriteErrorInDebugMode("End Rawdata Event");
            });
        }

        private void MtAnalyzerComWrapperOnRaiseDiagramm2Event(object sender, Diagramm2EventArgs args)
        {
            lock (Globals.LockObjDiagramm2Event)
            {
                OnRaiseDiagram(args);
            }
        }

        private async void OnRaiseDiagram(Diagramm2EventArgs args)
        {
            await Task.Run(() =>
            {
                LogManager.WriteErrorInDebugMode("Start Diagramm2 Event");
                Messenger.Send(args);
                LogManager.WriteErrorInDebugMode("End Diagramm2 Event");
            });
        }

        private void MtAnalyzerComWrapperOnRaiseEnvironment2Event(object sender, EnvEventArgs2 args)
        {
            lock (Globals.LockObjEnvironment2Event)
            {
                OnRaiseEnvironment(args);
            }
        }

        private async void OnRaiseEnvironment(EnvEventArgs2 args)
        {
            await Task.Run(() =>
            {
                LogManager.WriteErrorInDebugMode("Start Environment Data");
                Messenger.Send(args);
                LogManager.WriteErrorInDebugMode("End Environment Data");
            });
        }

        private void MtAnalyzerComWrapperOnRaiseProgressEvent(object sender, ProgressEventArgs args)
        {
            lock (Globals.LockObjRaiseProgressEvent)
            {
                // Progress events with null arguments are dropped and never reach the messenger.
                if (args != null)
                {
                    OnRaiseProgressEvent(args);
                }
            }
        }

        private async void OnRaiseProgressEvent(ProgressEventArgs args)
        {
            await Task.Run(() =>
            {
                LogManager.WriteErrorInDebugMode("Start Progress Event");
                Messenger.Send(args);
                LogManager.WriteErrorInDebugMode("End Progress Event");
            });
        }

        private void MtAnalyzerComWrapperOnRaiseDiagnosticEvent(object sender, DiagnosticEventArgs args)
        {
            lock (Globals.LockObjRaiseDiagnosticEvent)
            {
                OnRaiseDiagnosticEvent(args);
            }
        }

        private async void OnRaiseDiagnosticEvent(DiagnosticEventArgs args)
        {
            await Task.Run(() =>
            {
                LogManager.WriteErrorInDebugMode("Start Diagnostic Event");
                Messenger.Send(args);
                LogManager.WriteErrorInDebugMode("End Diagnostic Event");
            });
        }

        private void MtAnalyzerComWrapper_OnRaiseConfigurationIdEvent(object sender, ConfigIdEventArgs args)
        {
            lock (Globals.LockObjRaiseConfigurationIdEvent)
            {
                OnRaiseConfigurationIdEvent(args);
            }
        }

        private async void OnRaiseConfigurationIdEvent(ConfigIdEventArgs args)
        {
            await Task.Run(() =>
            {
                LogManager.WriteErrorInDebugMode("Start ConfigIdEvent");
                Messenger.Send(args);
                // ConfigurationId is updated only after the message is sent. Receivers that read
                // ConfigurationId while handling the message still see the previous id.
                ConfigurationId = args.ConfigurationID;
                LogManager.WriteErrorInDebugMode("End ConfigIdEvent");
            });
        }

        /// <summary>
        /// Gets the mt tdl parameter data model.
        /// </summary>
        /// <param name="parameterName">Name of the parameter.</param>
        /// <returns> The mt tdl parameter data model.</returns>
        public MtTdlParameterDataModel GetMtTdlParameterDataModel(string parameterName)
        {
            // The match is an exact, case-sensitive name comparison. If several items share a
            // name, the first one wins. Null is returned when nothing matches.
            return MtTdlParameterItems.FirstOrDefault(x => x.Name == parameterName);
        }

        /// <summary>
        /// Updates the new value.
        /// </summary>
        /// <param name="parameterName">Name of the parameter.</param>
        /// <param name="newValue">The new value.</param>
        public void UpdateNewValue(string parameterName, object newValue)
        {
            var item = GetMtTdlParameterDataModel(parameterName);
            if (item != null)
            {
                item.NewValue = newValue;
            }
        }

        /// <summary>
        /// Updates the old value.
        /// </summary>
        /// <param name="parameterName">Name of the parameter.</param>
        /// <param name="oldValue">The old value.</param>
        public void UpdateOldValue(string parameterName, object oldValue)
        {
            var item = GetMtTdlParameterDataModel(parameterName);
            // The old value is stored only for items whose CanShow is false. Items with CanShow
            // set keep their current old value.
            if (item != null && !item.CanShow)
            {
                item.OldValue = oldValue;
            }
        }

        /// <summary>
        /// Updates the new and old value.
        /// </summary>
        public void UpdateNewAndOldValue(string parameterName, object value)
        {
            var item = GetMtTdlParameterDataModel(parameterName);
            if (item != null)
            {
                item.OldValue = value;
                item.NewValue = value;
            }
        }

        /// <summary>
        /// Gets the old boolean value.
        /// </summary>
        /// <param name="parameterName">Name of the parameter.</param>
        /// <returns>The old boolean value, or null if not available.</returns>
        public bool? GetBoolOldValue(string parameterName)
        {
            var item = GetMtTdlParameterDataModel(parameterName);
            // The cast unboxes. It throws if the stored object is not exactly a bool, even when
            // Type says boolean. A value whose text form is empty is treated as missing and gives
            // null.
            if (item != null && item.Type == ParameterTypes.BOOLEAN_TYPE && item.OldValue != null && !string.IsNullOrEmpty(item.OldValue.ToString()))
            {
                return (bool)item.OldValue;
            }

            return null;
        }

        /// <summary>
        /// Gets the old int value.
        /// </summary>
        /// <param name="parameterName">Name of the parameter.</param>
        /// <returns>The old integer value, or null if not available.</returns>
        public int? GetIntOldValue(string parameterName)
        {
            var item = GetMtTdlParameterDataModel(parameterName);
            if (item != null && item.Type == ParameterTypes.INT_TYPE && item.OldValue != null && !string.IsNullOrEmpty(item.OldValue.ToString()))
            {
                // The unboxing requires a boxed int. A boxed long or another numeric type throws
                // InvalidCastException.
                return (int)item.OldValue;
            }

            return null;
        }

        /// <summary>
        /// Gets the old float value.
        /// </summary>
        public float? GetFloatOldValue(string parameterName)
        {
            var item = GetMtTdlParameterDataModel(parameterName);
            if (item != null && item.Type == ParameterTypes.FLOAT_TYPE && item.OldValue != null && !string.IsNullOrEmpty(item.OldValue.ToString()))
            {
                // The unboxing requires a boxed float. A boxed double throws InvalidCastException.
                return (float)item.OldValue;
            }

            return null;
        }

        /// <summary>
        /// Gets the new value.
        /// </summary>
        public object GetNewValue(string parameterName)
        {
            var item = GetMtTdlParameterDataModel(parameterName);
            if (item != null)
            {
                return item.NewValue;
            }

            return null;
        }

        /// <summary>
        /// Gets the float tdl parameter.
        /// </summary>
        /// <param name="paramName">Name of the parameter.</param>
        /// <param name="paramValue">The parameter value.</param>
        /// <param name="canUpdateFlashOldValue">Whether the stored old value is updated.</param>
        /// <returns>True if the parameter was read.</returns>
        public bool GetTDLParam_float(string paramName, out float paramValue, bool canUpdateFlashOldValue = true)
        {
            // When canUpdateFlashOldValue is false, the device is read but the stored old value is
            // left alone. A failed read never touches the collection.
            var isSuccess = MtAnalyzerComWrapper.GetTDLParam_float(paramName, out paramValue);
            if (isSuccess && canUpdateFlashOldValue)
            {
                UpdateOldValue(paramName, paramValue);
            }

            return isSuccess;
        }

        /// <summary>
        /// Get the connected sensor type.
        /// </summary>
        /// <param name="gas1">string of gas1.</param>
        /// <param name="gas2">string of gas2.</param>
        /// <returns>The sensor type.</returns>
        public SensorTypes GetSensorType(out string gas1, out string gas2)
        {
            return MtAnalyzerComWrapper.GetSensorType(out gas1, out gas2);
        }

        /// <summary>
        /// Gets the bool tdl parameter.
        /// </summary>
        /// <param name="paramName">Name of the parameter.</param>
        /// <param name="paramValue">The parameter value.</param>
        /// <param name="canUpdateFlashOldValue">Whether the stored old value is updated.</param>
        /// <returns>True if the parameter was read.</returns>
        public bool GetTDLParam_bool(string paramName, out bool paramValue, bool canUpdateFlashOldValue = true)
        {
            var isSuccess = MtAnalyzerComWrapper.GetTDLParam_bool(paramName, out paramValue);
            if (isSuccess && canUpdateFlashOldValue)
            {
                UpdateOldValue(paramName, paramValue);
            }

            return isSuccess;
        }

        /// <summary>
        /// Get tdl parameter for type integer.
        /// </summary>
        /// <param name="paramName">The parameter name.</param>
        /// <param name="paramValue">The parameter value.</param>
        /// <param name="canUpdateFlashOldValue">Whether the stored old value is updated.</param>
        /// <returns>True if the parameter was read.</returns>
        public bool GetTDLParam_long(string paramName, out int paramValue, bool canUpdateFlashOldValue = true)
        {
            var isSuccess = MtAnalyzerComWrapper.GetTDLParam_long(paramName, out paramValue);
            if (isSuccess && canUpdateFlashOldValue)
            {
                UpdateOldValue(paramName, paramValue);
            }

            return isSuccess;
        }

        /// <summary>
        /// Sets the TDL parameter as a float.
        /// </summary>
        /// <param name="paramName">The TDL parameter name.</param>
        /// <param name="paramValue">The TDL parameter value.</param>
        /// <param name="isPermanent">Whether the value is written permanently.</param>
        /// <returns>True if the parameter was written.</returns>
        public bool SetTDLParam_float(string paramName, ref float paramValue, bool isPermanent = false)
        {
            // The wrapper takes the value by reference. What gets stored is the value after the
            // call, which may differ from what the caller passed.
            var isWritten = MtAnalyzerComWrapper.SetTDLParam_float(paramName, ref paramValue, isPermanent);
            if (isWritten)
            {
                // A permanent write sets the old and new values to the same value, so the
                // parameter no longer shows as changed. A temporary write updates only the new
                // value, so old and new differ.
                if (isPermanent)
                {
                    UpdateNewAndOldValue(paramName, paramValue);
                }
                else
                {
                    UpdateNewValue(paramName, paramValue);
                }
            }

            return isWritten;
        }

        /// <summary>
        /// Sets the TDL integer parameter.
        /// </summary>
        /// <param name="paramName">The TDL parameter name.</param>
        /// <param name="paramValue">The TDL parameter value.</param>
        /// <param name="isPermanent">Whether the value is written permanently.</param>
        /// <returns>True if the parameter was written.</returns>
        public bool SetTDLParam_long(string paramName, ref int paramValue, bool isPermanent)
        {
            var isWritten = MtAnalyzerComWrapper.SetTDLParam_long(paramName, ref paramValue, isPermanent);
            if (isWritten)
            {
                if (isPermanent)
                {
                    UpdateNewAndOldValue(paramName, paramValue);
                }
                else
                {
                    UpdateNewValue(paramName, paramValue);
                }
            }

            return isWritten;
        }

        /// <summary>
        /// Sets the TDL bool parameter.
        /// </summary>
        /// <param name="paramName">The TDL parameter name.</param>
        /// <param name="paramValue">The TDL parameter value.</param>
        /// <param name="isPermanent">Whether the value is written permanently.</param>
        /// <returns>True if the parameter was written.</returns>
        public bool SetTDLParam_bool(string paramName, ref bool paramValue, bool isPermanent)
        {
            var isWritten = MtAnalyzerComWrapper.SetTDLParam_bool(paramName, ref paramValue, isPermanent);
            if (isWritten)
            {
                if (isPermanent)
                {
                    UpdateNewAndOldValue(paramName, paramValue);
                }
                else
                {
                    UpdateNewValue(paramName, paramValue);
                }
            }

            return isWritten;
        }

        /// <summary>
        /// Sets the TDL string parameter.
        /// </summary>
        /// <param name="paramName">The TDL parameter name.</param>
        /// <param name="paramValue">The TDL parameter value.</param>
        /// <param name="isPermanent">Whether the value is written permanently.</param>
        /// <returns> The TDL paramString value. </returns>
        public string SetTDLParam_string(string paramName, string paramValue, bool isPermanent)
        {
            // Unlike the other setters, this call does not update the parameter collection.
            return MtAnalyzerComWrapper.SetTDLParam_string(paramName, paramValue, isPermanent);
        }

        /// <summary>
        /// Gets the calibration history.
        /// </summary>
        /// <param name="calibrationHistory">The calibration history.</param>
        public void GetCalibrationHistory(out TCalHistElement[] calibrationHistory)
        {
            MtAnalyzerComWrapper.GetCalibrationHistory(out calibrationHistory);
        }

        /// <summary>
        /// Method to start process calibration.
        /// </summary>
        /// <param name="adjCalSelect">The Adj calibration selector value.</param>
        /// <param name="gasPpm">The gas ppm value.</param>
        /// <returns>A value indicating whether the start process calibration is successful. A return value of true indicates success.</returns>
        public bool StartProcessCalibration(int adjCalSelect, float gasPpm)
        {
            return MtAnalyzerComWrapper.StartProcessCalibration(adjCalSelect, gasPpm);
        }

        /// <summary>
        /// Start one point calibration.
        /// </summary>
        /// <param name="adjCalSelect">Adjust calibration select factor.</param>
        /// <param name="gasPpm">Gas Ppm value.</param>
        /// <param name="calTemperatureC">Calibration temperature in degree celsius.</param>
        /// <param name="calPressureHPa">Calibration pressure in hectopascal.</param>
        /// <param name="calPathlenCm">Calibration pathlength in centimetre.</param>
        /// <returns>A value indicating whether the start one point calibration is successful. A return value of true indicates success.</returns>
        public bool StartOnePointCalibration(int adjCalSelect, float gasPpm, float calTemperatureC, float calPressureHPa, float calPathlenCm)
        {
            return MtAnalyzerComWrapper.StartOnePointCalibration(adjCalSelect, gasPpm, calTemperatureC, calPressureHPa, calPathlenCm);
        }

        /// <summary>
        /// Starts the factory calibration.
        /// </summary>
        /// <param name="gasPpm">The gas PPM value to use for calibration.</param>
        /// <param name="calTemperatureC">Calibration temperature in degree celsius.</param>
        /// <param name="calPressureHPa">The calibration gas pressure in hectopascal.</param>
        /// <returns>A value indicating whether the start factory calibration is successful. A return value of true indicates success.</returns>
        public bool StartFactoryCalibration(float gasPpm, float calTemperatureC, float calPressureHPa)
        {
            return MtAnalyzerComWrapper.StartFactoryCalibration(gasPpm, calTemperatureC, calPressureHPa);
        }

        /// <summary>
        /// Gets the ISM data from the device.
        /// </summary>
        /// <returns>True if the data was successfully retrieved from the device.</returns>
        [CLSCompliant(false)]
        public bool GetISMData(out string serial, out string serialShaft, out string orderNumber, out string articleNumber, out bool isNewInstrument, out uint productionState)
        {
            // Only the four text fields are copied into the diagnostic model. isNewInstrument and
            // productionState are passed back to the caller only.
            var isSuccess = MtAnalyzerComWrapper.GetISMData(out serial, out serialShaft, out orderNumber, out articleNumber, out isNewInstrument, out productionState);
            if (isSuccess)
            {
                // The models are updated only on success. A failed read keeps the previous
                // identity values shown.
                SerialNumberValue = serial;
                ArticleNumberValue = articleNumber;
                OrderNumberValue = orderNumber;
                SerialShaftValue = serialShaft;
            }

            return isSuccess;
        }

        /// <summary>
        /// Get the active TDL interface(serial, ethernet or USB).
        /// </summary>
        /// <returns>The list of TDL interface.</returns>
        [CLSCompliant(false)]
        public TDLInterface[] GetActiveInterfaceList()
        {
            return MtAnalyzerComWrapper.GetActiveInterfaceList();
        }

        /// <summary>
        /// Set the ethernet device with the selected device id.
        /// </summary>
        /// <param name="deviceId">The device id.</param>
        /// <returns>Returns true if device is selected.</returns>
        public bool SetEthernetDevice(string deviceId)
        {
            return MtAnalyzerComWrapper.SetEthernetDevice(deviceId);
        }

        /// <summary>
        /// Get target info list. IpAddress and Device Type.
        /// </summary>
        /// <returns>The list of device type and ip address.</returns>
        public IList<string> GetTargetInfoList()
        {
            // An empty list is returned when the wrapper gives null, so callers never receive
            // null.
            IList<string> deviceTypeAndIpAddressList = new List<string>();
            var targetInfoPacket = MtAnalyzerComWrapper.GetTargetInfoList();
            if (targetInfoPacket != null)
            {
                foreach (var target in targetInfoPacket)
                {
                    var ipAddress = IpAddressConverter.ConvertIPAddress(target.u32IpAddr);
                    var firmwareVersion = target.Version;
                    // The device type is derived from the firmware version reported with each
                    // target, and it is combined with the converted address.
                    deviceTypeAndIpAddressList.Add(IpAddressConverter.GetDeviceTypeAndIpAddress(firmwareVersion, ipAddress));
                }
            }

            return deviceTypeAndIpAddressList;
        }

        /// <summary>
        /// Gets the TDL device data.
        /// </summary>
        public void GetTDLDeviceData()
        {
            // The device data is read only on the first connect event after start or after a
            // disconnect. The flag is then cleared so later events skip the reads.
            if (IsConnectedFirstTime)
            {
                GetUnitOfMeasurementDeviceData();
                GetEnvironmentDeviceData();
                GetOtherDeviceData();
                GetEGasCalStatusData();
                IsConnectedFirstTime = false;
            }
        }

        /// <summary>
        /// Gets the other device data.
        /// </summary>
        public void GetOtherDeviceData()
        {
            // Each field is assigned only when its read succeeds. On failure, DeviceMetaData keeps
            // whatever value it held before.
            if (GetTDLParam_long("Start Index", out int startIndex))
            {
                DeviceMetaData.StartIndex = startIndex;
            }

            if (GetTDLParam_long("Sample Nr", out int sampleCount))
            {
                DeviceMetaData.SampleCount = sampleCount;
            }

            if (GetTDLParam_long("meas_int_ms", out int measIntMs))
            {
                DeviceMetaData.MeasIntMs = measIntMs;
            }

            if (GetTDLParam_long("X-Offset", out int xOffset))
            {
                DeviceMetaData.XOffset = xOffset;
            }
        }

        /// <summary>
        /// Gets the unit of measurement device data.
        /// </summary>
        public void GetUnitOfMeasurementDeviceData()
        {
            if (GetTDLParam_long("unit_temperature", out int temperatureType))
            {
                DeviceMetaData.TemperatureType = temperatureType;
            }

            if (GetTDLParam_long("unit_pressure", out int pressureType))
            {
                DeviceMetaData.PressureType = pressureType;
            }

            if (GetTDLParam_long("unit_gas", out int gasType))
            {
                DeviceMetaData.GasType = gasType;
            }
        }

        /// <summary>
        /// Gets the environment device data.
        /// </summary>
        public void GetEnvironmentDeviceData()
        {
            if (GetTDLParam_bool("Temperature_Manual", out bool enableFixedTemperature))
            {
                DeviceMetaData.EnableFixedTemperature = enableFixedTemperature;
            }

            if (GetTDLParam_float("Temperatur [C]", out var temperatureValue))
            {
                DeviceMetaData.TemperatureValue = temperatureValue;
            }

            if (GetTDLParam_bool("Pressure_Manual", out bool enableFixedPressure))
            {
                DeviceMetaData.EnableFixedPressure = enableFixedPressure;
            }

            if (GetTDLParam_float("Druck [mBar]", out var pressureValue))
            {
                DeviceMetaData.PressureValue = pressureValue;
            }

            if (GetTDLParam_float("O-Laenge [cm]", out var pathLength))
            {
                DeviceMetaData.PathLength = pathLength;
            }

            // The sensor type is stored further down only together with the gas1 simulation value.
            // If gas1 is empty or "none", SensorType in DeviceMetaData is left unchanged.
            var sensorType = GetSensorType(out var gas1, out var gas2);

            // The gas1 reference value is read only when a gas1 name is present and is not "none"
            // (case ignored).
            if (!string.IsNullOrEmpty(gas1) && !gas1.Equals("none", StringComparison.OrdinalIgnoreCase) && GetTDLParam_float("O2-Ref [ppm]", out var gas1Simulation))
            {
                DeviceMetaData.Gas1Simulation = gas1Simulation;
                DeviceMetaData.SensorType = sensorType;
            }

            // Gas2 is also skipped when its name is "G2", so no reference value is read for it.
            if (!string.IsNullOrEmpty(gas2) && !gas2.Equals("none", StringComparison.OrdinalIgnoreCase) && !gas2.Equals("G2", StringComparison.OrdinalIgnoreCase) && GetTDLParam_float("Gas2-Ref [ppm]", out var gas2Simulation))
            {
                DeviceMetaData.Gas2Simulation = gas2Simulation;
            }
        }

        /// <summary>
        /// GETs the e gas cal status data.
        /// </summary>
        public void GetEGasCalStatusData()
        {
            if (GetTDLParam_long("EGAS_cal_state", out int gasCalStatus))
            {
                DeviceMetaData.EGasCalStatus = gasCalStatus;
            }
        }
    }
}
