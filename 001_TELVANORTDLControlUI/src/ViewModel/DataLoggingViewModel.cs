/*
 * Presents the data-logging tab: the device's SPC interval and fill state, a command that opens
 * the device's SPC folder over FTP in Explorer, and a syslog viewer that can be filtered by date.
 * Device values live in the shared MtAnalyzerComManager, resolved on first use, and the properties
 * read and write through it. While connected, switching to the tab or an auto-refresh clears the
 * log view and rereads the interval on the UI thread; IsReadInProgress keeps that read from being
 * written back. GetLogFiles fetches a log, LoadLogDate builds the date list, and
 * FilterLogFileContent narrows DisplayLogFileContent to the selected date.
 */
using CommunityToolkit.Mvvm.Input;
using CommunityToolkit.Mvvm.Messaging;
using DevExpress.Xpf.Grid;
using TELVANOR.TDLControl.BusinessLayer;
using TELVANOR.TDLControl.Common;
using TELVANOR.TDLControl.DeviceLayer;
using mtAnalyzerCom;
using System;
using System.Collections.ObjectModel;
using System.Diagnostics;
using System.Linq;

namespace TELVANOR.TDLControl.UI.ViewModel
{
    [CLSCompliant(false)]
    public class DataLoggingViewModel : TdlControlBaseViewModel, IRecipient<EnvEventArgs2>, IRecipient<FlashSettingsChangedMessage>, IRecipient<ConnectEventArgs>
    {
        private MtAnalyzerComManager mtAnalyzerComManager;
        /// <summary>
        /// Stays null while the service is unregistered, and every property below then falls back
        /// to a default.
        /// </summary>
        private MtAnalyzerComManager MtAnalyzerComManager
        {
            get
            {
                if (mtAnalyzerComManager == null)
                {
                    mtAnalyzerComManager = App.Current.Services.GetService(typeof(MtAnalyzerComManager)) as MtAnalyzerComManager;
                }
                return mtAnalyzerComManager;
            }
        }
        public bool IsReadInProgress { get; set; }
        public bool ConnectionState
        {
            get
            {
                return this.MtAnalyzerComManager != null && this.MtAnalyzerComManager.ConnectionState;
            }
            set
            {
                if (this.MtAnalyzerComManager != null)
                {
                    this.MtAnalyzerComManager.ConnectionState = value;
                    OnPropertyChanged("ConnectionState");
                }
            }
        }

        /// <summary>
        /// In the setter, a user edit from 60 to 30 with no read in progress writes "spc_int_s" to
        /// the device. Because value is passed by ref, whatever the call leaves in it is what
        /// DeviceMetaData and the cached SpcInterval receive. During a read, only the cache is
        /// updated.
        /// </summary>
        public int SPCInterval
        {
            get
            {
                if (this.MtAnalyzerComManager == null)
                {
                    return 0;
                }
                else
                {
                    return this.MtAnalyzerComManager.SpcInterval;
                }
            }
            set
            {
                if (this.MtAnalyzerComManager != null)
                {
                    if (!IsReadInProgress && this.MtAnalyzerComManager.SpcInterval != value)
                    {
                        this.MtAnalyzerComManager.SetTDLParam_long("spc_int_s", ref value, false);
                        this.MtAnalyzerComManager.DeviceMetaData.SpcInterval = value;
                    }
                    this.MtAnalyzerComManager.SpcInterval = value;
                }
                OnPropertyChanged("SPCInterval");
                OnPropertyChanged("HasSPCIntervalChanged");
            }
        }

        public int OriginalSPCInterval { get; set; }

        /// <summary>
        /// True only when the manager holds an earlier value for "spc_int_s" that differs from the
        /// current interval; with no earlier value it reports no change.
        /// </summary>
        public bool HasSPCIntervalChanged
        {
            get
            {
                int? oldValue = this.MtAnalyzerComManager?.GetIntOldValue("spc_int_s");
                return oldValue.HasValue && SPCInterval != oldValue.Value;
            }
        }
        public float SPCFillState
        {
            get
            {
                if (this.MtAnalyzerComManager == null)
                {
                    return 0.0f;
                }
                else
                {
                    return this.MtAnalyzerComManager.SpcFillState;
                }
            }
            // Does nothing, not even notify, unless both the manager and its DeviceMetaData exist.
            set
            {
                if (this.MtAnalyzerComManager != null && this.MtAnalyzerComManager.DeviceMetaData != null)
                {
                    this.MtAnalyzerComManager.SpcFillState = value;
                    this.MtAnalyzerComManager.DeviceMetaData.SPCFillState = value;

                    OnPropertyChanged("SPCFillState");
                }
            }
        }

        private bool isSysLog1Checked;
        private bool canGetLogFileButtonPressed;
        private ObservableCollection<string> logDateItems = new ObservableCollection<string>();
        private string selectedLogDate = string.Empty;
        private bool isSysLogChecked = true;

        public string LogFileContent
        {
            get { return logFileContent; }
            set
            {
                logFileContent = value;
                OnPropertyChanged("LogFileContent");
            }
        }
        public ObservableCollection<string> LogDateItems
        {
            get { return logDateItems; }
            set
            {
                logDateItems = value;
                OnPropertyChanged("LogDateItems");
            }
        }
        public string SelectedLogDate
        {
            get { return selectedLogDate; }
            set
            {
                if (selectedLogDate != value)
                {
                    selectedLogDate = value;
                    OnPropertyChanged("SelectedLogDate");
                }
            }
        }
        /// <summary>
        /// The two syslog choices work as a pair, with each setter forcing the other to the
        /// opposite value. The recursion stops because the inner setter finds an equal value:
        /// setting IsSysLogChecked to false sets IsSysLog1Checked to true, whose setter then finds
        /// IsSysLogChecked already false.
        /// </summary>
        public bool IsSysLogChecked
        {
            get { return isSysLogChecked; }
            set
            {
                if (isSysLogChecked != value)
                {
                    isSysLogChecked = value;
                    IsSysLog1Checked = !isSysLogChecked;
                    OnPropertyChanged("IsSysLogChecked");
                }
            }
        }
        public bool IsSysLog1Checked
        {
            get { return isSysLog1Checked; }
            set
            {
                if (isSysLog1Checked != value)
                {
                    isSysLog1Checked = value;
                    IsSysLogChecked = !isSysLog1Checked;
                    OnPropertyChanged("IsSysLog1Checked");
                }
            }
        }
        /// <summary>
        /// Set true when a log is fetched and false when the tab refreshes; it notifies on every
        /// assignment.
        /// </summary>
        public bool CanGetLogFileButtonPressed
        {
            get { return canGetLogFileButtonPressed; }
            set
            {
                canGetLogFileButtonPressed = value;
                OnPropertyChanged("CanGetLogFileButtonPressed");
            }
        }

        /// <summary>
        /// GetSPCFile appends the host name and "/spc" to this prefix.
        /// </summary>
        private readonly string FtpAccessPath = "ftp://logging:FTP_PASSWORD_PLACEHOLDER@";

        private readonly string Explorer = "explorer.exe";

        /// <summary>
        /// All three separators go to Split so logs with any of these line endings break into
        /// lines. Because "\r\n" is listed first, a Windows ending gives one break rather than two.
        /// </summary>
        private readonly string WindowsNewLine = "\r\n";

        // '/r' Mac line seperator
        private readonly string MacNewLine = "\r";

        // '/n' Unix linux new line
        private readonly string UnixNewLine = "\n";
        private readonly string SemiColon = ":";
        private readonly string EmptyString = " ";
        private string logFileContent = string.Empty;

        /// <summary>
        /// Subscribes to fill-state updates, flash-setting changes and connection changes, which
        /// the Receive methods below handle.
        /// </summary>
        public DataLoggingViewModel()
        {
            Messenger.Register<EnvEventArgs2>(this);
            GetSPCFileCommand = new RelayCommand(GetSPCFile);
            LogDateChangedCommand = new RelayCommand(FilterLogFileContent);
            Messenger.Register<FlashSettingsChangedMessage>(this);
            Messenger.Register<ConnectEventArgs>(this);
        }

        public IRelayCommand GetSPCFileCommand { get; }

        public IRelayCommand LogDateChangedCommand { get; }

        /// <summary>
        /// Copies the device's SD fill state into SPCFillState only while connected; the update is
        /// dropped otherwise.
        /// </summary>
        public void Receive(EnvEventArgs2 message)
        {
            try
            {
                if (ConnectionState)
                {
                    SPCFillState = message.ResultParam.sd_fill_state;
                }
            }
            catch (Exception ex)
            {
                LogManager.WriteError(string.Empty, ex);
            }
        }

        /// <summary>
        /// Runs the refresh synchronously on the UI thread, and only when the data-logging tab is
        /// selected and a device is connected.
        /// </summary>
        protected override void TabItemChanged(Messages.TabItemChangedMessage message)
        {
            try
            {
                if (message.EnumTabViewType == EnumTabViewTypes.DataLogging && ConnectionState)
                {
                    App.Current.Dispatcher.Invoke(() =>
                     {
                         TabItemChanged();
                     });
                }
            }
            catch (Exception ex)
            {
                LogManager.WriteError(string.Empty, ex);
            }
        }

        /// <summary>
        /// Unlike the tab switch, this queues the refresh on the UI thread without waiting, after
        /// the base handling.
        /// </summary>
        protected override void ScreenAutoRefresh(ConfigIdEventArgs message)
        {
            try
            {
                if (ConnectionState && SelectedTabViewType == EnumTabViewTypes.DataLogging)
                {
                    base.ScreenAutoRefresh(message);
                    App.Current.Dispatcher.BeginInvoke(new Action(() =>
                    {
                        TabItemChanged();
                    }));
                }
            }
            catch (Exception ex)
            {
                LogManager.WriteError(string.Empty, ex);
            }
        }

        /// <summary>
        /// IsTabOpenedFirstTime is passed to the device read and then cleared, so later refreshes
        /// pass false. The interval is applied only if the read succeeds, but its notifications are
        /// raised either way.
        /// </summary>
        private void TabItemChanged()
        {
            DisplayLogFileContent = string.Empty;
            LogDateItems.Clear();
            CanGetLogFileButtonPressed = false;
            LogManager.WriteErrorInDebugMode("Start DataLoggingViewModel->TabItemChanged");
            if (this.MtAnalyzerComManager != null && this.MtAnalyzerComManager.GetTDLParam_long("spc_int_s", out int intValue, IsTabOpenedFirstTime))
            {
                SetSPCInterval(intValue);
            }
            IsTabOpenedFirstTime = false;
            OnPropertyChanged("SPCInterval");
            OnPropertyChanged("HasSPCIntervalChanged");
            LogManager.WriteErrorInDebugMode("Start DataLoggingViewModel->TabItemChanged");
        }
        /// <summary>
        /// While IsReadInProgress is set, the SPCInterval setter updates only the cache, so a value
        /// just read is not sent back to the device.
        /// </summary>
        private void SetSPCInterval(int spcInterval)
        {
            try
            {
                IsReadInProgress = true;
                if (this.MtAnalyzerComManager != null && this.MtAnalyzerComManager.DeviceMetaData != null)
                {
                    this.MtAnalyzerComManager.DeviceMetaData.SpcInterval = spcInterval;
                }
                OriginalSPCInterval = spcInterval;
                SPCInterval = spcInterval;
                OnPropertyChanged("SPCInterval");
                OnPropertyChanged("HasSPCIntervalChanged");
                IsReadInProgress = false;
            }
            catch (Exception ex)
            {
                LogManager.WriteError(string.Empty, ex);
            }
        }

        /// <summary>
        /// The whole address is passed as one quoted argument, so an empty host name or one
        /// containing a double quote is rejected. For host "tdl01", the argument is the quoted
        /// prefix followed by "tdl01/spc".
        /// </summary>
        public void GetSPCFile()
        {
            try
            {
                if (!string.IsNullOrEmpty(FtpAccessPath) && !string.IsNullOrEmpty(this.MtAnalyzerComManager.HostName) && this.MtAnalyzerComManager.HostName.IndexOf('"') < 0)
                {
                    Process.Start(Explorer, "\"" + FtpAccessPath + this.MtAnalyzerComManager.HostName + "/spc" + "\"");
                }
            }
            catch (Exception ex)
            {
                LogManager.WriteError(string.Empty, ex);
            }
        }

        /// <summary>
        /// Fetches "syslog", or "syslog.1" when the second choice is selected. It then builds the
        /// date list and selects its first entry: the date of the file's last dated line, or "Show
        /// All" when no date was found. Errors go to ServiceManager's log with the message only.
        /// </summary>
        internal void GetLogFiles()
        {
            try
            {
                CanGetLogFileButtonPressed = true;
                DisplayLogFileContent = string.Empty;
                LogDateItems.Clear();
                LogFileContent = string.Empty;
                string LogFile = "syslog";

                if (IsSysLog1Checked)
                {
                    LogFile += ".1";
                }

                LogFileContent = FtpHelper.GetSysLogOnly(this.MtAnalyzerComManager?.HostName, LogFile);
                string[] arrSplitText = LogFileContent.Split(new string[] { WindowsNewLine, MacNewLine, UnixNewLine }, StringSplitOptions.RemoveEmptyEntries);
                LoadLogDate(arrSplitText);
                DisplayLogFileContent = LogFileContent.ToString();

                SelectedLogDate = LogDateItems.FirstOrDefault();
                FilterLogFileContent();
                OnPropertyChanged("DisplayLogFileContent");
                OnPropertyChanged("LogDateItems");
            }
            catch (Exception ex)
            {
                ServiceManager.LogMgr.WriteError("Error in GetLogFiles()" + ex.Message);
            }
        }

        /// <summary>
        /// A line's date is its text up to three characters before its first colon; "Jan 15
        /// 10:23:45 host msg" has its first colon at 9, which gives "Jan 15". New dates go to the
        /// front and repeats are skipped. If a line's first colon is missing or within its first
        /// three characters, Substring throws and the catch ends the loop, keeping the dates found
        /// so far.
        /// </summary>
        private void LoadLogDate(string[] splitText)
        {
            try
            {
                LogDateItems.Clear();
                foreach (string line in splitText)
                {
                    
                    //Extract Month and Date
                    int index = line.IndexOf(SemiColon) - 3;

                    //Extract Date from Row
                    string Day = line.Substring(0, index);

                    // Joining a one-element array returns that element, so Date equals Day.
                    string Date = string.Join(EmptyString, new string[] { Day });

                    //Check if Date already exist in the List
                    if (!LogDateItems.Contains(Date))
                    {
                        LogDateItems.Insert(0, Date);
                    }
                }
            }
            catch (Exception ex)
            {
                LogManager.WriteError(string.Empty, ex);
            }
            // After the dates: the whole log, which FilterLogFileContent shows for "Show All".
            LogDateItems.Add("Show All");
        }

        /// <summary>
        /// Runs when flash settings change, so bindings re-read the values held by the manager.
        /// </summary>
        private void NotifyAllPropertyChanged()
        {
            OnPropertyChanged("DisplayLogFileContent");
            OnPropertyChanged("SPCInterval");
            OnPropertyChanged("SPCFillState");
            OnPropertyChanged("HasSPCIntervalChanged");
        }

        /// <summary>
        /// "Show All" shows the whole fetched text. Any other selection keeps only the lines that
        /// begin with the selected date and rejoins them with Windows line endings.
        /// </summary>
        internal void FilterLogFileContent()
        {
            if (SelectedLogDate == "Show All")
            {
                DisplayLogFileContent = LogFileContent;
            }
            else
            {
                string[] splitText = LogFileContent.Split(new string[] { WindowsNewLine, MacNewLine, UnixNewLine }, StringSplitOptions.RemoveEmptyEntries);
                DisplayLogFileContent = String.Join(WindowsNewLine, Array.FindAll(splitText, x => x.ToString().StartsWith(SelectedLogDate)));
            }
        }

        private string displayLogFileContent = string.Empty;

        public string DisplayLogFileContent
        {
            get { return displayLogFileContent; }
            set
            {
                if (displayLogFileContent != value)
                {
                    displayLogFileContent = value;
                    OnPropertyChanged("DisplayLogFileContent");
                }
            }
        }

        public void Receive(FlashSettingsChangedMessage message)
        {
            NotifyAllPropertyChanged();
        }

        /// <summary>
        /// Only re-notifies ConnectionState, because the value itself is read from the manager.
        /// </summary>
        public void Receive(ConnectEventArgs message)
        {
            OnPropertyChanged("ConnectionState");
        }
    }
}
