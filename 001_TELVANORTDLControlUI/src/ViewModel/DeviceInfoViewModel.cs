/*
 * A WPF view model that shows the connected analyzer's details and keeps a running view of its
 * clock. Connection messages from the messenger reach Receive and are queued onto the UI
 * dispatcher. There they either fill in the device info, IP selection and device time and start a
 * one-second clock, or clear it all and stop the clock. Most properties pass straight through to a
 * lazily resolved MtAnalyzerComManager. A user's change to DeviceTypeAndIpAddress connects to that
 * device, while SetIpAddress raises CanSetIPAddressManually around its own assignment so that no
 * connect happens. A 20-second timer re-reads the analyzer list, and clock sync through SshHelper
 * is offered in a shared yes/no dialog when the device time is not within 90 seconds of UTC now.
 */
using CommunityToolkit.Mvvm.Input;
using CommunityToolkit.Mvvm.Messaging;
using mtAnalyzerCom;
using TELVANOR.TDLControl.BusinessLayer;
using TELVANOR.TDLControl.Common.Utilities;
using TELVANOR.TDLControl.DeviceLayer;
using TELVANOR.TDLControl.UI.Messages;
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Timers;
using System.Windows.Input;
using System.Windows.Threading;

namespace TELVANOR.TDLControl.UI.ViewModel
{
    [CLSCompliant(false)]
    public class DeviceInfoViewModel : TdlControlBaseViewModel, IRecipient<ConnectEventArgs>, IRecipient<SyncDeviceDateTimeCommand>
    {
        #region Variables

        /// <summary>
        /// Backing field for DeviceConnectedTimer, created on first access of that property.
        /// </summary>
        private DispatcherTimer deviceConnectedTimer;

        private DispatcherTimer dateTimer;

        private MtAnalyzerComManager mtAnalyzerComManager;

        private CustomDialogYesNoViewModel customDialogueYesNoViewModel;

        private CustomDialogChangeIPAddressViewModel customDialogChangeIPAddressViewModel;

        /// <summary>
        /// Yes-button width handed to the shared dialog by both of its reset methods.
        /// </summary>
        private int yesButtonWidth = 190;

        /// <summary>
        /// Holds whatever GetTargetInfoList returned, so it is null until the first read and also
        /// when the manager could not be resolved.
        /// </summary>
        private IList<string> availableDeviceList;

        #endregion

        #region Timers

        private DispatcherTimer DeviceConnectedTimer
        {
            get
            {
                if (this.deviceConnectedTimer is null)
                {
                    this.deviceConnectedTimer = new DispatcherTimer();
                    // A 20-second period, so the analyzer list is re-read three times a minute
                    // while the timer runs.
                    this.deviceConnectedTimer.Interval = new TimeSpan(0, 0, 20);
                    this.deviceConnectedTimer.Tick += this.DeviceConnectedTimer_Tick;
                }

                return this.deviceConnectedTimer;
            }
        }

        private DispatcherTimer DateTimer
        {
            get
            {
                if (this.dateTimer is null)
                {
                    this.dateTimer = new DispatcherTimer();
                    // A one-second period, which matches the one-second step that DateTimer_Tick
                    // adds to CurrentDateTime.
                    this.dateTimer.Interval = new TimeSpan(0, 0, 1);
                    this.dateTimer.Tick += this.DateTimer_Tick;
                }

                return this.dateTimer;
            }
        }

        private void DateTimer_Tick(object sender, EventArgs e)
        {
            // The shown time is advanced by counting ticks rather than by asking the device, so it
            // stays an estimate until the next read or sync resets CurrentDateTime.
            if (this.ConnectionState)
            {
                this.CurrentDateTime = this.CurrentDateTime.AddSeconds(1);
                // CurrentDateTime is an auto-property that raises nothing, so the computed
                // DisplayDateTime must be announced here.
                this.OnPropertyChanged(nameof(this.DisplayDateTime));
            }
        }

        /// <summary>
        /// Replaces the list on every tick; it becomes null if the manager is unavailable.
        /// </summary>
        private void DeviceConnectedTimer_Tick(object sender, EventArgs e)
        {
            // At fixed time interval refresh ip address
            this.AvailableDeviceList = this.MtAnalyzerComManager?.GetTargetInfoList();
        }

        #endregion

        #region Dependencies

        /// <summary>
        /// Device layer manger helps to connect with MS
        /// </summary>
        private MtAnalyzerComManager MtAnalyzerComManager
        {
            get
            {
                if (this.mtAnalyzerComManager is null)
                {
                    // The as-cast gives null when the service is missing or of another type, which
                    // is why every member that uses the manager first checks it for null.
                    this.mtAnalyzerComManager = App.Current.Services.GetService(typeof(MtAnalyzerComManager)) as MtAnalyzerComManager;
                }

                return this.mtAnalyzerComManager;
            }
        }

        /// <summary>
        /// get and set flag when ip address is set manually
        /// </summary>
        private bool CanSetIPAddressManually { get; set; }

        /// <summary>
        /// On its first resolution the shared dialog is filled with the sync prompt, so it has a
        /// valid text before its first showing.
        /// </summary>
        private CustomDialogYesNoViewModel CustomDialogueYesNoViewModel
        {
            get
            {
                if (this.customDialogueYesNoViewModel is null)
                {
                    this.customDialogueYesNoViewModel = App.Current.Services.GetService(typeof(CustomDialogYesNoViewModel)) as CustomDialogYesNoViewModel;
                    if (!(this.customDialogueYesNoViewModel is null))
                    {
                        // ResetCustomDialogViewModel writes through the field, not the property,
                        // so it may only run once this null check has passed.
                        this.ResetCustomDialogViewModel();
                    }
                }

                return this.customDialogueYesNoViewModel;
            }
        }

        /// <summary>
        /// No defaults are set here; ChangeIPAddressExecuted resets the fields before each showing.
        /// </summary>
        private CustomDialogChangeIPAddressViewModel CustomDialogChangeIPAddressViewModel
        {
            get
            {
                if (this.customDialogChangeIPAddressViewModel is null)
                {
                    this.customDialogChangeIPAddressViewModel = App.Current.Services.GetService(typeof(CustomDialogChangeIPAddressViewModel)) as CustomDialogChangeIPAddressViewModel;
                }

                return this.customDialogChangeIPAddressViewModel;
            }
        }

        private IDialogService DialogService { get; set; }

        #endregion

        #region Commands

        public ICommand SyncCommand { get; set; }

        public ICommand ChangeIPAddressCommand { get; set; }

        #endregion

        /// <summary>
        /// Contructor
        /// </summary>
        public DeviceInfoViewModel(IDialogService dialogService)
        {
            // Registration makes the messenger call Receive(ConnectEventArgs);
            // SyncDeviceDateTimeCommand is registered the same way below.
            this.Messenger.Register<ConnectEventArgs>(this);

            this.SyncCommand = new RelayCommand(this.SetSyncCommandExecuted);
            this.ChangeIPAddressCommand = new RelayCommand(this.ChangeIPAddressExecuted);
            this.Messenger.Register<SyncDeviceDateTimeCommand>(this);

            // The first tick comes 20 seconds after construction, so OnLoaded does the first list
            // read.
            this.DeviceConnectedTimer.Start();

            this.DialogService = dialogService;
            // Pairs each dialog view model with its view so that ShowDialog can open the right
            // window for it.
            this.DialogService?.Register<CustomDialogYesNoViewModel, CustomDialogYesNoView>();
            this.DialogService?.Register<CustomDialogChangeIPAddressViewModel, CustomDialogChangeIPAddressView>();
        }

        #region Device Info Properties

        /// <summary>
        /// Get and Set MAC address
        /// </summary>
        public string MacAddress
        {
            get
            {
                return this.MtAnalyzerComManager is null ? string.Empty : this.MtAnalyzerComManager.MacAddress;
            }

            set
            {
                if (!(this.MtAnalyzerComManager is null))
                {
                    // Without a manager the value is dropped and no change is announced.
                    this.MtAnalyzerComManager.MacAddress = value;
                    this.OnPropertyChanged(nameof(this.MacAddress));
                }
            }
        }

        /// <summary>
        /// Get and Set Host Name
        /// </summary>
        public string HostName
        {
            get
            {
                return this.MtAnalyzerComManager is null ? string.Empty : this.MtAnalyzerComManager.HostName;
            }

            set
            {
                if (!(this.MtAnalyzerComManager is null))
                {
                    this.MtAnalyzerComManager.HostName = value;
                    this.OnPropertyChanged(nameof(this.HostName));
                }
            }
        }

        /// <summary>
        /// Get and set firmware version
        /// </summary>
        public string FirmwareVersion
        {
            get
            {
                return this.MtAnalyzerComManager is null ? string.Empty : this.MtAnalyzerComManager.FirmwareVersion;
            }

            set
            {
                if (!(this.MtAnalyzerComManager is null))
                {
                    this.MtAnalyzerComManager.FirmwareVersion = value;
                    this.OnPropertyChanged(nameof(this.FirmwareVersion));
                }
            }
        }

        /// <summary>
        /// Get Connection status
        /// </summary>
        public bool ConnectionState
        {
            get
            {
                // Reads false when no manager could be resolved, so every connected-only branch in
                // this class is skipped in that case.
                return !(this.MtAnalyzerComManager is null) && this.MtAnalyzerComManager.ConnectionState;
            }

            set
            {
                if (!(this.MtAnalyzerComManager is null))
                {
                    this.MtAnalyzerComManager.ConnectionState = value;
                    this.OnPropertyChanged(nameof(this.ConnectionState));
                }
            }
        }

        /// <summary>
        /// Get available Device list
        /// </summary>
        public IList<string> AvailableDeviceList
        {
            get { return this.availableDeviceList; }
            set
            {
                // Notification is raised even when the same list instance is set again, so
                // bindings refresh on every timer read.
                if (this.availableDeviceList != value)
                {
                    this.availableDeviceList = value;
                }

                this.OnPropertyChanged(nameof(this.AvailableDeviceList));
            }
        }

        /// <summary>
        /// Get and set target ip address in device type and IP Address format.
        /// </summary>
        public string DeviceTypeAndIpAddress
        {
            get
            {
                return this.MtAnalyzerComManager is null ? string.Empty : this.MtAnalyzerComManager.DeviceTypeAndIpAddress;
            }

            set
            {
                // Only a changed value is stored. ConnectToDevice then runs before the
                // notification and reads the new value back from the manager.
                if (!(this.MtAnalyzerComManager is null) && this.MtAnalyzerComManager.DeviceTypeAndIpAddress != value)
                {
                    this.MtAnalyzerComManager.DeviceTypeAndIpAddress = value;
                    this.ConnectToDevice();   // Connect to device with selected IP Address.
                    this.OnPropertyChanged(nameof(this.DeviceTypeAndIpAddress));
                }
            }
        }

        public string InstrumentDateTime
        {
            get
            {
                return this.MtAnalyzerComManager is null ? string.Empty : this.MtAnalyzerComManager.InstrumentDateTime;
            }

            set
            {
                if (!(this.MtAnalyzerComManager is null))
                {
                    this.MtAnalyzerComManager.InstrumentDateTime = value;
                    this.OnPropertyChanged(nameof(this.InstrumentDateTime));
                }
            }
        }

        /// <summary>
        /// True whenever a firmware version is known. Being computed, it is announced by hand in
        /// SetDeviceInfo and LoadDefaultData.
        /// </summary>
        public bool FirmWareUpdate
        {
            get
            {
                if (string.IsNullOrEmpty(this.FirmwareVersion))
                {
                    return false;
                }

                return true;
            }
        }

        public bool IsDateTimeSynced
        {
            get
            {
                if (!this.ConnectionState)
                {
                    return false;
                }

                // MinValue marks "no device time read", as set by LoadDefaultData.
                if (this.DateTime == DateTime.MinValue)
                {
                    return false;
                }

                DateTime dateTime = DateTime.Now.ToUniversalTime();
                // Device time is compared with UTC now. For example, a device at 12:00:00 against
                // 12:01:29 UTC differs by 89 seconds and counts as synced, while 12:01:30 gives 90
                // and does not.
                if (Math.Abs((this.DateTime - dateTime).TotalSeconds) < 90)
                {
                    return true;
                }

                return false;
            }
        }

        /// <summary>
        /// Last time read from or synced to the device. CurrentDateTime is the copy that ticks
        /// forward for display.
        /// </summary>
        public DateTime DateTime { get; set; }

        public DateTime CurrentDateTime { get; set; }

        public string DisplayDateTime
        {
            get
            {
                return this.CurrentDateTime.ToString(CultureInfo.CurrentCulture);
            }
        }

        #endregion

        #region Method

        /// <summary>
        /// The first read of the analyzer list; the timer re-reads it every 20 seconds after that.
        /// </summary>
        protected override void OnLoaded()
        {
            // Fills the list as soon as the view loads instead of waiting 20 seconds for the first
            // timer tick.
            this.AvailableDeviceList = this.MtAnalyzerComManager?.GetTargetInfoList();
        }

        /// <summary>
        /// Communicate with recipient.
        /// </summary>
        /// <param name="message"></param>
        public void Receive(ConnectEventArgs message)
        {
            try
            {
                LogManager.WriteErrorInDebugMode("Start DeviceInfoViewModel->Receive->ConnectEventArgs");

                // BeginInvoke only queues the work and returns, so the end log line runs before
                // the body, and exceptions thrown inside the lambda are not caught by this try.
                App.Current.Dispatcher.BeginInvoke(new Action(() =>
                {
                    // The state is stored in the manager and then read back through
                    // ConnectionState, which is false when there is no manager.
                    this.ConnectionState = message.State;
                    if (this.ConnectionState)
                    {
                        // set connection status
                        // set device info
                        this.SetDeviceInfo(message);

                        // start date tiem timer
                        this.DateTimer.Start();
                        // Runs after device info and DeviceTime are set, because it judges sync
                        // from them and may open a modal dialog.
                        this.SetAutoSyncDateTime();
                    }
                    else
                    {
                        // set connection status
                        // reset device info
                        this.LoadDefaultData();

                        // stop date tiem timer
                        this.DateTimer.Stop();
                    }
                }));

                LogManager.WriteErrorInDebugMode("End DeviceInfoViewModel->Receive->ConnectEventArgs");
            }
            catch (Exception ex)
            {
                LogManager.WriteError(string.Empty, ex);
            }
        }

        private void SetIpAddress(string ipAddress)
        {
            // With the flag raised, ConnectToDevice returns at once. Selections coming from the
            // device itself or from a reset therefore neither connect nor disconnect.
            this.CanSetIPAddressManually = true;
            this.DeviceTypeAndIpAddress = ipAddress;
            this.CanSetIPAddressManually = false;
        }

        #region Connect / Disconnect

        /// <summary>
        /// set target device info
        /// </summary>
        private void SetDeviceInfo(ConnectEventArgs args)
        {
            try
            {
                // device info
                this.MacAddress = MacAddressConverter.GetString(args.MacAddress);
                this.HostName = args.Hostname;
                // Firmware version and host name must be set before the list lookup, which builds
                // the expected entry from them. If no entry matches, the selection becomes null;
                // if the list is null, the lookup throws and the catch skips the time read.
                this.FirmwareVersion = args.Version;

                // available deivce list
                this.AvailableDeviceList = this.MtAnalyzerComManager?.GetTargetInfoList();

                // Set IP Address for selected device.
                this.SetIpAddress(this.AvailableDeviceList.FirstOrDefault(x => x.ToString() == IpAddressConverter.GetDeviceTypeAndIpAddress(this.FirmwareVersion, this.HostName)));

                // Date and time
                this.DateTime = SshHelper.GetDateAndTime(this.HostName);
                // The time read over SSH also becomes the start point of the one-second display
                // clock.
                this.CurrentDateTime = this.DateTime;
                // IsDateTimeSynced is computed, so it is announced by hand after DateTime changes.
                this.OnPropertyChanged(nameof(this.IsDateTimeSynced));

                // Firmware update
                this.OnPropertyChanged(nameof(this.FirmWareUpdate));
            }
            catch (Exception ex)
            {
                LogManager.WriteError(string.Empty, ex);
            }

            // Sits outside the try, so the instrument time is logged even when reading the device
            // info failed.
            LogManager.WriteError(this.InstrumentDateTime);
        }

        /// <summary>
        /// set default info
        /// </summary>
        private void LoadDefaultData()
        {
            try
            {
                // device info
                this.MacAddress = string.Empty;
                this.HostName = string.Empty;
                this.FirmwareVersion = string.Empty;
                // The flag in SetIpAddress keeps this reset from triggering a disconnect.
                this.SetIpAddress(string.Empty);    // Load default IP Address

                // Date and time
                this.InstrumentDateTime = string.Empty;
                // MinValue makes IsDateTimeSynced return false until a new read.
                this.DateTime = DateTime.MinValue;
                this.OnPropertyChanged(nameof(this.IsDateTimeSynced));

                // Firmware update
                this.OnPropertyChanged(nameof(this.FirmWareUpdate));
            }
            catch (Exception ex)
            {
                LogManager.WriteError(string.Empty, ex);
            }
        }

        private void ConnectToDevice()
        {
            try
            {
                // Runs only for user-driven selections with a resolved manager.
                if (!this.CanSetIPAddressManually && !(this.MtAnalyzerComManager is null))
                {
                    // An emptied selection (the analyzer left the list) ends the connection.
                    if (string.IsNullOrEmpty(this.DeviceTypeAndIpAddress))
                    {
                        this.DisconnectDevice();
                        return;
                    }

                    TDLInterface[] startedInterface = this.MtAnalyzerComManager.GetActiveInterfaceList();
                    // Uses the first interface flagged as selected. If there is none, nothing is
                    // sent and ConnectionState keeps its old value.
                    if (startedInterface.FirstOrDefault(x => x.m_isSelected) != null)
                    {
                        TDLInterface tdlInterface = startedInterface.FirstOrDefault(x => x.m_isSelected);
                        if (tdlInterface != null)
                        {
                            string deviceId = tdlInterface.m_Id;
                            // The combined device-type-and-IP text is converted to a bare IP
                            // address before the device is set.
                            this.MtAnalyzerComManager.DeviceIPAddress = IpAddressConverter.ConvertIPAddress(this.DeviceTypeAndIpAddress);

                            // The result of SetEthernetDevice becomes the connection state, so a
                            // refused device shows as disconnected.
                            if (this.MtAnalyzerComManager.SetEthernetDevice(deviceId))
                            {
                                this.ConnectionState = true;
                            }
                            else
                            {
                                this.ConnectionState = false;
                            }
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                LogManager.WriteError(string.Empty, ex);
            }
        }

        private bool DisconnectDevice()
        {
            try
            {
                // An empty device id ends the link. The result is false if there is no manager or
                // the call throws, and ConnectToDevice ignores it.
                return !(this.MtAnalyzerComManager is null) && this.MtAnalyzerComManager.SetEthernetDevice(string.Empty);
            }
            catch (Exception ex)
            {
                LogManager.WriteError(string.Empty, ex);
            }

            return false;
        }
        #endregion

        #region DateAndTime
        private void SetAutoSyncDateTime()
        {
            // The prompt appears only when a connected device's time is missing or off by 90
            // seconds or more.
            if (this.ConnectionState && !this.IsDateTimeSynced)
            {
                // if Not synced ask user to sync; the shared dialog may still hold another text
                // and one button (a failed sync, Change IP), so the prompt is set first.
                if (!(this.CustomDialogueYesNoViewModel is null))
                {
                    this.ResetCustomDialogViewModel();
                }
                // Only an explicit true counts. A null result (no dialog service, or a dialog
                // closed without choosing) acts like No.
                bool? userPreference = this.DialogService?.ShowDialog(this.CustomDialogueYesNoViewModel);
                if (userPreference != null && userPreference == true)
                {
                    if (!this.SetSyncDateTime())
                    {
                        // Switches the shared dialog to the failure text with only a Yes button.
                        // The answer from this second showing is ignored.
                        this.ResetCustomDialogValue();

                        // popup user preference dialog if device is not communicating.
                        this.DialogService?.ShowDialog(this.CustomDialogueYesNoViewModel);

                        // This is done to avoid call SetSyncDateTime method again becasue
                        // popup is to display error message and not that it does not need to
                        // sync date time
                    }
                }
            }
        }

        private void ResetCustomDialogValue()
        {
            if (!(this.CustomDialogueYesNoViewModel is null))
            {
                this.CustomDialogueYesNoViewModel.UserMessage = Resources.MsgAutoSyncFailed;
                this.CustomDialogueYesNoViewModel.CanShowYesButton = true;
                this.CustomDialogueYesNoViewModel.CanShowNoButton = false;
                this.CustomDialogueYesNoViewModel.YesButtonText = Resources.BtnSync;
                this.CustomDialogueYesNoViewModel.NoButtonText = Resources.BtnCancel;
                this.CustomDialogueYesNoViewModel.YesButtonWidth = this.yesButtonWidth;
            }
        }

        private bool SetSyncDateTime()
        {
            try
            {
                // When not connected nothing is done, yet the method still reports success.
                if (this.ConnectionState)
                {
                    this.DateTime = SshHelper.SyncDateAndTime(this.HostName);
                    this.CurrentDateTime = this.DateTime;

                    // start general Date timer
                    this.DateTimer.Stop();
                    // Stopping and restarting resets the interval, so the first tick comes a full
                    // second after the newly synced time.
                    this.DateTimer.Start();
                    this.OnPropertyChanged(nameof(this.IsDateTimeSynced));
                    // The manager's instrument time may change after a sync, so it is announced
                    // even though it is not set here.
                    this.OnPropertyChanged(nameof(this.InstrumentDateTime));
                }

                return true;
            }
            catch (Exception ex)
            {
                LogManager.WriteError(string.Empty, ex);
                return false;
            }
        }
        #endregion

        #region Custom Dialog
        private void ResetCustomDialogViewModel()
        {
            // Restores the standard sync prompt with both buttons, undoing the one-button failure
            // layout set by ResetCustomDialogValue.
            this.customDialogueYesNoViewModel.UserMessage = Resources.MsgAutoSyncDateTime;
            this.customDialogueYesNoViewModel.CanShowYesButton = true;
            this.customDialogueYesNoViewModel.CanShowNoButton = true;
            this.customDialogueYesNoViewModel.YesButtonText = Resources.BtnSync;
            this.customDialogueYesNoViewModel.NoButtonText = Resources.BtnCancel;
            this.customDialogueYesNoViewModel.YesButtonWidth = this.yesButtonWidth;
        }
        #endregion

        #region Commands Execution
        private void SetSyncCommandExecuted()
        {
            // The success flag is discarded, so a manual sync gives no failure dialog.
            this.SetSyncDateTime();
        }

        private void ChangeIPAddressExecuted()
        {
            this.ResetCustomDialogChangeIPAddressViewModel();
            // The dialog's fields are cleared first so earlier entries don't reappear.
            this.DialogService.ShowDialog(this.CustomDialogChangeIPAddressViewModel);
        }

        private void ResetCustomDialogChangeIPAddressViewModel()
        {
            if (!(this.CustomDialogChangeIPAddressViewModel is null))
            {
                this.CustomDialogChangeIPAddressViewModel.IPAddressPart1 = null;
                this.CustomDialogChangeIPAddressViewModel.IPAddressPart2 = null;
                this.CustomDialogChangeIPAddressViewModel.IPAddressPart3 = null;
                this.CustomDialogChangeIPAddressViewModel.IPAddressPart4 = null;
                // The subnet mask starts as 255.255 with the last two octets empty, while all four
                // IP octets start empty.
                this.CustomDialogChangeIPAddressViewModel.SubnetMaskPart1 = 255;
                this.CustomDialogChangeIPAddressViewModel.SubnetMaskPart2 = 255;
                this.CustomDialogChangeIPAddressViewModel.SubnetMaskPart3 = null;
                this.CustomDialogChangeIPAddressViewModel.SubnetMaskPart4 = null;
            }
        }
        #endregion

        #region Communication Methods
        /// <param name="message"></param>
        public void Receive(SyncDeviceDateTimeCommand message)
        {
            // A sync requested over the messenger takes the same path as the Sync button.
            this.SetSyncCommandExecuted();
        }
        #endregion

        #endregion
    }
}
