/*
 * Backs a small OK/Cancel dialog that asks for a key, with editable title, button captions, user
 * message and a show-password toggle. The dialog result travels only through the CloseRequested
 * event: OK sends true, while Cancel and the close button both send false. The commands are
 * created once in the constructor for the view to bind.
 */
using CommunityToolkit.Mvvm.Input;
using System;

namespace TELVANOR.TDLControl.UI.ViewModel
{
    /// <summary>
    ///  CustomDialogueOkCancelViewModel If OK Return True Otherwise False
    /// </summary>
    [CLSCompliant(false)]
    public class CustomDialogueOkCancelViewModel : TdlControlBaseViewModel, IDialogRequestClose
    {
        #region Private Variable Declaration

        /// <summary>
        /// Toggled by the show-password command; starts false.
        /// </summary>
        bool isPasswordButtonPressed;
        /// <summary>
        /// Default texts shown until a caller sets the properties.
        /// </summary>
        string titleText = "Enter Key";

        string ok = "Ok";
        string cancel = "Cancel";
        string key = string.Empty;
        string userMessage = string.Empty;

        #endregion

        #region Constructor
        /// <summary>
        /// CustomDialogueOkCancelViewModel
        /// </summary>
        public CustomDialogueOkCancelViewModel() : base()
        {
            // Close and Cancel map to the same false result; only OkCommand reports true.
            CloseCommand = new RelayCommand(OnClose);
            OkCommand = new RelayCommand(OnOk);
            CancelCommand = new RelayCommand(OnCancel);

            ShowPasswordCommand = new RelayCommand(OnShowPassword);
        }
        #endregion
        #region Public Properties

        /// <summary>
        /// Dialog title text
        /// </summary>
        public string TitleText
        {
            get
            {
                return titleText;
            }
            set
            {
                // The text properties raise change only when the value differs.
                if (titleText != value)
                {
                    titleText = value;
                    OnPropertyChanged(nameof(TitleText));
                }
            }
        }

        /// <summary>
        /// Ok button content
        /// </summary>
        public string Ok
        {
            get
            {
                return ok;
            }
            set
            {
                if (ok != value)
                {
                    ok = value;
                    OnPropertyChanged(nameof(Ok));
                }
            }
        }

        /// <summary>
        /// Cancel button content
        /// </summary>
        public string Cancel
        {
            get
            {
                return cancel;
            }
            set
            {
                if (cancel != value)
                {
                    cancel = value;
                    OnPropertyChanged(nameof(Cancel));
                }
            }
        }

        /// <summary>
        /// Key value that is passed
        /// </summary>
        public string Key
        {
            get
            {
                return key;
            }
            set
            {
                // Holds the entered key; like the other text properties it notifies only on a real
                // change.
                if (key != value)
                {
                    key = value;
                    OnPropertyChanged(nameof(Key));
                }
            }
        }

        public bool IsPasswordButtonPressed
        {
            get
            {
                return isPasswordButtonPressed;
            }
            // Unlike the text properties, this raises change on every set, even when the value is
            // the same.
            set
            {
                isPasswordButtonPressed = value;
                OnPropertyChanged(nameof(IsPasswordButtonPressed));
            }
        }

        public string UserMessage
        {
            get
            {
                return userMessage;
            }
            set
            {
                if (userMessage != value)
                {
                    userMessage = value;
                    OnPropertyChanged(nameof(UserMessage));
                }
            }
        }

        #endregion

        #region ButtonProperties
        public IRelayCommand CloseCommand { get; }

        public IRelayCommand OkCommand { get; }

        public IRelayCommand CancelCommand { get; }

        public IRelayCommand ShowPasswordCommand { get; }

        public IRelayCommand DisablePasswordCommand { get; }



        #endregion

        #region Public Events

        /// <summary>
        /// The dialog host subscribes to this; the bool in the event arguments carries the accepted
        /// or cancelled result.
        /// </summary>
        public event EventHandler<DialogCloseRequestedEventArgs> CloseRequested;

        #endregion

        #region Private Methods

        private void OnClose()
        {
            try
            {
                // With no subscriber nothing happens and the dialog is not closed; exceptions
                // thrown by the handler are logged, not passed on.
                CloseRequested?.Invoke(this, new DialogCloseRequestedEventArgs(false));
            }
            catch (Exception err)
            {
                LogManager.WriteError(string.Empty, err);
            }
        }


        private void OnOk()
        {
            try
            {
                // true marks the dialog as accepted.
                CloseRequested?.Invoke(this, new DialogCloseRequestedEventArgs(true));
            }
            catch (Exception err)
            {
                LogManager.WriteError(string.Empty, err);
            }
        }

        private void OnCancel()
        {
            try
            {
                // Same result as the close button, so callers cannot tell the two apart.
                CloseRequested?.Invoke(this, new DialogCloseRequestedEventArgs(false));
            }
            catch (Exception err)
            {
                LogManager.WriteError(string.Empty, err);
            }
        }

        private void OnShowPassword()
        {
            // Flips the flag through the property so the view is notified of each toggle.
            IsPasswordButtonPressed = !isPasswordButtonPressed;
        }

        #endregion
    }
}
