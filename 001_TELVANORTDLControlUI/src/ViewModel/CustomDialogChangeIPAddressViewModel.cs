/*
 * Collects a secondary IP address and subnet mask for the connected analyzer as eight nullable
 * octet fields bound to the dialog, and applies them over SSH when the change command runs. Each
 * octet setter raises its own change notification, while IPAddress and SubnetMask are rebuilt on
 * every read by joining the four parts with dots. ChangeIPAddress reads the device host name from
 * the shared MtAnalyzerComManager, checks IsValidIPAddress, calls
 * SshHelper.SecondaryIPAddressChange, and then reports the outcome through a reused yes/no dialog
 * view model shown by the injected dialog service. On success it also raises CloseRequested with
 * false before that result dialog is shown.
 */
using System;
using System.Windows;
using CommunityToolkit.Mvvm.Input;
using TELVANOR.TDLControl.Common;
using TELVANOR.TDLControl.DeviceLayer;

namespace TELVANOR.TDLControl.UI.ViewModel
{
    [CLSCompliant(false)]
    public class CustomDialogChangeIPAddressViewModel : TdlControlBaseViewModel, IDialogRequestClose
    {
        private int? ipAddressPart1;

        private int? ipAddressPart2;

        private int? ipAddressPart3;

        private int? ipAddressPart4;

        /// <summary>
        /// These two are the only octets with a starting value, so an untouched mask reads as
        /// 255.255.x.x; IsValidIPAddress checks neither of them for null.
        /// </summary>
        private int? subnetMaskPart1 = 255;

        private int? subnetMaskPart2 = 255;

        /// <summary>
        /// The last two mask octets start as null and must be filled in before IsValidIPAddress
        /// returns true.
        /// </summary>
        private int? subnetMaskPart3;

        private int? subnetMaskPart4;

        /// <summary>
        /// Cached by the MtAnalyzerComManager property after its first lookup; read it only through
        /// that property.
        /// </summary>
        private MtAnalyzerComManager mtAnalyzerComManager;

        /// <summary>
        /// Cached by the CustomDialogueYesNoViewModel property, so the same result dialog instance
        /// is configured again on every change attempt.
        /// </summary>
        private CustomDialogYesNoViewModel customDialogueYesNoViewModel;

        private string userMessage = string.Empty;

        /// <summary>
        /// The dialog service is stored for ChangeIPAddress, which uses it to show the result
        /// message after the SSH call.
        /// </summary>
        public CustomDialogChangeIPAddressViewModel(IDialogService dialogService)
        {
            this.CloseCommand = new RelayCommand(this.OnClose);
            this.IPAddressChangeCommand = new RelayCommand(this.ChangeIPAddress);
            this.DialogService = dialogService;
        }

        public string UserMessage
        {
            get
            {
                return this.userMessage;
            }

            set
            {
                this.userMessage = value;
                // HasUserMessage is derived from UserMessage, so it is notified here as well;
                // otherwise bindings on it would keep their old value.
                this.OnPropertyChanged("UserMessage");
                this.OnPropertyChanged("HasUserMessage");
            }
        }

        public bool HasUserMessage
        {
            get
            {
                // Both null and an empty string count as no message.
                return !string.IsNullOrEmpty(this.UserMessage);
            }
        }

        /// <summary>
        /// Nullable so that an empty input field reads as null, which IsValidIPAddress treats as
        /// not filled in.
        /// </summary>
        public int? IPAddressPart1
        {
            get
            {
                return this.ipAddressPart1;
            }

            set
            {
                this.ipAddressPart1 = value;
                this.OnPropertyChanged("IPAddressPart1");
            }
        }

        public int? IPAddressPart2
        {
            get
            {
                return this.ipAddressPart2;
            }

            set
            {
                this.ipAddressPart2 = value;
                this.OnPropertyChanged("IPAddressPart2");
            }
        }

        public int? IPAddressPart3
        {
            get
            {
                return this.ipAddressPart3;
            }

            set
            {
                this.ipAddressPart3 = value;
                this.OnPropertyChanged("IPAddressPart3");
            }
        }

        public int? IPAddressPart4
        {
            get
            {
                return this.ipAddressPart4;
            }

            set
            {
                this.ipAddressPart4 = value;
                this.OnPropertyChanged("IPAddressPart4");
            }
        }

        public int? SubnetMaskPart1
        {
            get
            {
                return this.subnetMaskPart1;
            }

            set
            {
                this.subnetMaskPart1 = value;
                this.OnPropertyChanged("SubnetMaskPart1");
            }
        }

        public int? SubnetMaskPart2
        {
            get
            {
                return this.subnetMaskPart2;
            }

            set
            {
                this.subnetMaskPart2 = value;
                this.OnPropertyChanged("SubnetMaskPart2");
            }
        }

        public int? SubnetMaskPart3
        {
            get
            {
                return this.subnetMaskPart3;
            }

            set
            {
                this.subnetMaskPart3 = value;
                this.OnPropertyChanged("SubnetMaskPart3");
            }
        }

        public int? SubnetMaskPart4
        {
            get
            {
                return this.subnetMaskPart4;
            }

            set
            {
                this.subnetMaskPart4 = value;
                this.OnPropertyChanged("SubnetMaskPart4");
            }
        }

        public string IPAddress
        {
            get
            {
                // string.Format writes a null part as empty text, e.g. parts 10, null, 0, 5 give
                // "10..0.5"; no change notification is raised for this property when a part
                // changes.
                return string.Format("{0}.{1}.{2}.{3}", this.IPAddressPart1, this.IPAddressPart2, this.IPAddressPart3, this.IPAddressPart4);
            }
        }

        public string SubnetMask
        {
            get
            {
                return string.Format("{0}.{1}.{2}.{3}", this.SubnetMaskPart1, this.SubnetMaskPart2, this.SubnetMaskPart3, this.SubnetMaskPart4);
            }
        }

        public IRelayCommand CloseCommand { get; }

        public IRelayCommand IPAddressChangeCommand { get; }

        public event EventHandler<DialogCloseRequestedEventArgs> CloseRequested;

        /// <summary>
        /// Resolved from App.Current.Services on first read and then cached; the as cast gives null
        /// when no service of this type is found.
        /// </summary>
        private MtAnalyzerComManager MtAnalyzerComManager
        {
            get
            {
                if (this.mtAnalyzerComManager == null)
                {
                    this.mtAnalyzerComManager = App.Current.Services.GetService(typeof(MtAnalyzerComManager)) as MtAnalyzerComManager;
                }

                return this.mtAnalyzerComManager;
            }
        }

        /// <summary>
        /// Resolved and cached like MtAnalyzerComManager; when it comes back null, ChangeIPAddress
        /// does nothing at all.
        /// </summary>
        private CustomDialogYesNoViewModel CustomDialogueYesNoViewModel
        {
            get
            {
                if (this.customDialogueYesNoViewModel == null)
                {
                    this.customDialogueYesNoViewModel = App.Current.Services.GetService(typeof(CustomDialogYesNoViewModel)) as CustomDialogYesNoViewModel;
                }

                return this.customDialogueYesNoViewModel;
            }
        }

        private IDialogService DialogService { get; set; }

        private bool IsValidIPAddress
        {
            get
            {
                if (this.IPAddressPart1 != null &&
                        this.IPAddressPart2 != null &&
                        this.IPAddressPart3 != null &&
                        this.IPAddressPart4 != null &&
                        this.SubnetMaskPart3 != null &&
                        this.SubnetMaskPart4 != null &&
                        this.IPAddress != "0.0.0.0")
                {
                    return true;
                }

                return false;
            }
        }

        private void OnClose()
        {
            try
            {
                // The false argument marks the dialog as closed without confirming; when no
                // handler is attached, nothing happens.
                this.CloseRequested?.Invoke(this, new DialogCloseRequestedEventArgs(false));
            }
            catch (Exception ex)
            {
                // Exceptions thrown by close handlers are logged and not rethrown, so the command
                // returns normally to the UI.
                LogManager.WriteError(string.Empty, ex);
            }
        }

        private void ChangeIPAddress()
        {
            try
            {
                // When the result dialog view model cannot be resolved, no change is attempted and
                // nothing is shown.
                if (this.CustomDialogueYesNoViewModel != null)
                {
                    // The result dialog is set up as a single OK-button message box before either
                    // outcome is written into it.
                    this.CustomDialogueYesNoViewModel.CanShowNoButton = false;
                    this.CustomDialogueYesNoViewModel.CanShowYesButton = true;
                    this.CustomDialogueYesNoViewModel.YesButtonText = Resources.Ok;
                    // The SSH target is the host name of the current device connection, not the
                    // address being added.
                    string connectIP = this.MtAnalyzerComManager.DeviceInfoModel.HostName;
                    // Because of the short-circuit, SecondaryIPAddressChange is never called for
                    // invalid input, and the user sees the same failure message as for a failed
                    // SSH change.
                    if (this.IsValidIPAddress && SshHelper.SecondaryIPAddressChange(connectIP, this.IPAddress, this.SubnetMask))
                    {
                        this.CustomDialogueYesNoViewModel.UserMessage = Resources.MsgRestartToAddSecondaryIP;
                        // This dialog is asked to close first; the result message is shown
                        // afterwards.
                        this.OnClose();
                    }
                    else
                    {
                        this.CustomDialogueYesNoViewModel.UserMessage = Resources.MsgFailedToAddSecondaryIP;
                    }

                    // Shown on both the success and the failure path.
                    this.DialogService.ShowDialog<CustomDialogYesNoViewModel>(this.CustomDialogueYesNoViewModel);
                }
            }
            catch (Exception ex)
            {
                // Any exception, including one from reading the host name, is only logged, and no
                // message is shown to the user.
                LogManager.WriteError(string.Empty, ex);
            }
        }
    }
}
