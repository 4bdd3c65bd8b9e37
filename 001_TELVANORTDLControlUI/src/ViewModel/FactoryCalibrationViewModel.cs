/*
 * Connects a factory-calibration screen to the shared MtAnalyzerComManager service. Most
 * properties read their values from that manager and write them back to it. Each calibration
 * setter sends a change to the device with SetTDLParam_float, unless the shared IsReadInProgress
 * flag is set. In that case the setter only updates the cached copy. GetAnalogInputOutput and
 * GetEGasCalStatus set that flag while they pull values from the device, and run when the factory
 * calibration tab is selected or a config id event arrives. Connection messages rebuild the gas
 * list, and the two commands either start a calibration on the chosen channel or send the EGas
 * calibration status.
 */
using CommunityToolkit.Mvvm.Input;
using CommunityToolkit.Mvvm.Messaging;
using TELVANOR.TDLControl.Common;
using TELVANOR.TDLControl.Common.Utilities;
using TELVANOR.TDLControl.UI.Messages;
using mtAnalyzerCom;
using static mtAnalyzerCom.Proto;
using System;
using System.Collections.ObjectModel;
using System.Windows;

namespace TELVANOR.TDLControl.UI.ViewModel
{
    /// <summary>
    /// This class is the view model class for FactoryCalibration.xaml
    /// </summary>
    [System.CLSCompliant(false)]
    public class FactoryCalibrationViewModel : TdlControlBaseViewModel, CommunityToolkit.Mvvm.Messaging.IRecipient<ConnectEventArgs>
    {
        #region propertry

        /// <summary>
        /// Backing field for the lazily resolved service. It stays null until the
        /// MtAnalyzerComManager property is first read.
        /// </summary>
        MtAnalyzerComManager mtAnalyzerComManager;

        /// <summary>
        /// Holds the gas names offered for dual-channel sensors. Receive fills it; for any other
        /// sensor it stays empty, which makes IsDualGas false.
        /// </summary>
        private ObservableCollection<string> availbleGas;

        /// <summary>
        /// Index into AvailableGases. FactoryCalibrationCommandExecuted treats 0 as the first
        /// channel and 1 as the second; any other value starts no calibration on a dual-channel
        /// sensor.
        /// </summary>
        private int selectedGas;

        private MtAnalyzerComManager MtAnalyzerComManager
        {
            get
            {
                // Resolves the service from the app's container on first access and then reuses
                // it. A null result is not kept, so each later access asks the container again.
                // That is why the public properties check this accessor for null.
                mtAnalyzerComManager ??= App.Current.Services.GetService(typeof(MtAnalyzerComManager)) as MtAnalyzerComManager;
                return mtAnalyzerComManager;
            }
        }

        /// <summary>
        /// Unlike the other accessors, this one reads through MtAnalyzerComManager without a null
        /// check. Callers in this class reach it only after checking the manager, or inside try
        /// blocks.
        /// </summary>
        private DeviceMetaData DeviceMetaData
        {
            get
            {
                return MtAnalyzerComManager.DeviceMetaData;
            }
        }

        /// <summary>
        /// Gets or sets the Device connection state
        /// </summary>
        public Boolean ConnectionState
        {
            get
            {
                // Reports false when no manager is available. That makes OnLoaded load default
                // data, and makes both command handlers do nothing.
                if (MtAnalyzerComManager != null)
                {
                    return MtAnalyzerComManager.ConnectionState;
                }
                else
                {
                    return false;
                }
            }
            set
            {
                // Raises the change only when the manager's state actually differs, so setting the
                // same state again causes no UI refresh.
                if (MtAnalyzerComManager != null && MtAnalyzerComManager.ConnectionState != value)
                {
                    MtAnalyzerComManager.ConnectionState = value;
                    OnPropertyChanged("ConnectionState");
                }
            }
        }

        /// <summary>
        /// Shared flag. While it is true, the calibration setters update only the cached value and
        /// DeviceMetaData is left to the caller, so values just read from the device are not
        /// written straight back. LoadDefaultData, GetAnalogInputOutput and GetEGasCalStatus set
        /// it.
        /// </summary>
        public bool IsReadInProgress { get; set; }

        /// <summary>
        /// Gets the Gas 1 Concentration value.
        /// </summary>
        public float Gas1Concentration
        {
            get
            {
                if (MtAnalyzerComManager != null)
                {
                    // Has no change notification of its own. The view picks up new values only
                    // when NotifyAllPropertyChanged runs.
                    return MtAnalyzerComManager.Gas1Simulation;
                }
                return 0;
            }
        }

        /// <summary>
        /// Gets the Gas 2 Concentration value.
        /// </summary>
        public float Gas2Concentration
        {
            get
            {
                if (MtAnalyzerComManager != null)
                {
                    return MtAnalyzerComManager.Gas2Simulation;
                }
                return 0;
            }
        }

        /// <summary>
        /// Gets the temperature value.
        /// </summary>
        public float TemperatureValue
        {
            get
            {
                if (MtAnalyzerComManager != null)
                {
                    // The raw value is in the unit given by DeviceMetaData.TemperatureType.
                    // Converting it to Celsius here means StartFactoryCalibration always receives
                    // the same unit, whatever the device is set to.
                    return TemperatureConverter.ConvertToCelsius(MtAnalyzerComManager.MeasurementDataTemperatureValue, MtAnalyzerComManager.DeviceMetaData.TemperatureType);
                }
                return 0;
            }
        }

        /// <summary>
        /// Gets the pressure value.
        /// </summary>
        public float PressureValue
        {
            get
            {
                if (MtAnalyzerComManager != null)
                {
                    // Converted to millibars from the unit in DeviceMetaData.PressureType for the
                    // same reason as the temperature value.
                    return PressureConverter.ConvertToMilliBars(MtAnalyzerComManager.MeasurementDataPressureValue, MtAnalyzerComManager.DeviceMetaData.PressureType);
                }
                return 0;
            }
        }

        /// <summary>
        /// Gets the available gases.
        /// </summary>
        public ObservableCollection<string> AvailableGases
        {
            get
            {
                return availbleGas;
            }
            set
            {
                // Compares references, so assigning a different collection with the same contents
                // still raises the notification. Edits made inside the same collection never reach
                // this setter.
                if (availbleGas != value)
                {
                    availbleGas = value;
                    OnPropertyChanged("AvailableGases");
                }
            }
        }

        /// <summary>
        /// Gets a value indicating whether gets analog out support
        /// </summary>
        public Boolean SupportsAnalogOutCalibration
        {
            get
            {
                if (MtAnalyzerComManager != null)
                {
                    return MtAnalyzerComManager.SupportsAnalogOutCalibration;
                }
                else
                {
                    return false;
                }
            }
            set
            {
                // Skips the notification when the flag already matches.
                if (MtAnalyzerComManager != null && MtAnalyzerComManager.SupportsAnalogOutCalibration != value)
                {
                    MtAnalyzerComManager.SupportsAnalogOutCalibration = value;
                    OnPropertyChanged("SupportsAnalogOutCalibration");
                }
            }
        }

        /// <summary>
        /// Gets the calibration value T_(4-20).
        /// </summary>
        public float AnalogInTemperature
        {
            get
            {
                if (MtAnalyzerComManager != null)
                {
                    return MtAnalyzerComManager.AnalogInTemperature;
                }
                return 0;
            }
            set
            {
                if (MtAnalyzerComManager == null)
                {
                    return;
                }
                // Changes smaller than Constants.FactoryCalibrationTolerance are dropped
                // completely: no device write, no cache update and no notification. For example,
                // if the tolerance were 0.01, going from 4.00 to 4.005 does nothing, while 4.00 to
                // 4.02 goes through.
                if (Math.Abs(MtAnalyzerComManager.AnalogInTemperature - value) < Constants.FactoryCalibrationTolerance)
                {
                    return;
                }
                // Outside a read, the value is sent to the device under the key "Cal_T_4_20". The
                // value is passed by ref, so later steps use whatever the call leaves in it. Each
                // calibration setter passes false as the last argument.
                if (!IsReadInProgress)
                {
                    MtAnalyzerComManager.SetTDLParam_float("Cal_T_4_20", ref value, false);
                    // The DeviceMetaData copy is updated here only on the edit path. During a
                    // read, GetAnalogInputOutput stores the device value there before assigning
                    // this property.
                    MtAnalyzerComManager.DeviceMetaData.AnalogInTemperature = value;
                }

                // The cached value is updated on both paths, so the UI shows values that were read
                // as well as values that were edited.
                MtAnalyzerComManager.AnalogInTemperature = value;
                OnPropertyChanged("AnalogInTemperature");
                // The comparison flag depends on this value, so it is notified along with it.
                OnPropertyChanged("HasAnalogInTemperatureValueChanged");

            }
        }

        /// <summary>
        /// Gets the original calibration value T_(4-20).
        /// </summary>
        public float OriginalAnalogInTemperature
        {
            get
            {
                if (MtAnalyzerComManager != null)
                {
                    // Baselines live in the manager's FactoryCalibrationModel.
                    // SetOriginalFactoryCalibrationModelData refreshes them after each device read
                    // or default load.
                    return MtAnalyzerComManager.FactoryCalibrationModel.OriginalAnalogInTemperature;
                }
                return 0;
            }
            set
            {
                if (MtAnalyzerComManager == null)
                {
                    return;
                }
                // Changes only the stored baseline. Nothing is sent to the device.
                MtAnalyzerComManager.FactoryCalibrationModel.OriginalAnalogInTemperature = value;
                OnPropertyChanged("OriginalAnalogInTemperature");
                OnPropertyChanged("HasAnalogInTemperatureValueChanged");
            }
        }

        /// <summary>
        /// Gets a value indicating whether the calibration value T_(4-20) has been changed.
        /// </summary>
        public bool HasAnalogInTemperatureValueChanged
        {
            get
            {
                // The comparison baseline is the manager's stored old value for the parameter key,
                // not OriginalAnalogInTemperature. A null result, from a missing manager or no
                // stored value, reports unchanged.
                float? floatValue = MtAnalyzerComManager?.GetFloatOldValue("Cal_T_4_20");
                // Uses the same tolerance as the setter, so a difference exactly equal to the
                // tolerance counts as changed. For example, with a tolerance of 0.01 and an old
                // value of 4.00, a current value of 4.01 returns true.
                return floatValue != null && Math.Abs(AnalogInTemperature - floatValue.Value) >= Constants.FactoryCalibrationTolerance;
            }
        }

        /// <summary>
        /// Gets the calibration value P_(4-20).
        /// </summary>
        public float AnalogInPressure
        {
            get
            {
                if (MtAnalyzerComManager != null)
                {
                    return MtAnalyzerComManager.AnalogInPressure;
                }
                return 0;
            }
            set
            {
                if (MtAnalyzerComManager == null)
                {
                    return;
                }
                // Same tolerance rule as AnalogInTemperature: sub-tolerance changes leave the
                // cache, the device and the notifications untouched.
                if (Math.Abs(MtAnalyzerComManager.AnalogInPressure - value) < Constants.FactoryCalibrationTolerance)
                {
                    return;
                }
                if (!IsReadInProgress)
                {
                    // The key "Cal_P_4_20" must match the one read in GetAnalogInputOutput and the
                    // one checked in HasAnalogInPressureValueChanged.
                    MtAnalyzerComManager.SetTDLParam_float("Cal_P_4_20", ref value, false);
                    MtAnalyzerComManager.DeviceMetaData.AnalogInPressure = value;
                }

                // Cached on both the edit path and the read path.
                MtAnalyzerComManager.AnalogInPressure = value;
                OnPropertyChanged("AnalogInPressure");
                OnPropertyChanged("HasAnalogInPressureValueChanged");
            }
        }

        /// <summary>
        /// Gets the original calibration value P_(4-20).
        /// </summary>
        public float OriginalAnalogInPressure
        {
            get
            {
                if (MtAnalyzerComManager != null)
                {
                    return MtAnalyzerComManager.FactoryCalibrationModel.OriginalAnalogInPressure;
                }
                return 0;
            }
            set
            {
                if (MtAnalyzerComManager == null)
                {
                    return;
                }
                // Only the baseline in FactoryCalibrationModel changes; the device value is not
                // touched.
                MtAnalyzerComManager.FactoryCalibrationModel.OriginalAnalogInPressure = value;
                OnPropertyChanged("OriginalAnalogInPressure");
                OnPropertyChanged("HasAnalogInPressureValueChanged");
            }
        }

        /// <summary>
        /// Gets a value indicating whether the calibration value P_(4-20) has been changed.
        /// </summary>
        public bool HasAnalogInPressureValueChanged
        {
            get
            {
                // A null old value means unchanged; otherwise the tolerance test from the setter
                // decides.
                float? floatValue = MtAnalyzerComManager?.GetFloatOldValue("Cal_P_4_20");
                return floatValue != null && Math.Abs(AnalogInPressure - floatValue.Value) >= Constants.FactoryCalibrationTolerance;
            }
        }

        /// <summary>
        /// Gets the Ch 1 offset calibration value.
        /// </summary>
        public float Out1Offset
        {
            get
            {
                if (MtAnalyzerComManager != null)
                {
                    return MtAnalyzerComManager.Out1Offset;
                }
                return 0;
            }
            set
            {
                if (MtAnalyzerComManager == null)
                {
                    return;
                }
                // Offsets default to 0 in LoadDefaultData, so a first edit to a value within
                // tolerance of 0 is dropped.
                if (Math.Abs(MtAnalyzerComManager.Out1Offset - value) < Constants.FactoryCalibrationTolerance)
                {
                    return;
                }
                if (!IsReadInProgress)
                {
                    // "Out 1 offset mA" is the exact key also used in GetAnalogInputOutput and
                    // HasOut1OffsetValueChanged, so all three must change together.
                    MtAnalyzerComManager.SetTDLParam_float("Out 1 offset mA", ref value, false);
                    MtAnalyzerComManager.DeviceMetaData.Out1Offset = value;
                }

                // Updated even during a read, so the refresh shows the device value.
                MtAnalyzerComManager.Out1Offset = value;
                OnPropertyChanged("Out1Offset");
                OnPropertyChanged("HasOut1OffsetValueChanged");

            }
        }

        /// <summary>
        /// Gets the original Ch 1 offset calibration value.
        /// </summary>
        public float OriginalOut1Offset
        {
            get
            {
                if (MtAnalyzerComManager != null)
                {
                    return MtAnalyzerComManager.FactoryCalibrationModel.OriginalOut1Offset;
                }
                return 0;
            }
            set
            {
                if (MtAnalyzerComManager == null)
                {
                    return;
                }
                MtAnalyzerComManager.FactoryCalibrationModel.OriginalOut1Offset = value;
                OnPropertyChanged("OriginalOut1Offset");
                OnPropertyChanged("HasOut1OffsetValueChanged");
            }
        }

        /// <summary>
        /// Gets a value indicating whether the Ch 1 offset calibration value has been changed.
        /// </summary>
        public bool HasOut1OffsetValueChanged
        {
            get
            {
                float? floatValue = MtAnalyzerComManager?.GetFloatOldValue("Out 1 offset mA");
                // True only when a stored old value exists and differs from the current offset by
                // at least the tolerance.
                return floatValue != null && Math.Abs(Out1Offset - floatValue.Value) >= Constants.FactoryCalibrationTolerance;
            }
        }

        /// <summary>
        /// Gets the Ch 1 slope calibration value.
        /// </summary>
        public float Out1Slope
        {
            get
            {
                if (MtAnalyzerComManager != null)
                {
                    return MtAnalyzerComManager.Out1Slope;
                }
                return 0;
            }
            set
            {
                if (MtAnalyzerComManager == null)
                {
                    return;
                }
                // Slopes default to 1 in LoadDefaultData, so with an unchanged default an edit to
                // 1 produces nothing here.
                if (Math.Abs(MtAnalyzerComManager.Out1Slope - value) < Constants.FactoryCalibrationTolerance)
                {
                    return;
                }
                if (!IsReadInProgress)
                {
                    // This key begins with a space. The same exact string is used in
                    // GetAnalogInputOutput and HasOut1SlopesetValueChanged, so an edit must be
                    // made in all three places.
                    MtAnalyzerComManager.SetTDLParam_float(" Out 1 slope mA", ref value, false);
                    MtAnalyzerComManager.DeviceMetaData.Out1Slope = value;
                }

                MtAnalyzerComManager.Out1Slope = value;
                OnPropertyChanged("Out1Slope");
                // The flag is notified under the name HasOut1SlopesetValueChanged, which matches
                // the property as declared below and in NotifyAllPropertyChanged.
                OnPropertyChanged("HasOut1SlopesetValueChanged");
            }
        }

        /// <summary>
        /// Gets the original Ch 1 slope calibration value.
        /// </summary>
        public float OriginalOut1Slope
        {
            get
            {
                if (MtAnalyzerComManager != null)
                {
                    return MtAnalyzerComManager.FactoryCalibrationModel.OriginalOut1Slope;
                }
                return 0;
            }
            set
            {
                if (MtAnalyzerComManager == null)
                {
                    return;
                }
                MtAnalyzerComManager.FactoryCalibrationModel.OriginalOut1Slope = value;
                OnPropertyChanged("OriginalOut1Slope");
                OnPropertyChanged("HasOut1SlopesetValueChanged");
            }
        }

        /// <summary>
        /// Gets a value indicating whether the Ch 1 slope calibration value has been changed.
        /// </summary>
        public bool HasOut1SlopesetValueChanged
        {
            get
            {
                // Looked up with the same space-prefixed key used when writing and reading the
                // slope.
                float? floatValue = MtAnalyzerComManager?.GetFloatOldValue(" Out 1 slope mA");
                return floatValue != null && Math.Abs(Out1Slope - floatValue.Value) >= Constants.FactoryCalibrationTolerance;
            }
        }

        /// <summary>
        /// Gets the Ch 2 offset calibration value.
        /// </summary>
        public float Out2Offset
        {
            get
            {
                if (MtAnalyzerComManager != null)
                {
                    return MtAnalyzerComManager.Out2Offset;
                }
                return 0;
            }
            set
            {
                if (MtAnalyzerComManager == null)
                {
                    return;
                }
                // Same tolerance guard as the other calibration setters.
                if (Math.Abs(MtAnalyzerComManager.Out2Offset - value) < Constants.FactoryCalibrationTolerance)
                {
                    return;
                }
                if (!IsReadInProgress)
                {
                    // "Out 2 offset mA" must match the key used in GetAnalogInputOutput and
                    // HasOut2OffsetValueChanged.
                    MtAnalyzerComManager.SetTDLParam_float("Out 2 offset mA", ref value, false);
                    MtAnalyzerComManager.DeviceMetaData.Out2Offset = value;
                }
                // The cached value is kept in step on both the read path and the edit path.
                MtAnalyzerComManager.Out2Offset = value;
                OnPropertyChanged("Out2Offset");
                OnPropertyChanged("HasOut2OffsetValueChanged");
            }
        }

        /// <summary>
        /// Gets the original Ch 2 offset calibration value.
        /// </summary>
        public float OriginalOut2Offset
        {
            get
            {
                if (MtAnalyzerComManager != null)
                {
                    return MtAnalyzerComManager.FactoryCalibrationModel.OriginalOut2Offset;
                }
                return 0;
            }
            set
            {
                if (MtAnalyzerComManager == null)
                {
                    return;
                }
                MtAnalyzerComManager.FactoryCalibrationModel.OriginalOut2Offset = value;
                OnPropertyChanged("OriginalOut2Offset");
                OnPropertyChanged("HasOut2OffsetValueChanged");
            }
        }

        /// <summary>
        /// Gets a value indicating whether the Ch 2 offset calibration value has been changed.
        /// </summary>
        public bool HasOut2OffsetValueChanged
        {
            get
            {
                // Old value for the channel 2 offset key; null means no change is reported.
                float? floatValue = MtAnalyzerComManager?.GetFloatOldValue("Out 2 offset mA");
                return floatValue != null && Math.Abs(Out2Offset - floatValue.Value) >= Constants.FactoryCalibrationTolerance;
            }
        }

        /// <summary>
        /// Gets the Ch 2 slope calibration value.
        /// </summary>
        public float Out2Slope
        {
            get
            {
                if (MtAnalyzerComManager != null)
                {
                    return MtAnalyzerComManager.Out2Slope;
                }
                return 0;
            }
            set
            {
                if (MtAnalyzerComManager == null)
                {
                    return;
                }
                if (Math.Abs(MtAnalyzerComManager.Out2Slope - value) < Constants.FactoryCalibrationTolerance)
                {
                    return;
                }
                if (!IsReadInProgress)
                {
                    // "Out 2 slope mA" has no leading space, unlike the channel 1 slope key. Each
                    // key must be used exactly as written.
                    MtAnalyzerComManager.SetTDLParam_float("Out 2 slope mA", ref value, false);
                    MtAnalyzerComManager.DeviceMetaData.Out2Slope = value;
                }
                // Cached after the optional write so that the notification shows the final value.
                MtAnalyzerComManager.Out2Slope = value;
                OnPropertyChanged("Out2Slope");
                OnPropertyChanged("HasOut2SlopeValueChanged");
            }
        }

        /// <summary>
        /// Gets the original Ch 2 slope calibration value.
        /// </summary>
        public float OriginalOut2Slope
        {
            get
            {
                if (MtAnalyzerComManager != null)
                {
                    return MtAnalyzerComManager.FactoryCalibrationModel.OriginalOut2Slope;
                }
                return 0;
            }
            set
            {
                if (MtAnalyzerComManager == null)
                {
                    return;
                }
                MtAnalyzerComManager.FactoryCalibrationModel.OriginalOut2Slope = value;
                OnPropertyChanged("OriginalOut2Slope");
                OnPropertyChanged("HasOut2SlopeValueChanged");
            }
        }

        /// <summary>
        /// Gets a value indicating whether the Ch 2 slope calibration value has been changed.
        /// </summary>
        public bool HasOut2SlopeValueChanged
        {
            get
            {
                // Compared against the stored old value with the shared tolerance.
                float? floatValue = MtAnalyzerComManager?.GetFloatOldValue("Out 2 slope mA");
                return floatValue != null && Math.Abs(Out2Slope - floatValue.Value) >= Constants.FactoryCalibrationTolerance;
            }
        }

        /// <summary>
        /// Gets or sets the selected Gas
        /// </summary>
        public int SelectedGas
        {
            get
            {
                return selectedGas;
            }
            set
            {
                // Notifies on every assignment, even when the value is unchanged. Receive resets
                // it to 0 on each connection message handled while connected.
                selectedGas = value;
                OnPropertyChanged("SelectedGas");
            }
        }


        /// <summary>
        /// Gets or sets the value indicating wether Ti440 device is Dual GAS.
        /// </summary>
        public bool IsDualGas
        {
            get
            {
                // True whenever AvailableGases has any entries, and false when the collection is
                // null. Receive adds two names only for dual-channel sensors.
                if (AvailableGases?.Count > 0)
                    return true;
                else
                    return false;
            }
        }

        /// <summary>
        /// Gets or sets the EGas Cal Status.
        /// </summary>
        public int EGasCalStatus
        {
            get
            {
                if (MtAnalyzerComManager != null)
                {
                    // Returns 0 when no manager is available, which makes CanShowEGasCalStatus and
                    // AllowEGasCalibration both false.
                    return MtAnalyzerComManager.EGasCalStatus;
                }
                else
                {
                    return 0;
                }
            }
            set
            {
                if (MtAnalyzerComManager == null)
                {
                    return;
                }
                // There is no equality or tolerance check here, and nothing is sent to the device.
                // Every assignment notifies the status and both flags derived from it. The device
                // write happens only through SetEGasCalStatusCommand.
                MtAnalyzerComManager.EGasCalStatus = value;
                OnPropertyChanged("EGasCalStatus");
                OnPropertyChanged("CanShowEGasCalStatus");
                OnPropertyChanged("AllowEGasCalibration");
            }
        }

        /// <summary>
        /// Gets or sets if EGas Cal is allowed
        /// </summary>
        public bool AllowEGasCalibration
        {
            get
            {
                // Only the status 2 counts as allowed; 0, 1 and any other value give false.
                return EGasCalStatus == 2;
            }
            set
            {
                // true stores 2 and false stores 1, so toggling from the UI never brings back 0 or
                // any other status. Going through the EGasCalStatus setter fires all three
                // notifications.
                if (value == false)
                {
                    EGasCalStatus = 1;
                }
                else
                {
                    EGasCalStatus = 2;
                }
            }
        }
        /// <summary>
        /// Gets or sets values for showing EGas Cal Status
        /// </summary>
        public bool CanShowEGasCalStatus
        {
            // Beyond the firmware check, it also needs a positive status, a non-null
            // DeviceInfoModel, and a sensor type other than ST_ELECTRO_LOW_CONCN. A status of 0
            // therefore always hides it.
            get
            {
                // Firmware 7.1 or newer qualifies: 7.1, 8.0 and 8.3 qualify, but 7.0 does not.
                return (EGasCalStatus > 0
                       && MtAnalyzerComManager != null
                       && MtAnalyzerComManager.DeviceInfoModel != null
                       && (MtAnalyzerComManager.DeviceInfoModel.FirmwareMajorVersion > 7
                           || (MtAnalyzerComManager.DeviceInfoModel.FirmwareMajorVersion == 7
                               && MtAnalyzerComManager.DeviceInfoModel.FirmwareMinorVersion >= 1))
                       && MtAnalyzerComManager.DeviceMetaData.SensorType != SensorTypes.ST_ELECTRO_LOW_CONCN);
            }
        }
        #endregion Properties

        #region commands

        /// <summary>
        /// Gets the command that is bound to the start factory calibration button of FactoryCalibration.xaml
        /// </summary>
        public IRelayCommand FactoryCalibrationCommand { get; }

        /// <summary>
        /// Gets the command that is bound to the SetEGasCalStatus button of FactoryCalibration.xaml
        /// </summary>
        public IRelayCommand SetEGasCalStatusCommand { get; }

        #endregion

        #region CTOR
        /// <summary>
        /// Initializes a new instance of the <see cref="FactoryCalibrationViewModel"/> class.
        /// </summary>
        public FactoryCalibrationViewModel()
        {
            // Both commands are created without a can-execute check. Each handler tests
            // ConnectionState itself and does nothing when disconnected.
            FactoryCalibrationCommand = new RelayCommand(FactoryCalibrationCommandExecuted);
            SetEGasCalStatusCommand = new RelayCommand(SetEGasCalStatusCommandExecuted);
            // Registers this instance for ConnectEventArgs through its IRecipient implementation,
            // so Receive runs on connection messages.
            Messenger.Register(this);
            // Assigned to the field directly, so no change notification is raised during
            // construction. IsDualGas starts out false.
            availbleGas = new ObservableCollection<string>();

        }
        #endregion CTOR


        #region Method

        /// <summary>
        /// Executed when user has loaded the tab the first time
        /// </summary>
        protected override void OnLoaded()
        {
            try
            {
                // Defaults are loaded only when disconnected. When connected, the tab-change and
                // auto-refresh paths fill in live device values instead.
                if (ConnectionState == false)
                {
                    LoadDefaultData();
                }
            }
            catch (Exception ex)
            {
                // Errors are logged and swallowed, as in every handler in this class.
                LogManager.WriteError(string.Empty, ex);
            }
        }

        /// <summary>
        /// A action that used to  Notify all properties in the view model whenever any value change.
        /// </summary>
        private void NotifyAllPropertyChanged()
        {
            // Raises notifications by string name. Renaming a bound property means updating this
            // list, and the matching OnPropertyChanged calls in the setters, as well.
            OnPropertyChanged("Gas1Concentration");
            OnPropertyChanged("Gas2Concentration");
            OnPropertyChanged("AdjustCalSelector");
            OnPropertyChanged("TemperatureValue");
            OnPropertyChanged("PressureValue");
            OnPropertyChanged("AnalogInTemperature");
            OnPropertyChanged("OriginalAnalogInTemperature");
            OnPropertyChanged("HasAnalogInTemperatureValueChanged");
            OnPropertyChanged("AnalogInPressure");
            OnPropertyChanged("OriginalAnalogInPressure");
            OnPropertyChanged("HasAnalogInPressureValueChanged");
            OnPropertyChanged("Out1Offset");
            OnPropertyChanged("OriginalOut1Offset");
            OnPropertyChanged("HasOut1OffsetValueChanged");
            OnPropertyChanged("Out1Slope");
            OnPropertyChanged("OriginalOut1Slope");
            OnPropertyChanged("HasOut1SlopesetValueChanged");
            OnPropertyChanged("Out2Offset");
            OnPropertyChanged("OriginalOut2Offset");
            OnPropertyChanged("HasOut2OffsetValueChanged");
            OnPropertyChanged("Out2Slope");
            OnPropertyChanged("OriginalOut2Slope");
            OnPropertyChanged("HasOut2SlopeValueChanged");
            OnPropertyChanged("AvailableGases");
            OnPropertyChanged("IsDualGas");
            OnPropertyChanged("EGasCalStatus");
            OnPropertyChanged("CanShowEGasCalStatus");
            OnPropertyChanged("AllowEGasCalibration");
            OnPropertyChanged("SupportsAnalogOutCalibration");
        }
        /// <summary>
        /// Loads the default data.
        /// </summary>
        public void LoadDefaultData()
        {
            try
            {
                // Queued with BeginInvoke, so the defaults are applied after this method returns.
                // The surrounding try catches only failures to queue the work, not exceptions
                // thrown inside it.
                System.Windows.Application.Current.Dispatcher.BeginInvoke(
                          new Action(() =>
                          {
                              // Setting the flag first makes the setters below cache the defaults
                              // without sending them to the device.
                              IsReadInProgress = true;
                              // The tolerance check still applies, so a setter whose cached value
                              // is already within tolerance of the default changes nothing. The
                              // final NotifyAllPropertyChanged refreshes the view either way.
                              AnalogInPressure = 1;
                              AnalogInTemperature = 1;
                              Out1Offset = 0;
                              Out1Slope = 1;
                              Out2Offset = 0;
                              Out2Slope = 1;
                              // Records the defaults as the baselines before the flag is cleared.
                              // The null-conditional calls skip this when there is no manager or
                              // model.
                              MtAnalyzerComManager?.FactoryCalibrationModel?.SetOriginalFactoryCalibrationModelData();
                              IsReadInProgress = false;
                              NotifyAllPropertyChanged();
                          }));
            }
            catch (Exception ex)
            {
                LogManager.WriteError(string.Empty, ex);
            }
        }

        /// <summary>
        /// Reads the EGas calibration state from the device and shows it.
        /// </summary>
        private void GetEGasCalStatus()
        {
            try
            {
                // Marks the read so EGasCalStatus assignments during it are not treated as user
                // edits.
                IsReadInProgress = true;
                // The state is applied only when the manager exists and the read reports success.
                // On failure, EGasCalStatus keeps its previous value.
                if (MtAnalyzerComManager != null && MtAnalyzerComManager.GetTDLParam_long("EGAS_cal_state", out int result, true))
                {

                    // Reached only with a non-null manager, so the DeviceMetaData accessor reads
                    // from a resolved service here.
                    if (DeviceMetaData != null)
                    {
                        DeviceMetaData.EGasCalStatus = result;
                    }
                    // Assigned through the property so that the status and both derived flags are
                    // notified.
                    EGasCalStatus = result;

                }
                IsReadInProgress = false;
            }
            catch (Exception ex)
            {
                // Cleared on failure too. Otherwise later calibration edits would stay cache-only
                // and the EGas command would not send.
                IsReadInProgress = false;
                LogManager.WriteError(string.Empty, ex);
            }

        }

        /// <summary>
        /// Get analig input T_(4-20),P_(4-20),I_1,_slop1,I_2,_slop1 value from device and display on the UI
        /// </summary>
        public void GetAnalogInputOutput()
        {
            try
            {
                // The flag stays set for the whole read, so each assignment below updates the
                // cache without writing back to the device.
                IsReadInProgress = true;
                if (MtAnalyzerComManager != null)
                {
                    if (DeviceMetaData != null)
                    {
                        // Pressure always passes true as the third argument. The other reads pass
                        // IsTabOpenedFirstTime, which TabItemChanged and ScreenAutoRefresh set to
                        // false after their first refresh.
                        if (MtAnalyzerComManager.GetTDLParam_float("Cal_P_4_20", out float pValue, true))
                        {
                            // Each successful value goes into DeviceMetaData and then through the
                            // property. A value within tolerance of the cached one leaves the
                            // cache unchanged, and a failed read keeps the earlier values.
                            DeviceMetaData.AnalogInPressure = pValue;
                            AnalogInPressure = DeviceMetaData.AnalogInPressure;
                        }
                        if (MtAnalyzerComManager.GetTDLParam_float("Cal_T_4_20", out float tValue, IsTabOpenedFirstTime))
                        {
                            DeviceMetaData.AnalogInTemperature = tValue;
                            AnalogInTemperature = DeviceMetaData.AnalogInTemperature;
                        }
                        if (MtAnalyzerComManager.GetTDLParam_float("Out 1 offset mA", out float o1OffsetValue, IsTabOpenedFirstTime))
                        {
                            DeviceMetaData.Out1Offset = o1OffsetValue;
                            Out1Offset = DeviceMetaData.Out1Offset;
                        }
                        // Read with the same space-prefixed key used by the Out1Slope setter.
                        if (MtAnalyzerComManager.GetTDLParam_float(" Out 1 slope mA", out float o1SlopeValue, IsTabOpenedFirstTime))
                        {
                            DeviceMetaData.Out1Slope = o1SlopeValue;
                            Out1Slope = DeviceMetaData.Out1Slope;
                        }
                        if (MtAnalyzerComManager.GetTDLParam_float("Out 2 offset mA", out float o2OffsetValue, IsTabOpenedFirstTime))
                        {
                            DeviceMetaData.Out2Offset = o2OffsetValue;
                            Out2Offset = DeviceMetaData.Out2Offset;
                        }
                        if (MtAnalyzerComManager.GetTDLParam_float("Out 2 slope mA", out float o2SlopeValue, IsTabOpenedFirstTime))
                        {
                            DeviceMetaData.Out2Slope = o2SlopeValue;
                            Out2Slope = DeviceMetaData.Out2Slope;
                        }
                        // Baselines are captured after all reads, so the Original values match
                        // what was just read from the device.
                        MtAnalyzerComManager.FactoryCalibrationModel.SetOriginalFactoryCalibrationModelData();
                    }
                }
                // Cleared before notifying so later edits are written to the device.
                IsReadInProgress = false;
                // The full notification sweep also covers values skipped by the tolerance check in
                // the setters.
                NotifyAllPropertyChanged();
            }
            catch (Exception ex)
            {
                // Clearing the flag in the catch path keeps later edits from being silently left
                // unsent.
                IsReadInProgress = false;
                LogManager.WriteError(string.Empty, ex);
            }
        }

        /// <summary>
        /// Execute when the selected tab changed.
        /// </summary>
        /// <param name="args">The args.</param>
        protected override void TabItemChanged(TabItemChangedMessage args)
        {
            try
            {
                // Reacts only when the factory calibration tab is selected; other tab changes are
                // ignored.
                if (args.EnumTabViewType == EnumTabViewTypes.FactoryCalibration)
                {
                    // Invoke runs synchronously on the UI dispatcher, so the tab change waits for
                    // the device reads. Cached values are shown first, then the analog values are
                    // read, then the EGas status.
                    App.Current.Dispatcher.Invoke(new Action(() =>
                    {
                        NotifyAllPropertyChanged();
                        GetAnalogInputOutput();
                        GetEGasCalStatus();
                        // Cleared only after both reads, so the first refresh passes true wherever
                        // IsTabOpenedFirstTime is used, and later refreshes pass false.
                        IsTabOpenedFirstTime = false;
                    }));
                }
            }
            catch (Exception ex)
            {
                LogManager.WriteError(string.Empty, ex);
            }
        }

        /// <summary>
        /// Execute when the config id event reiceved.
        /// </summary>
        /// <param name="message">The message.</param>
        protected override void ScreenAutoRefresh(ConfigIdEventArgs message)
        {
            try
            {
                // Auto-refresh runs only when connected and this tab is the one shown. Otherwise
                // the event is ignored, including the base handling.
                if (ConnectionState && SelectedTabViewType == EnumTabViewTypes.FactoryCalibration)
                {
                    // The base handling runs before the refresh is queued.
                    base.ScreenAutoRefresh(message);

                    // BeginInvoke queues the same sequence as TabItemChanged without blocking the
                    // sender.
                    App.Current.Dispatcher.BeginInvoke(
                          new Action(() =>
                          {
                              NotifyAllPropertyChanged();
                              GetAnalogInputOutput();
                              GetEGasCalStatus();
                              IsTabOpenedFirstTime = false;
                          }));
                }
            }
            catch (Exception ex)
            {
                LogManager.WriteError(string.Empty, ex);
            }
        }

        /// <summary>
        /// Activate the factory calibration.
        /// </summary>
        private void FactoryCalibrationCommandExecuted()
        {
            try
            {
                if (ConnectionState && MtAnalyzerComManager != null)
                {
                    // Returns the sensor type along with both gas names. An empty first gas name,
                    // or "none" in any letter case, skips the reference read.
                    SensorTypes sensor = MtAnalyzerComManager.GetSensorType(out string gas1, out string gas2);
                    if (!string.IsNullOrEmpty(gas1) && !gas1.Equals("none", StringComparison.OrdinalIgnoreCase))
                    {
                        // On success, the value and sensor type are stored in DeviceMetaData. A
                        // failed read leaves them as they were, and the calibration below still
                        // starts.
                        if (MtAnalyzerComManager.GetTDLParam_float("O2-Ref [ppm]", out float value, true))
                        {
                            if (DeviceMetaData != null)
                            {
                                DeviceMetaData.Gas1Simulation = value;
                                DeviceMetaData.SensorType = sensor;
                            }

                        }
                    }
                    // Sensor types at or above ST_ELECTRO_LOW_CONCN_DUAL_CHANNEL in the enum's
                    // order get channel selection. For example, SelectedGas 1 starts cMeas2 with
                    // Gas2Concentration, while SelectedGas 2 starts nothing.
                    if (sensor >= SensorTypes.ST_ELECTRO_LOW_CONCN_DUAL_CHANNEL)
                    {
                        if (SelectedGas == 0)
                        {
                            // The active channel is set before each StartFactoryCalibration call,
                            // along with the matching gas concentration.
                            MtAnalyzerComManager.ActiveCalibrationChannel = SensorChannels.cMeas1;
                            MtAnalyzerComManager.StartFactoryCalibration(Gas1Concentration, TemperatureValue, PressureValue);
                        }
                        else if (SelectedGas == 1)
                        {
                            MtAnalyzerComManager.ActiveCalibrationChannel = SensorChannels.cMeas2;
                            MtAnalyzerComManager.StartFactoryCalibration(Gas2Concentration, TemperatureValue, PressureValue);
                        }
                    }
                    else
                    {
                        // Single-channel sensors always calibrate cMeas1 with the first gas,
                        // whatever SelectedGas holds.
                        MtAnalyzerComManager.ActiveCalibrationChannel = SensorChannels.cMeas1;
                        MtAnalyzerComManager.StartFactoryCalibration(Gas1Concentration, TemperatureValue, PressureValue);
                    }
                }
            }
            catch (Exception ex)
            {
                LogManager.WriteError(string.Empty, ex);
            }
        }


        /// <summary>
        /// Set EGas Cal Status
        /// </summary>
        private void SetEGasCalStatusCommandExecuted()
        {
            try
            {
                // Nothing is sent while a read is in progress, so a status that was just read is
                // not written back.
                if (ConnectionState && IsReadInProgress == false)
                {
                    // Copied to a local because SetTDLParam_long takes it by ref. DeviceMetaData
                    // is updated only when the write reports success, and it receives the value
                    // left in status.
                    int status = EGasCalStatus;
                    if (MtAnalyzerComManager != null && MtAnalyzerComManager.SetTDLParam_long("EGAS_cal_state", ref status, true) && MtAnalyzerComManager.DeviceMetaData != null)
                    {
                        MtAnalyzerComManager.DeviceMetaData.EGasCalStatus = status;
                    }
                }
            }
            catch (Exception ex)
            {
                LogManager.WriteError(string.Empty, ex);
            }
        }

        /// <summary>
        /// Receives the specified message.
        /// </summary>
        /// <param name="message">The message.</param>
        public void Receive(mtAnalyzerCom.ConnectEventArgs message)
        {
            try
            {
                // Only handled while connected. Messages received while disconnected leave the gas
                // list as it is.
                if (ConnectionState)
                {
                    // Queued on the UI dispatcher, because the ObservableCollection bound to the
                    // view is changed inside.
                    App.Current.Dispatcher.BeginInvoke(
                                        new Action(() =>
                                        {
                                            // Cleared first so that repeated connection messages
                                            // do not duplicate the gas names.
                                            AvailableGases.Clear();
                                            if (MtAnalyzerComManager != null)
                                            {
                                                SensorTypes sensor = MtAnalyzerComManager.GetSensorType(out string gas1, out string gas2);
                                                // Uses the same enum threshold as
                                                // FactoryCalibrationCommandExecuted, so the gas list
                                                // and the channel selection agree.
                                                if (sensor >= SensorTypes.ST_ELECTRO_LOW_CONCN_DUAL_CHANNEL)
                                                {
                                                    AvailableGases.Add(gas1);
                                                    AvailableGases.Add(gas2);
                                                }
                                            }
                                            // Reset to the first gas, because an index from an
                                            // earlier device may not fit the new list.
                                            SelectedGas = 0;
                                            // Raised explicitly because Clear and Add change the
                                            // existing collection instance, so the AvailableGases
                                            // setter never runs. IsDualGas has no other
                                            // notification on this path.
                                            OnPropertyChanged("AvailableGases");
                                            OnPropertyChanged("IsDualGas");
                                        }));
                }
            }
            catch (Exception ex)
            {
                LogManager.WriteError(string.Empty, ex);
            }
        }

        #endregion


    }
}
