/*
 * Drives the installation helper window. Its minimize, maximize, close and drag commands find the
 * window through WindowHelper by the localized title resource and log any exception instead of
 * throwing it. DeviceDiagnosticViewModel sets IsWindowOpened before showing the window, and
 * OnClosing clears it, so only one helper window opens at a time.
 */
using System;
using System.Windows.Input;
using CommunityToolkit.Mvvm.Input;
using TELVANOR.TDLControl.BusinessLayer;

namespace TELVANOR.TDLControl.UI.ViewModel
{
    [System.CLSCompliant(false)]
    public class InstallationHelperViewModel : TdlControlBaseViewModel, IDialogRequestClose
    {
        public InstallationHelperViewModel()
        {
            MinimizeCommand = new RelayCommand(MinimizeCommandExecuted);
            MaximizeCommand = new RelayCommand(MaximizeCommandExecuted);
            CloseCommand = new RelayCommand(CloseCommandExecuted);
            MouseLeftButtonDownCommand = new RelayCommand(OnMouseLeftButtonDown);
        }

        /// <summary>
        /// Close requested event for Dialog
        /// </summary>
        public event EventHandler<DialogCloseRequestedEventArgs> CloseRequested;

        public bool IsWindowOpened { get; set; }
        /// <summary>
        /// Queried live by title. It is re-notified only after maximizing, so a restore made
        /// outside MaximizeCommand is not reported.
        /// </summary>
        public bool CanRestoreButtonVisible => UI.Helper.WindowHelper.IsWindowMaximized(Resources.MtTdlInstallationHelper);

        /// <summary>
        /// The window title; WindowHelper finds the window by it.
        /// </summary>
        public string Title => Resources.MtTdlInstallationHelper;

        public ICommand MinimizeCommand { get; set; }
        public ICommand MaximizeCommand { get; set; }
        public ICommand CloseCommand { get; set; }
        public ICommand MouseLeftButtonDownCommand { get; set; }

        private void MinimizeCommandExecuted()
        {
            try
            {
                UI.Helper.WindowHelper.MinimizeWindow(Resources.MtTdlInstallationHelper);
            }
            catch (Exception ex)
            {
                LogManager.WriteError(string.Empty, ex);
            }
        }

        private void MaximizeCommandExecuted()
        {
            try
            {
                UI.Helper.WindowHelper.MaximizeWindow(Resources.MtTdlInstallationHelper);
                OnPropertyChanged(nameof(CanRestoreButtonVisible));
            }
            catch (Exception ex)
            {
                LogManager.WriteError(string.Empty, ex);
            }
        }

        private void CloseCommandExecuted()
        {
            try
            {
                UI.Helper.WindowHelper.CloseWindow(Resources.MtTdlInstallationHelper);
            }
            catch (Exception ex)
            {
                LogManager.WriteError(string.Empty, ex);
            }
        }

        /// <summary>
        /// The move is queued on the dispatcher instead of running inside the command call.
        /// </summary>
        private void OnMouseLeftButtonDown()
        {
            try
            {
               App.Current.Dispatcher.BeginInvoke(new Action(() =>
               {
                   UI.Helper.WindowHelper.MoveWindow(Resources.MtTdlInstallationHelper);
               }));
            }
            catch (Exception ex)
            {
                LogManager.WriteError(string.Empty, ex);
            }
        }

        /// <summary>
        /// Clears the open flag so the helper can be shown again, then raises CloseRequested with
        /// true after the base closing logic.
        /// </summary>
        protected override void OnClosing(System.ComponentModel.CancelEventArgs eventArgs)
        {
            try
            {
                base.OnClosing(eventArgs);
                IsWindowOpened = false;
                CloseRequested?.Invoke(this, new DialogCloseRequestedEventArgs(true));
            }
            catch (Exception ex)
            {
                LogManager.WriteError(string.Empty, ex);
            }
        }

        /// <summary>
        /// Raises a Title change on load so the binding re-reads the resource string.
        /// </summary>
        protected override void OnLoaded()
        {
            try
            {
                base.OnLoaded();
                OnPropertyChanged(nameof(Title));
            }
            catch (Exception ex)
            {
                LogManager.WriteError(string.Empty, ex);
            }
        }
    }
}
