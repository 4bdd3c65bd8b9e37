using CommunityToolkit.Mvvm.Input;
using CommunityToolkit.Mvvm.Messaging;
using mtAnalyzerCom;
using static mtAnalyzerCom.Proto;
using TELVANOR.TDLControl.BusinessLayer;
using TELVANOR.TDLControl.Common;
using TELVANOR.TDLControl.Common.Utilities;
using TELVANOR.TDLControl.UI.Messages;
using System;
using System.Windows;
using System.Windows.Input;

namespace TELVANOR.TDLControl.UI.ViewModel
{
    /// <summary>
    /// ViewModel for the Raw Result Data Tab screen.
    /// </summary>
    [System.CLSCompliant(false)]
    public class RawResultDataViewModel : TdlControlBaseViewModel, IRecipient<ConnectEventArgs>, IRecipient<FlashSettingsChangedMessage>
    {
        private MtAnalyzerComManager mtAnalyzerComManager;

        private MtAnalyzerComManager MtAnalyzerComManager
        {
            get
            {
                if (mtAnalyzerComManager == null)
                {
                    // The manager is resolved lazily from the app service provider on first use.
                    // If it is not registered, this stays null, and every property falls back to a
                    // default value and ignores writes.
                    mtAnalyzerComManager = App.Current.Services.GetService(typeof(MtAnalyzerComManager)) as MtAnalyzerComManager;
                }
                return mtAnalyzerComManager;
            }
        }

        private DeviceMetaData DeviceMetaData => MtAnalyzerComManager.DeviceMetaData;
        
        public RawResultDataViewModel()
        {
            // The registration happens in the constructor, so connect and flash-settings messages
            // reach this view model for its whole lifetime.
            Messenger.Register<ConnectEventArgs>(this);
            Messenger.Register<FlashSettingsChangedMessage>(this);

            ActivateAnalogOutCommand = new RelayCommand(ActivateAnalogOut);
        }

        /// <summary>
        /// Get and set the read state during device read.
        /// </summary>
        public bool IsReadInProgress { get; set; }

        /// <summary>
        /// Get and set the connection state from Entity layer.
        /// </summary>
        public bool ConnectionState
        {
            get { return MtAnalyzerComManager != null && MtAnalyzerComManager.ConnectionState; }
            set 
            {
                if (MtAnalyzerComManager != null)
                {
                    MtAnalyzerComManager.ConnectionState = value;
                    OnPropertyChanged(nameof(ConnectionState));
                }                
            }
        }

        /// <summary>
        /// Get and set the Mac Address value.
        /// </summary>
        public string MacAddress
        {
            get { return MtAnalyzerComManager != null ? MtAnalyzerComManager.MacAddress : string.Empty; }
            set
            {
                if (MtAnalyzerComManager != null)
                {
                    MtAnalyzerComManager.MacAddress = value;
                    MtAnalyzerComManager.DeviceMetaData.MacAddress = value;
                    OnPropertyChanged(nameof(MacAddress));
                }                
            }
        }

        /// <summary>
        /// Get and set the Sensor Type value.
        /// </summary>
        public string SensorType
        {
            get { return MtAnalyzerComManager != null ? MtAnalyzerComManager.SensorType : string.Empty; }
            set 
            {
                if (MtAnalyzerComManager != null)
                {
                    MtAnalyzerComManager.SensorType = value;
                    OnPropertyChanged(nameof(SensorType));
                }                
            }
        }

        /// <summary>
        /// Get and set the Gas1 name value.
        /// </summary>
        public string Gas1Name
        {
            get { return MtAnalyzerComManager != null ? MtAnalyzerComManager.Gas1Name : string.Empty; }
            set 
            {
                if (MtAnalyzerComManager != null)
                {
                    MtAnalyzerComManager.Gas1Name = value;
                    OnPropertyChanged(nameof(Gas1Name));
                }                
            }
        }

        /// <summary>
        /// Get and set the Gas2 value.
        /// </summary>
        public string Gas2Name
        {
            get { return MtAnalyzerComManager != null ? MtAnalyzerComManager.Gas2Name : string.Empty; }
            set 
            {
                if (MtAnalyzerComManager != null)
                {
                    MtAnalyzerComManager.Gas2Name = value;
                    OnPropertyChanged(nameof(Gas2Name));
                }                
            }
        }

        /// <summary>
        /// Get and set the Delay Signal value.
        /// </summary>
        public float DelaySignal
        {
            get { return MtAnalyzerComManager != null ? MtAnalyzerComManager.DelaySignal : 0f; }
            set
            {
                if (MtAnalyzerComManager == null)
                {
                    return;
                }

                // Only send the new value to device if the difference (incl. rounding!) is greater than 1
                if (Math.Abs(MtAnalyzerComManager.DelaySignal - value) < Constants.RawResultDataTolerance)
                {
                    return;
                }

                // During a device read the value only goes into the cache. It is not written back
                // to the device or into DeviceMetaData, so reading a delay never triggers a write
                // of that same delay.
                if (!IsReadInProgress)
                {
                    // The value is passed by ref, so the call can change it before it reaches
                    // DeviceMetaData and the cache below.
                    MtAnalyzerComManager.SetTDLParam_float("delay_sig [ns]", ref value, false);
                    MtAnalyzerComManager.DeviceMetaData.DelaySignal = value;
                }
                MtAnalyzerComManager.DelaySignal = value;

                OnPropertyChanged(nameof(DelaySignal));
                OnPropertyChanged(nameof(HasDelaySignalChanged));
            }
        }

        /// <summary>
        /// Gets the delay signal value before it was modified.
        /// </summary>
        public float OriginalDelaySignal
        {
            get { return MtAnalyzerComManager != null ? MtAnalyzerComManager.RawResultDataModel.OriginalDelaySignal : 0f; }
            set
            {
                if (MtAnalyzerComManager == null)
                {
                    return;
                }
                MtAnalyzerComManager.RawResultDataModel.OriginalDelaySignal = value;

                // During a read, the notification for the original value is held back and sent
                // once by NotifyAllPropertyChanged. The changed flag is still raised right away.
                if (!IsReadInProgress)
                {
                    OnPropertyChanged(nameof(OriginalDelaySignal));
                }
                OnPropertyChanged(nameof(HasDelaySignalChanged));
            }
        }

        /// <summary>
        /// Gets the boolean value whether the delay signal value was changed 
        /// by the user and compared to the previous value.
        /// </summary>
        public bool HasDelaySignalChanged
        {
            get
            {
                var oldValue = MtAnalyzerComManager?.GetFloatOldValue("delay_sig [ns]");
                // With no manager or no stored old value this reports no change. Otherwise the
                // same threshold of 1 applies, so 120 against a stored 119.5 still counts as
                // unchanged.
                return oldValue.HasValue ? Math.Abs(DelaySignal - oldValue.Value) >= Constants.RawResultDataTolerance : false;
            }
        }

        /// <summary>
        /// Get and set the Delay Reference value.
        /// </summary>
        public float DelayReference
        {
            get { return MtAnalyzerComManager != null ? MtAnalyzerComManager.DelayReference : 0f; }
            set
            {
                if (MtAnalyzerComManager == null)
                {
                    return;
                }

                // Only send the new value to device if the difference (incl. rounding!) is greater than 1                
                if (Math.Abs(MtAnalyzerComManager.DelayReference - value) < Constants.RawResultDataTolerance)
                {
                    return;
                }

                // While IsReadInProgress is set, only the cache is updated and nothing is written
                // to the device.
                if (!IsReadInProgress)
                {
                    MtAnalyzerComManager.SetTDLParam_float("delay_ref [ns]", ref value, false);
                    MtAnalyzerComManager.DeviceMetaData.DelayReference = value;
                }
                MtAnalyzerComManager.DelayReference = value;

                OnPropertyChanged(nameof(DelayReference));
                OnPropertyChanged(nameof(HasDelayReferenceChanged));
            }
        }

        /// <summary>
        /// Gets the delay reference value before it was modified.
        /// </summary>
        public float OriginalDelayReference
        {
            get { return MtAnalyzerComManager != null ? MtAnalyzerComManager.RawResultDataModel.OriginalDelayReference : 0f; }
            set
            {
                if (MtAnalyzerComManager == null)
                {
                    return;
                }
                MtAnalyzerComManager.RawResultDataModel.OriginalDelayReference = value;

                // This follows the same rule as OriginalDelaySignal: the notification is deferred
                // while a read is running.
                if (!IsReadInProgress)
                {
                    OnPropertyChanged(nameof(OriginalDelayReference));
                }
                OnPropertyChanged(nameof(HasDelayReferenceChanged));
            }
        }

        /// <summary>
        /// Gets the boolean value whether the delay reference value was changed 
        /// by the user and compared to the previous value.
        /// </summary>
        public bool HasDelayReferenceChanged
        {
            get
            {
                var oldValue = MtAnalyzerComManager?.GetFloatOldValue("delay_ref [ns]");
                // This mirrors HasDelaySignalChanged: with no stored old value the result is
                // false, and the threshold is 1.
                return oldValue.HasValue ? Math.Abs(DelayReference - oldValue.Value) >= Constants.RawResultDataTolerance : false;
            }
        }

        /// <summary>
        /// Get and set whether the device has an analog out.
        /// </summary>
        public bool HasAnalogOut
        {
            get { return MtAnalyzerComManager != null ? MtAnalyzerComManager.HasAnalogOut : false; }
            set 
            {
                if (MtAnalyzerComManager != null && MtAnalyzerComManager.HasAnalogOut != value)
                {
                    // Like the delays: the switch writes has_analog_out to the device, not a value read from it.
                    if (!IsReadInProgress)
                    {
                        MtAnalyzerComManager.SetTDLParam_bool(Constants.HasAnalogOutParamName, ref value, false);
                        MtAnalyzerComManager.DeviceMetaData.HasAnalogOut = value;
                    }
                    MtAnalyzerComManager.HasAnalogOut = value;
                }
                // The notification is raised even when the value is unchanged or the manager is
                // missing, so bindings always refresh after a read.
                OnPropertyChanged(nameof(HasAnalogOut));
            }
        }

        /// <summary>
        /// Gets and sets the boolean value whether the analog out for calibration is supported.
        /// </summary>
        public bool SupportsAnalogOutCalibration
        {
            get
            { 
                if (MtAnalyzerComManager == null)
                {
                    return false;
                }
                return MtAnalyzerComManager.SupportsAnalogOutCalibration;
            }
            set
            {
                if (MtAnalyzerComManager != null && MtAnalyzerComManager.SupportsAnalogOutCalibration != value)
                {
                    MtAnalyzerComManager.SupportsAnalogOutCalibration = value;
                    OnPropertyChanged(nameof(SupportsAnalogOutCalibration));
                }
            }
        }

        /// <summary>Gets the command for Activate Analog Out button.</summary>        
        public ICommand ActivateAnalogOutCommand { get; }

        /// <summary>
        /// Handles the message on tab item changed.
        /// </summary>
        /// <param name="message">The <see cref="TabItemChangedMessage"/> message.</param>
        protected override void TabItemChanged(TabItemChangedMessage message)
        {
            if (message.EnumTabViewType == EnumTabViewTypes.RAWRESULTDATA_TABVIEW)
            {
                IsTabOpenedFirstTime = false;
            }
        }

        /// <summary>
        /// Method to screen refresh when settings values saved to device.
        /// </summary>
        /// <param name="message"></param>
        protected override void ScreenAutoRefresh(ConfigIdEventArgs message)
        {
            try
            {
                // Refreshing only happens while connected and while this tab is the one selected.
                // The device read is posted to the UI dispatcher, so it runs after this handler
                // returns.
                if (ConnectionState && SelectedTabViewType == EnumTabViewTypes.RAWRESULTDATA_TABVIEW)
                {
                    base.ScreenAutoRefresh(message);
                    App.Current.Dispatcher.BeginInvoke(new Action(() =>
                    {
                        ReadDeviceData();
                        ActivateAnalogOut();
                    }));
                }
            }
            catch (Exception ex)
            {
                LogManager.WriteError(string.Empty, ex);
            }
        }

        /// <summary>
        /// Message receiver managing receipt of a connect message.
        /// </summary>
        /// <param name="message">The message intended to be received here.</param>
        public void Receive(ConnectEventArgs message)
        {
            try
            {
                // The message's state is applied inside the queued action, ahead of the data read
                // on connect or the defaults on disconnect.
                App.Current.Dispatcher.BeginInvoke(new Action(() =>
                {
                    ConnectionState = message.State;
                    if (ConnectionState)
                    {
                        SetRawResultData(message);
                    }
                    else
                    {
                        LoadDefaultData();
                    }
                    ActivateAnalogOut();
                }));
            }
            catch (Exception ex)
            {
                LogManager.WriteError(string.Empty, ex);
            }
        }

        /// <summary>
        /// Method to set raw results data to UI.
        /// </summary>
        /// <param name="args">Device status message Event arguments</param>
        private void SetRawResultData(ConnectEventArgs args)
        {
            try
            {                
                // The read flag has to be set before the setters below run, so values read from
                // the device are cached but not written back. It is cleared only after the
                // originals are captured, or by the catch if an exception occurs.
                IsReadInProgress = true;
                MacAddress = MacAddressConverter.GetString(args.MacAddress);

                ReadDeviceData();

                // The originals are captured from the values that were just read, so they become
                // the baseline for later change detection.
                MtAnalyzerComManager?.RawResultDataModel?.SetOriginalRawResultData();

                IsReadInProgress = false;
                // Notifications for the original values were held back during the read, so all
                // bindings are raised together here.
                NotifyAllPropertyChanged();
            }
            catch (Exception ex)
            {
                IsReadInProgress = false;
                LogManager.WriteError(string.Empty, ex);
            }
        }

        private void ReadDeviceData()
        {
            if (MtAnalyzerComManager == null || DeviceMetaData == null)
            {
                return;
            }

            // The sensor type is written to DeviceMetaData before the display string, so the
            // metadata holds the enum while the UI holds its text form.
            SensorTypes sensorType = MtAnalyzerComManager.GetSensorType(out string gas1Name, out string gas2Name);
            DeviceMetaData.SensorType = sensorType;
            SensorType = $"{sensorType}";

            // The field is cleared first, so a null or empty name from the device shows as empty
            // instead of keeping the previous sensor's gas.
            Gas1Name = string.Empty;
            if (!string.IsNullOrEmpty(gas1Name))
            {
                Gas1Name = gas1Name;
            }

            Gas2Name = string.Empty;
            if (!string.IsNullOrEmpty(gas2Name))
            {
                Gas2Name = gas2Name;
            }

            // IsTabOpenedFirstTime is passed through to the read. If the read fails, the cached
            // delay is kept unchanged.
            if (MtAnalyzerComManager.GetTDLParam_float("delay_sig [ns]", out float delaySig, IsTabOpenedFirstTime))
            {
                DeviceMetaData.DelaySignal = delaySig;
                // When the read is triggered from ScreenAutoRefresh, IsReadInProgress is false. In
                // that case this setter writes back to the device if the value differs by 1 or
                // more.
                DelaySignal = DeviceMetaData.DelaySignal;
            }

            if (MtAnalyzerComManager.GetTDLParam_float("delay_ref [ns]", out float delayRef, IsTabOpenedFirstTime))
            {
                DeviceMetaData.DelayReference = delayRef;
                DelayReference = DeviceMetaData.DelayReference;
            }

            if (MtAnalyzerComManager.GetTDLParam_bool("has_analog_out", out bool hasAnalogOut, IsTabOpenedFirstTime))
            {
                DeviceMetaData.HasAnalogOut = hasAnalogOut;
                HasAnalogOut = DeviceMetaData.HasAnalogOut;
            }

            // This value comes from the manager and not from a device parameter read, and it is
            // mirrored into DeviceMetaData before the property.
            DeviceMetaData.SupportsAnalogOutCalibration = MtAnalyzerComManager.SupportsAnalogOutCalibration;
            SupportsAnalogOutCalibration = DeviceMetaData.SupportsAnalogOutCalibration;
        }

        /// <summary>
        /// Defaults are applied under the read flag, so zeroing the delays does not send them to
        /// the device. A zero delay is still skipped if the cache is already within 1 of zero.
        /// </summary>
        private void LoadDefaultData()
        {
            IsReadInProgress = true;

            MacAddress = string.Empty;
            SensorType = string.Empty;
            Gas1Name = string.Empty;
            Gas2Name = string.Empty;
            DelaySignal = 0;
            DelayReference = 0;
            HasAnalogOut = false;
            SupportsAnalogOutCalibration = false;

            // The originals are reset to the defaults, so the change flags start out false.
            MtAnalyzerComManager?.RawResultDataModel?.SetOriginalRawResultData();

            IsReadInProgress = false;
            NotifyAllPropertyChanged();
        }

        private void NotifyAllPropertyChanged()
        {
            OnPropertyChanged(nameof(ConnectionState));
            OnPropertyChanged(nameof(MacAddress));
            OnPropertyChanged(nameof(SensorType));
            OnPropertyChanged(nameof(Gas1Name));
            OnPropertyChanged(nameof(Gas2Name));
            OnPropertyChanged(nameof(DelaySignal));
            OnPropertyChanged(nameof(OriginalDelaySignal));
            OnPropertyChanged(nameof(HasDelaySignalChanged));
            OnPropertyChanged(nameof(DelayReference));
            OnPropertyChanged(nameof(OriginalDelayReference));
            OnPropertyChanged(nameof(HasDelayReferenceChanged));
            OnPropertyChanged(nameof(HasAnalogOut));
            OnPropertyChanged(nameof(SupportsAnalogOutCalibration));
        }

        private void ActivateAnalogOut()
        {
            // Other screens are told whether an analog output is present, using the value
            // currently cached.
            Messenger.Send(new ActivateAnalogOutMessage(HasAnalogOut));
        }

        /// <summary>
        /// Flash settings may have replaced the stored values, so the delays and their changed
        /// flags are re-evaluated without reading the device.
        /// </summary>
        public void Receive(FlashSettingsChangedMessage message)
        {
            OnPropertyChanged(nameof(DelaySignal));
            OnPropertyChanged(nameof(OriginalDelaySignal));
            OnPropertyChanged(nameof(HasDelaySignalChanged));
            OnPropertyChanged(nameof(DelayReference));
            OnPropertyChanged(nameof(OriginalDelayReference));
            OnPropertyChanged(nameof(HasDelayReferenceChanged));
        }
    }
}
