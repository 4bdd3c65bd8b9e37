/*
 * Drives the calibration tab. Most of its properties read and write through a lazily resolved
 * MtAnalyzerComManager. Its four commands step the analyzer through a calibration sequence by
 * writing a numeric selector and then calling StartProcessCalibration or StartOnePointCalibration.
 * Three flags, CanSetENV, CanSetPPM and CanStore, record which step the user is on: a command
 * reads them to choose the selector, moves them forward only when the device call returns true,
 * and the cancel commands reset them. Messenger messages refresh the connection state, the gas
 * list and the analog output hold, and showing the calibration tab re-reads the eGas status and
 * the hold state on the UI thread.
 */
using CommunityToolkit.Mvvm.Input;
using CommunityToolkit.Mvvm.Messaging;
using mtAnalyzerCom;
using TELVANOR.TDLControl.Common;
using TELVANOR.TDLControl.Common.AnalysisMode;
using TELVANOR.TDLControl.Common.Enums;
using TELVANOR.TDLControl.UI.Messages;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Windows;

namespace TELVANOR.TDLControl.UI.ViewModel
{
    /// <summary>
    /// Receives three message types through the messenger. The constructor registers for all of
    /// them, so each instance listens from the moment it is created.
    /// </summary>
    [System.CLSCompliant(false)]
    public class CalibrationToolViewModel : TdlControlBaseViewModel, IRecipient<ActiveHoldOutMessage>, IRecipient<ConnectEventArgs>, IRecipient<CallibrationToolEnableMessage>
    {
        /// <summary>
        /// Backing field for the lazy lookup below; it stays null until the service container
        /// returns a manager.
        /// </summary>
        private MtAnalyzerComManager mtAnalyzerComManager;
        /// <summary>
        /// Selector values written to AdjustCalSelector before each calibration call. The commands
        /// choose among them by the current step flags and by which of IsAdjustSelected,
        /// IsCalibrationSelected and IsEGasCalibrationSelected is set; the eGas path has its own
        /// codes for the environment, ppm, store and cancel steps.
        /// </summary>
        const int setEnvOnePointCommand = 1;
        const int setPPMOnePointAndProcessCommand = 2;
        const int cancelOnePointAndProcessCommand = 3;
        const int storeOnePointAndProcessAdjustCommand = 4;
        const int storeOnePointAndProcessCalibrationCommand = 5;
        const int cancelEGasCommand = 16;
        const int setEnvOnePointEGasCommand = 17;
        const int setPPMEGasCommand = 18;
        const int storeEGasCommand = 21;
        private MtAnalyzerComManager MtAnalyzerComManager
        {
            get
            {
                // Resolved from App.Current.Services on first use. If the service is not
                // registered the result is null and the lookup is retried on every later access,
                // which is why the members below check for null.
                if (mtAnalyzerComManager == null)
                {
                    mtAnalyzerComManager = App.Current.Services.GetService(typeof(MtAnalyzerComManager))
                    as MtAnalyzerComManager;
                }
                return mtAnalyzerComManager;
            }
        }

        private DeviceMetaData DeviceMetaData
        {
            get
            {
                // Null when no manager is available.
                return MtAnalyzerComManager?.DeviceMetaData;
            }
        }

        /// <summary>
        /// Because Adjust is selected first, the SelectedEnumCalType setter runs SetButtonContent,
        /// which leaves CanSetPPM true and CanSetENV false. So the process flow starts at its ppm
        /// step, and the one-point command also enters at the ppm step.
        /// </summary>
        public CalibrationToolViewModel()
        {
            ProcessCalibrationCommand = new RelayCommand(ProcessCalibrationCommandExecuted);
            OnePointCalibrationCommand = new RelayCommand(OnePointCalibrationCommandExecuted);
            ProcessCancelCalibrationCommand = new RelayCommand(ProcessCancelCalibrationCommandExecuted);
            OnepointCancelCalibrationCommand = new RelayCommand(OnePointCancelCalibrationCommandExecuted);
            EnumCalTypes = EnumUtil<EnumCalTypes>.GetValues(false);
            SelectedEnumCalType = TELVANOR.TDLControl.Common.Enums.EnumCalTypes.Adjust;
            IsAdjustSelected = true;
            // After these calls the messenger delivers each message type to the matching Receive
            // overload below.
            Messenger.Register<ActiveHoldOutMessage>(this);
            Messenger.Register<ConnectEventArgs>(this);
            Messenger.Register<CallibrationToolEnableMessage>(this);
        }

        /// <summary>
        /// Reports false when there is no manager. The setter writes through and raises a change
        /// only when the value differs.
        /// </summary>
        public bool ConnectionState
        {
            get
            {
                if (MtAnalyzerComManager == null)
                {
                    return false;
                }
                return MtAnalyzerComManager.ConnectionState;
            }
            set
            {
                if (MtAnalyzerComManager != null)
                {
                    if (MtAnalyzerComManager.ConnectionState != value)
                    {
                        MtAnalyzerComManager.ConnectionState = value;
                        OnPropertyChanged(nameof(ConnectionState));
                    }
                }
            }
        }

        /// <summary>
        /// The selector is stored on the manager rather than here, so the Start calls receive
        /// whatever the manager now holds. The setter raises a change even when the value is the
        /// same. Without a manager the getter returns 0 and the setter does nothing.
        /// </summary>
        public int AdjustCalSelector
        {
            get
            {
                if (MtAnalyzerComManager == null) { return 0; }
                return MtAnalyzerComManager.CalibrationAdjustCalSelector;
            }
            set
            {
                if (MtAnalyzerComManager != null)
                {
                    MtAnalyzerComManager.CalibrationAdjustCalSelector = value;
                    OnPropertyChanged(nameof(AdjustCalSelector));
                }
            }
        }

        /// <summary>
        /// This concentration is sent with every calibration call, including the cancel and
        /// environment steps.
        /// </summary>
        public float GasPpm
        {
            get
            {
                if (MtAnalyzerComManager == null) { return 0; }
                return MtAnalyzerComManager.CalibrationGasPpm;
            }
            set
            {
                if (MtAnalyzerComManager != null)
                {
                    MtAnalyzerComManager.CalibrationGasPpm = value;
                    OnPropertyChanged(nameof(GasPpm));
                }
            }
        }

        /// <summary>
        /// CalPressure, CalTemperature and CalPathLength are passed only to
        /// StartOnePointCalibration; the process commands send just the selector and GasPpm.
        /// </summary>
        public float CalPressure
        {
            get
            {
                if (MtAnalyzerComManager == null) { return 0; }
                return MtAnalyzerComManager.CalibrationCalPressure;
            }
            set
            {
                if (MtAnalyzerComManager != null)
                {
                    MtAnalyzerComManager.CalibrationCalPressure = value;
                    OnPropertyChanged(nameof(CalPressure));
                }
            }
        }

        public float CalTemperature
        {
            get
            {
                if (MtAnalyzerComManager == null) { return 0; }
                return MtAnalyzerComManager.CalibrationCalTemperature;
            }
            set
            {
                if (MtAnalyzerComManager != null)
                {
                    MtAnalyzerComManager.CalibrationCalTemperature = value;
                    OnPropertyChanged(nameof(CalTemperature));
                }
            }
        }

        public float CalPathLength
        {
            get
            {
                if (MtAnalyzerComManager == null) { return 0; }
                return MtAnalyzerComManager.CalibrationCalPathLength;
            }
            set
            {
                if (MtAnalyzerComManager != null)
                {
                    MtAnalyzerComManager.CalibrationCalPathLength = value;
                    OnPropertyChanged(nameof(CalPathLength));
                }
            }
        }

        /// <summary>
        /// Receive(ConnectEventArgs) clears and refills this same collection instance. The setter
        /// replaces it only when a different instance is assigned.
        /// </summary>
        public ObservableCollection<string> AvailableGases
        {
            get
            {
                return MtAnalyzerComManager?.AvailableGases;
            }
            set
            {
                if (MtAnalyzerComManager != null && MtAnalyzerComManager.AvailableGases != value)
                {
                    MtAnalyzerComManager.AvailableGases = value;
                    OnPropertyChanged(nameof(AvailableGases));
                }
            }
        }

        /// <summary>
        /// CanSetPPM, CanStore and CanSetENV mark the current step. In the one-point flow exactly
        /// one of them is true after each successful call, cycling from ENV to PPM to Store and
        /// back to ENV; the process flow toggles only CanSetPPM and CanStore.
        /// </summary>
        private bool canSetPPM = true;
        public bool CanSetPPM
        {
            get
            {
                return canSetPPM;
            }
            set
            {
                if (canSetPPM != value)
                {
                    canSetPPM = value;
                    OnPropertyChanged(nameof(CanSetPPM));
                }
            }
        }

        /// <summary>
        /// Starts false, so neither command offers a store step before a ppm step has succeeded.
        /// </summary>
        private bool canStore = false;
        public bool CanStore
        {
            get
            {
                return canStore;
            }
            set
            {
                if (canStore != value)
                {
                    canStore = value;
                    OnPropertyChanged(nameof(CanStore));
                }
            }
        }

        private bool canSetENV = true;
        public bool CanSetENV
        {
            get
            {
                return canSetENV;
            }
            set
            {
                if (canSetENV != value)
                {
                    canSetENV = value;
                    OnPropertyChanged(nameof(CanSetENV));
                }
            }
        }

        /// <summary>
        /// IsAdjustSelected, IsCalibrationSelected and IsEGasCalibrationSelected are independent
        /// flags. Each setter also raises CanProcessCalibration and IsEnableCalibrationTool so
        /// bindings re-read them. The store steps check Adjust first, so Adjust wins if more than
        /// one flag is set.
        /// </summary>
        private bool isAdjustSelected = false;
        public bool IsAdjustSelected
        {
            get
            {
                return isAdjustSelected;
            }
            set
            {
                if (isAdjustSelected != value)
                {
                    isAdjustSelected = value;
                    OnPropertyChanged(nameof(IsAdjustSelected));
                    OnPropertyChanged(nameof(CanProcessCalibration));
                    OnPropertyChanged(nameof(IsEnableCalibrationTool));
                }
            }
        }

        private bool isCalibrationSelected = false;
        public bool IsCalibrationSelected
        {
            get
            {
                return isCalibrationSelected;
            }
            set
            {
                if (isCalibrationSelected != value)
                {
                    isCalibrationSelected = value;
                    OnPropertyChanged(nameof(IsCalibrationSelected));
                    OnPropertyChanged(nameof(CanProcessCalibration));
                    OnPropertyChanged(nameof(IsEnableCalibrationTool));
                }
            }
        }

        private bool isEGasCalibrationSelected = false;
        public bool IsEGasCalibrationSelected
        {
            get
            {
                return isEGasCalibrationSelected;
            }
            set
            {
                if (isEGasCalibrationSelected != value)
                {
                    isEGasCalibrationSelected = value;
                    OnPropertyChanged(nameof(IsEGasCalibrationSelected));
                    OnPropertyChanged(nameof(CanProcessCalibration));
                    OnPropertyChanged(nameof(IsEnableCalibrationTool));
                }
            }
        }
        /// <summary>
        /// True only when the manager reports an eGas calibration status of 2 and the sensor type
        /// is not dualelectro. With no manager the lifted comparison yields false.
        /// </summary>
        public bool CanShowEGasCalibration
        {
            get
            {
                if (MtAnalyzerComManager?.DeviceMetaData.EGasCalStatus == 2)
                {
                    return MtAnalyzerComManager?.DeviceMetaData.SensorType != mtAnalyzerCom.Proto.SensorTypes.dualelectro;
                }
                return false;
            }
        }
        /// <summary>
        /// A null list compares as false, so this becomes true only after Receive(ConnectEventArgs)
        /// has added gas names.
        /// </summary>
        public bool IsDualGas
        {
            get
            {
                if (AvailableGases?.Count > 0)
                {
                    return true;
                }
                return false;
            }
        }
        private EnumCalTypes selectedEnumCalType;
        /// <summary>
        /// The setter raises no change for SelectedEnumCalType itself; it only recomputes the step
        /// flags, and their setters send the notifications.
        /// </summary>
        public EnumCalTypes SelectedEnumCalType
        {
            get { return selectedEnumCalType; }
            set
            {
                selectedEnumCalType = value;
                SetButtonContent();
            }
        }

        /// <summary>
        /// Adjust starts at the ppm step and Calibration at the environment step. Any other value
        /// leaves both flags as they were, and CanStore is never touched here.
        /// </summary>
        private void SetButtonContent()
        {
            if (selectedEnumCalType == TELVANOR.TDLControl.Common.Enums.EnumCalTypes.Adjust)
            {
                CanSetPPM = true;
                CanSetENV = false;
            }
            else if (selectedEnumCalType == TELVANOR.TDLControl.Common.Enums.EnumCalTypes.Calibration)
            {
                CanSetPPM = false;
                CanSetENV = true;
            }
        }

        private int selectedGas;
        /// <summary>
        /// The calibration commands map 0 to the Gas channel and 1 to Set_Relative; any other value
        /// leaves ActiveCalibrationChannel unchanged.
        /// </summary>
        public int SelectedGas
        {
            get { return selectedGas; }
            set
            {
                selectedGas = value;
                OnPropertyChanged(nameof(SelectedGas));
            }
        }

        public IList<EnumCalTypes> EnumCalTypes { get; set; }

        public IRelayCommand ProcessCalibrationCommand { get; }
        public IRelayCommand ProcessCancelCalibrationCommand { get; }
        public IRelayCommand OnePointCalibrationCommand { get; }
        public IRelayCommand OnepointCancelCalibrationCommand { get; }

        /// <summary>
        /// With no manager, reads return false and writes are dropped.
        /// </summary>
        public bool HoldOut
        {
            get
            {
                return MtAnalyzerComManager != null && MtAnalyzerComManager.HoldOut;
            }

            set
            {
                if (MtAnalyzerComManager == null) { return; }
                if (MtAnalyzerComManager.HoldOut == value) { return; }

                // During a read by GetAnalogOutHolder or GetEGasCalStatus the value came from the
                // device, so it is stored locally and not written back with SetTDLParam_bool.
                // Outside a read, a user change goes to the device and to
                // DeviceMetaData.HoldAnalogOut.
                if (!IsReadInProgress)
                {
                    MtAnalyzerComManager.SetTDLParam_bool("anaout_hold", ref value, false);
                    MtAnalyzerComManager.DeviceMetaData.HoldAnalogOut = value;
                }
                MtAnalyzerComManager.HoldOut = value;
                OnPropertyChanged(nameof(HoldOut));
            }
        }

        /// <summary>
        /// Set only around device reads in this class; the HoldOut setter checks it.
        /// </summary>
        public bool IsReadInProgress { get; private set; }

        public bool HasEnableCalibrationTool
        {
            get
            {
                if (MtAnalyzerComManager != null)
                {
                    // False when any detailed status entry is in ERROR mode with the text ERROR or
                    // HIGH SENSITIVITY MODE. An empty list gives true, and no manager gives false.
                    return !MtAnalyzerComManager.AnalysisModeWithDetailedStatus.Any(x => x.EnumErrorMode == EnumErrorMode.ERROR
                        && (x.ErrorText == "ERROR" || x.ErrorText == "HIGH SENSITIVITY MODE"));
                }
                return false;
            }
        }

        public bool IsEnableCalibrationTool
        {
            get
            {
                // The eGas option keeps the tool enabled even when the status list blocks normal
                // calibration.
                return CanShowEGasCalibration
                    || HasEnableCalibrationTool;
            }
        }

        public bool CanProcessCalibration
        {
            get
            {
                // Selecting eGas skips the status check, so a HIGH SENSITIVITY MODE error still
                // lets the eGas flow proceed. CanShowEGasCalibration is not consulted here.
                if (IsEGasCalibrationSelected)
                {
                    return true;
                }
                return HasEnableCalibrationTool;
            }
        }


        /// <summary>
        /// Defaults are loaded only when disconnected; a connected analyzer keeps its values.
        /// </summary>
        protected override void OnLoaded()
        {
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
        /// Raises changes for the manager-backed and derived values so bindings re-read them when
        /// the tab is shown. The calibration environment values are not included.
        /// </summary>
        private void NotifyAllPropertyChanged()
        {
            OnPropertyChanged(nameof(ConnectionState));
            OnPropertyChanged(nameof(AdjustCalSelector));
            OnPropertyChanged(nameof(GasPpm));
            OnPropertyChanged(nameof(CanStore));
            OnPropertyChanged(nameof(CanSetPPM));
            OnPropertyChanged(nameof(IsDualGas));
            OnPropertyChanged("HoldAnalogOut");
            OnPropertyChanged(nameof(HasEnableCalibrationTool));
            OnPropertyChanged(nameof(CanShowEGasCalibration));
            OnPropertyChanged(nameof(IsEnableCalibrationTool));
            OnPropertyChanged(nameof(CanProcessCalibration));
        }

        public void LoadDefaultData()
        {
            try
            {
                // Queued on the UI thread, so this catch covers only the scheduling and not errors
                // inside the action. The action resets the manager's selector to 0 and makes
                // HoldOut bindings re-read.
                App.Current.Dispatcher.BeginInvoke(new Action(() =>
                {
                    AdjustCalSelector = 0;                    
                    OnPropertyChanged(nameof(HoldOut));
                }));

            }
            catch (Exception ex)
            {
                LogManager.WriteError(string.Empty, ex);
            }
        }

        protected override void TabItemChanged(TabItemChangedMessage args)
        {
            try
            {
                if (args.EnumTabViewType== EnumTabViewTypes.Calibration)
                {
                    // Deferred so the refresh and the device reads of the eGas status (which the
                    // factory tab may have changed) and of the hold state run on the UI thread each
                    // time the calibration tab is shown.
                    App.Current.Dispatcher.BeginInvoke(new Action(() =>
                    {
                        // The status is read first so that CanShowEGasCalibration, refreshed in
                        // the next call, sees the new value. GetAnalogOutHolder then assigns
                        // HoldOut, which raises its own change.
                        GetEGasCalStatus();
                        NotifyAllPropertyChanged();
                        GetAnalogOutHolder();
                    }));
                }
            }
            catch (Exception ex)
            {
                LogManager.WriteError(string.Empty, ex);
            }
        }


        /// <summary>
        /// Runs a two-step process flow through StartProcessCalibration with GasPpm: a ppm step (2,
        /// or 18 for eGas), then a store step (4 for Adjust, 5 for Calibration, 21 for eGas). For
        /// example, with Adjust selected, CanSetPPM true and CanStore false, a click writes 2. If
        /// the call returns true the flags become CanSetPPM false and CanStore true, and the next
        /// click writes 4 and flips them back. A false return leaves the flags as they are, so the
        /// same step can be retried.
        /// </summary>
        private void ProcessCalibrationCommandExecuted()
        {
            try
            {
                if (ConnectionState && CanProcessCalibration)
                {
                    // Receive(ConnectEventArgs) lists two gases for sensor types that cast to 128
                    // or more, so here the chosen gas picks the channel to calibrate before the
                    // step is sent.
                    if ((int)MtAnalyzerComManager.GetSensorType(out _, out _) >= 128)
                    {
                        if (SelectedGas == 0)
                        {
                            MtAnalyzerComManager.ActiveCalibrationChannel = mtAnalyzerCom.Proto.SensorChannels.Gas;
                        }
                        else if (SelectedGas == 1)
                        {
                            MtAnalyzerComManager.ActiveCalibrationChannel = mtAnalyzerCom.Proto.SensorChannels.Set_Relative;
                        }
                    }

                        if (CanSetPPM && !CanStore) // store ppm
                        {
                            if (IsEGasCalibrationSelected)
                            {
                                AdjustCalSelector = setPPMEGasCommand;
                            }
                            else
                            {
                                AdjustCalSelector = setPPMOnePointAndProcessCommand;
                            }
                            if (MtAnalyzerComManager.StartProcessCalibration(AdjustCalSelector, GasPpm))
                            {
                                CanSetPPM = false;
                                CanStore = true;
                            }

                        }
                        else if (CanStore && !CanSetPPM)
                        {
                            if (IsAdjustSelected)
                            {
                                AdjustCalSelector = storeOnePointAndProcessAdjustCommand;
                            }
                            else if (IsCalibrationSelected)
                            {
                                AdjustCalSelector = storeOnePointAndProcessCalibrationCommand;
                            }
                            else if (IsEGasCalibrationSelected)
                            {
                                AdjustCalSelector = storeEGasCommand;
                            }
                            if (MtAnalyzerComManager.StartProcessCalibration(AdjustCalSelector, GasPpm))
                            {
                                CanStore = false;
                                CanSetPPM = true;
                            }
                        }

                }

                // Sent after every run without an exception, even when the guard above skipped the
                // device call. The hold state is then re-read from the device.
                Messenger.Send(new CalibrationHistoryUpdatedMessage());
                GetAnalogOutHolder();
            }
            catch (Exception ex)
            {
                LogManager.WriteError(string.Empty, ex);
            }
        }

        /// <summary>
        /// Runs a three-step one-point flow through StartOnePointCalibration, which also receives
        /// temperature, pressure and path length: an environment step (1, or 17 for eGas), then a
        /// ppm step (2 or 18), then a store step (4, 5 or 21). Each branch matches the flag
        /// combination for one step, and a successful call moves to the next. With Calibration
        /// selected, SetButtonContent starts the flow at the environment step.
        /// </summary>
        public void OnePointCalibrationCommandExecuted()
        {
            try
            {
                if (ConnectionState && CanProcessCalibration)
                {
                    if ((int)MtAnalyzerComManager.GetSensorType(out _, out _) >= 128)
                    {
                        if (SelectedGas == 0)
                        {
                            MtAnalyzerComManager.ActiveCalibrationChannel = mtAnalyzerCom.Proto.SensorChannels.Gas;
                        }
                        else if (SelectedGas == 1)
                        {
                            MtAnalyzerComManager.ActiveCalibrationChannel = mtAnalyzerCom.Proto.SensorChannels.Set_Relative;
                        }
                    }
                    // This branch requires CanSetPPM to be false. Right after Adjust is chosen
                    // (CanSetPPM true, CanSetENV false) the command enters the ppm branch instead
                    // and skips the environment step.
                    if (CanSetENV && !CanStore && !CanSetPPM)
                    {
                        if (IsEGasCalibrationSelected)
                        {
                            { AdjustCalSelector = setEnvOnePointEGasCommand; }
                        }
                        else
                        {
                            AdjustCalSelector = setEnvOnePointCommand;
                        }

                        if (MtAnalyzerComManager.StartOnePointCalibration(AdjustCalSelector, GasPpm, CalTemperature, CalPressure, CalPathLength))
                        {
                            CanSetPPM = true;
                            CanStore = false;
                            CanSetENV = false;
                        }

                    }
                    else if (CanSetPPM && !CanStore && !CanSetENV) // store ppm
                    {
                        if (IsEGasCalibrationSelected)
                        {
                            AdjustCalSelector = setPPMEGasCommand;
                        }
                        else
                        {
                            AdjustCalSelector = setPPMOnePointAndProcessCommand;
                        }
                        if (MtAnalyzerComManager.StartOnePointCalibration(AdjustCalSelector, GasPpm, CalTemperature, CalPressure, CalPathLength))
                        {
                            CanSetPPM = false;
                            CanStore = true;
                            CanSetENV = false;
                        }

                    }
                    else if (CanStore && !CanSetENV && !CanSetENV)
                    {
                        if (IsAdjustSelected)
                        {
                            AdjustCalSelector = storeOnePointAndProcessAdjustCommand;
                        }
                        else if (IsCalibrationSelected)
                        {
                            AdjustCalSelector = storeOnePointAndProcessCalibrationCommand;
                        }
                        else if (isEGasCalibrationSelected)
                        {
                            AdjustCalSelector = storeEGasCommand;
                        }
                        if (MtAnalyzerComManager.StartOnePointCalibration(AdjustCalSelector, GasPpm, CalTemperature, CalPressure, CalPathLength))
                        {
                            // A successful store returns to the environment step, whereas the
                            // process flow returns to the ppm step.
                            CanSetENV = true;
                            CanStore = false;
                            CanSetPPM = false;
                        }
                    }

                }

                Messenger.Send(new CalibrationHistoryUpdatedMessage());
                GetAnalogOutHolder();
            }
            catch (Exception ex)
            {
                LogManager.WriteError(string.Empty, ex);
            }
        }

        /// <summary>
        /// Sends the cancel selector (16 for eGas, otherwise 3) with only GasPpm, without checking
        /// CanProcessCalibration. On success the process flow restarts at its ppm step.
        /// </summary>
        public void ProcessCancelCalibrationCommandExecuted()
        {
            try
            {
                if (ConnectionState)
                {
                    if (IsEGasCalibrationSelected)
                    {
                        AdjustCalSelector = cancelEGasCommand;
                    }
                    else
                    {
                        AdjustCalSelector = cancelOnePointAndProcessCommand;
                    }
                    if (MtAnalyzerComManager.StartProcessCalibration(AdjustCalSelector, GasPpm))
                    {
                        CanSetPPM = true;
                        CanStore = false;
                    }
                    GetAnalogOutHolder();
                }

            }
            catch (Exception ex)
            {
                LogManager.WriteError(string.Empty, ex);
            }
        }


        /// <summary>
        /// On success the one-point flow restarts at its environment step, even if it was started
        /// in Adjust mode at the ppm step.
        /// </summary>
        public void OnePointCancelCalibrationCommandExecuted()
        {
            try
            {
                if (ConnectionState)
                {
                    if(IsEGasCalibrationSelected)
                    {
                        AdjustCalSelector = cancelEGasCommand;
                    }
                    else
                    {
                        AdjustCalSelector = cancelOnePointAndProcessCommand;
                    }
                    if (MtAnalyzerComManager.StartOnePointCalibration(AdjustCalSelector, GasPpm, CalTemperature, CalPressure, CalPathLength))
                    {
                        CanSetENV = true;
                        CanSetPPM = false;
                        CanStore = false;
                    }
                    GetAnalogOutHolder();
                }

            }
            catch (Exception ex)
            {
                LogManager.WriteError(string.Empty, ex);
            }
        }

        /// <summary>
        /// Reads the hold flag from the device and copies it into DeviceMetaData and HoldOut.
        /// IsReadInProgress stays true during the assignment, so HoldOut does not write the value
        /// back. If the read returns false, nothing changes.
        /// </summary>
        public void GetAnalogOutHolder()
        {
            this.IsReadInProgress = true;
            if (MtAnalyzerComManager != null)
            {
                if (MtAnalyzerComManager.GetTDLParam_bool("anaout_hold", out bool value, true))
                {
                    this.DeviceMetaData.HoldAnalogOut = value;
                    this.HoldOut = this.DeviceMetaData.HoldAnalogOut;
                }
            }
            this.IsReadInProgress = false;
        }

        /// <summary>
        /// Asks the manager to fetch the eGas status, then copies DeviceMetaData.EGasCalStatus into
        /// FactoryCalibrationModel so both hold the same value.
        /// </summary>
        public void GetEGasCalStatus()
        {
            if (MtAnalyzerComManager != null)
            {
                this.IsReadInProgress = true;
                MtAnalyzerComManager.GetEGasCalStatusData();
                MtAnalyzerComManager.FactoryCalibrationModel.EGasCalStatus = this.DeviceMetaData.EGasCalStatus;
                this.IsReadInProgress = false;
            }
        }
        /// <summary>
        /// Any ActiveHoldOutMessage triggers a fresh read of the hold state; the message content is
        /// not used.
        /// </summary>
        public void Receive(ActiveHoldOutMessage message)
        {
            GetAnalogOutHolder();
        }

        /// <summary>
        /// A connection change always refreshes ConnectionState, but only a connect rebuilds the
        /// gas list; a disconnect leaves the previous entries in place.
        /// </summary>
        public void Receive(ConnectEventArgs message)
        {
            try
            {
                OnPropertyChanged(nameof(ConnectionState));
                if (ConnectionState)
                {
                    App.Current.Dispatcher.BeginInvoke(new Action(() =>
                    {
                        if (AvailableGases != null && MtAnalyzerComManager!=null)
                        {
                            // The collection is bound to the view, so it is changed on the UI
                            // thread. For a two-gas sensor it ends with two names; otherwise it
                            // stays empty, which makes IsDualGas false.
                            AvailableGases.Clear();
                            if ((int)MtAnalyzerComManager.GetSensorType(out string gas1, out string gas2) >= 128)
                            {
                                AvailableGases.Add(gas1);
                                AvailableGases.Add(gas2);
                            }
                        }

                        // Resets to the first entry, which the commands map to the Gas channel.
                        SelectedGas = 0;
                        OnPropertyChanged(nameof(AvailableGases));
                        OnPropertyChanged(nameof(IsDualGas));
                    }));
                }
            }
            catch (Exception ex)
            {
                LogManager.WriteError(string.Empty, ex);
            }

        }

        /// <summary>
        /// Only re-raises the derived enable properties, so bindings re-evaluate the manager's
        /// status list.
        /// </summary>
        public void Receive(CallibrationToolEnableMessage message)
        {
            OnPropertyChanged(nameof(HasEnableCalibrationTool));
            OnPropertyChanged(nameof(IsEnableCalibrationTool));
            OnPropertyChanged(nameof(CanProcessCalibration));
        }
    }
}
