/*
 * Backs a two-button confirmation dialog. The constructor fills in the default message and the
 * Yes/No captions from resources, and the view binds to the text, visibility and width properties.
 * Pressing Yes raises CloseRequested with true, while No and Close both raise it with false, so
 * the caller gets the same result for either way out. An exception thrown by a CloseRequested
 * handler is logged and swallowed, so it never reaches the command.
 */
using CommunityToolkit.Mvvm.Input;
using DevExpress.Mvvm;
using TELVANOR.TDLControl.Common;
using TELVANOR.TDLControl.UI;
using System;

namespace TELVANOR.TDLControl.UI.ViewModel
{
    [CLSCompliant(false)]
    public class CustomDialogYesNoViewModel : TdlControlBaseViewModel, IDialogRequestClose
    {
        /// <summary>
        /// Text fields stay empty until the constructor assigns the resource strings. Both buttons
        /// start visible, and the Yes button starts 100 units wide.
        /// </summary>
        private string userMessage = string.Empty;
        private string yesButtonText = string.Empty;
        private string noButtonText = string.Empty;
        private bool canShowYesButton = true;
        private bool canShowNoButton = true;
        private int yesButtonWidth = 100;

        /// <summary>
        /// A null service only skips the view registration; the commands and texts are still set
        /// up.
        /// </summary>
        public CustomDialogYesNoViewModel(IDialogService dialogService)
        {
            CloseCommand = new RelayCommand(OnClose);
            YesCommand = new RelayCommand(OnYes);
            NoCommand = new RelayCommand(OnNo);

            UserMessage = Resources.MsgAutoSyncDateTime;
            YesButtonText = Resources.BtnYes;
            NoButtonText = Resources.BtnNo;

            // Every view model that shows this dialog resolves it first, so registering here
            // does not depend on which of them was built first.
            dialogService?.Register<CustomDialogYesNoViewModel, CustomDialogYesNoView>();
        }

        /// <summary>
        /// Each property below raises PropertyChanged only when the new value differs, so assigning
        /// the same text again does not refresh bindings.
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
                }
            }
        }

        public string YesButtonText
        {
            get { return yesButtonText; }
            set
            {
                if (yesButtonText != value)
                {
                    yesButtonText = value;
                    OnPropertyChanged("YesButtonText");
                }
            }
        }

        public string NoButtonText
        {
            get { return noButtonText; }
            set
            {
                if (noButtonText != value)
                {
                    noButtonText = value;
                    OnPropertyChanged("NoButtonText");
                }
            }
        }

        /// <summary>
        /// Hiding a button turns the dialog into a single-choice prompt; the command behind a
        /// hidden button is still created.
        /// </summary>
        public bool CanShowYesButton
        {
            get { return canShowYesButton; }
            set
            {
                if (canShowYesButton != value)
                {
                    canShowYesButton = value;
                    OnPropertyChanged("CanShowYesButton");
                }
            }
        }

        public bool CanShowNoButton
        {
            get { return canShowNoButton; }
            set
            {
                if (canShowNoButton != value)
                {
                    canShowNoButton = value;
                    OnPropertyChanged("CanShowNoButton");
                }
            }
        }

        public int YesButtonWidth
        {
            get { return yesButtonWidth; }
            set
            {
                if (yesButtonWidth != value)
                {
                    yesButtonWidth = value;
                    OnPropertyChanged("YesButtonWidth");
                }
            }
        }

        public IRelayCommand CloseCommand { get; }
        public IRelayCommand YesCommand { get; }
        public IRelayCommand NoCommand { get; }

        /// <summary>
        /// Handlers receive true only from YesCommand. Listeners decide what to do with the result;
        /// this class only reports it.
        /// </summary>
        public event EventHandler<DialogCloseRequestedEventArgs> CloseRequested;

        /// <summary>
        /// Close carries false, the same result as No, so dismissing the dialog never counts as
        /// agreement.
        /// </summary>
        private void OnClose()
        {
            try
            {
                CloseRequested?.Invoke(this, new DialogCloseRequestedEventArgs(false));
            }
            catch (Exception ex)
            {
                LogManager.WriteError(string.Empty, ex);
            }
        }
        /// <summary>
        /// This is the only path that reports true to CloseRequested.
        /// </summary>
        private void OnYes()
        {
            try
            {
                CloseRequested?.Invoke(this, new DialogCloseRequestedEventArgs(true));
            }
            catch (Exception ex)
            {
                LogManager.WriteError(string.Empty, ex);
            }
        }
        private void OnNo()
        {
            try
            {
                CloseRequested?.Invoke(this, new DialogCloseRequestedEventArgs(false));
            }
            catch (Exception ex)
            {
                LogManager.WriteError(string.Empty, ex);
            }
        }
    }
}
