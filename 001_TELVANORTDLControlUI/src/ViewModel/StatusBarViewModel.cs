using TELVANOR.TDLControl.BusinessLayer;
using TELVANOR.TDLControl.Common;
using TELVANOR.TDLControl.UI.Messages;
using mtAnalyzerCom;
using System;
using System.Windows.Input;
using CommunityToolkit.Mvvm.Messaging;
using System.Globalization;
using System.Windows;
using CommunityToolkit.Mvvm.Input;

namespace TELVANOR.TDLControl.UI.ViewModel
{
    /// <summary>
    /// FileName    : StatusBarViewModel.cs
    /// CreatedDate : 10-03-2023
    ///	Description : Used to show status bar data
    /// </summary>

    [System.CLSCompliant(false)]
    public class StatusBarViewModel : TdlControlBaseViewModel, IRecipient<EnvEventArgs2>, IRecipient<ProgressEventArgs>
    {
        #region Fields

        private MtAnalyzerComManager mtAnalyzerComManager;

        /// <summary>
        /// Resolved lazily through FlashSettingsViewModel; FlashCount and FlashText depend on it.
        /// </summary>
        private FlashSettingsViewModel flashSettingsViewModel;

        #endregion Fields

        /// <summary>
        /// Property to get MtAnalyzerComManager
        /// </summary>
        private MtAnalyzerComManager MtAnalyzerComManager
        {
            get
            {
                if (mtAnalyzerComManager == null)
                {
                    mtAnalyzerComManager = (MtAnalyzerComManager)App.Current.Services.GetService(typeof(MtAnalyzerComManager));
                }
                return mtAnalyzerComManager;
            }
        }

        /// <summary>
        /// Property to get or set DialogService
        /// </summary>
        private IDialogService DialogService { get; set; }

        /// <summary>
        /// Initializes a new instance of the StatusBarViewModel class.
        /// </summary>
        public StatusBarViewModel(IDialogService dialogService)
        {
            Messenger.Register<EnvEventArgs2>(this);
            ResetAllTrendsCommand = new RelayCommand(ResetAllTrendsCommandExecuted);
            FlashSettingsCommand = new RelayCommand(FlashSettingsCommandExecuted);
            Messenger.Register<ProgressEventArgs>(this);
            DialogService = dialogService;
            // Maps the flash settings view model to its window; it must be registered before
            // FlashSettingsCommand can open the dialog.
            DialogService.Register<FlashSettingsViewModel, FlashSettingsView>();
        }

        /// <summary>
        /// Property to get or set ResetAllTrendsCommand
        /// </summary>
        public ICommand ResetAllTrendsCommand { get; set; }

        /// <summary>
        /// Property to get or set FlashSettingsCommand
        /// </summary>
        public ICommand FlashSettingsCommand { get; set; }

        /// <summary>
        /// Method to execute command button -ResetAllTrendsCommand
        /// </summary>
        private void ResetAllTrendsCommandExecuted()
        {
            try
            {
                Messenger.Send(new ResetAllTrendsMessage());
            }
            catch (Exception ex)
            {
                LogManager.WriteError(string.Empty, ex);
            }
        }

        /// <summary>
        /// Method to execute command button -FlashSettingsCommand
        /// </summary>
        private void FlashSettingsCommandExecuted()
        {
            try
            {
                if (FlashSettingsViewModel != null)
                {
                    // IsWindowOpened guards against a second dialog for the same shared view
                    // model; the flag is set before showing it, and clearing it is left to code
                    // outside this class.
                    if (FlashSettingsViewModel.IsWindowOpened == false)
                    {
                        FlashSettingsViewModel.IsWindowOpened = true;
                        DialogService.ShowDialog(FlashSettingsViewModel);
                    }
                }
            }
            catch (Exception ex)
            {
                LogManager.WriteError(string.Empty, ex);
            }
        }

        /// <summary>
        /// Property to get or set ConnectionState
        /// </summary>
        public bool ConnectionState
        {
            get => MtAnalyzerComManager?.ConnectionState == true;
            set
            {
                if (MtAnalyzerComManager != null)
                {
                    // Only a real change is written back and announced, which avoids redundant
                    // notifications when the same state is pushed again.
                    if (MtAnalyzerComManager.ConnectionState != value)
                    {
                        MtAnalyzerComManager.ConnectionState = value;
                        OnPropertyChanged(nameof(ConnectionState));
                    }
                }
            }
        }

        /// <summary>
        /// Property to get or set AlarmValue
        /// </summary>
        public string AlarmValue
        {
            get => MtAnalyzerComManager?.AlarmValue;
            set
            {
                if (MtAnalyzerComManager != null)
                {
                    MtAnalyzerComManager.AlarmValue = value;
                    OnPropertyChanged(nameof(AlarmValue));
                }
            }
        }

        /// <summary>
        /// Property to get or set IsFinal
        /// </summary>
        public bool IsFinal
        {
            get => MtAnalyzerComManager?.IsFinal == true;
            set
            {
                if (MtAnalyzerComManager != null)
                {
                    MtAnalyzerComManager.IsFinal = value;
                    OnPropertyChanged(nameof(IsFinal));
                }
            }
        }

        /// <summary>
        /// Property to get or set ProgressPercent
        /// </summary>
        public double ProgressPercent
        {
            // Returns 0 only while no manager is resolved; the null comparison on a double
            // otherwise never matches.
            get => MtAnalyzerComManager?.ProgressPercent == null ? 0 : MtAnalyzerComManager.ProgressPercent;
            set
            {
                if (MtAnalyzerComManager != null)
                {
                    MtAnalyzerComManager.ProgressPercent = value;
                    OnPropertyChanged(nameof(ProgressPercent));
                }
            }
        }

        /// <summary>
        /// Property to get or set TitleText
        /// </summary>
        public string TitleText
        {
            get => MtAnalyzerComManager?.TitleText;
            set
            {
                if (MtAnalyzerComManager != null)
                {
                    MtAnalyzerComManager.TitleText = value;
                    OnPropertyChanged(nameof(TitleText));
                }
            }
        }

        /// <summary>
        /// Property to get or set CanShowProgressBar
        /// </summary>
        public bool CanShowProgressBar { get; set; }

        /// <summary>
        /// Property to get FlashSettingsViewModel
        /// </summary>
        private FlashSettingsViewModel FlashSettingsViewModel
        {
            get
            {
                if (flashSettingsViewModel == null)
                {
                    flashSettingsViewModel = (FlashSettingsViewModel)App.Current.Services.GetService(typeof(FlashSettingsViewModel));
                }
                return flashSettingsViewModel;
            }
        }

        /// <summary>
        /// Property to get FlashCount
        /// </summary>
        public int FlashCount => FlashSettingsViewModel?.MtTdlParameterItems == null ? 0 : FlashSettingsViewModel.MtTdlParameterItems.Count;

        /// <summary>
        /// Property to get FlashText
        /// </summary>
        public string FlashText => $"{Resources.FlashSettings} ({FlashCount})";

        protected override void OnLoaded()
        {
            try
            {
                if (ConnectionState == false)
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
        /// Method to receive messages - MtAnalyzer EnvEventArgs
        /// </summary>
        /// <param name="args"> EnvEventArgs2 </param>
        public void Receive(EnvEventArgs2 args)
        {
            try
            {
                // Environment events may come from a device thread; the alarm update is posted to
                // the UI dispatcher and runs later, not within this call.
                App.Current.Dispatcher.BeginInvoke(() =>
                {
                    SetAlarmData(args);
                });
            }
            catch (Exception ex)
            {
                LogManager.WriteError(string.Empty, ex);
            }
        }

        /// <summary>
        /// Method to receive messages - MtAnalyzer ProgressEventArgs
        /// </summary>
        /// <param name="args"> ProgressEventArgs </param>
        public void Receive(ProgressEventArgs args)
        {
            try
            {
                App.Current.Dispatcher.BeginInvoke(() =>
                {
                    SetProgressState(args);
                });
            }
            catch (Exception ex)
            {
                LogManager.WriteError(string.Empty, ex);
            }
        }

        /// <summary>
        /// Method to notify all property changed
        /// </summary>
        private void NotifyAllPropertyChanged()
        {
            OnPropertyChanged(nameof(ConnectionState));
            OnPropertyChanged(nameof(AlarmValue));
            OnPropertyChanged(nameof(TitleText));
            OnPropertyChanged(nameof(IsFinal));
            OnPropertyChanged(nameof(CanShowProgressBar));
            OnPropertyChanged(nameof(FlashText));
        }

        /// <summary>
        /// Method to set Alarm Value
        /// </summary>
        /// <param name="args"> EnvEventArgs2 </param>
        private void SetAlarmData(EnvEventArgs2 args)
        {
            try
            {
                // The detailed status is shown as eight uppercase hex digits using invariant
                // formatting, for example 255 becomes 000000FF.
                AlarmValue = args.DetailedStatus.ToString("X8", CultureInfo.InvariantCulture);
                NotifyAllPropertyChanged();
            }
            catch (Exception ex)
            {
                LogManager.WriteError(string.Empty, ex);
            }
        }

        /// <summary>
        /// Method to set progress state
        /// </summary>
        /// <param name="args"> ProgressEventArgs </param>
        public void SetProgressState(ProgressEventArgs args)
        {
            try
            {
                // Progress values are written first and then overwritten when IsFinal is set, so a
                // final event always leaves the bar hidden, the progress at zero and the title
                // empty.
                IsFinal = args.IsFinal;
                ProgressPercent = args.ProgressPercent;
                TitleText = args.Title;
                CanShowProgressBar = true;
                if (args.IsFinal)
                {
                    CanShowProgressBar = false;
                    ProgressPercent = 0;
                    TitleText = string.Empty;
                    // Sent only when a task completes, so listeners leave hold mode after each
                    // long-running operation.
                    Messenger.Send(new ActiveHoldOutMessage());
                }
                NotifyAllPropertyChanged();
            }
            catch (Exception ex)
            {
                LogManager.WriteError(string.Empty, ex);
            }
        }

        /// <summary>
        /// Method to load default data
        /// </summary>
        private void LoadDefaultData()
        {
            // A disconnected startup shows no alarm and marks progress as final, so the progress
            // bar stays hidden.
            AlarmValue = null;
            IsFinal = true;
            NotifyAllPropertyChanged();
        }

    }
}
