/*
 * Binds a device's scan parameters to the UI. Each editable value is cached on an
 * MtAnalyzerComManager that is resolved on first use. A UI change is written to the device through
 * SetTDLParam_* and mirrored into DeviceMetaData. Bulk loads from the device or to defaults run
 * with IsReadInProgress set, so the same setters then only update the cache; afterwards
 * ScanParameterModel.SetOriginalScanParameterData is called and every binding is refreshed. Each
 * parameter has an Original value and a Has...ValueChanged flag that compares the current value
 * with a stored old value. Tab switches, connection changes, auto-refresh ticks and diagnostic
 * messages decide when a read happens; most of that work is marshalled onto the dispatcher, while
 * a normal tab switch reads on a BackgroundWorker.
 */
using CommunityToolkit.Mvvm.Input;
using CommunityToolkit.Mvvm.Messaging;
using TELVANOR.TDLControl.Common;
using TELVANOR.TDLControl.UI.Messages;
using mtAnalyzerCom;
using System;
using System.ComponentModel;
using System.Windows.Input;

namespace TELVANOR.TDLControl.UI.ViewModel
{
    /// <summary>
    /// ViewModel für Scan Parameter.
    /// </summary>
    [CLSCompliant(false)]
    public sealed class ScanParameterViewModel : TdlControlBaseViewModel,
        IRecipient<ConnectEventArgs>,
        IRecipient<DiagnosticEventArgs>,
        IRecipient<EnableFilterViewChangedMessage>,
        IRecipient<FlashSettingsChangedMessage>
    {
        #region Private Variables

        /// <summary>
        /// Resolved on first use through the MtAnalyzerComManager property; read that property
        /// instead of this field so the lookup actually happens.
        /// </summary>
        private MtAnalyzerComManager mtAnalyzerComManager;
        /// <summary>
        /// Created on first use by TabItemChangedBackgroundWorker, which also wires DoWork exactly
        /// once; Dispose disposes it only if it was created.
        /// </summary>
        private BackgroundWorker tabItemChangedBackgroundWorker;
        /// <summary>
        /// Holds the last diagnostic message received while App.CreatingDiagnosticFile is set, so
        /// TabItemChanged can replay it when this tab is shown; it stays null until such a message
        /// arrives.
        /// </summary>
        private DiagnosticEventArgs lastDiagnosticEvent;

        #endregion

        #region Private Properties

        /// <summary>
        /// Abrufen des instanziierten Objektes der Klasse mtAnalyzerComManager.
        /// </summary>
        private MtAnalyzerComManager MtAnalyzerComManager
        {
            get
            {
                // If the service container has no MtAnalyzerComManager, the as-cast yields null
                // and the field stays null. The lookup is then repeated on every later access, and
                // the public properties below fall back to their default values.
                if (mtAnalyzerComManager == null)
                {
                    mtAnalyzerComManager = App.Current.Services.GetService(typeof(MtAnalyzerComManager)) as MtAnalyzerComManager;

                }
                return mtAnalyzerComManager;
            }
        }

        /// <summary>
        /// Abrufen der Metadaten des Geräts.
        /// </summary>
        private DeviceMetaData DeviceMetaData
        {
            get
            {
                // Goes through the MtAnalyzerComManager property, so the lazy lookup runs first;
                // the result is the manager's DeviceMetaData object, which the setters and device
                // reads in this class update in place.
                return MtAnalyzerComManager.DeviceMetaData;
            }
        }

        /// <summary>
        /// Abrufen der Instanz von Klasse BackgroundWorker.
        /// </summary>
        private BackgroundWorker TabItemChangedBackgroundWorker
        {
            get
            {
                if (tabItemChangedBackgroundWorker == null)
                {
                    // Created once and reused. TabItemChanged starts it only when it is not busy,
                    // so a tab switch during a running read is dropped rather than queued.
                    tabItemChangedBackgroundWorker = new BackgroundWorker();
                    tabItemChangedBackgroundWorker.DoWork += TabItemChangedBackgroundWorker_DoWork;
                }
                return tabItemChangedBackgroundWorker;
            }
        }

        /// <summary>
        /// Gets or sets diagnostic event arguments.
        /// </summary>
        private DiagnosticEventArgs LastDiagnosticEvent
        {
            get
            {
                return lastDiagnosticEvent;
            }
            set
            {
                // Plain backing storage with no change notification; only TabItemChanged consumes
                // the stored message.
                lastDiagnosticEvent = value;
            }
        }

        #endregion

        #region Constructors

        /// <summary>
        /// Initialisiert eine neue Instanz der <see cref="ScanParameterViewModel"/> Klasse.
        /// </summary>
        public ScanParameterViewModel()
        {
            // Each registration routes the message type to the matching Receive overload below; a
            // FlashSettingsChangedMessage, for example, leads to a full property refresh.
            Messenger.Register<ConnectEventArgs>(this);
            Messenger.Register<DiagnosticEventArgs>(this);
            Messenger.Register<EnableFilterViewChangedMessage>(this);
            Messenger.Register<FlashSettingsChangedMessage>(this);

            // The two focus commands bracket editing of TLaserSet: while the editor has focus,
            // diagnostic messages leave TLaserSet alone (see SetTLaserActRead).
            TLaserSetGotFocusCommand = new RelayCommand(TLaserSetGotFocusCommandExecuted);
            TLaserSetLostFocusCommand = new RelayCommand(TLaserSetLostFocusCommandExecuted);
        }

        #endregion

        #region Public Properties

        /// <summary>
        /// While true, the parameter setters still update the manager's cache and raise
        /// notifications, but skip the device write and the DeviceMetaData update. The Original
        /// setters also hold back their own notification. SetScanParameterData and LoadDefaultData
        /// set it around their bulk assignments.
        /// </summary>
        public bool IsReadInProgress { get; set; }

        public bool ConnectionState
        {
            get
            {
                // Returns false when no manager can be resolved, so OnLoaded and the refresh paths
                // treat a missing manager as disconnected.
                if (MtAnalyzerComManager != null)
                {
                    return MtAnalyzerComManager.ConnectionState;
                }
                return false;
            }
            set
            {
                if (MtAnalyzerComManager != null)
                {
                    // Without a manager the setter does nothing; otherwise the state is stored on
                    // the manager rather than in this object, and bindings are notified.
                    MtAnalyzerComManager.ConnectionState = value;
                    OnPropertyChanged(nameof(ConnectionState));
                }
            }
        }

        public bool IsTLaserSetEditorActive { get; set; }

        public float TLaserSet
        {
            get
            {
                if (MtAnalyzerComManager != null)
                {
                    return MtAnalyzerComManager.TLaserSet;
                }
                return 0.0f;
            }
            set
            {
                if (MtAnalyzerComManager == null)
                {
                    return;
                }

                // Floats are compared with a tolerance: a new value within
                // Constants.ScanParameterTolerance of the cached one counts as unchanged. In that
                // case nothing is written to the device and no notification is raised.
                if (Math.Abs(MtAnalyzerComManager.TLaserSet - value) < Constants.ScanParameterTolerance)
                {
                    return;
                }

                if (!IsReadInProgress)
                {
                    // The value is passed by ref, so if the call adjusts it, the adjusted value is
                    // what DeviceMetaData, the manager cache and the UI receive. This step is
                    // skipped during a read, since the value then came from the device or from
                    // defaults.
                    MtAnalyzerComManager.SetTDLParam_float("T-Laser Set", ref value, false);
                    MtAnalyzerComManager.DeviceMetaData.TLaserSet = value;
                }

                // The cache update and both notifications run in either mode;
                // HasTLaserSetValueChanged is raised as well because it is derived from this
                // value.
                MtAnalyzerComManager.TLaserSet = value;
                OnPropertyChanged(nameof(TLaserSet));
                OnPropertyChanged(nameof(HasTLaserSetValueChanged));
            }
        }

        public float OriginalTLaserSet
        {
            get
            {
                if (MtAnalyzerComManager != null)
                {
                    return MtAnalyzerComManager.ScanParameterModel.OriginalTLaserSet;
                }
                return 0.0f;
            }
            set
            {
                if (MtAnalyzerComManager == null)
                {
                    return;
                }

                // Stored on the manager's ScanParameterModel rather than locally. The Has flag is
                // re-raised in every case, even during a read, when this property's own
                // notification is held back for NotifyAllPropertyChanged.
                MtAnalyzerComManager.ScanParameterModel.OriginalTLaserSet = value;

                // During a read this notification is held back; the full refresh at the end of the
                // read raises it instead.
                if (!IsReadInProgress)
                {
                    OnPropertyChanged(nameof(OriginalTLaserSet));
                }

                OnPropertyChanged(nameof(HasTLaserSetValueChanged));
            }
        }

        public bool HasTLaserSetValueChanged
        {
            get
            {
                // Unlike the boolean and integer flags below, this compares against
                // ScanParameterModel.OriginalTLaserSet instead of a per-name old value. The
                // null-conditional chain yields a null float when the manager or model is missing,
                // which reports no change. Example: with original 25.0 and current 25.0 the flag
                // is false; once the difference reaches the tolerance it becomes true.
                var originalValue = MtAnalyzerComManager?.ScanParameterModel?.OriginalTLaserSet;
                if (originalValue.HasValue)
                {
                    return (Math.Abs(TLaserSet - originalValue.Value) >= Constants.ScanParameterTolerance);
                }
                return false;
            }
        }

        /// <summary>
        /// There is no tolerance check, device write or IsReadInProgress test here. The setter only
        /// updates the manager cache and notifies, so assigning it never reaches the device.
        /// </summary>
        public float TSetTRef
        {
            get
            {
                if (MtAnalyzerComManager != null)
                {
                    return MtAnalyzerComManager.TSetTRef;
                }
                return 0.0f;
            }
            set
            {
                if (MtAnalyzerComManager != null)
                {
                    MtAnalyzerComManager.TSetTRef = value;
                    OnPropertyChanged(nameof(TSetTRef));
                }
            }
        }

        /// <summary>
        /// Like TSetTRef, this only caches and notifies. Its value arrives from diagnostic messages
        /// through SetTLaserActRead, and LoadDefaultData resets it.
        /// </summary>
        public float TLaserActRead
        {
            get
            {
                if (MtAnalyzerComManager != null)
                {
                    return MtAnalyzerComManager.TLaserActRead;
                }
                return 0.0f;
            }
            set
            {
                if (MtAnalyzerComManager != null)
                {
                    MtAnalyzerComManager.TLaserActRead = value;
                    OnPropertyChanged(nameof(TLaserActRead));
                }
            }
        }

        public bool EnableI0Detect
        {
            get
            {
                if (MtAnalyzerComManager != null)
                {
                    return MtAnalyzerComManager.EnableI0Detect;
                }
                return false;
            }
            set
            {
                if (MtAnalyzerComManager == null)
                {
                    return;
                }

                // The equality check skips redundant device writes; assigning the value already
                // cached raises no notification either.
                if (MtAnalyzerComManager.EnableI0Detect == value)
                {
                    return;
                }

                if (!IsReadInProgress)
                {
                    // The parameter name used here is the same key used by
                    // HasEnableI0DetectValueChanged and GetScanParameterDeviceData; changing one
                    // of them requires changing all three.
                    MtAnalyzerComManager.SetTDLParam_bool("I0_detect", ref value, false);
                    MtAnalyzerComManager.DeviceMetaData.EnableI0Detect = value;
                }

                MtAnalyzerComManager.EnableI0Detect = value;
                OnPropertyChanged(nameof(EnableI0Detect));
                OnPropertyChanged(nameof(HasEnableI0DetectValueChanged));
            }
        }

        public bool OriginalEnableI0Detect
        {
            get
            {
                if (MtAnalyzerComManager != null)
                {
                    return MtAnalyzerComManager.ScanParameterModel.OriginalEnableI0Detect;
                }
                return false;
            }
            set
            {
                if (MtAnalyzerComManager == null)
                {
                    return;
                }

                MtAnalyzerComManager.ScanParameterModel.OriginalEnableI0Detect = value;

                if (!IsReadInProgress)
                {
                    OnPropertyChanged(nameof(OriginalEnableI0Detect));
                }

                OnPropertyChanged(nameof(HasEnableI0DetectValueChanged));
            }
        }

        public bool HasEnableI0DetectValueChanged
        {
            get
            {
                // GetBoolOldValue is looked up by the device parameter name; a null result, from a
                // missing manager or no stored old value, reports no change. This flag reads the
                // named old value rather than OriginalEnableI0Detect on ScanParameterModel.
                var originalValue = MtAnalyzerComManager?.GetBoolOldValue("I0_detect");
                if (originalValue.HasValue)
                {
                    return EnableI0Detect != originalValue.Value;
                }
                return false;
            }
        }

        public bool EnableTMeas
        {
            get
            {
                if (MtAnalyzerComManager != null)
                {
                    return MtAnalyzerComManager.EnableTMeas;
                }
                return false;
            }
            set
            {
                if (MtAnalyzerComManager == null)
                {
                    return;
                }

                if (MtAnalyzerComManager.EnableTMeas == value)
                {
                    return;
                }

                if (!IsReadInProgress)
                {
                    MtAnalyzerComManager.SetTDLParam_bool("RAGES-enable", ref value, false);
                    MtAnalyzerComManager.DeviceMetaData.EnableTMeas = value;
                }

                MtAnalyzerComManager.EnableTMeas = value;
                OnPropertyChanged(nameof(EnableTMeas));
                OnPropertyChanged(nameof(HasEnableTMeasValueChanged));
            }
        }

        public bool OriginalEnableTMeas
        {
            get
            {
                if (MtAnalyzerComManager != null)
                {
                    return MtAnalyzerComManager.ScanParameterModel.OriginalEnableTMeas;
                }
                return false;
            }
            set
            {
                if (MtAnalyzerComManager == null)
                {
                    return;
                }

                MtAnalyzerComManager.ScanParameterModel.OriginalEnableTMeas = value;

                if (!IsReadInProgress)
                {
                    OnPropertyChanged(nameof(OriginalEnableTMeas));
                }

                OnPropertyChanged(nameof(HasEnableTMeasValueChanged));
            }
        }

        public bool HasEnableTMeasValueChanged
        {
            get
            {
                var originalValue = MtAnalyzerComManager?.GetBoolOldValue("RAGES-enable");
                if (originalValue.HasValue)
                {
                    return EnableTMeas != originalValue.Value;
                }
                return false;
            }
        }

        public bool EnableTec
        {
            get
            {
                if (MtAnalyzerComManager != null)
                {
                    return MtAnalyzerComManager.EnableTec;
                }
                return false;
            }
            set
            {
                if (MtAnalyzerComManager == null)
                {
                    return;
                }

                if (MtAnalyzerComManager.EnableTec == value)
                {
                    return;
                }

                if (!IsReadInProgress)
                {
                    // Same write path as the other boolean parameters: device first under this
                    // key, then DeviceMetaData, then the manager cache in the lines below.
                    MtAnalyzerComManager.SetTDLParam_bool("TEC-enable", ref value, false);
                    MtAnalyzerComManager.DeviceMetaData.EnableTec = value;
                }

                MtAnalyzerComManager.EnableTec = value;
                OnPropertyChanged(nameof(EnableTec));
                OnPropertyChanged(nameof(HasEnableTecValueChanged));
            }
        }

        public bool OriginalEnableTec
        {
            get
            {
                if (MtAnalyzerComManager != null)
                {
                    return MtAnalyzerComManager.ScanParameterModel.OriginalEnableTec;
                }
                return false;
            }
            set
            {
                if (MtAnalyzerComManager == null)
                {
                    return;
                }

                MtAnalyzerComManager.ScanParameterModel.OriginalEnableTec = value;

                if (!IsReadInProgress)
                {
                    OnPropertyChanged(nameof(OriginalEnableTec));
                }

                OnPropertyChanged(nameof(HasEnableTecValueChanged));
            }
        }

        public bool HasEnableTecValueChanged
        {
            get
            {
                var originalValue = MtAnalyzerComManager?.GetBoolOldValue("TEC-enable");
                if (originalValue.HasValue)
                {
                    return EnableTec != originalValue.Value;
                }
                return false;
            }
        }

        public bool EnableLaser
        {
            get
            {
                if (MtAnalyzerComManager != null)
                {
                    return MtAnalyzerComManager.EnableLaser;
                }
                return false;
            }
            set
            {
                if (MtAnalyzerComManager == null)
                {
                    return;
                }

                if (MtAnalyzerComManager.EnableLaser == value)
                {
                    return;
                }

                if (!IsReadInProgress)
                {
                    MtAnalyzerComManager.SetTDLParam_bool("LASER-enable", ref value, false);
                    MtAnalyzerComManager.DeviceMetaData.EnableLaser = value;
                }

                MtAnalyzerComManager.EnableLaser = value;
                OnPropertyChanged(nameof(EnableLaser));
                OnPropertyChanged(nameof(HasEnableLaserValueChanged));
            }
        }

        public bool OriginalEnableLaser
        {
            get
            {
                if (MtAnalyzerComManager != null)
                {
                    return MtAnalyzerComManager.ScanParameterModel.OriginalEnableLaser;
                }
                return false;
            }
            set
            {
                if (MtAnalyzerComManager == null)
                {
                    return;
                }

                MtAnalyzerComManager.ScanParameterModel.OriginalEnableLaser = value;

                if (!IsReadInProgress)
                {
                    OnPropertyChanged(nameof(OriginalEnableLaser));
                }

                OnPropertyChanged(nameof(HasEnableLaserValueChanged));
            }
        }

        public bool HasEnableLaserValueChanged
        {
            get
            {
                var originalValue = MtAnalyzerComManager?.GetBoolOldValue("LASER-enable");
                if (originalValue.HasValue)
                {
                    return EnableLaser != originalValue.Value;
                }
                return false;
            }
        }

        public bool EnableAverage
        {
            get
            {
                if (MtAnalyzerComManager != null)
                {
                    return MtAnalyzerComManager.EnableAverage;
                }
                return false;
            }
            set
            {
                if (MtAnalyzerComManager == null)
                {
                    return;
                }

                if (MtAnalyzerComManager.EnableAverage == value)
                {
                    return;
                }

                if (!IsReadInProgress)
                {
                    MtAnalyzerComManager.SetTDLParam_bool("SUM-enable", ref value, false);
                    MtAnalyzerComManager.DeviceMetaData.EnableAverage = value;
                }

                MtAnalyzerComManager.EnableAverage = value;
                OnPropertyChanged(nameof(EnableAverage));
                OnPropertyChanged(nameof(HasEnableAverageValueChanged));
            }
        }

        public bool OriginalEnableAverage
        {
            get
            {
                if (MtAnalyzerComManager != null)
                {
                    return MtAnalyzerComManager.ScanParameterModel.OriginalEnableAverage;
                }
                return false;
            }
            set
            {
                if (MtAnalyzerComManager == null)
                {
                    return;
                }

                MtAnalyzerComManager.ScanParameterModel.OriginalEnableAverage = value;

                if (!IsReadInProgress)
                {
                    OnPropertyChanged(nameof(OriginalEnableAverage));
                }

                OnPropertyChanged(nameof(HasEnableAverageValueChanged));
            }
        }

        public bool HasEnableAverageValueChanged
        {
            get
            {
                var originalValue = MtAnalyzerComManager?.GetBoolOldValue("SUM-enable");
                if (originalValue.HasValue)
                {
                    return EnableAverage != originalValue.Value;
                }
                return false;
            }
        }

        public bool EnableFilterView
        {
            get
            {
                if (MtAnalyzerComManager != null)
                {
                    return MtAnalyzerComManager.EnableFilterView;
                }
                return false;
            }
            set
            {
                if (MtAnalyzerComManager == null)
                {
                    return;
                }

                if (MtAnalyzerComManager.EnableFilterView == value)
                {
                    return;
                }

                if (!IsReadInProgress)
                {
                    // EnableFilterViewChangedMessage also toggles this property through this same
                    // setter, so outside a read that toggle is written to the device under this
                    // key.
                    MtAnalyzerComManager.SetTDLParam_bool("filter_view", ref value, false);
                    MtAnalyzerComManager.DeviceMetaData.EnableFilterView = value;
                }

                MtAnalyzerComManager.EnableFilterView = value;
                OnPropertyChanged(nameof(EnableFilterView));
                OnPropertyChanged(nameof(HasEnableFilterViewValueChanged));
            }
        }

        public bool OriginalEnableFilterView
        {
            get
            {
                if (MtAnalyzerComManager != null)
                {
                    return MtAnalyzerComManager.ScanParameterModel.OriginalEnableFilterView;
                }
                return false;
            }
            set
            {
                if (MtAnalyzerComManager == null)
                {
                    return;
                }

                MtAnalyzerComManager.ScanParameterModel.OriginalEnableFilterView = value;

                if (!IsReadInProgress)
                {
                    OnPropertyChanged(nameof(OriginalEnableFilterView));
                }

                OnPropertyChanged(nameof(HasEnableFilterViewValueChanged));
            }
        }

        public bool HasEnableFilterViewValueChanged
        {
            get
            {
                var originalValue = MtAnalyzerComManager?.GetBoolOldValue("filter_view");
                if (originalValue.HasValue)
                {
                    return EnableFilterView != originalValue.Value;
                }
                return false;
            }
        }

        public int StartIndex
        {
            get
            {
                if (MtAnalyzerComManager != null)
                {
                    return MtAnalyzerComManager.StartIndex;
                }
                return 0;
            }
            set
            {
                if (MtAnalyzerComManager == null)
                {
                    return;
                }

                if (MtAnalyzerComManager.StartIndex == value)
                {
                    return;
                }

                if (!IsReadInProgress)
                {
                    // Integer parameters go through SetTDLParam_long with an int passed by ref.
                    // The same key string serves the old-value lookup and the device read.
                    MtAnalyzerComManager.SetTDLParam_long("Start Index", ref value, false);
                    MtAnalyzerComManager.DeviceMetaData.StartIndex = value;
                }

                MtAnalyzerComManager.StartIndex = value;
                OnPropertyChanged(nameof(StartIndex));
                OnPropertyChanged(nameof(HasStartIndexValueChanged));
            }
        }

        public int OriginalStartIndex
        {
            get
            {
                if (MtAnalyzerComManager != null)
                {
                    return MtAnalyzerComManager.ScanParameterModel.OriginalStartIndex;
                }
                return 0;
            }
            set
            {
                if (MtAnalyzerComManager == null)
                {
                    return;
                }

                MtAnalyzerComManager.ScanParameterModel.OriginalStartIndex = value;

                if (!IsReadInProgress)
                {
                    OnPropertyChanged(nameof(OriginalStartIndex));
                }

                OnPropertyChanged(nameof(HasStartIndexValueChanged));
            }
        }

        public bool HasStartIndexValueChanged
        {
            get
            {
                // GetIntOldValue returns a nullable int by name. For example, an old value of 100
                // with StartIndex 120 yields true, while a missing old value yields false.
                var originalValue = MtAnalyzerComManager?.GetIntOldValue("Start Index");
                if (originalValue.HasValue)
                {
                    return StartIndex != originalValue.Value;
                }
                return false;
            }
        }

        public int SampleCount
        {
            get
            {
                if (MtAnalyzerComManager != null)
                {
                    return MtAnalyzerComManager.SampleCount;
                }
                return 0;
            }
            set
            {
                if (MtAnalyzerComManager == null)
                {
                    return;
                }

                if (MtAnalyzerComManager.SampleCount == value)
                {
                    return;
                }

                if (!IsReadInProgress)
                {
                    MtAnalyzerComManager.SetTDLParam_long("Sample Nr", ref value, false);
                    MtAnalyzerComManager.DeviceMetaData.SampleCount = value;
                }

                MtAnalyzerComManager.SampleCount = value;
                OnPropertyChanged(nameof(SampleCount));
                OnPropertyChanged(nameof(HasSampleCountValueChanged));
            }
        }

        public int OriginalSampleCount
        {
            get
            {
                if (MtAnalyzerComManager != null)
                {
                    return MtAnalyzerComManager.ScanParameterModel.OriginalSampleCount;
                }
                return 0;
            }
            set
            {
                if (MtAnalyzerComManager == null)
                {
                    return;
                }

                MtAnalyzerComManager.ScanParameterModel.OriginalSampleCount = value;

                if (!IsReadInProgress)
                {
                    OnPropertyChanged(nameof(OriginalSampleCount));
                }

                OnPropertyChanged(nameof(HasSampleCountValueChanged));
            }
        }

        public bool HasSampleCountValueChanged
        {
            get
            {
                var originalValue = MtAnalyzerComManager?.GetIntOldValue("Sample Nr");
                if (originalValue.HasValue)
                {
                    return SampleCount != originalValue.Value;
                }
                return false;
            }
        }

        public int MeasIntMs
        {
            get
            {
                if (MtAnalyzerComManager != null)
                {
                    return MtAnalyzerComManager.MeasIntMs;
                }
                return 0;
            }
            set
            {
                if (MtAnalyzerComManager == null)
                {
                    return;
                }

                if (MtAnalyzerComManager.MeasIntMs == value)
                {
                    return;
                }

                if (!IsReadInProgress)
                {
                    MtAnalyzerComManager.SetTDLParam_long("meas_int_ms", ref value, false);
                    MtAnalyzerComManager.DeviceMetaData.MeasIntMs = value;
                }

                MtAnalyzerComManager.MeasIntMs = value;
                OnPropertyChanged(nameof(MeasIntMs));
                OnPropertyChanged(nameof(HasMeasIntMsValueChanged));
            }
        }

        public int OriginalMeasIntMs
        {
            get
            {
                if (MtAnalyzerComManager != null)
                {
                    return MtAnalyzerComManager.ScanParameterModel.OriginalMeasIntMs;
                }
                return 0;
            }
            set
            {
                if (MtAnalyzerComManager == null)
                {
                    return;
                }

                MtAnalyzerComManager.ScanParameterModel.OriginalMeasIntMs = value;

                if (!IsReadInProgress)
                {
                    OnPropertyChanged(nameof(OriginalMeasIntMs));
                }

                OnPropertyChanged(nameof(HasMeasIntMsValueChanged));
            }
        }

        public bool HasMeasIntMsValueChanged
        {
            get
            {
                var originalValue = MtAnalyzerComManager?.GetIntOldValue("meas_int_ms");
                if (originalValue.HasValue)
                {
                    return MeasIntMs != originalValue.Value;
                }
                return false;
            }
        }

        public int XOffset
        {
            get
            {
                if (MtAnalyzerComManager != null)
                {
                    return MtAnalyzerComManager.XOffset;
                }
                return 0;
            }
            set
            {
                if (MtAnalyzerComManager == null)
                {
                    return;
                }

                if (MtAnalyzerComManager.XOffset == value)
                {
                    return;
                }

                if (!IsReadInProgress)
                {
                    MtAnalyzerComManager.SetTDLParam_long("X-Offset", ref value, false);
                    MtAnalyzerComManager.DeviceMetaData.XOffset = value;
                }

                MtAnalyzerComManager.XOffset = value;
                OnPropertyChanged(nameof(XOffset));
                OnPropertyChanged(nameof(HasXOffsetValueChanged));
            }
        }

        public int OriginalXOffset
        {
            get
            {
                if (MtAnalyzerComManager != null)
                {
                    return MtAnalyzerComManager.ScanParameterModel.OriginalXOffset;
                }
                return 0;
            }
            set
            {
                if (MtAnalyzerComManager == null)
                {
                    return;
                }

                MtAnalyzerComManager.ScanParameterModel.OriginalXOffset = value;

                if (!IsReadInProgress)
                {
                    OnPropertyChanged(nameof(OriginalXOffset));
                }

                OnPropertyChanged(nameof(HasXOffsetValueChanged));
            }
        }

        public bool HasXOffsetValueChanged
        {
            get
            {
                var originalValue = MtAnalyzerComManager?.GetIntOldValue("X-Offset");
                if (originalValue.HasValue)
                {
                    return XOffset != originalValue.Value;
                }
                return false;
            }
        }

        /// <summary>
        /// Bound to the TLaserSet editor's focus events; assigned only in the constructor.
        /// </summary>
        public ICommand TLaserSetGotFocusCommand { get; }

        public ICommand TLaserSetLostFocusCommand { get; }

        #endregion

        #region Protected Methods

        /// <summary>
        /// Lädt die Standardwerte, wenn keine Verbindung besteht.
        /// </summary>
        protected override void OnLoaded()
        {
            try
            {
                // Reading ConnectionState triggers the lazy manager lookup, and a missing manager
                // counts as disconnected, so defaults are loaded. When connected, nothing is read
                // here; reads happen on a tab change, a connection message or an auto-refresh.
                if (!ConnectionState)
                {
                    LoadDefaultData();
                }
            }
            catch (Exception ex)
            {
                // Errors are logged and swallowed, so a failed load does not propagate into the
                // view's loading.
                LogManager.WriteError(string.Empty, ex);
            }
        }

        /// <summary>
        ///Event tritt bei, wenn Registerkartehie wechselt.
        /// </summary>
        /// <param name="message"> Geben Sie den Parameter ein.</param>
        protected override void TabItemChanged(TabItemChangedMessage message)
        {
            try
            {
                // Messages for any other tab are ignored.
                if (message.EnumTabViewType == EnumTabViewTypes.ViewScanParameters)
                {
                    if (App.CreatingDiagnosticFile)
                    {
                        // While a diagnostic file is being created, the read runs synchronously on
                        // the dispatcher. The stored diagnostic message is replayed first so
                        // TLaserActRead is current before the parameters are read. If no message
                        // was stored, the replay passes null and changes nothing.
                        App.Current.Dispatcher.Invoke(() =>
                        {
                            Receive(LastDiagnosticEvent);
                            SetScanParameterData();
                            // Cleared after the first read, so later reads pass false as the
                            // IsTabOpenedFirstTime argument of the GetTDLParam calls.
                            IsTabOpenedFirstTime = false;
                        });
                    }
                    else
                    {
                        // Otherwise the read runs on the worker thread; if a previous read is
                        // still running, this switch starts no new one.
                        if (!TabItemChangedBackgroundWorker.IsBusy)
                        {
                            TabItemChangedBackgroundWorker.RunWorkerAsync();
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                LogManager.WriteError(string.Empty, ex);
            }
        }

        /// <summary>
        /// bildschirm wird automatisch aktualisiert
        /// </summary>
        /// <param name="message">Geben Sie den Parameter ein.</param>
        protected override void ScreenAutoRefresh(ConfigIdEventArgs message)
        {
            try
            {
                // Refreshes only when connected and this tab is the selected one, so ticks while
                // another tab is shown cause no device reads here.
                if (ConnectionState && (SelectedTabViewType == EnumTabViewTypes.ViewScanParameters))
                {
                    base.ScreenAutoRefresh(message);

                    // Queued with BeginInvoke so this method returns at once; the read itself then
                    // runs on the UI thread.
                    App.Current.Dispatcher.BeginInvoke(new Action(() =>
                    {
                        SetScanParameterData();
                        IsTabOpenedFirstTime = false;
                    }));
                }
            }
            catch (Exception ex)
            {
                LogManager.WriteError(string.Empty, ex);
            }
        }

        #endregion

        #region Public Methods

        /// <summary>
        /// ConnectionState wird im entsprechenden viewmodel verarbeitet 
        /// </summary>
        /// <param name="message">Geben Sie den Parameter ein.</param>
        public void Receive(ConnectEventArgs message)
        {
            try
            {
                LogManager.WriteErrorInDebugMode("Start ScanParameterViewModel->Receive->ConnectEventArgs");

                // The tab check runs inside the queued action, so it uses the tab selected when
                // the action runs, not when the message arrived. A connection change arriving
                // while another tab is shown is not applied here; the next switch to this tab
                // reads ConnectionState from the manager again.
                App.Current.Dispatcher.BeginInvoke(new Action(() =>
                {
                    if (SelectedTabViewType != EnumTabViewTypes.ViewScanParameters)
                    {
                        return;
                    }

                    // The state is stored on the manager before choosing between a device read and
                    // the default values.
                    ConnectionState = message.State;

                    if (ConnectionState)
                    {
                        SetScanParameterData();
                    }
                    else
                    {
                        LoadDefaultData();
                    }

                }));

                LogManager.WriteErrorInDebugMode("End ScanParameterViewModel->Receive->ConnectEventArgs");
            }
            catch (Exception ex)
            {
                LogManager.WriteError(string.Empty, ex);
            }
        }

        /// <summary>
        /// Aktualisiert den Ist-Wert des T-Laser aus den Diagnosedaten.
        /// </summary>
        /// <param name="message">Geben Sie den Parameter dieser Nachricht ein.</param>
        public void Receive(DiagnosticEventArgs message)
        {
            try
            {
                LogManager.WriteErrorInDebugMode("Start ScanParameterViewModel->Receive->DiagnosticEventArgs");

                // During diagnostic file creation the message is kept for TabItemChanged and
                // applied synchronously with Invoke, so TLaserActRead is set before this handler
                // returns; otherwise the update is queued.
                if (App.CreatingDiagnosticFile)
                {
                    LastDiagnosticEvent = message;
                    App.Current.Dispatcher.Invoke(() =>
                    {
                        SetTLaserActRead(message);
                    });
                }
                else
                {
                    App.Current.Dispatcher.BeginInvoke(new Action(() =>
                    {
                        SetTLaserActRead(message);
                    }));
                }
                
                LogManager.WriteErrorInDebugMode("End ScanParameterViewModel->Receive->DiagnosticEventArgs");
            }
            catch (Exception ex)
            {
                LogManager.WriteError(string.Empty, ex);
            }
        }

        /// <summary>
        /// Die Ansicht Parameterfilter wird im EnableFilterViewChangedMessage verarbeitet.
        /// </summary>
        /// <param name="message">The message.</param>
        public void Receive(EnableFilterViewChangedMessage message)
        {
            try
            {
                LogManager.WriteErrorInDebugMode("Start ScanParameterViewModel->Receive->EnableFilterViewChangedMessage");

                App.Current.Dispatcher.BeginInvoke(new Action(() =>
                {
                    // The message carries no value, so each message flips the current state and
                    // two messages restore it. Outside a read, the flip is written to the device
                    // through the EnableFilterView setter.
                    EnableFilterView = !EnableFilterView;
                }));

                LogManager.WriteErrorInDebugMode("End ScanParameterViewModel->Receive->EnableFilterViewChangedMessage");
            }
            catch (Exception ex)
            {
                LogManager.WriteError(string.Empty, ex);
            }
        }

        /// <summary>
        /// Alle Eigenschaft geändert, die im FlashSettingsChangedMessage verarbeitet wird.
        /// </summary>
        /// <param name="message"></param>
        public void Receive(FlashSettingsChangedMessage message)
        {
            // Called directly with no dispatcher hop, unlike the other handlers. It only raises
            // notifications; the values themselves are read from the manager.
            NotifyAllPropertyChanged();
        }

        #endregion

        #region Protected Methods

        /// <summary>
        /// Objekt verwerfen .
        /// </summary>
        /// <param name="disposing"></param>
        protected override void Dispose(bool disposing)
        {
            // The worker exists only if a tab switch created it, so the null-conditional skips
            // disposal otherwise.
            tabItemChangedBackgroundWorker?.Dispose();

            // Forces a full garbage collection before the base class cleanup runs.
            GC.Collect();

            base.Dispose(disposing);
        }

        #endregion

        #region Private Methods

        /// <summary>
        /// Alle Eigenschaft geändert.
        /// </summary>
        private void NotifyAllPropertyChanged()
        {
            // Raises a notification for every bound data property, including the Original values
            // and Has flags. IsReadInProgress and IsTLaserSetEditorActive are not included.
            OnPropertyChanged(nameof(ConnectionState));
            OnPropertyChanged(nameof(TLaserSet));
            OnPropertyChanged(nameof(OriginalTLaserSet));
            OnPropertyChanged(nameof(HasTLaserSetValueChanged));
            OnPropertyChanged(nameof(TSetTRef));
            OnPropertyChanged(nameof(TLaserActRead));
            OnPropertyChanged(nameof(EnableI0Detect));
            OnPropertyChanged(nameof(OriginalEnableI0Detect));
            OnPropertyChanged(nameof(HasEnableI0DetectValueChanged));
            OnPropertyChanged(nameof(EnableTMeas));
            OnPropertyChanged(nameof(OriginalEnableTMeas));
            OnPropertyChanged(nameof(HasEnableTMeasValueChanged));
            OnPropertyChanged(nameof(EnableTec));
            OnPropertyChanged(nameof(OriginalEnableTec));
            OnPropertyChanged(nameof(HasEnableTecValueChanged));
            OnPropertyChanged(nameof(EnableLaser));
            OnPropertyChanged(nameof(OriginalEnableLaser));
            OnPropertyChanged(nameof(HasEnableLaserValueChanged));
            OnPropertyChanged(nameof(EnableAverage));
            OnPropertyChanged(nameof(OriginalEnableAverage));
            OnPropertyChanged(nameof(HasEnableAverageValueChanged));
            OnPropertyChanged(nameof(EnableFilterView));
            OnPropertyChanged(nameof(OriginalEnableFilterView));
            OnPropertyChanged(nameof(HasEnableFilterViewValueChanged));
            OnPropertyChanged(nameof(StartIndex));
            OnPropertyChanged(nameof(OriginalStartIndex));
            OnPropertyChanged(nameof(HasStartIndexValueChanged));
            OnPropertyChanged(nameof(SampleCount));
            OnPropertyChanged(nameof(OriginalSampleCount));
            OnPropertyChanged(nameof(HasSampleCountValueChanged));
            OnPropertyChanged(nameof(MeasIntMs));
            OnPropertyChanged(nameof(OriginalMeasIntMs));
            OnPropertyChanged(nameof(HasMeasIntMsValueChanged));
            OnPropertyChanged(nameof(XOffset));
            OnPropertyChanged(nameof(OriginalXOffset));
            OnPropertyChanged(nameof(HasXOffsetValueChanged));
        }

        /// <summary>
        /// Setzen Sie die Eigenschaften auf den Standardwert.
        /// </summary>
        private void LoadDefaultData()
        {
            // Set first so the zero assignments below update only the manager cache and do not
            // write zeros to the device.
            IsReadInProgress = true;
            // A value already within tolerance of 0.0 is left as it is by the TLaserSet setter;
            // the equality checks in the other setters likewise skip values that already match.
            TLaserSet = 0.0f;
            TSetTRef = 0.0f;
            TLaserActRead = 0.0f;
            EnableI0Detect = false;
            EnableTMeas = false;
            EnableTec = false;
            EnableLaser = false;
            EnableAverage = false;
            EnableFilterView = false;
            StartIndex = 0;
            SampleCount = 0;
            MeasIntMs = 0;
            XOffset = 0;
            // Called only after every value has been assigned, so it sees the defaults; moving it
            // earlier would make it work on the previous values.
            MtAnalyzerComManager?.ScanParameterModel?.SetOriginalScanParameterData();
            // Cleared before the refresh so any later edit in the UI writes to the device again.
            IsReadInProgress = false;

            // Refreshes all bindings at once, including Original values and Has flags that the
            // ScanParameterModel call may have changed without notifying.
            NotifyAllPropertyChanged();
        }

        /// <summary>
        /// Extrahiert Parameter vom Gerät und aktualisiert die Metadaten des Geräts entsprechend.
        /// </summary>
        private void GetScanParameterDeviceData()
        {
            try
            {
                // Both checks run the lazy lookup. Without a manager or metadata nothing is read,
                // and the cached metadata stays as it is.
                if (MtAnalyzerComManager != null && DeviceMetaData != null)
                {

                    // Each of the twelve reads updates DeviceMetaData only when its call returns
                    // true, so a failed read keeps the previously cached value.
                    // IsTabOpenedFirstTime is passed as the third argument to every read.
                    if (MtAnalyzerComManager.GetTDLParam_float("T-Laser Set", out float tLaserSet, IsTabOpenedFirstTime))
                    {
                        DeviceMetaData.TLaserSet = tLaserSet;
                    }

                    if (MtAnalyzerComManager.GetTDLParam_float("TSet TRef", out float tSetTRef, IsTabOpenedFirstTime))
                    {
                        DeviceMetaData.TSetTRef = tSetTRef;
                    }

                    if (MtAnalyzerComManager.GetTDLParam_bool("I0_detect", out bool enableI0Detect, IsTabOpenedFirstTime))
                    {
                        DeviceMetaData.EnableI0Detect = enableI0Detect;
                    }

                    if (MtAnalyzerComManager.GetTDLParam_bool("RAGES-enable", out bool enableTMeas, IsTabOpenedFirstTime))
                    {
                        DeviceMetaData.EnableTMeas = enableTMeas;
                    }

                    if (MtAnalyzerComManager.GetTDLParam_bool("TEC-enable", out bool enableTec, IsTabOpenedFirstTime))
                    {
                        DeviceMetaData.EnableTec = enableTec;
                    }

                    if (MtAnalyzerComManager.GetTDLParam_bool("LASER-enable", out bool enableLaser, IsTabOpenedFirstTime))
                    {
                        DeviceMetaData.EnableLaser = enableLaser;
                    }

                    if (MtAnalyzerComManager.GetTDLParam_bool("SUM-enable", out bool enableAverage, IsTabOpenedFirstTime))
                    {
                        DeviceMetaData.EnableAverage = enableAverage;
                    }

                    if (MtAnalyzerComManager.GetTDLParam_bool("filter_view", out bool enableFilterView, IsTabOpenedFirstTime))
                    {
                        DeviceMetaData.EnableFilterView = enableFilterView;
                    }

                    if (MtAnalyzerComManager.GetTDLParam_long("Start Index", out int startIndex, IsTabOpenedFirstTime))
                    {
                        DeviceMetaData.StartIndex = startIndex;
                    }

                    if (MtAnalyzerComManager.GetTDLParam_long("Sample Nr", out int sampleCount, IsTabOpenedFirstTime))
                    {
                        DeviceMetaData.SampleCount = sampleCount;
                    }

                    if (MtAnalyzerComManager.GetTDLParam_long("meas_int_ms", out int measIntMs, IsTabOpenedFirstTime))
                    {
                        DeviceMetaData.MeasIntMs = measIntMs;
                    }

                    if (MtAnalyzerComManager.GetTDLParam_long("X-Offset", out int xOffset, IsTabOpenedFirstTime))
                    {
                        DeviceMetaData.XOffset = xOffset;
                    }
                }
            }
            catch (Exception ex)
            {
                // An exception stops the remaining reads. Values read before it stay in
                // DeviceMetaData, and the caller copies whatever is cached.
                LogManager.WriteError(string.Empty, ex);
            }
        }

        /// <summary>
        /// Liest die Scan-Parameter vom Gerät und setzt die Eigenschaften.
        /// </summary>
        private void SetScanParameterData()
        {
            try
            {
                // Setting the flag before the read means the assignments below only update the
                // manager cache and the UI, and never echo the values back to the device.
                IsReadInProgress = true;
                GetScanParameterDeviceData();

                if (DeviceMetaData != null)
                {
                    // Values are taken from DeviceMetaData rather than from the read results, so a
                    // parameter whose read failed shows its previously cached value. TLaserActRead
                    // is not set here; it comes from diagnostic messages.
                    TLaserSet = DeviceMetaData.TLaserSet;
                    TSetTRef = DeviceMetaData.TSetTRef;
                    EnableI0Detect = DeviceMetaData.EnableI0Detect;
                    EnableTMeas = DeviceMetaData.EnableTMeas;
                    EnableTec = DeviceMetaData.EnableTec;
                    EnableLaser = DeviceMetaData.EnableLaser;
                    EnableAverage = DeviceMetaData.EnableAverage;
                    EnableFilterView = DeviceMetaData.EnableFilterView;
                    StartIndex = DeviceMetaData.StartIndex;
                    SampleCount = DeviceMetaData.SampleCount;
                    MeasIntMs = DeviceMetaData.MeasIntMs;
                    XOffset = DeviceMetaData.XOffset;

                }

                // Runs after all properties are assigned, so ScanParameterModel sees the values
                // just read.
                MtAnalyzerComManager?.ScanParameterModel?.SetOriginalScanParameterData();

                IsReadInProgress = false;

                // A single refresh after the flag is cleared. The Original values and Has flags
                // may have changed through the ScanParameterModel call without any notification.
                NotifyAllPropertyChanged();
            }
            catch (Exception ex)
            {
                LogManager.WriteError(string.Empty, ex);
            }
        }

        /// <summary>
        /// Setzt TLaserSet.
        /// </summary>
        private void SetTLaserSet()
        {
            // The cache and the change flag are updated directly below, so nothing is written back
            // to the device and the shared read flag is left untouched.

            if (DeviceMetaData.TLaserSet == -1.0f)
            {
                // When the check above matches, the value is read again from the device with true
                // as the third argument, and it is stored only if that read succeeds.
                if (MtAnalyzerComManager.GetTDLParam_float("T-Laser Set", out float tLaserSet, true))
                {
                    DeviceMetaData.TLaserSet = tLaserSet;
                }
            }

            float tLaserSetValue = DeviceMetaData.TLaserSet;
            // Only a difference of at least the tolerance updates the manager cache and notifies.
            // Repeated diagnostic messages carrying the same cached value therefore cause no
            // binding updates.
            if (Math.Abs(MtAnalyzerComManager.TLaserSet - tLaserSetValue) >= Constants.ScanParameterTolerance)
            {
                MtAnalyzerComManager.TLaserSet = tLaserSetValue;
                OnPropertyChanged(nameof(TLaserSet));
                OnPropertyChanged(nameof(HasTLaserSetValueChanged));
            }
        }

        /// <summary>
        /// Setzt TLaserActRead-Eigenschaft.
        /// </summary>
        /// <param name="args">Ereignis des mtAnalyzerCom.</param>
        private void SetTLaserActRead(DiagnosticEventArgs args)
        {
            try
            {
                if (args != null)
                {
                    // Takes the value from the diagnostic payload through the TLaserActRead
                    // setter, which caches it on the manager and notifies.
                    TLaserActRead = args.TDL_Diagnostic.T_LaserAct_read;

                    // While the TLaserSet editor has focus, the set value is not refreshed, so
                    // diagnostic messages do not change TLaserSet while the user edits it.
                    if (IsTLaserSetEditorActive == false)
                    {
                        SetTLaserSet();
                    }
                }
            }
            catch (Exception ex)
            {
                LogManager.WriteError(string.Empty, ex);
            }
        }
        /// <summary>
        /// Liest beim Wechsel auf die Registerkarte die Scan-Parameter vom Gerät oder lädt die Standardwerte.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="DoWorkEventArgs"/> event data.</param>
        private void TabItemChangedBackgroundWorker_DoWork(object sender, DoWorkEventArgs e)
        {
            // The tab is checked again on the worker thread, because the selection can change
            // between starting the worker and the work running.
            if (SelectedTabViewType == EnumTabViewTypes.ViewScanParameters)
            {
                LogManager.WriteErrorInDebugMode("Start ScanParameterViewModel->Receive->TabItemChangedMessage");

                // IsBusy is raised only when connected, since only then is there a device read to
                // wait for; both branches end by clearing it. SetScanParameterData catches its own
                // exceptions, so the reset is reached after a failed read.
                IsBusy = ConnectionState;

                if (ConnectionState)
                {
                    SetScanParameterData();
                    IsTabOpenedFirstTime = false;
                }
                else
                {
                    LoadDefaultData();
                }

                IsBusy = false;

                LogManager.WriteErrorInDebugMode("End ScanParameterViewModel->Receive->TabItemChangedMessage");
            }
        }

        private void TLaserSetGotFocusCommandExecuted()
        {
            // Set by the got-focus command; SetTLaserActRead checks this flag before refreshing
            // TLaserSet.
            IsTLaserSetEditorActive = true;
        }

        private void TLaserSetLostFocusCommandExecuted()
        {
            // Cleared on lost focus, so the next diagnostic message resumes refreshing TLaserSet
            // from the cache.
            IsTLaserSetEditorActive = false;
        }

        #endregion
    }
}
