/*
 * Drives the write-protection password dialog, which either unlocks a locked device or sets a new
 * protection password, depending on EnumCustomPassword. ResetDefaultValues is meant to run before
 * each showing; it clears the message and input and sets the mode. OK reaches the device through
 * the lazily resolved MtAnalyzerComManager only when a connection exists with a nonzero
 * configuration id. On success it closes the dialog; otherwise it shows an error in UserMessage. A
 * PasswordProtectionChangedMessage is sent after every OK, whether or not the dialog closes, and
 * IsWindowOpened is cleared on every path that closes the window.
 */
using CommunityToolkit.Mvvm.Input;
using CommunityToolkit.Mvvm.Messaging;
using DevExpress.Mvvm;
using TELVANOR.TDLControl.Common;
using TELVANOR.TDLControl.UI;
using System;
using System.Globalization;
using System.Threading;

namespace TELVANOR.TDLControl.UI.ViewModel
{
    [CLSCompliant(false)]
    public class CustomDialogueChangePasswordViewModel : TdlControlBaseViewModel, IDialogRequestClose
    {
        private MtAnalyzerComManager mtAnalyzerComManager;
        private bool isPasswordButtonPressed;
        /// <summary>
        /// Resolved from the application's service container on first use. If the service is not
        /// registered, the field stays null and resolution is retried on each access, and the
        /// members below fall back to defaults.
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
        private string password = string.Empty;
        private string userMessage = string.Empty;

        public string Password
        {
            get { return password; }
            set
            {
                if (password != value)
                {
                    password = value;
                    OnPropertyChanged("Password");
                }
            }
        }

        /// <summary>
        /// Toggled by ShowPasswordCommand. Unlike the other setters, it raises PropertyChanged even
        /// when the value is unchanged.
        /// </summary>
        public bool IsPasswordButtonPressed
        {
            get { return isPasswordButtonPressed; }
            set
            {
                isPasswordButtonPressed = value;
                OnPropertyChanged("IsPasswordButtonPressed");
            }
        }

        /// <summary>
        /// Reads 0 when there is no manager; OnOk treats 0 as no configuration and skips the device
        /// exchange.
        /// </summary>
        public ulong ConfigurationId
        {
            get { return this.MtAnalyzerComManager?.ConfigurationId ?? 0; }
            set
            {
                if (this.MtAnalyzerComManager != null && ConfigurationId != value)
                {
                    this.MtAnalyzerComManager.ConfigurationId = value;
                }
            }
        }

        public bool ConnectionState
        {
            get { return this.MtAnalyzerComManager?.ConnectionState ?? false; }
            set
            {
                if (this.MtAnalyzerComManager != null && this.MtAnalyzerComManager.ConnectionState != value)
                {
                    this.MtAnalyzerComManager.ConnectionState = value;
                }
            }
        }

        /// <summary>
        /// Also notifies HasUserMessage, because that property is derived from this one and has no
        /// setter of its own.
        /// </summary>
        public string UserMessage
        {
            get { return userMessage; }
            set
            {
                if (userMessage != value)
                {
                    userMessage = value;
                    OnPropertyChanged("UserMessage");
                    OnPropertyChanged("HasUserMessage");
                }
            }

        }

        public bool HasUserMessage
        {
            get { return !string.IsNullOrEmpty(UserMessage); }
        }


        public bool IsWindowOpened { get; set; }

        public EnumCustomPasswordType EnumCustomPassword { get; set; }

        public CustomDialogueChangePasswordViewModel()
        {
            CloseCommand = new RelayCommand(OnClose);
            OkCommand = new RelayCommand(OnOk);
            CancelCommand = new RelayCommand(OnCancel);
            ShowPasswordCommand = new RelayCommand(OnShowPassword);
        }

        public IRelayCommand CloseCommand { get; }
        public IRelayCommand OkCommand { get; }
        public IRelayCommand CancelCommand { get; }
        public IRelayCommand ShowPasswordCommand { get; }
        public IRelayCommand DisablePasswordCommand { get; }

        public event EventHandler<DialogCloseRequestedEventArgs> CloseRequested;

        /// <summary>
        /// Clears the message, the typed password and the reveal toggle, then sets the mode that
        /// OnOk branches on.
        /// </summary>
        public void ResetDefaultValues(EnumCustomPasswordType enumCustomPassword)
        {
            UserMessage = string.Empty;
            Password = string.Empty;
            IsPasswordButtonPressed = false;
            EnumCustomPassword = enumCustomPassword;
        }

        private void OnClose()
        {
            try
            {
                IsWindowOpened = false;
                CloseRequested?.Invoke(this, new DialogCloseRequestedEventArgs(false));
            }
            catch (Exception ex)
            {
                LogManager.WriteError(string.Empty, ex);
            }
        }
        private void OnOk()
        {
            try
            {
                // With no connection or a configuration id of 0, nothing is written, but the
                // message below is still sent.
                if (ConnectionState && ConfigurationId > 0)
                {
                    if (EnumCustomPassword == EnumCustomPasswordType.Locked)
                    {
                        ValidateWriteProtectionPassword();
                    }
                    else
                    {
                        ResetWriteProtectionPassword();
                    }
                }
                Messenger.Send(new PasswordProtectionChangedMessage());
            }
            catch (Exception ex)
            {
                LogManager.WriteError(string.Empty, ex);
            }
        }
        /// <summary>
        /// The unlock value is the configuration id as 16 zero-padded lowercase hex digits,
        /// followed by the MD5 hash string of the typed password; for id 255 the prefix is
        /// "00000000000000ff".
        /// </summary>
        private void ValidateWriteProtectionPassword()
        {
            try
            {
                if (this.MtAnalyzerComManager != null)
                {
                    string password = ConfigurationId.ToString("x16", CultureInfo.InvariantCulture) + EncryptionHelper.GetMD5EncryptedHashString(Password);
                    this.MtAnalyzerComManager.SetTDLParam_string("rw_access_hash", password, false);

                    // The write-access flag is read only after a three-second pause, which blocks
                    // the thread running the command.
                    Thread.Sleep(3000);
                    if (this.MtAnalyzerComManager.ConnectionHasWriteAccess)
                    {
                        IsWindowOpened = false;
                        // Passes the write-access flag, which is true on this branch.
                        CloseRequested?.Invoke(this, new DialogCloseRequestedEventArgs(this.MtAnalyzerComManager.ConnectionHasWriteAccess));
                    }
                    else
                    {
                        UserMessage = Resources.InvalidPassword;
                    }
                }
            }
            catch (Exception ex)
            {
                LogManager.WriteError(string.Empty, ex);
            }
        }

        /// <summary>
        /// An empty password sends an empty hash value. The string the call returns is compared
        /// with the sent hash, ignoring case. A match closes the dialog; any other value leaves it
        /// open with PasswordNotSet shown.
        /// </summary>
        private void ResetWriteProtectionPassword()
        {
            try
            {
                string encryptedPwd = "";
                if (!string.IsNullOrEmpty(Password))
                {
                    // A null hash result becomes "", so the value sent and the value compared are
                    // the same string.
                    encryptedPwd = EncryptionHelper.GetMD5EncryptedHashString(Password) ?? "";
                }

                if (this.MtAnalyzerComManager != null)
                {
                    string ret = this.MtAnalyzerComManager.SetTDLParam_string("write_protect_hash", encryptedPwd, true);
                    if (ret.Equals(encryptedPwd, StringComparison.OrdinalIgnoreCase))
                    {
                        IsWindowOpened = false;
                        CloseRequested?.Invoke(this, new DialogCloseRequestedEventArgs(this.MtAnalyzerComManager.ConnectionHasWriteAccess));
                    }
                    else
                    {
                        UserMessage = Resources.PasswordNotSet;
                    }
                }
            }
            catch (Exception ex)
            {
                LogManager.WriteError(string.Empty, ex);
            }
        }

        private void OnCancel()
        {
            try
            {
                IsWindowOpened = false;
                CloseRequested?.Invoke(this, new DialogCloseRequestedEventArgs(false));
            }
            catch (Exception ex)
            {
                LogManager.WriteError(string.Empty, ex);
            }
        }

        /// <summary>
        /// Flips IsPasswordButtonPressed on each press; ResetDefaultValues sets it back to false.
        /// </summary>
        private void OnShowPassword()
        {
            IsPasswordButtonPressed = !isPasswordButtonPressed;
        }

        /// <summary>
        /// Closing through the window frame frees the dialog for the next opening, as OK and
        /// Cancel do.
        /// </summary>
        protected override void OnClosing(System.ComponentModel.CancelEventArgs eventArgs)
        {
            IsWindowOpened = false;
        }
    }
}
