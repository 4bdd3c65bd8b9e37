/*
 * Binds the analog-output settings of a connected analyzer to the UI. These cover two output
 * channels, each with a source type, lower and upper limits per unit, hold values, mA inversion
 * flags and alarm-mask fields. Every public setting reads and writes through the shared
 * MtAnalyzerComManager, which holds the current values. Setters send a change to the device with
 * the SetTDLParam_* calls unless IsReadInProgress is set, so values read back from the device are
 * cached without being written out again. GetExternalOutData does the reading: it runs on a
 * background worker when the ExternalOut tab is selected, or on the dispatcher during
 * diagnostic-file creation and auto refresh, and then raises notifications for every bound
 * property. The Display and label properties pick the limit pair that matches each channel's
 * current source type.
 */
using CommunityToolkit.Mvvm.Input;
using CommunityToolkit.Mvvm.Messaging;
using TELVANOR.TDLControl.Common;
using TELVANOR.TDLControl.Common.Enums;
using TELVANOR.TDLControl.UI.Messages;
using static mtAnalyzerCom.Proto;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Reflection;

namespace TELVANOR.TDLControl.UI.ViewModel
{
    /// <summary>
    /// View model for ExternalOutView
    /// </summary>
    [CLSCompliant(false)]
    public sealed class ExternalOutViewModel : TdlControlBaseViewModel,
        IRecipient<mtAnalyzerCom.ConnectEventArgs>, IRecipient<PasswordProtectionChangedMessage>
    {
        #region example service injection

        /// <summary>
        /// Backing field for the lazily resolved manager; only the MtAnalyzerComManager property
        /// assigns it.
        /// </summary>
        private MtAnalyzerComManager mtAnalyzerComManager;

        /// <summary>
        /// Every other member reaches the device and the cached values through this property, so
        /// each one null-checks the result rather than the field.
        /// </summary>
        private MtAnalyzerComManager MtAnalyzerComManager
        {
            get
            {
                // The ??= operator assigns only while the field is null. If the service is not
                // registered, GetService yields null, the field stays null, and each later access
                // tries the lookup again instead of caching the failure.
                mtAnalyzerComManager ??= App.Current.Services.GetService(typeof(MtAnalyzerComManager))
                    as MtAnalyzerComManager;

                return mtAnalyzerComManager;
            }
        }

        /// <summary>
        /// Dereferences the manager directly and throws if it is null. GetExternalOutData only
        /// reaches it after its own null check on the manager.
        /// </summary>
        private DeviceMetaData DeviceMetaData => MtAnalyzerComManager.DeviceMetaData;

        #endregion

        /// <summary>
        /// Backing field for the lazily created worker. Dispose checks it with ?. because the
        /// worker may never have been created.
        /// </summary>
        private BackgroundWorker tabItemChangedBackgroundWorker;

        /// <summary>
        /// Creates the worker on first use. The DoWork handler is attached only at creation time,
        /// so repeated accesses never attach it twice.
        /// </summary>
        private BackgroundWorker TabItemChangedBackgroundWorker
        {
            get
            {
                if (tabItemChangedBackgroundWorker is null)
                {
                    tabItemChangedBackgroundWorker = new BackgroundWorker();
                    // The handler re-reads or resets the tab's data. It runs on the worker's
                    // thread because RunWorkerAsync is the only start point used.
                    tabItemChangedBackgroundWorker.DoWork += TabItemChangedBackgroundWorker_DoWork;
                }
                return tabItemChangedBackgroundWorker;
            }
        }

        /// <summary>
        /// True only while the shared tab selection equals the ExternalOut tab type.
        /// </summary>
        private bool IsInExternalOutView => SelectedTabViewType == EnumTabViewTypes.ExternalOut;


        /// <summary>
        /// The source-channel list is not built here. LoadEnumSourceTypeList builds it once a
        /// sensor type can be queried, and the notification raised here only tells bindings to read
        /// the property as it stands.
        /// </summary>
        public ExternalOutViewModel()
        {
            OnPropertyChanged(nameof(EnumSourceChannelTypes));
            EnumHoldValueSelectors = EnumUtil<EnumHoldValueSelector>.GetValues(false);
            EnumErrorSignalTypes = EnumUtil<EnumErrorSignalType>.GetValues(false);
            // Registration lets the two Receive overloads run whenever a connection event or a
            // password-protection change is sent through the messenger.
            Messenger.Register<mtAnalyzerCom.ConnectEventArgs>(this);
            Messenger.Register<PasswordProtectionChangedMessage>(this);
            // The command has no CanExecute predicate. ShowPasswordProtection rechecks
            // CanShowPasswordProtection itself before opening anything.
            PasswordProtectionCommand = new RelayCommand(ShowPasswordProtection);
        }

        #region Methods

        /// <summary>
        /// Rebuilds the selectable source types from the full enum, then trims them by sensor type.
        /// Below BIOGAS_PORT, Ppmx1000 and Percentx10 are removed, and Percent and Percentx100 are
        /// removed as well unless the sensor is GAS_NONE. At BIOGAS_PORT or above, only Percent and
        /// Percentx100 are removed. For example, GAS_NONE keeps Percent and Percentx100 but loses
        /// Ppmx1000 and Percentx10.
        /// </summary>
        private void LoadEnumSourceTypeList()
        {
            EnumSourceChannelTypes = EnumUtil<EnumSourceChannelType>.GetValues(false);
            // Starting from NOT_AVAILABLE means a disconnected analyzer goes through the same
            // comparison as a real sensor type, without querying the device.
            SensorTypes sensorTypes = SensorTypes.NOT_AVAILABLE;
            if (ConnectionState)
            {
                // Only the returned sensor type is used; both out values are discarded.
                sensorTypes = MtAnalyzerComManager.GetSensorType(out _, out _);
            }
            // The comparison relies on the declared numeric order of SensorTypes: every type
            // declared before BIOGAS_PORT takes the first branch.
            if (sensorTypes < SensorTypes.BIOGAS_PORT)
            {
                EnumSourceChannelTypes.Remove(EnumSourceChannelType.Ppmx1000);
                EnumSourceChannelTypes.Remove(EnumSourceChannelType.Percentx10);
                if (sensorTypes != SensorTypes.GAS_NONE)
                {
                    EnumSourceChannelTypes.Remove(EnumSourceChannelType.Percent);
                    EnumSourceChannelTypes.Remove(EnumSourceChannelType.Percentx100);
                }
            }
            else
            {
                EnumSourceChannelTypes.Remove(EnumSourceChannelType.Percent);
                EnumSourceChannelTypes.Remove(EnumSourceChannelType.Percentx100);
            }
            // EnumSourceChannelTypes is a plain auto-property that raises no notification of its
            // own, so the new list only reaches the bound combo boxes through this explicit call.
            OnPropertyChanged(nameof(EnumSourceChannelTypes));
        }

        /// <summary>
        /// Get source channel enum value
        /// </summary>
        /// <param name="value"></param>
        /// <returns></returns>
        private int GetSourceChannelEnumValue(EnumSourceChannelType value)
        {
            // Looks up the enum field with the member's name and returns the number in its
            // EnumValueAttribute when one is present; otherwise it returns the plain underlying
            // value. A value with no declared name, such as an out-of-range number cast to the
            // enum, makes ToString return digits, so GetField returns null and the plain cast is
            // used.
            FieldInfo field = typeof(EnumSourceChannelType).GetField(value.ToString());
            if (field != null)
            {
                EnumValueAttribute enumValue =
                    (EnumValueAttribute)Attribute.GetCustomAttribute(field, typeof(EnumValueAttribute));
                if (enumValue != null)
                {
                    return enumValue.Value;
                }
            }

            return (int)value;
        }

        #endregion

        #region Properties

        /// <summary>
        /// To disable the send configuration to the device when the value is read
        /// from the Device 
        /// </summary>
        public bool IsReadInProgress { get; set; }

        /// <summary>
        /// Reports false when no manager is available, so bindings see a disconnected state instead
        /// of an exception.
        /// </summary>
        public bool ConnectionState
        {
            get => MtAnalyzerComManager != null && MtAnalyzerComManager.ConnectionState;
            set
            {
                if (MtAnalyzerComManager != null)
                {
                    // Writes through the backing field, which the null check through the property
                    // has just filled, so both name the same instance. Without a manager the
                    // setter does nothing and raises no notification.
                    mtAnalyzerComManager.ConnectionState = value;
                    OnPropertyChanged(nameof(ConnectionState));
                }
            }
        }

        /// <summary>
        /// When no manager is available, the getter returns Ppmx10, which is also the default that
        /// LoadDefaultData applies.
        /// </summary>
        public EnumSourceChannelType AnalogOutSrcChannel1
        {
            get => MtAnalyzerComManager != null ? MtAnalyzerComManager.AnalogOutSrcChannel1 : EnumSourceChannelType.Ppmx10;
            set
            {
                // Setting the same value again returns before anything is sent, which keeps
                // rebinding or read-back from writing the same word to the device again.
                if (MtAnalyzerComManager is null || MtAnalyzerComManager.AnalogOutSrcChannel1 == value)
                {
                    return;
                }
                if (!IsReadInProgress)
                {
                    // Both channels share the single "ana_out_src" word: channel 2 in the upper 16
                    // bits, channel 1 in the lower 16. Here channel 2 is passed through
                    // GetSourceChannelEnumValue and the new channel 1 value goes in as its plain
                    // number. For example, a channel 2 value of 2 and a new channel 1 value of 5
                    // give (2 << 16) | 5 = 131077.
                    int data = (GetSourceChannelEnumValue(AnalogOutSrcChannel2) << 16) | (int)value;
                    MtAnalyzerComManager.SetTDLParam_long("ana_out_src", ref data, false);
                    // Stores the packed word in DeviceMetaData only when it was actually sent;
                    // during a read, GetExternalOutData stores the word it received itself.
                    MtAnalyzerComManager.DeviceMetaData.AnalogOutSrc = data;
                }
                MtAnalyzerComManager.AnalogOutSrcChannel1 = value;
                // The two Display values and both labels for this channel switch on the source
                // type, so they are re-announced together with it; otherwise the limit fields
                // would keep showing the old unit.
                OnPropertyChanged(nameof(AnalogOutSrcChannel1));
                OnPropertyChanged(nameof(DisplayO4MaChannel1));
                OnPropertyChanged(nameof(DisplayO20MaChannel1));
                OnPropertyChanged(nameof(LinearMappingLabel4mAChannel1));
                OnPropertyChanged(nameof(LinearMappingLabel20mAChannel1));
            }
        }

        /// <summary>
        /// Mirrors the channel 1 property but recomputes the shared "ana_out_src" word with this
        /// channel in the upper half. Changing either channel always sends both halves.
        /// </summary>
        public EnumSourceChannelType AnalogOutSrcChannel2
        {
            get => MtAnalyzerComManager != null ? MtAnalyzerComManager.AnalogOutSrcChannel2 : EnumSourceChannelType.Ppmx10;
            set
            {
                if (MtAnalyzerComManager is null || MtAnalyzerComManager.AnalogOutSrcChannel2 == value)
                {
                    return;
                }
                if (!IsReadInProgress)
                {
                    // Here the other channel goes through GetSourceChannelEnumValue and the new
                    // value is shifted in as its plain number, the reverse of the channel 1
                    // setter. For example, channel 1 giving 5 and a new channel 2 value of 3
                    // produce (3 << 16) | 5 = 196613.
                    int Ch1 = GetSourceChannelEnumValue(AnalogOutSrcChannel1);
                    int data = ((int)value << 16) | Ch1;
                    MtAnalyzerComManager.SetTDLParam_long("ana_out_src", ref data, false);
                    MtAnalyzerComManager.DeviceMetaData.AnalogOutSrc = data;
                }
                MtAnalyzerComManager.AnalogOutSrcChannel2 = value;
                OnPropertyChanged(nameof(AnalogOutSrcChannel2));
                OnPropertyChanged(nameof(DisplayO4MaChannel2));
                OnPropertyChanged(nameof(DisplayO20MaChannel2));
                OnPropertyChanged(nameof(LinearMappingLabel4mAChannel2));
                OnPropertyChanged(nameof(LinearMappingLabel20mAChannel2));
            }
        }

        /// <summary>
        /// Same pattern as every float limit below. A no-op without a manager or when the change is
        /// under Constants.ExternalOutTolerance; otherwise the value is sent as "perc_o@4mA" unless
        /// a read is in progress, then cached in the manager and announced.
        /// </summary>
        public float ConcentrationPercentLowerLimit
        {
            get => MtAnalyzerComManager != null ? MtAnalyzerComManager.ConcentrationPercentLowerLimit : 0;
            set
            {
                // The absolute difference is compared against the tolerance, so small float noise
                // from a read-back or a binding round trip neither resends the value nor raises a
                // notification.
                if (MtAnalyzerComManager is null || Math.Abs(MtAnalyzerComManager.ConcentrationPercentLowerLimit - value) < Constants.ExternalOutTolerance)
                {
                    return;
                }
                if (!IsReadInProgress)
                {
                    // The value is passed by ref, so whatever the call leaves in it is what gets
                    // cached on the next line.
                    MtAnalyzerComManager.SetTDLParam_float("perc_o@4mA", ref value, false);
                }
                MtAnalyzerComManager.ConcentrationPercentLowerLimit = value;
                OnPropertyChanged(nameof(ConcentrationPercentLowerLimit));
            }
        }

        /// <summary>
        /// Upper (20 mA) counterpart of the percent limit, sent as "perc_o@20mA".
        /// DisplayO20MaChannel1 and DisplayO20MaChannel2 read it for the Percentx10 and Percent100
        /// source types.
        /// </summary>
        public float ConcentrationPercentUpperLimit
        {
            get => MtAnalyzerComManager != null ? MtAnalyzerComManager.ConcentrationPercentUpperLimit : 0;
            set
            {
                if (MtAnalyzerComManager is null || Math.Abs(MtAnalyzerComManager.ConcentrationPercentUpperLimit - value) < Constants.ExternalOutTolerance)
                {
                    return;
                }
                if (!IsReadInProgress)
                {
                    MtAnalyzerComManager.SetTDLParam_float("perc_o@20mA", ref value, false);
                }
                MtAnalyzerComManager.ConcentrationPercentUpperLimit = value;
                OnPropertyChanged(nameof(ConcentrationPercentUpperLimit));
            }
        }

        #region Transmission properties

        /// <summary>
        /// Lower transmission limit, sent as "perc_trs_o@4mA". The Display properties use it when a
        /// channel's source is TranslmO4mA20mA.
        /// </summary>
        public float TransmissionLowerLimit
        {
            get => MtAnalyzerComManager != null ? MtAnalyzerComManager.TransmissionLowerLimit : 0;
            set
            {
                if (MtAnalyzerComManager is null || Math.Abs(MtAnalyzerComManager.TransmissionLowerLimit - value) < Constants.ExternalOutTolerance)
                {
                    return;
                }
                if (!IsReadInProgress)
                {
                    MtAnalyzerComManager.SetTDLParam_float("perc_trs_o@4mA", ref value, false);
                }
                MtAnalyzerComManager.TransmissionLowerLimit = value;
                OnPropertyChanged(nameof(TransmissionLowerLimit));
            }
        }

        /// <summary>
        /// Upper transmission limit, sent as "perc_trs_o@20mA" under the same tolerance and
        /// read-in-progress rules as the other limits.
        /// </summary>
        public float TransmissionUpperLimit
        {
            get => MtAnalyzerComManager != null ? MtAnalyzerComManager.TransmissionUpperLimit : 0;
            set
            {
                if (MtAnalyzerComManager is null || Math.Abs(MtAnalyzerComManager.TransmissionUpperLimit - value) < Constants.ExternalOutTolerance)
                {
                    return;
                }
                if (!IsReadInProgress)
                {
                    MtAnalyzerComManager.SetTDLParam_float("perc_trs_o@20mA", ref value, false);
                }
                MtAnalyzerComManager.TransmissionUpperLimit = value;
                OnPropertyChanged(nameof(TransmissionUpperLimit));
            }
        }

        #endregion Transmission properties

        /// <summary>
        /// Lower ppm limit, sent as "ppm_o@4mA". It is shared by the Ppmx10 and Ppmx1000 source
        /// types, so both scalings show and edit one stored value.
        /// </summary>
        public float ConcentrationPpmLowerLimit
        {
            get => MtAnalyzerComManager != null ? MtAnalyzerComManager.ConcentrationPpmLowerLimit : 0;
            set
            {
                if (MtAnalyzerComManager is null || Math.Abs(MtAnalyzerComManager.ConcentrationPpmLowerLimit - value) < Constants.ExternalOutTolerance)
                {
                    return;
                }
                if (!IsReadInProgress)
                {
                    MtAnalyzerComManager.SetTDLParam_float("ppm_o@4mA", ref value, false);
                }
                MtAnalyzerComManager.ConcentrationPpmLowerLimit = value;
                OnPropertyChanged(nameof(ConcentrationPpmLowerLimit));
            }
        }

        /// <summary>
        /// Upper ppm limit, sent as "ppm_o@20mA". Both channels read it whenever their source is
        /// Ppmx10 or Ppmx1000.
        /// </summary>
        public float ConcentrationPpmUpperLimit
        {
            get => MtAnalyzerComManager != null ? MtAnalyzerComManager.ConcentrationPpmUpperLimit : 0;
            set
            {
                if (MtAnalyzerComManager is null || Math.Abs(MtAnalyzerComManager.ConcentrationPpmUpperLimit - value) < Constants.ExternalOutTolerance)
                {
                    return;
                }
                if (!IsReadInProgress)
                {
                    MtAnalyzerComManager.SetTDLParam_float("ppm_o@20mA", ref value, false);
                }
                MtAnalyzerComManager.ConcentrationPpmUpperLimit = value;
                OnPropertyChanged(nameof(ConcentrationPpmUpperLimit));
            }
        }

        /// <summary>
        /// Lower pressure limit in mbar, sent as "mbar_o@4mA". It is kept separately from the psi
        /// pair, so GetSourceChannel reads each pair on its own.
        /// </summary>
        public float PressureMbarLowerLimit
        {
            get => MtAnalyzerComManager != null ? MtAnalyzerComManager.PressureMbarLowerLimit : 0;
            set
            {
                if (MtAnalyzerComManager is null || Math.Abs(MtAnalyzerComManager.PressureMbarLowerLimit - value) < Constants.ExternalOutTolerance)
                {
                    return;
                }
                if (!IsReadInProgress)
                {
                    MtAnalyzerComManager.SetTDLParam_float("mbar_o@4mA", ref value, false);
                }
                MtAnalyzerComManager.PressureMbarLowerLimit = value;
                OnPropertyChanged(nameof(PressureMbarLowerLimit));
            }
        }

        /// <summary>
        /// Upper pressure limit in mbar, sent as "mbar_o@20mA", and used by the Display properties
        /// for the POutMbar source type.
        /// </summary>
        public float PressureMbarUpperLimit
        {
            get => MtAnalyzerComManager != null ? MtAnalyzerComManager.PressureMbarUpperLimit : 0;
            set
            {
                if (MtAnalyzerComManager is null || Math.Abs(MtAnalyzerComManager.PressureMbarUpperLimit - value) < Constants.ExternalOutTolerance)
                {
                    return;
                }
                if (!IsReadInProgress)
                {
                    MtAnalyzerComManager.SetTDLParam_float("mbar_o@20mA", ref value, false);
                }
                MtAnalyzerComManager.PressureMbarUpperLimit = value;
                OnPropertyChanged(nameof(PressureMbarUpperLimit));
            }
        }

        /// <summary>
        /// Lower Fahrenheit limit, sent as "fahr_o@4mA". It is stored independently of the Celsius
        /// pair; nothing here converts between the two.
        /// </summary>
        public float TemperatureFahrenheitLowerLimit
        {
            get => MtAnalyzerComManager != null ? MtAnalyzerComManager.TemperatureFahrenheitLowerLimit : 0;
            set
            {
                if (MtAnalyzerComManager is null || Math.Abs(MtAnalyzerComManager.TemperatureFahrenheitLowerLimit - value) < Constants.ExternalOutTolerance)
                {
                    return;
                }
                if (!IsReadInProgress)
                {
                    // A local copy is passed by ref here, so anything the call writes back into it
                    // is discarded. The value cached below is always the one the binding supplied.
                    float fahrenheit = value;
                    MtAnalyzerComManager.SetTDLParam_float("fahr_o@4mA", ref fahrenheit, false);
                }
                MtAnalyzerComManager.TemperatureFahrenheitLowerLimit = value;
                OnPropertyChanged(nameof(TemperatureFahrenheitLowerLimit));
            }
        }

        /// <summary>
        /// Upper Fahrenheit limit, sent as "fahr_o@20mA" through a local copy, with the same effect
        /// on the cached value as the lower limit.
        /// </summary>
        public float TemperatureFahrenheitUpperLimit
        {
            get => MtAnalyzerComManager != null ? MtAnalyzerComManager.TemperatureFahrenheitUpperLimit : 0;
            set
            {
                if (MtAnalyzerComManager is null || Math.Abs(MtAnalyzerComManager.TemperatureFahrenheitUpperLimit - value) < Constants.ExternalOutTolerance)
                {
                    return;
                }
                if (!IsReadInProgress)
                {
                    float fahrenheit = value;
                    MtAnalyzerComManager.SetTDLParam_float("fahr_o@20mA", ref fahrenheit, false);
                }
                MtAnalyzerComManager.TemperatureFahrenheitUpperLimit = value;
                OnPropertyChanged(nameof(TemperatureFahrenheitUpperLimit));
            }
        }

        /// <summary>
        /// Lower psi limit, sent as "psi_o@4mA" through a local copy, so the cached value stays the
        /// one the binding supplied even if the call changes its ref argument.
        /// </summary>
        public float PressurePsiLowerLimit
        {
            get => MtAnalyzerComManager != null ? MtAnalyzerComManager.PressurePsiLowerLimit : 0;
            set
            {
                if (MtAnalyzerComManager is null || Math.Abs(MtAnalyzerComManager.PressurePsiLowerLimit - value) < Constants.ExternalOutTolerance)
                {
                    return;
                }
                if (!IsReadInProgress)
                {
                    float psi = value;
                    MtAnalyzerComManager.SetTDLParam_float("psi_o@4mA", ref psi, false);
                }
                MtAnalyzerComManager.PressurePsiLowerLimit = value;
                OnPropertyChanged(nameof(PressurePsiLowerLimit));
            }
        }

        /// <summary>
        /// Upper psi limit, sent as "psi_o@20mA". The Display properties use it for the POutPSI
        /// source type.
        /// </summary>
        public float PressurePsiUpperLimit
        {
            get => MtAnalyzerComManager != null ? MtAnalyzerComManager.PressurePsiUpperLimit : 0;
            set
            {
                if (MtAnalyzerComManager is null || Math.Abs(MtAnalyzerComManager.PressurePsiUpperLimit - value) < Constants.ExternalOutTolerance)
                {
                    return;
                }
                if (!IsReadInProgress)
                {
                    float psi = value;
                    MtAnalyzerComManager.SetTDLParam_float("psi_o@20mA", ref psi, false);
                }
                MtAnalyzerComManager.PressurePsiUpperLimit = value;
                OnPropertyChanged(nameof(PressurePsiUpperLimit));
            }
        }

        /// <summary>
        /// Lower Celsius limit, sent as "cels_o@4mA" by ref on the setter's own parameter, so any
        /// change the call makes to it is what gets cached.
        /// </summary>
        public float TemperatureCelsiusLowerLimit
        {
            get => MtAnalyzerComManager != null ? MtAnalyzerComManager.TemperatureCelsiusLowerLimit : 0;
            set
            {
                if (MtAnalyzerComManager is null || Math.Abs(MtAnalyzerComManager.TemperatureCelsiusLowerLimit - value) < Constants.ExternalOutTolerance)
                {
                    return;
                }
                if (!IsReadInProgress)
                {
                    MtAnalyzerComManager.SetTDLParam_float("cels_o@4mA", ref value, false);
                }
                MtAnalyzerComManager.TemperatureCelsiusLowerLimit = value;
                OnPropertyChanged(nameof(TemperatureCelsiusLowerLimit));
            }
        }

        /// <summary>
        /// Upper Celsius limit, sent as "cels_o@20mA", and used by the Display properties for the
        /// TOutCelsius source type.
        /// </summary>
        public float TemperatureCelsiusUpperLimit
        {
            get => MtAnalyzerComManager != null ? MtAnalyzerComManager.TemperatureCelsiusUpperLimit : 0;
            set
            {
                if (MtAnalyzerComManager is null || Math.Abs(MtAnalyzerComManager.TemperatureCelsiusUpperLimit - value) < Constants.ExternalOutTolerance)
                {
                    return;
                }
                if (!IsReadInProgress)
                {
                    MtAnalyzerComManager.SetTDLParam_float("cels_o@20mA", ref value, false);
                }
                MtAnalyzerComManager.TemperatureCelsiusUpperLimit = value;
                OnPropertyChanged(nameof(TemperatureCelsiusUpperLimit));
            }
        }

        /// <summary>
        /// Lower day-count limit, sent as "days_o@4mA". Both the Days and the Min source types
        /// route to this pair in the Display properties.
        /// </summary>
        public float DaysLowerLimit
        {
            get => MtAnalyzerComManager != null ? MtAnalyzerComManager.DaysLowerLimit : 0;
            set
            {
                if (MtAnalyzerComManager is null || Math.Abs(MtAnalyzerComManager.DaysLowerLimit - value) < Constants.ExternalOutTolerance)
                {
                    return;
                }
                if (!IsReadInProgress)
                {
                    MtAnalyzerComManager.SetTDLParam_float("days_o@4mA", ref value, false);
                }
                MtAnalyzerComManager.DaysLowerLimit = value;
                OnPropertyChanged(nameof(DaysLowerLimit));
            }
        }

        /// <summary>
        /// Upper day-count limit, sent as "days_o@20mA", and shown for both the Days and the Min
        /// source types.
        /// </summary>
        public float DaysUpperLimit
        {
            get => MtAnalyzerComManager != null ? MtAnalyzerComManager.DaysUpperLimit : 0;
            set
            {
                if (MtAnalyzerComManager is null || Math.Abs(MtAnalyzerComManager.DaysUpperLimit - value) < Constants.ExternalOutTolerance)
                {
                    return;
                }
                if (!IsReadInProgress)
                {
                    MtAnalyzerComManager.SetTDLParam_float("days_o@20mA", ref value, false);
                }
                MtAnalyzerComManager.DaysUpperLimit = value;
                OnPropertyChanged(nameof(DaysUpperLimit));
            }
        }

        /// <summary>
        /// Hold value for channel 1, sent as "hldval_ch1". Unlike the bool and integer settings, it
        /// is not mirrored into DeviceMetaData.
        /// </summary>
        public float HoldValueChannel1
        {
            get => MtAnalyzerComManager != null ? MtAnalyzerComManager.HoldValueChannel1 : 0;
            set
            {
                if (MtAnalyzerComManager is null || Math.Abs(MtAnalyzerComManager.HoldValueChannel1 - value) < Constants.ExternalOutTolerance)
                {
                    return;
                }
                if (!IsReadInProgress)
                {
                    MtAnalyzerComManager.SetTDLParam_float("hldval_ch1", ref value, false);
                }
                MtAnalyzerComManager.HoldValueChannel1 = value;
                OnPropertyChanged(nameof(HoldValueChannel1));
            }
        }

        /// <summary>
        /// Hold value for channel 2, sent as "hldval_ch2" under the same tolerance and
        /// read-in-progress rules.
        /// </summary>
        public float HoldValueChannel2
        {
            get => MtAnalyzerComManager != null ? MtAnalyzerComManager.HoldValueChannel2 : 0;
            set
            {
                if (MtAnalyzerComManager is null || Math.Abs(MtAnalyzerComManager.HoldValueChannel2 - value) < Constants.ExternalOutTolerance)
                {
                    return;
                }
                if (!IsReadInProgress)
                {
                    MtAnalyzerComManager.SetTDLParam_float("hldval_ch2", ref value, false);
                }
                MtAnalyzerComManager.HoldValueChannel2 = value;
                OnPropertyChanged(nameof(HoldValueChannel2));
            }
        }

        /// <summary>
        /// Bool settings compare with == instead of a tolerance. When sent as "anaout_hold", the
        /// value is also mirrored into DeviceMetaData; during a read, GetExternalOutData fills
        /// DeviceMetaData before assigning here.
        /// </summary>
        public bool HoldAnalogOut
        {
            get => MtAnalyzerComManager != null && MtAnalyzerComManager.HoldAnalogOut;
            set
            {
                if (MtAnalyzerComManager is null || MtAnalyzerComManager.HoldAnalogOut == value)
                {
                    return;
                }
                if (!IsReadInProgress)
                {
                    MtAnalyzerComManager.SetTDLParam_bool("anaout_hold", ref value, false);
                    MtAnalyzerComManager.DeviceMetaData.HoldAnalogOut = value;
                }
                MtAnalyzerComManager.HoldAnalogOut = value;
                OnPropertyChanged(nameof(HoldAnalogOut));
            }
        }

        /// <summary>
        /// Sent under the parameter name "CH1 mA inversion", spaces included, and mirrored into
        /// DeviceMetaData.Channel1MaInversion only when actually written.
        /// </summary>
        public bool Channel1MaInversion
        {
            get => MtAnalyzerComManager != null && MtAnalyzerComManager.Channel1MaInversion;
            set
            {
                if (MtAnalyzerComManager is null || MtAnalyzerComManager.Channel1MaInversion == value)
                {
                    return;
                }
                if (!IsReadInProgress)
                {
                    MtAnalyzerComManager.SetTDLParam_bool("CH1 mA inversion", ref value, false);
                    MtAnalyzerComManager.DeviceMetaData.Channel1MaInversion = value;
                }
                MtAnalyzerComManager.Channel1MaInversion = value;
                OnPropertyChanged(nameof(Channel1MaInversion));
            }
        }

        /// <summary>
        /// Channel 2 counterpart, sent under the parameter name "CH2 mA inversion", with the same
        /// DeviceMetaData mirroring.
        /// </summary>
        public bool Channel2MaInversion
        {
            get => MtAnalyzerComManager != null && MtAnalyzerComManager.Channel2MaInversion;
            set
            {
                if (MtAnalyzerComManager is null || MtAnalyzerComManager.Channel2MaInversion == value)
                {
                    return;
                }
                if (!IsReadInProgress)
                {
                    MtAnalyzerComManager.SetTDLParam_bool("CH2 mA inversion", ref value, false);
                    MtAnalyzerComManager.DeviceMetaData.Channel2MaInversion = value;
                }
                MtAnalyzerComManager.Channel2MaInversion = value;
                OnPropertyChanged(nameof(Channel2MaInversion));
            }
        }

        /// <summary>
        /// Without a manager the getter returns Last. The enum is sent as its underlying int under
        /// "hold_select", and DeviceMetaData keeps that int, which GetExternalOutData casts back to
        /// the enum.
        /// </summary>
        public EnumHoldValueSelector HoldValueSelector
        {
            get => MtAnalyzerComManager != null ? MtAnalyzerComManager.HoldValueSelector : EnumHoldValueSelector.Last;
            set
            {
                if (MtAnalyzerComManager is null || MtAnalyzerComManager.HoldValueSelector == value)
                {
                    return;
                }
                if (!IsReadInProgress)
                {
                    int HoldSelect = (int)(value);
                    MtAnalyzerComManager.SetTDLParam_long("hold_select", ref HoldSelect, false);
                    MtAnalyzerComManager.DeviceMetaData.HoldValueSelector = HoldSelect;
                }
                MtAnalyzerComManager.HoldValueSelector = value;
                OnPropertyChanged(nameof(HoldValueSelector));
            }
        }

        /// <summary>
        /// Channel 1 alarm mask "al_mask_ch_1": bit 0 underrun, bit 1 overflow, bits 2–3 hardware,
        /// 4–5 software, 6–7 system. Any one field change resends the whole mask, rebuilt from the
        /// current values of the other four. Reads from the device only ever produce 0 or 1 for
        /// this field.
        /// </summary>
        public long UnderrunErrorChannel1
        {
            get => MtAnalyzerComManager != null ? MtAnalyzerComManager.UnderrunErrorChannel1 : 0;
            set
            {
                if (MtAnalyzerComManager is null || MtAnalyzerComManager.UnderrunErrorChannel1 == value)
                {
                    return;
                }
                if (!IsReadInProgress)
                {
                    // Casts bind before shifts and shifts before ORs, so each field lands in its
                    // own bits. For example, underrun 1, overflow 0, hardware 2, software 1,
                    // system 0 give 1 | 0 | 8 | 16 | 0 = 25.
                    int data = (int)value |
                        (int)(OverflowErrorChannel1) << 1 |
                        (int)(HardwareErrorChannel1) << 2 |
                        (int)(SoftwareErrorChannel1) << 4 |
                        (int)(SystemErrorChannel1) << 6;
                    MtAnalyzerComManager.SetTDLParam_long("al_mask_ch_1", ref data, false);
                    // DeviceMetaData keeps the whole packed mask, not the single field, and only
                    // when it was sent.
                    MtAnalyzerComManager.DeviceMetaData.AnalogOutErrorChannel1 = data;
                }
                MtAnalyzerComManager.UnderrunErrorChannel1 = value;
                OnPropertyChanged(nameof(UnderrunErrorChannel1));
            }
        }

        /// <summary>
        /// Channel 2 version of the underrun bit. It rebuilds "al_mask_ch_2" from channel 2's other
        /// four fields with the same bit layout as channel 1.
        /// </summary>
        public long UnderrunErrorChannel2
        {
            get => MtAnalyzerComManager != null ? MtAnalyzerComManager.UnderrunErrorChannel2 : 0;
            set
            {
                if (MtAnalyzerComManager is null || MtAnalyzerComManager.UnderrunErrorChannel2 == value)
                {
                    return;
                }
                if (!IsReadInProgress)
                {
                    // Same packing as channel 1. For example, underrun 0, overflow 1, hardware 1,
                    // software 0, system 3 give 0 | 2 | 4 | 0 | 192 = 198.
                    int data = (int)value |
                        (int)(OverflowErrorChannel2) << 1 |
                        (int)(HardwareErrorChannel2) << 2 |
                        (int)(SoftwareErrorChannel2) << 4 |
                        (int)(SystemErrorChannel2) << 6;
                    MtAnalyzerComManager.SetTDLParam_long("al_mask_ch_2", ref data, false);
                    MtAnalyzerComManager.DeviceMetaData.AnalogOutErrorChannel2 = data;
                }
                MtAnalyzerComManager.UnderrunErrorChannel2 = value;
                OnPropertyChanged(nameof(UnderrunErrorChannel2));
            }
        }

        /// <summary>
        /// Overflow bit for channel 1, stored at bit 1. The new value takes that position and the
        /// underrun, hardware, software and system fields are read back from their current
        /// properties.
        /// </summary>
        public long OverflowErrorChannel1
        {
            get => MtAnalyzerComManager != null ? MtAnalyzerComManager.OverflowErrorChannel1 : 0;
            set
            {
                if (MtAnalyzerComManager is null || MtAnalyzerComManager.OverflowErrorChannel1 == value)
                {
                    return;
                }
                if (!IsReadInProgress)
                {
                    int data = (int)UnderrunErrorChannel1 |
                        (int)(value) << 1 |
                        (int)(HardwareErrorChannel1) << 2 |
                        (int)(SoftwareErrorChannel1) << 4 |
                        (int)(SystemErrorChannel1) << 6;
                    MtAnalyzerComManager.SetTDLParam_long("al_mask_ch_1", ref data, false);
                    MtAnalyzerComManager.DeviceMetaData.AnalogOutErrorChannel1 = data;
                }
                MtAnalyzerComManager.OverflowErrorChannel1 = value;
                OnPropertyChanged(nameof(OverflowErrorChannel1));
            }
        }

        /// <summary>
        /// Overflow bit for channel 2 at bit 1 of "al_mask_ch_2". During a read the four other
        /// fields may still hold old values, but nothing is sent then.
        /// </summary>
        public long OverflowErrorChannel2
        {
            get => MtAnalyzerComManager != null ? MtAnalyzerComManager.OverflowErrorChannel2 : 0;
            set
            {
                if (MtAnalyzerComManager is null || MtAnalyzerComManager.OverflowErrorChannel2 == value)
                {
                    return;
                }
                if (!IsReadInProgress)
                {
                    int data = (int)UnderrunErrorChannel2 |
                        (int)(value) << 1 |
                        (int)(HardwareErrorChannel2) << 2 |
                        (int)(SoftwareErrorChannel2) << 4 |
                        (int)(SystemErrorChannel2) << 6;
                    MtAnalyzerComManager.SetTDLParam_long("al_mask_ch_2", ref data, false);
                    MtAnalyzerComManager.DeviceMetaData.AnalogOutErrorChannel2 = data;
                }
                MtAnalyzerComManager.OverflowErrorChannel2 = value;
                OnPropertyChanged(nameof(OverflowErrorChannel2));
            }
        }

        /// <summary>
        /// Two-bit hardware signal type for channel 1 at bits 2–3. The read side masks it with
        /// 0x03, so only enum values 0–3 survive a round trip through the device.
        /// </summary>
        public EnumErrorSignalType HardwareErrorChannel1
        {
            get => MtAnalyzerComManager != null ? MtAnalyzerComManager.HardwareErrorChannel1 : EnumErrorSignalType.None;
            set
            {
                if (MtAnalyzerComManager is null || MtAnalyzerComManager.HardwareErrorChannel1 == value)
                {
                    return;
                }
                if (!IsReadInProgress)
                {
                    int data = (int)UnderrunErrorChannel1 |
                        (int)(OverflowErrorChannel1) << 1 |
                        (int)(value) << 2 |
                        (int)(SoftwareErrorChannel1) << 4 |
                        (int)(SystemErrorChannel1) << 6;
                    MtAnalyzerComManager.SetTDLParam_long("al_mask_ch_1", ref data, false);
                    MtAnalyzerComManager.DeviceMetaData.AnalogOutErrorChannel1 = data;
                }
                MtAnalyzerComManager.HardwareErrorChannel1 = value;
                OnPropertyChanged(nameof(HardwareErrorChannel1));
            }
        }

        /// <summary>
        /// Two-bit hardware signal type for channel 2 at bits 2–3 of "al_mask_ch_2". None is the
        /// default without a manager.
        /// </summary>
        public EnumErrorSignalType HardwareErrorChannel2
        {
            get => MtAnalyzerComManager != null ? MtAnalyzerComManager.HardwareErrorChannel2 : EnumErrorSignalType.None;
            set
            {
                if (MtAnalyzerComManager is null || MtAnalyzerComManager.HardwareErrorChannel2 == value)
                {
                    return;
                }
                if (!IsReadInProgress)
                {
                    int data = (int)UnderrunErrorChannel2 |
                        (int)OverflowErrorChannel2 << 1 |
                        (int)(value) << 2 |
                        (int)(SoftwareErrorChannel2) << 4 |
                        (int)(SystemErrorChannel2) << 6;
                    MtAnalyzerComManager.SetTDLParam_long("al_mask_ch_2", ref data, false);
                    MtAnalyzerComManager.DeviceMetaData.AnalogOutErrorChannel2 = data;
                }
                MtAnalyzerComManager.HardwareErrorChannel2 = value;
                OnPropertyChanged(nameof(HardwareErrorChannel2));
            }
        }

        /// <summary>
        /// Two-bit software signal type for channel 1 at bits 4–5. For example, value 2 with every
        /// other field at zero gives a mask of 32.
        /// </summary>
        public EnumErrorSignalType SoftwareErrorChannel1
        {
            get => MtAnalyzerComManager != null ? MtAnalyzerComManager.SoftwareErrorChannel1 : EnumErrorSignalType.None;
            set
            {
                if (MtAnalyzerComManager is null || MtAnalyzerComManager.SoftwareErrorChannel1 == value)
                {
                    return;
                }
                if (!IsReadInProgress)
                {
                    int data = (int)UnderrunErrorChannel1 |
                        (int)OverflowErrorChannel1 << 1 |
                        (int)HardwareErrorChannel1 << 2 |
                        (int)(value) << 4 |
                        (int)(SystemErrorChannel1) << 6;
                    MtAnalyzerComManager.SetTDLParam_long("al_mask_ch_1", ref data, false);
                    MtAnalyzerComManager.DeviceMetaData.AnalogOutErrorChannel1 = data;
                }
                MtAnalyzerComManager.SoftwareErrorChannel1 = value;
                OnPropertyChanged(nameof(SoftwareErrorChannel1));
            }
        }

        /// <summary>
        /// Two-bit software signal type for channel 2 at bits 4–5 of "al_mask_ch_2".
        /// </summary>
        public EnumErrorSignalType SoftwareErrorChannel2
        {
            get => MtAnalyzerComManager != null ? MtAnalyzerComManager.SoftwareErrorChannel2 : EnumErrorSignalType.None;
            set
            {
                if (MtAnalyzerComManager is null || MtAnalyzerComManager.SoftwareErrorChannel2 == value)
                {
                    return;
                }
                if (!IsReadInProgress)
                {
                    int data = (int)UnderrunErrorChannel2 |
                        (int)OverflowErrorChannel2 << 1 |
                        (int)HardwareErrorChannel2 << 2 |
                        (int)(value) << 4 |
                        (int)(SystemErrorChannel2) << 6;
                    MtAnalyzerComManager.SetTDLParam_long("al_mask_ch_2", ref data, false);
                    MtAnalyzerComManager.DeviceMetaData.AnalogOutErrorChannel2 = data;
                }
                MtAnalyzerComManager.SoftwareErrorChannel2 = value;
                OnPropertyChanged(nameof(SoftwareErrorChannel2));
            }
        }

        /// <summary>
        /// Two-bit system signal type for channel 1 at bits 6–7, the highest field of the mask. For
        /// example, value 3 alone gives 192.
        /// </summary>
        public EnumErrorSignalType SystemErrorChannel1
        {
            get => MtAnalyzerComManager != null ? MtAnalyzerComManager.SystemErrorChannel1 : EnumErrorSignalType.None;
            set
            {
                if (MtAnalyzerComManager is null || MtAnalyzerComManager.SystemErrorChannel1 == value)
                {
                    return;
                }
                if (!IsReadInProgress)
                {
                    int data = (int)UnderrunErrorChannel1 |
                        (int)OverflowErrorChannel1 << 1 |
                        (int)HardwareErrorChannel1 << 2 |
                        (int)SoftwareErrorChannel1 << 4 |
                        (int)(value) << 6;
                    MtAnalyzerComManager.SetTDLParam_long("al_mask_ch_1", ref data, false);
                    MtAnalyzerComManager.DeviceMetaData.AnalogOutErrorChannel1 = data;
                }
                MtAnalyzerComManager.SystemErrorChannel1 = value;
                OnPropertyChanged(nameof(SystemErrorChannel1));
            }
        }

        /// <summary>
        /// Two-bit system signal type for channel 2 at bits 6–7 of "al_mask_ch_2".
        /// </summary>
        public EnumErrorSignalType SystemErrorChannel2
        {
            get => MtAnalyzerComManager != null ? MtAnalyzerComManager.SystemErrorChannel2 : EnumErrorSignalType.None;
            set
            {
                if (MtAnalyzerComManager is null || MtAnalyzerComManager.SystemErrorChannel2 == value)
                {
                    return;
                }
                if (!IsReadInProgress)
                {
                    int data = (int)UnderrunErrorChannel2 |
                        (int)OverflowErrorChannel2 << 1 |
                        (int)HardwareErrorChannel2 << 2 |
                        (int)SoftwareErrorChannel2 << 4 |
                        (int)(value) << 6;
                    MtAnalyzerComManager.SetTDLParam_long("al_mask_ch_2", ref data, false);
                    MtAnalyzerComManager.DeviceMetaData.AnalogOutErrorChannel2 = data;
                }
                MtAnalyzerComManager.SystemErrorChannel2 = value;
                OnPropertyChanged(nameof(SystemErrorChannel2));
            }
        }

        /// <summary>
        /// Picks the 4 mA caption that matches channel 1's source type. Min shares the Days
        /// caption, Percentx10 and Percent100 share the percent caption, and any type without a
        /// case, such as Percent, returns an empty string.
        /// </summary>
        public string LinearMappingLabel4mAChannel1
        {
            get
            {
                string strLinearMapping = string.Empty;
                switch (AnalogOutSrcChannel1)
                {
                    case EnumSourceChannelType.Ppmx10:
                    case EnumSourceChannelType.Ppmx1000:
                        strLinearMapping = Resources.Ppm4mA;
                        break;
                    case EnumSourceChannelType.Percentx10:
                    case EnumSourceChannelType.Percent100:
                        strLinearMapping = Resources.Percent4mA;
                        break;
                    case EnumSourceChannelType.POutMbar:
                        strLinearMapping = Resources.Mbar4mA;
                        break;
                    case EnumSourceChannelType.TOutCelsius:
                        strLinearMapping = Resources.Celsius4mA;
                        break;
                    case EnumSourceChannelType.TranslmO4mA20mA:
                        strLinearMapping = Resources.Transm4mA;
                        break;
                    case EnumSourceChannelType.Days:
                        strLinearMapping = Resources.Days4mA;
                        break;
                    case EnumSourceChannelType.Min:
                        strLinearMapping = Resources.Days4mA;
                        break;
                    case EnumSourceChannelType.POutPSI:
                        strLinearMapping = Resources.Psi4mA;
                        break;
                    case EnumSourceChannelType.TOutFahrenheit:
                        strLinearMapping = Resources.Fahr4mA;
                        break;
                }
                return strLinearMapping;
            }
        }

        /// <summary>
        /// 20 mA caption for channel 1, with the same case grouping as the 4 mA caption. The
        /// AnalogOutSrcChannel1 setter re-announces it whenever the source changes.
        /// </summary>
        public string LinearMappingLabel20mAChannel1
        {
            get
            {
                string strLinearMapping = string.Empty;
                switch (AnalogOutSrcChannel1)
                {
                    case EnumSourceChannelType.Ppmx10:
                    case EnumSourceChannelType.Ppmx1000:
                        strLinearMapping = Resources.Ppm20mA;
                        break;
                    case EnumSourceChannelType.Percentx10:
                    case EnumSourceChannelType.Percent100:
                        strLinearMapping = Resources.Percent20mA;
                        break;
                    case EnumSourceChannelType.POutMbar:
                        strLinearMapping = Resources.Mbar20mA;
                        break;
                    case EnumSourceChannelType.TOutCelsius:
                        strLinearMapping = Resources.Celsius20mA;
                        break;
                    case EnumSourceChannelType.TranslmO4mA20mA:
                        strLinearMapping = Resources.Transm20mA;
                        break;
                    case EnumSourceChannelType.Days:
                        strLinearMapping = Resources.Days20mA;
                        break;
                    case EnumSourceChannelType.Min:
                        strLinearMapping = Resources.Days20mA;
                        break;
                    case EnumSourceChannelType.POutPSI:
                        strLinearMapping = Resources.Psi20mA;
                        break;
                    case EnumSourceChannelType.TOutFahrenheit:
                        strLinearMapping = Resources.Fahr20mA;
                        break;
                }
                return strLinearMapping;
            }
        }

        /// <summary>
        /// 4 mA caption for channel 2, keyed on AnalogOutSrcChannel2. Types without a case give an
        /// empty string.
        /// </summary>
        public string LinearMappingLabel4mAChannel2
        {
            get
            {
                string strLinearMapping = string.Empty;
                switch (AnalogOutSrcChannel2)
                {
                    case EnumSourceChannelType.Ppmx10:
                    case EnumSourceChannelType.Ppmx1000:
                        strLinearMapping = Resources.Ppm4mA;
                        break;
                    case EnumSourceChannelType.Percentx10:
                    case EnumSourceChannelType.Percent100:
                        strLinearMapping = Resources.Percent4mA;
                        break;
                    case EnumSourceChannelType.POutMbar:
                        strLinearMapping = Resources.Mbar4mA;
                        break;
                    case EnumSourceChannelType.TOutCelsius:
                        strLinearMapping = Resources.Celsius4mA;
                        break;
                    case EnumSourceChannelType.TranslmO4mA20mA:
                        strLinearMapping = Resources.Transm4mA;
                        break;
                    case EnumSourceChannelType.Days:
                        strLinearMapping = Resources.Days4mA;
                        break;
                    case EnumSourceChannelType.Min:
                        strLinearMapping = Resources.Days4mA;
                        break;
                    case EnumSourceChannelType.POutPSI:
                        strLinearMapping = Resources.Psi4mA;
                        break;
                    case EnumSourceChannelType.TOutFahrenheit:
                        strLinearMapping = Resources.Fahr4mA;
                        break;
                }
                return strLinearMapping;
            }
        }

        /// <summary>
        /// 20 mA caption for channel 2. Min falls back to the Days caption, as on channel 1.
        /// </summary>
        public string LinearMappingLabel20mAChannel2
        {
            get
            {
                string strLinearMapping = string.Empty;
                switch (AnalogOutSrcChannel2)
                {
                    case EnumSourceChannelType.Ppmx10:
                    case EnumSourceChannelType.Ppmx1000:
                        strLinearMapping = Resources.Ppm20mA;
                        break;
                    case EnumSourceChannelType.Percentx10:
                    case EnumSourceChannelType.Percent100:
                        strLinearMapping = Resources.Percent20mA;
                        break;
                    case EnumSourceChannelType.POutMbar:
                        strLinearMapping = Resources.Mbar20mA;
                        break;
                    case EnumSourceChannelType.TOutCelsius:
                        strLinearMapping = Resources.Celsius20mA;
                        break;
                    case EnumSourceChannelType.TranslmO4mA20mA:
                        strLinearMapping = Resources.Transm20mA;
                        break;
                    case EnumSourceChannelType.Days:
                        strLinearMapping = Resources.Days20mA;
                        break;
                    case EnumSourceChannelType.Min:
                        strLinearMapping = Resources.Days20mA;
                        break;
                    case EnumSourceChannelType.POutPSI:
                        strLinearMapping = Resources.Psi20mA;
                        break;
                    case EnumSourceChannelType.TOutFahrenheit:
                        strLinearMapping = Resources.Fahr20mA;
                        break;
                }
                return strLinearMapping;
            }
        }

        /// <summary>
        /// Replaced wholesale by LoadEnumSourceTypeList; the auto-property raises nothing, so any
        /// new assignment needs an explicit OnPropertyChanged.
        /// </summary>
        public IList<EnumSourceChannelType> EnumSourceChannelTypes { get; set; }

        /// <summary>
        /// Filled once in the constructor and not rebuilt afterwards.
        /// </summary>
        public IList<EnumHoldValueSelector> EnumHoldValueSelectors { get; set; }

        /// <summary>
        /// Shared by the hardware, software and system selectors of both channels; filled once in
        /// the constructor.
        /// </summary>
        public IList<EnumErrorSignalType> EnumErrorSignalTypes { get; set; }

        /// <summary>
        /// Value for 4 mA on channel 1
        /// </summary>
        public float DisplayO4MaChannel1
        {
            // Returns the lower limit of the unit pair that channel 1's source type selects, or 0
            // for a type without a case. The value is the cached one from the manager, so no
            // device read happens here.
            get
            {
                float value = 0;
                switch (AnalogOutSrcChannel1)
                {
                    case EnumSourceChannelType.Ppmx10:
                    case EnumSourceChannelType.Ppmx1000:
                        value = ConcentrationPpmLowerLimit;
                        break;
                    case EnumSourceChannelType.Percentx10:
                    case EnumSourceChannelType.Percent100:
                        value = ConcentrationPercentLowerLimit;
                        break;
                    case EnumSourceChannelType.POutMbar:
                        value = PressureMbarLowerLimit;
                        break;
                    case EnumSourceChannelType.TOutCelsius:
                        value = TemperatureCelsiusLowerLimit;
                        break;
                    case EnumSourceChannelType.TranslmO4mA20mA:
                        value = TransmissionLowerLimit;
                        break;
                    case EnumSourceChannelType.Days:
                        value = DaysLowerLimit;
                        break;
                    case EnumSourceChannelType.Min:
                        value = DaysLowerLimit;
                        break;
                    case EnumSourceChannelType.POutPSI:
                        value = PressurePsiLowerLimit;
                        break;
                    case EnumSourceChannelType.TOutFahrenheit:
                        value = TemperatureFahrenheitLowerLimit;
                        break;
                    default:
                        break;
                }
                return value;
            }
            // Writing goes through the unit's own limit property, so its tolerance check and
            // device write still apply. A source type without a case drops the value, but both
            // notifications are still raised.
            set
            {
                switch (AnalogOutSrcChannel1)
                {
                    case EnumSourceChannelType.Ppmx10:
                    case EnumSourceChannelType.Ppmx1000:
                        ConcentrationPpmLowerLimit = value;
                        break;
                    case EnumSourceChannelType.Percentx10:
                    case EnumSourceChannelType.Percent100:
                        ConcentrationPercentLowerLimit = value;
                        break;
                    case EnumSourceChannelType.POutMbar:
                        PressureMbarLowerLimit = value;
                        break;
                    case EnumSourceChannelType.TOutCelsius:
                        TemperatureCelsiusLowerLimit = value;
                        break;
                    case EnumSourceChannelType.TranslmO4mA20mA:
                        TransmissionLowerLimit = value;
                        break;
                    case EnumSourceChannelType.Days:
                        DaysLowerLimit = value;
                        break;
                    case EnumSourceChannelType.Min:
                        DaysLowerLimit = value;
                        break;
                    case EnumSourceChannelType.POutPSI:
                        PressurePsiLowerLimit = value;
                        break;
                    case EnumSourceChannelType.TOutFahrenheit:
                        TemperatureFahrenheitLowerLimit = value;
                        break;
                    default:
                        break;
                }
                // Both channels are re-announced because they can share one limit. With both
                // channels on Ppmx10, editing channel 1's 4 mA value changes
                // ConcentrationPpmLowerLimit, which channel 2 also shows.
                OnPropertyChanged(nameof(DisplayO4MaChannel1));
                OnPropertyChanged(nameof(DisplayO4MaChannel2));
            }
        }

        /// <summary>
        /// Upper-limit counterpart for channel 1. Each source type reads its unit's UpperLimit
        /// property, and a type without a case gives 0.
        /// </summary>
        public float DisplayO20MaChannel1
        {
            get
            {
                float value = 0;
                switch (AnalogOutSrcChannel1)
                {
                    case EnumSourceChannelType.Ppmx10:
                    case EnumSourceChannelType.Ppmx1000:
                        value = ConcentrationPpmUpperLimit;
                        break;
                    case EnumSourceChannelType.Percentx10:
                    case EnumSourceChannelType.Percent100:
                        value = ConcentrationPercentUpperLimit;
                        break;
                    case EnumSourceChannelType.POutMbar:
                        value = PressureMbarUpperLimit;
                        break;
                    case EnumSourceChannelType.TOutCelsius:
                        value = TemperatureCelsiusUpperLimit;
                        break;
                    case EnumSourceChannelType.TranslmO4mA20mA:
                        value = TransmissionUpperLimit;
                        break;
                    case EnumSourceChannelType.Days:
                        value = DaysUpperLimit;
                        break;
                    case EnumSourceChannelType.Min:
                        value = DaysUpperLimit;
                        break;
                    case EnumSourceChannelType.POutPSI:
                        value = PressurePsiUpperLimit;
                        break;
                    case EnumSourceChannelType.TOutFahrenheit:
                        value = TemperatureFahrenheitUpperLimit;
                        break;
                    default:
                        break;
                }
                return value;
            }
            set
            {
                // Routes the 20 mA entry to the unit's UpperLimit property. Days and Min both
                // write DaysUpperLimit.
                switch (AnalogOutSrcChannel1)
                {
                    case EnumSourceChannelType.Ppmx10:
                    case EnumSourceChannelType.Ppmx1000:
                        ConcentrationPpmUpperLimit = value;
                        break;
                    case EnumSourceChannelType.Percentx10:
                    case EnumSourceChannelType.Percent100:
                        ConcentrationPercentUpperLimit = value;
                        break;
                    case EnumSourceChannelType.POutMbar:
                        PressureMbarUpperLimit = value;
                        break;
                    case EnumSourceChannelType.TOutCelsius:
                        TemperatureCelsiusUpperLimit = value;
                        break;
                    case EnumSourceChannelType.TranslmO4mA20mA:
                        TransmissionUpperLimit = value;
                        break;
                    case EnumSourceChannelType.Days:
                        DaysUpperLimit = value;
                        break;
                    case EnumSourceChannelType.Min:
                        DaysUpperLimit = value;
                        break;
                    case EnumSourceChannelType.POutPSI:
                        PressurePsiUpperLimit = value;
                        break;
                    case EnumSourceChannelType.TOutFahrenheit:
                        TemperatureFahrenheitUpperLimit = value;
                        break;
                    default:
                        break;
                }
                // Channel 2 may show the same upper limit, so its 20 mA value is refreshed as
                // well.
                OnPropertyChanged(nameof(DisplayO20MaChannel1));
                OnPropertyChanged(nameof(DisplayO20MaChannel2));
            }
        }

        /// <summary>
        /// Value for 4 mA on channel 2
        /// </summary>
        public float DisplayO4MaChannel2
        {
            // Same routing as channel 1's 4 mA value, but keyed on AnalogOutSrcChannel2.
            get
            {
                float value = 0;
                switch (AnalogOutSrcChannel2)
                {
                    case EnumSourceChannelType.Ppmx10:
                    case EnumSourceChannelType.Ppmx1000:
                        value = ConcentrationPpmLowerLimit;
                        break;
                    case EnumSourceChannelType.Percentx10:
                    case EnumSourceChannelType.Percent100:
                        value = ConcentrationPercentLowerLimit;
                        break;
                    case EnumSourceChannelType.POutMbar:
                        value = PressureMbarLowerLimit;
                        break;
                    case EnumSourceChannelType.TOutCelsius:
                        value = TemperatureCelsiusLowerLimit;
                        break;
                    case EnumSourceChannelType.TranslmO4mA20mA:
                        value = TransmissionLowerLimit;
                        break;
                    case EnumSourceChannelType.Days:
                        value = DaysLowerLimit;
                        break;
                    case EnumSourceChannelType.Min:
                        value = DaysLowerLimit;
                        break;
                    case EnumSourceChannelType.POutPSI:
                        value = PressurePsiLowerLimit;
                        break;
                    case EnumSourceChannelType.TOutFahrenheit:
                        value = TemperatureFahrenheitLowerLimit;
                        break;
                    default:
                        break;
                }
                return value;
            }
            // Writes the lower limit of the pair chosen by channel 2's source type. A type without
            // a case is ignored apart from the notifications.
            set
            {
                switch (AnalogOutSrcChannel2)
                {
                    case EnumSourceChannelType.Ppmx10:
                    case EnumSourceChannelType.Ppmx1000:
                        ConcentrationPpmLowerLimit = value;
                        break;
                    case EnumSourceChannelType.Percentx10:
                    case EnumSourceChannelType.Percent100:
                        ConcentrationPercentLowerLimit = value;
                        break;
                    case EnumSourceChannelType.POutMbar:
                        PressureMbarLowerLimit = value;
                        break;
                    case EnumSourceChannelType.TOutCelsius:
                        TemperatureCelsiusLowerLimit = value;
                        break;
                    case EnumSourceChannelType.TranslmO4mA20mA:
                        TransmissionLowerLimit = value;
                        break;
                    case EnumSourceChannelType.Days:
                        DaysLowerLimit = value;
                        break;
                    case EnumSourceChannelType.Min:
                        DaysLowerLimit = value;
                        break;
                    case EnumSourceChannelType.POutPSI:
                        PressurePsiLowerLimit = value;
                        break;
                    case EnumSourceChannelType.TOutFahrenheit:
                        TemperatureFahrenheitLowerLimit = value;
                        break;
                    default:
                        break;
                }
                // Raises channel 1's 4 mA value too, since both channels may point at the same
                // lower-limit pair.
                OnPropertyChanged(nameof(DisplayO4MaChannel1));
                OnPropertyChanged(nameof(DisplayO4MaChannel2));
            }
        }

        /// <summary>
        /// Channel 2's 20 mA value, read from the upper limit of the pair that its source type
        /// selects.
        /// </summary>
        public float DisplayO20MaChannel2
        {
            get
            {
                float value = 0;
                switch (AnalogOutSrcChannel2)
                {
                    case EnumSourceChannelType.Ppmx10:
                    case EnumSourceChannelType.Ppmx1000:
                        value = ConcentrationPpmUpperLimit;
                        break;
                    case EnumSourceChannelType.Percentx10:
                    case EnumSourceChannelType.Percent100:
                        value = ConcentrationPercentUpperLimit;
                        break;
                    case EnumSourceChannelType.POutMbar:
                        value = PressureMbarUpperLimit;
                        break;
                    case EnumSourceChannelType.TOutCelsius:
                        value = TemperatureCelsiusUpperLimit;
                        break;
                    case EnumSourceChannelType.TranslmO4mA20mA:
                        value = TransmissionUpperLimit;
                        break;
                    case EnumSourceChannelType.Days:
                        value = DaysUpperLimit;
                        break;
                    case EnumSourceChannelType.Min:
                        value = DaysUpperLimit;
                        break;
                    case EnumSourceChannelType.POutPSI:
                        value = PressurePsiUpperLimit;
                        break;
                    case EnumSourceChannelType.TOutFahrenheit:
                        value = TemperatureFahrenheitUpperLimit;
                        break;
                    default:
                        break;
                }
                return value;
            }
            set
            {
                // Writes through the unit's UpperLimit property, so the tolerance check and the
                // IsReadInProgress guard apply as with direct edits.
                switch (AnalogOutSrcChannel2)
                {
                    case EnumSourceChannelType.Ppmx10:
                    case EnumSourceChannelType.Ppmx1000:
                        ConcentrationPpmUpperLimit = value;
                        break;
                    case EnumSourceChannelType.Percentx10:
                    case EnumSourceChannelType.Percent100:
                        ConcentrationPercentUpperLimit = value;
                        break;
                    case EnumSourceChannelType.POutMbar:
                        PressureMbarUpperLimit = value;
                        break;
                    case EnumSourceChannelType.TOutCelsius:
                        TemperatureCelsiusUpperLimit = value;
                        break;
                    case EnumSourceChannelType.TranslmO4mA20mA:
                        TransmissionUpperLimit = value;
                        break;
                    case EnumSourceChannelType.Days:
                        DaysUpperLimit = value;
                        break;
                    case EnumSourceChannelType.Min:
                        DaysUpperLimit = value;
                        break;
                    case EnumSourceChannelType.POutPSI:
                        PressurePsiUpperLimit = value;
                        break;
                    case EnumSourceChannelType.TOutFahrenheit:
                        TemperatureFahrenheitUpperLimit = value;
                        break;
                    default:
                        break;
                }
                // Both 20 mA values are raised because the two channels can share one upper limit.
                OnPropertyChanged(nameof(DisplayO20MaChannel1));
                OnPropertyChanged(nameof(DisplayO20MaChannel2));
            }
        }

        /// <summary>
        /// Should we show the Password Protection button
        /// </summary>
        public bool CanShowPasswordProtection
        {
            // False when no manager exists or the analyzer is disconnected; otherwise it depends
            // on whether the manager reports password protection support.
            get
            {
                if (MtAnalyzerComManager is null)
                {
                    return false;
                }
                return ConnectionState && MtAnalyzerComManager.SupportsPasswordProtection;
            }
        }

        /// <summary>
        /// Does connection have write access
        /// </summary>
        public bool ConnectionHasWriteAccess => !CanShowPasswordProtection || MtAnalyzerComManager.ConnectionHasWriteAccess;

        /// <summary>
        /// Built once in the constructor and bound to ShowPasswordProtection.
        /// </summary>
        public IRelayCommand PasswordProtectionCommand { get; }

        #endregion Properties

        /// <summary>
        /// OnLoaded
        /// </summary>
        protected override void OnLoaded()
        {
            // When disconnected on load, the channels fall back to their defaults; when connected,
            // data is read only once the tab is selected. Exceptions are logged rather than
            // rethrown so that loading the view cannot fail.
            try
            {
                if (!ConnectionState)
                {
                    LoadDefaultData();
                }
            }
            catch (Exception ex)
            {
                LogManager.WriteError(string.Empty, ex);
            }
        }

        /// <summary>
        /// Called when Tabitem is changed
        /// </summary>
        /// <param name="args"></param>
        protected override void TabItemChanged(TabItemChangedMessage args)
        {
            // Messages for other tabs are ignored. On the ExternalOut tab the source list is
            // rebuilt first, so the combo boxes match the sensor before any values are assigned.
            try
            {
                if (args.EnumTabViewType == EnumTabViewTypes.ExternalOut) // Selected tab: External out
                {
                    LoadEnumSourceTypeList();
                    // While a diagnostic file is being created, the read runs synchronously on the
                    // dispatcher: Invoke blocks until GetExternalOutData returns, so the caller
                    // sees fresh values.
                    if (App.CreatingDiagnosticFile)
                    {
                        App.Current.Dispatcher.Invoke(() =>
                        {
                            GetExternalOutData();
                        });
                    }
                    else if (!TabItemChangedBackgroundWorker.IsBusy)
                    {
                        TabItemChangedBackgroundWorker.RunWorkerAsync();
                    }
                }
            }
            catch (Exception ex)
            {
                LogManager.WriteError(string.Empty, ex);
            }
        }

        /// <summary>
        /// Auto refresh of screen
        /// </summary>
        /// <param name="message"></param>
        protected override void ScreenAutoRefresh(mtAnalyzerCom.ConfigIdEventArgs message)
        {
            // Auto refresh only reads while connected and while this tab is selected. BeginInvoke
            // queues the read on the dispatcher without waiting for it.
            try
            {
                if (ConnectionState && SelectedTabViewType == EnumTabViewTypes.ExternalOut)
                {
                    App.Current.Dispatcher.BeginInvoke(new Action(() =>
                    {
                        GetExternalOutData();
                        // After the first completed read, IsTabOpenedFirstTime is cleared, so
                        // later reads pass false as the third argument of the GetTDLParam_* calls.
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
        /// Raised after bulk loads because setters skip notification on unchanged values and the
        /// Display properties depend on several others; announcing every bound value at once keeps
        /// the view consistent after a read or reset.
        /// </summary>
        private void NotifyAllPropertyChanged()
        {
            OnPropertyChanged(nameof(ConnectionState));
            OnPropertyChanged(nameof(AnalogOutSrcChannel1));
            OnPropertyChanged(nameof(AnalogOutSrcChannel2));
            OnPropertyChanged(nameof(ConcentrationPercentLowerLimit));
            OnPropertyChanged(nameof(ConcentrationPercentUpperLimit));
            OnPropertyChanged(nameof(TransmissionLowerLimit));
            OnPropertyChanged(nameof(TransmissionUpperLimit));
            OnPropertyChanged(nameof(ConcentrationPpmLowerLimit));
            OnPropertyChanged(nameof(ConcentrationPpmUpperLimit));
            OnPropertyChanged(nameof(PressureMbarLowerLimit));
            OnPropertyChanged(nameof(PressureMbarUpperLimit));
            OnPropertyChanged(nameof(TemperatureFahrenheitLowerLimit));
            OnPropertyChanged(nameof(TemperatureFahrenheitUpperLimit));
            OnPropertyChanged(nameof(PressurePsiLowerLimit));
            OnPropertyChanged(nameof(PressurePsiUpperLimit));
            OnPropertyChanged(nameof(TemperatureCelsiusLowerLimit));
            OnPropertyChanged(nameof(TemperatureCelsiusUpperLimit));
            OnPropertyChanged(nameof(DaysLowerLimit));
            OnPropertyChanged(nameof(DaysUpperLimit));
            OnPropertyChanged(nameof(HoldValueChannel1));
            OnPropertyChanged(nameof(HoldValueChannel2));
            OnPropertyChanged(nameof(HoldAnalogOut));
            OnPropertyChanged(nameof(Channel1MaInversion));
            OnPropertyChanged(nameof(Channel2MaInversion));
            OnPropertyChanged(nameof(HoldValueSelector));
            OnPropertyChanged(nameof(UnderrunErrorChannel1));
            OnPropertyChanged(nameof(UnderrunErrorChannel2));
            OnPropertyChanged(nameof(OverflowErrorChannel1));
            OnPropertyChanged(nameof(OverflowErrorChannel2));
            OnPropertyChanged(nameof(HardwareErrorChannel1));
            OnPropertyChanged(nameof(HardwareErrorChannel2));
            OnPropertyChanged(nameof(SoftwareErrorChannel1));
            OnPropertyChanged(nameof(SoftwareErrorChannel2));
            OnPropertyChanged(nameof(SystemErrorChannel1));
            OnPropertyChanged(nameof(SystemErrorChannel2));
            OnPropertyChanged(nameof(DisplayO4MaChannel1));
            OnPropertyChanged(nameof(DisplayO4MaChannel2));
            OnPropertyChanged(nameof(DisplayO20MaChannel1));
            OnPropertyChanged(nameof(DisplayO20MaChannel2));
            OnPropertyChanged(nameof(ConnectionHasWriteAccess));
        }

        /// <summary>
        /// Both channels go back to Ppmx10 with IsReadInProgress set, so nothing is sent to the
        /// device while the manager's cached values are changed. Without a manager the setters
        /// return early and only the notifications remain.
        /// </summary>
        private void LoadDefaultData()
        {
            IsReadInProgress = true;
            // Analog Out
            AnalogOutSrcChannel1 = EnumSourceChannelType.Ppmx10;
            AnalogOutSrcChannel2 = EnumSourceChannelType.Ppmx10;

            IsReadInProgress = false;
            NotifyAllPropertyChanged();
        }

        /// <summary>
        /// Get external out data
        /// </summary>
        public void GetExternalOutData()
        {
            // IsReadInProgress stays set for the whole read so that each property assignment
            // caches the device value without writing it back. Each parameter is fetched on its
            // own: a failed read leaves that property unchanged and the rest continue. If the
            // manager or its metadata is missing, nothing is read but notifications are still
            // raised.
            try
            {
                IsReadInProgress = true;
                if (MtAnalyzerComManager != null)
                {
                    if (DeviceMetaData != null)
                    {
                        #region Analog Out

                        // Unpacks the shared source word: the low four bits select channel 1 and
                        // bits 16–19 select channel 2. For example, 0x00030002 gives channel 1 = 2
                        // and channel 2 = 3.
                        if (MtAnalyzerComManager.GetTDLParam_long("ana_out_src", out int anaOutSrcValue, IsTabOpenedFirstTime))
                        {
                            DeviceMetaData.AnalogOutSrc = anaOutSrcValue;
                            AnalogOutSrcChannel1 = (EnumSourceChannelType)(anaOutSrcValue & 0x0F);
                            AnalogOutSrcChannel2 = (EnumSourceChannelType)((anaOutSrcValue >> 16) & 0x0F);
                        }
                        // Every limit pair is read, not just the pairs in use, so switching a
                        // channel's source type in the UI shows a value without another device
                        // read.
                        GetSourceChannel();

                        if (MtAnalyzerComManager.GetTDLParam_float("hldval_ch1", out float value, IsTabOpenedFirstTime))
                        {
                            HoldValueChannel1 = value;
                        }

                        if (MtAnalyzerComManager.GetTDLParam_float("hldval_ch2", out float value1, IsTabOpenedFirstTime))
                        {
                            HoldValueChannel2 = value1;
                        }

                        if (MtAnalyzerComManager.GetTDLParam_bool("anaout_hold", out bool value2, IsTabOpenedFirstTime))
                        {
                            // DeviceMetaData is filled before the property is assigned, because
                            // the setter skips updating it while a read is in progress.
                            DeviceMetaData.HoldAnalogOut = value2;
                            HoldAnalogOut = DeviceMetaData.HoldAnalogOut;
                        }

                        if (MtAnalyzerComManager.GetTDLParam_bool("CH1 mA inversion", out bool value3, IsTabOpenedFirstTime))
                        {
                            DeviceMetaData.Channel1MaInversion = value3;
                            Channel1MaInversion = DeviceMetaData.Channel1MaInversion;
                        }

                        if (MtAnalyzerComManager.GetTDLParam_bool("CH2 mA inversion", out bool value4, IsTabOpenedFirstTime))
                        {
                            DeviceMetaData.Channel2MaInversion = value4;
                            Channel2MaInversion = DeviceMetaData.Channel2MaInversion;
                        }

                        if (MtAnalyzerComManager.GetTDLParam_long("hold_select", out int value5, IsTabOpenedFirstTime))
                        {
                            DeviceMetaData.HoldValueSelector = value5;
                            // The stored int is cast straight back to the enum, so any number the
                            // device returns becomes the selector value, including one with no
                            // named member.
                            HoldValueSelector = (EnumHoldValueSelector)DeviceMetaData.HoldValueSelector;
                        }
                        if (MtAnalyzerComManager.GetTDLParam_long("al_mask_ch_1", out int value6, IsTabOpenedFirstTime))
                        {
                            // Splits the channel 1 alarm mask with the same layout the setters
                            // pack. For example, 25 gives underrun 1, overflow 0, hardware 2,
                            // software 1, system 0.
                            DeviceMetaData.AnalogOutErrorChannel1 = value6;
                            UnderrunErrorChannel1 = value6 & 0x01;
                            OverflowErrorChannel1 = (value6 >> 1) & 0x01;
                            HardwareErrorChannel1 = (EnumErrorSignalType)((value6 >> 2) & 0x03);
                            SoftwareErrorChannel1 = (EnumErrorSignalType)((value6 >> 4) & 0x03);
                            SystemErrorChannel1 = (EnumErrorSignalType)((value6 >> 6) & 0x03);
                        }
                        if (MtAnalyzerComManager.GetTDLParam_long("al_mask_ch_2", out int value7, IsTabOpenedFirstTime))
                        {
                            // Same unpacking for channel 2. For example, 198 gives underrun 0,
                            // overflow 1, hardware 1, software 0, system 3.
                            DeviceMetaData.AnalogOutErrorChannel2 = value7;
                            UnderrunErrorChannel2 = value7 & 0x01;
                            OverflowErrorChannel2 = (value7 >> 1) & 0x01;
                            HardwareErrorChannel2 = (EnumErrorSignalType)((value7 >> 2) & 0x03);
                            SoftwareErrorChannel2 = (EnumErrorSignalType)((value7 >> 4) & 0x03);
                            SystemErrorChannel2 = (EnumErrorSignalType)((value7 >> 6) & 0x03);
                        }

                        #endregion Analog Out
                    }
                }
                IsReadInProgress = false;
                // Notifications are raised only on success; the catch below clears
                // IsReadInProgress but leaves bindings showing whatever was last announced.
                NotifyAllPropertyChanged();
            }
            catch (Exception ex)
            {
                // Clearing the flag here matters: if it stayed set, later UI edits would update
                // the cache but never reach the device.
                IsReadInProgress = false;
                LogManager.WriteError(string.Empty, ex);
            }
        }

        /// <summary>
        /// Reads all lower and upper limit pairs into their properties. Its own try/catch logs a
        /// failure here, so GetExternalOutData still goes on to read the hold values and alarm
        /// masks.
        /// </summary>
        private void GetSourceChannel()
        {
            try
            {
                if (MtAnalyzerComManager != null)
                {
                    #region Percentage

                    // Each pair is read independently; a false return leaves the earlier cached
                    // value in place for that limit only.
                    if (MtAnalyzerComManager.GetTDLParam_float("perc_o@4mA", out float value, IsTabOpenedFirstTime))
                    {
                        ConcentrationPercentLowerLimit = value;
                    }

                    if (MtAnalyzerComManager.GetTDLParam_float("perc_o@20mA", out float value1, IsTabOpenedFirstTime))
                    {
                        ConcentrationPercentUpperLimit = value1;
                    }
                    #endregion Percentag

                    #region Tranlation

                    if (MtAnalyzerComManager.GetTDLParam_float("perc_trs_o@4mA", out float value2, IsTabOpenedFirstTime))
                    {
                        TransmissionLowerLimit = value2;
                    }

                    if (MtAnalyzerComManager.GetTDLParam_float("perc_trs_o@20mA", out float value3, IsTabOpenedFirstTime))
                    {
                        TransmissionUpperLimit = value3;
                    }

                    #endregion Tranlation

                    #region PPM

                    if (MtAnalyzerComManager.GetTDLParam_float("ppm_o@4mA", out float value4, IsTabOpenedFirstTime))
                    {
                        ConcentrationPpmLowerLimit = value4;
                    }

                    if (MtAnalyzerComManager.GetTDLParam_float("ppm_o@20mA", out float value5, IsTabOpenedFirstTime))
                    {
                        ConcentrationPpmUpperLimit = value5;
                    }
                    #endregion PPM

                    #region Mbar

                    if (MtAnalyzerComManager.GetTDLParam_float("mbar_o@4mA", out float value6, IsTabOpenedFirstTime))
                    {
                        PressureMbarLowerLimit = value6;
                    }

                    if (MtAnalyzerComManager.GetTDLParam_float("mbar_o@20mA", out float value7, IsTabOpenedFirstTime))
                    {
                        PressureMbarUpperLimit = value7;
                    }
                    #endregion Mbar

                    #region Celsius

                    if (MtAnalyzerComManager.GetTDLParam_float("cels_o@4mA", out float value8, IsTabOpenedFirstTime))
                    {
                        TemperatureCelsiusLowerLimit = value8;
                    }

                    if (MtAnalyzerComManager.GetTDLParam_float("cels_o@20mA", out float value9, IsTabOpenedFirstTime))
                    {
                        TemperatureCelsiusUpperLimit = value9;
                    }

                    #endregion Celsius

                    #region PSI

                    if (MtAnalyzerComManager.GetTDLParam_float("psi_o@4mA", out float value10, IsTabOpenedFirstTime))
                    {
                        PressurePsiLowerLimit = value10;
                    }

                    if (MtAnalyzerComManager.GetTDLParam_float("psi_o@20mA", out float value11, IsTabOpenedFirstTime))
                    {
                        PressurePsiUpperLimit = value11;
                    }

                    #endregion PSI

                    #region Fahrenheit

                    if (MtAnalyzerComManager.GetTDLParam_float("fahr_o@4mA", out float value12, IsTabOpenedFirstTime))
                    {
                        TemperatureFahrenheitLowerLimit = value12;
                    }

                    if (MtAnalyzerComManager.GetTDLParam_float("fahr_o@20mA", out float value13, IsTabOpenedFirstTime))
                    {
                        TemperatureFahrenheitUpperLimit = value13;
                    }

                    #endregion Fahrenheit

                    #region Days

                    if (MtAnalyzerComManager.GetTDLParam_float("days_o@4mA", out float value14, IsTabOpenedFirstTime))
                    {
                        DaysLowerLimit = value14;
                    }

                    if (MtAnalyzerComManager.GetTDLParam_float("days_o@20mA", out float value15, IsTabOpenedFirstTime))
                    {
                        DaysUpperLimit = value15;
                    }
                    #endregion Days
                }
            }
            catch (Exception ex)
            {
                LogManager.WriteError(string.Empty, ex);
            }
        }

        /// <summary>
        /// Runs on the worker's thread. The tab is checked again because the selection may have
        /// changed between RunWorkerAsync and the start of the work. IsBusy is set only when
        /// connected, and a disconnected analyzer gets the defaults instead of a read.
        /// </summary>
        private void TabItemChangedBackgroundWorker_DoWork(object sender, DoWorkEventArgs e)
        {
            if (SelectedTabViewType == EnumTabViewTypes.ExternalOut)
            {
                IsBusy = ConnectionState;
                LogManager.WriteErrorInDebugMode("Start ExternalOutViewModel->TabItemChangedMessage");
                if (ConnectionState)
                {
                    GetExternalOutData();
                    // Cleared only after a connected read, so the first read after opening the tab
                    // passes true to the GetTDLParam_* calls.
                    IsTabOpenedFirstTime = false;
                }
                else
                {
                    LoadDefaultData();
                }
                IsBusy = false;
                LogManager.WriteErrorInDebugMode("End ExternalOutViewModel->TabItemChangedMessage");
            }
        }

        /// <summary>
        /// A connect or disconnect changes the connection-dependent flags and possibly the sensor
        /// type, so the source list is rebuilt right away for whichever state now applies.
        /// </summary>
        public void Receive(mtAnalyzerCom.ConnectEventArgs message)
        {
            OnPropertyChanged(nameof(ConnectionState));
            OnPropertyChanged(nameof(CanShowPasswordProtection));
            OnPropertyChanged(nameof(ConnectionHasWriteAccess));
            LoadEnumSourceTypeList();
        }

        /// <summary>
        /// Disposes all the resources used by the viewmodel
        /// </summary>
        /// <param name="disposing"></param>
        protected override void Dispose(bool disposing)
        {
            // The worker is disposed only if it was ever created, then the base class disposes its
            // resources and a full garbage collection is requested.
            tabItemChangedBackgroundWorker?.Dispose();
            base.Dispose(disposing);
            GC.Collect();
        }

        /// <summary>
        /// Opens the password dialog: to unlock when the connection lacks write access, else to
        /// change the password.
        /// </summary>
        private void ShowPasswordProtection()
        {
            // The dialog opens only when protection can be shown, the dialog view model resolves
            // and it is not already open. The mode comes from the manager's current write access.
            // IsWindowOpened is set before ShowDialog, so a second command invocation while the
            // dialog is up does nothing. Errors are logged, not rethrown.
            try
            {
                var passwordViewModel = App.Current.Services.GetService(typeof(CustomDialogueChangePasswordViewModel)) as CustomDialogueChangePasswordViewModel;
                if (CanShowPasswordProtection && passwordViewModel != null && !passwordViewModel.IsWindowOpened)
                {
                    passwordViewModel.ResetDefaultValues(MtAnalyzerComManager.ConnectionHasWriteAccess ? EnumCustomPasswordType.WriteAccess : EnumCustomPasswordType.Locked);
                    passwordViewModel.IsWindowOpened = true;
                    (App.Current.Services.GetService(typeof(IDialogService)) as IDialogService)?.ShowDialog(passwordViewModel);
                }
            }
            catch (Exception ex)
            {
                LogManager.WriteError(string.Empty, ex);
            }
        }

        /// <summary>
        /// A password change can grant or remove write access without a reconnect, so only that
        /// flag is recomputed and announced.
        /// </summary>
        public void Receive(PasswordProtectionChangedMessage message)
        {
            OnPropertyChanged(nameof(ConnectionHasWriteAccess));
        }
    }
}
