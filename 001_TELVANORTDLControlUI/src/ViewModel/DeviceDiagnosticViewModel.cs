/*
 * Shows identification data read from the connected analyzer (serial number, article, order, shaft
 * serial and production state) and offers commands that open the installation helper, TDL three
 * and password dialogs and build a diagnostic report. The communication manager and the dialog
 * view models are resolved lazily from App.Current.Services and cached in fields. The displayed
 * values are not stored here: every value property reads and writes through the manager and raises
 * its own change notification. Messenger messages about connection, password protection and
 * diagnostics trigger re-notification, and a connect message or a tab change also reloads the
 * device data on the dispatcher.
 */
using System;
using System.Windows;
using CommunityToolkit.Mvvm.Input;
using TELVANOR.TDLControl.BusinessLayer;
using mtAnalyzerCom;
using CommunityToolkit.Mvvm.Messaging;
using TELVANOR.TDLControl.UI.Messages;
using DevExpress.Xpf.Core;
using TELVANOR.TDLControl.Common;
using TELVANOR.TDLControl.Common.Utilities;
using TELVANOR.TDLControl.Common.Enums;

namespace TELVANOR.TDLControl.UI.ViewModel
{
    /// <summary>
    /// Handles three messenger message types through the IRecipient interfaces; the registrations
    /// happen only in the constructor that takes a dialog service.
    /// </summary>
    [System.CLSCompliant(false)]

    public class DeviceDiagnosticViewModel : TdlControlBaseViewModel,
         IRecipient<ConnectEventArgs>, IRecipient<PasswordProtectionChangedMessage>, IRecipient<DiagnosticEventArgs>
    {
        #region Member
        /// <summary>
        /// Backing fields for the lazily resolved properties below; a null field means it has not
        /// been resolved yet or the service provider returned nothing.
        /// </summary>
        private MtAnalyzerComManager mtAnalyzerComManager;
        private CustomDialogueChangePasswordViewModel customDialogueChangePasswordViewModel;
        private InstallationHelperViewModel installationHelperViewModel;
        private CustomDialogTDLThreeViewModel customDialogTDLThreeViewModel;
        private CustomDialogYesNoViewModel customDialogueYesNoViewModel;
        private CustomDialogReportSelectionViewModel customDialogReportSelectionViewModel;
        #endregion
        /// <summary>
        /// Returns null when the service provider has no MtAnalyzerComManager, so every caller
        /// checks for null before using it.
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
        
        /// <summary>
        /// The password type is set to WriteAccess only when the instance is first resolved;
        /// ChangeWriteAccessPassword also passes WriteAccess to ResetDefaultValues each time it
        /// opens the dialog.
        /// </summary>
        private CustomDialogueChangePasswordViewModel CustomDialogueChangePasswordViewModel
        {
            get
            {
                if (customDialogueChangePasswordViewModel == null)
                {
                    customDialogueChangePasswordViewModel = App.Current.Services.GetService(typeof(CustomDialogueChangePasswordViewModel)) as CustomDialogueChangePasswordViewModel;
                    if (customDialogueChangePasswordViewModel != null)
                    {
                        customDialogueChangePasswordViewModel.EnumCustomPassword = EnumCustomPasswordType.WriteAccess;
                    }
                }
                return customDialogueChangePasswordViewModel;
            }
        }

        /// <summary>
        /// Holds the reference to the dialog service.
        /// </summary>
        private IDialogService DialogService { get; set; }

        private CustomDialogTDLThreeViewModel CustomDialogTDLThreeViewModel
        {
            get
            {
                if (customDialogTDLThreeViewModel == null)
                {
                    customDialogTDLThreeViewModel = App.Current.Services.GetService(typeof(CustomDialogTDLThreeViewModel)) as CustomDialogTDLThreeViewModel;
                }
                return customDialogTDLThreeViewModel;
            }
        }
        private CustomDialogYesNoViewModel CustomDialogueYesNoViewModel
        {
            get
            {
                if (customDialogueYesNoViewModel == null)
                {
                    customDialogueYesNoViewModel = App.Current.Services.GetService(typeof(CustomDialogYesNoViewModel)) as CustomDialogYesNoViewModel;
                }
                return customDialogueYesNoViewModel;
            }
        }
        private CustomDialogReportSelectionViewModel CustomDialogReportSelectionViewModel
        {
            get
            {
                if (customDialogReportSelectionViewModel == null)
                {
                    customDialogReportSelectionViewModel = App.Current.Services.GetService(typeof(CustomDialogReportSelectionViewModel)) as CustomDialogReportSelectionViewModel;
                }
                return customDialogReportSelectionViewModel;
            }
        }

        public IRelayCommand ShowInstallationHelperCommand { get; }
        public IRelayCommand ChangeWriteAccessPasswordCommand { get; }
        public IRelayCommand CreateDiagnosticFileCommand { get; }
        public IRelayCommand ShowTDLThreeCommand { get; }

        /// <summary>
        /// While false, TabItemChanged keeps the current TabControl and queues no device-info
        /// refresh; CreateDiagnosticFile clears it while it walks the tabs.
        /// </summary>
        private bool CanUpdateTabControl { get; set; } = true;
        /// <summary>
        /// Leaves the commands and DialogService null and registers for no messages.
        /// </summary>
        public DeviceDiagnosticViewModel()
        {
        }

        /// <summary>
        /// The views are registered with the dialog service before any command can open them. The
        /// messenger registrations are what route the three Receive overloads below.
        /// </summary>
        public DeviceDiagnosticViewModel(IDialogService dialogService)
        {
            ShowInstallationHelperCommand = new RelayCommand(ShowInstallationHelper);
            ChangeWriteAccessPasswordCommand = new RelayCommand(ChangeWriteAccessPassword);
            CreateDiagnosticFileCommand = new RelayCommand(CreateDiagnosticFile);
            ShowTDLThreeCommand = new RelayCommand(ShowTDLThree);

            this.DialogService = dialogService;
            this.DialogService.Register<InstallationHelperViewModel, View.InstallationHelperView>();
            this.DialogService.Register<CustomDialogTDLThreeViewModel, CustomDialogTDLThreeView>();
            this.DialogService.Register<CustomDialogReportSelectionViewModel, CustomDialogReportSelectionView>();
            Messenger.Register<PasswordProtectionChangedMessage>(this);
            Messenger.Register<ConnectEventArgs>(this);
            Messenger.Register<DiagnosticEventArgs>(this);
        }

        public InstallationHelperViewModel InstallationHelperViewModel
        {
            get
            {
                if (installationHelperViewModel == null)
                {
                    installationHelperViewModel = App.Current.Services.GetService(typeof(InstallationHelperViewModel)) as InstallationHelperViewModel;
                }
                return installationHelperViewModel;
            }
        }
       
        /// <summary>
        /// The getter goes through the lazy property, so reading it resolves the manager. The
        /// setter writes the field only after that check has resolved it, and it raises the change
        /// only when a manager exists.
        /// </summary>
        public bool ConnectionState
        {
            get => MtAnalyzerComManager != null && MtAnalyzerComManager.ConnectionState;
            set
            {
                if (MtAnalyzerComManager != null)
                {
                    mtAnalyzerComManager.ConnectionState = value;
                    OnPropertyChanged(nameof(ConnectionState));
                }            
            }
        }

        /// <summary>
        /// This and the next three getters read the backing field directly, so they return an empty
        /// string until something has read the MtAnalyzerComManager property at least once.
        /// </summary>
        public string SerialNumberValue
        {
            get
            {
                if (mtAnalyzerComManager != null)
                {
                    return mtAnalyzerComManager.SerialNumberValue;
                }
                return string.Empty;
            }
            set 
            {
                if (mtAnalyzerComManager != null)
                {
                    mtAnalyzerComManager.SerialNumberValue = value;
                    OnPropertyChanged(nameof(SerialNumberValue));
                }               
            }
        }
        public string ArticleNumberValue
        {
            get
            {
                if (mtAnalyzerComManager != null)
                {
                    return mtAnalyzerComManager.ArticleNumberValue;
                }
                return string.Empty;
            }
            set
            {
                if (mtAnalyzerComManager != null)
                {
                    mtAnalyzerComManager.ArticleNumberValue = value;
                    OnPropertyChanged(nameof(ArticleNumberValue));
                }
            }
        }
        
        public string OrderNumberValue
        {
            get
            {
                if (mtAnalyzerComManager != null)
                {
                    return mtAnalyzerComManager.OrderNumberValue;
                }
                return string.Empty;
            }
            set
            {
                if (mtAnalyzerComManager != null)
                {
                    mtAnalyzerComManager.OrderNumberValue = value;
                    OnPropertyChanged(nameof(OrderNumberValue));
                }
            }
        }

        public string SerialShaftValue
        {
            get
            {
                if (mtAnalyzerComManager != null)
                {
                    return mtAnalyzerComManager.SerialShaftValue;
                }
                return string.Empty;
            }
            set
            {
                if (mtAnalyzerComManager != null)
                {
                    mtAnalyzerComManager.SerialShaftValue = value;
                    OnPropertyChanged(nameof(SerialShaftValue));
                }
            }
        }
        /// <summary>
        /// The getter reads the field, but the setter goes through the lazy property, so setting
        /// the label can resolve the manager.
        /// </summary>
        public string ProductionStateLabel
        {
            get
            {
                if (mtAnalyzerComManager != null)
                {
                    return mtAnalyzerComManager.ProductionStateLabel;
                }
                return string.Empty;
            }
            set
            {
                if (MtAnalyzerComManager != null)
                {
                    MtAnalyzerComManager.ProductionStateLabel = value;
                    OnPropertyChanged(nameof(ProductionStateLabel));
                }
            }
        }
        public string ProductionStateValue
        {
            get
            {
                if (MtAnalyzerComManager != null)
                {
                    return MtAnalyzerComManager.ProductionStateValue;
                }
                return string.Empty;
            }
            set
            {
                if (MtAnalyzerComManager != null)
                {
                    MtAnalyzerComManager.ProductionStateValue = value;
                    OnPropertyChanged(nameof(ProductionStateValue));
                }
            }
        }

        public bool ConnectionHasWriteAccess
        {
            get => MtAnalyzerComManager != null && MtAnalyzerComManager.ConnectionHasWriteAccess;
        }

        /// <summary>
        /// All three conditions must hold: connected, has write access, and the device supports
        /// password protection.
        /// </summary>
        public bool CanShowPasswordProtection
        {
            get => ConnectionState && ConnectionHasWriteAccess && MtAnalyzerComManager != null && MtAnalyzerComManager.SupportsPasswordProtection;
        }

        /// <summary>
        /// Returns false when either the manager or its device info is missing, instead of
        /// throwing.
        /// </summary>
        public bool CanShowTDLThree
        {
            get
            {
                if (MtAnalyzerComManager == null || MtAnalyzerComManager.DeviceInfoModel == null)
                {
                    return false;
                }
                return MtAnalyzerComManager.DeviceInfoModel.IsZyncVersion;
            }
        }

        /// <summary>
        /// Set from TabItemChanged; CreateDiagnosticFile enumerates its Items, so it must have been
        /// assigned by then.
        /// </summary>
        public DXTabControl TabControl { get; set; }

        /// <summary>
        /// Loads the placeholder values only when no device is connected; a connected device's data
        /// arrives through SetDeviceInfo instead.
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
        /// IsWindowOpened is set before the window is shown and is cleared in
        /// InstallationHelperViewModel.OnClosing, so a second request while the window is open does
        /// nothing.
        /// </summary>
        public void ShowInstallationHelper()
        {
            try
            {
                if (InstallationHelperViewModel != null && !InstallationHelperViewModel.IsWindowOpened)
                {
                    InstallationHelperViewModel.IsWindowOpened = true;
                    DialogService.Show(InstallationHelperViewModel);
                }
            }
            catch (Exception ex)
            {
                LogManager.WriteError(string.Empty, ex);
            }
        }

        /// <summary>
        /// The information dialog follows only a true result; a false or null result (for example a
        /// cancelled dialog) ends here. The result of the second dialog is ignored.
        /// </summary>
        public void ShowTDLThree()
        {
            try
            {
                if (CustomDialogTDLThreeViewModel != null)
                {
                    var result =  this.DialogService.ShowDialog(CustomDialogTDLThreeViewModel);
                    if (result.HasValue && result.Value)
                    {
                        if (CustomDialogueYesNoViewModel != null)
                        {
                            // The dialog text and buttons are set before it is shown, so it
                            // appears as an information box with a single OK button.
                            ResetCustomDialogValue();
                            this.DialogService.ShowDialog(CustomDialogueYesNoViewModel);
                        }
                     }
                }
            }
            catch (Exception ex)
            {
                LogManager.WriteError(string.Empty, ex);
            }
        }

        /// <summary>
        /// The refresh is queued with BeginInvoke, so it runs after the current dispatcher work.
        /// The notifications below are raised right away in every case, using whatever values the
        /// manager holds at that moment.
        /// </summary>
        protected override void TabItemChanged(TabItemChangedMessage args)
        {
            try
            {
                if (CanUpdateTabControl)
                {
                    TabControl = args.TabControl;
                    App.Current.Dispatcher.BeginInvoke(new Action(SetDeviceInfo));
                }
                NotifyAllPropertyChanged();
            }
            catch (Exception ex)
            {
                LogManager.WriteError(string.Empty, ex);
            }
        }

        /// <summary>
        /// The update runs on the UI dispatcher. ConnectionState is assigned before SetDeviceInfo
        /// because SetDeviceInfo uses it to choose between loading data and loading defaults.
        /// </summary>
        public void Receive(ConnectEventArgs message)
        {
            try
            {
                LogManager.WriteErrorInDebugMode("Start DeviceDiagnosticViewModel->Receive->ConnectEventArgs");
                App.Current.Dispatcher.BeginInvoke(new Action(() =>
                {
                    OnPropertyChanged(nameof(ConnectionHasWriteAccess));
                    OnPropertyChanged(nameof(CanShowPasswordProtection));
                    OnPropertyChanged(nameof(CanShowTDLThree));
                    ConnectionState = message.State;
                    SetDeviceInfo();
                }));
                LogManager.WriteErrorInDebugMode("End DeviceDiagnosticViewModel->Receive->ConnectEventArgs");
            }
            catch (Exception ex)
            {
                LogManager.WriteError(string.Empty, ex);
            }
        }
        public void Receive(PasswordProtectionChangedMessage message)
        {
            OnPropertyChanged(nameof(ConnectionHasWriteAccess));
            OnPropertyChanged(nameof(CanShowPasswordProtection));
        }

        /// <summary>
        /// Covers the displayed values and the write-access flags, but not ConnectionState or
        /// CanShowTDLThree.
        /// </summary>
        private void NotifyAllPropertyChanged()
        {
            OnPropertyChanged(nameof(SerialNumberValue));
            OnPropertyChanged(nameof(ArticleNumberValue));
            OnPropertyChanged(nameof(OrderNumberValue));
            OnPropertyChanged(nameof(SerialShaftValue));
            OnPropertyChanged(nameof(ProductionStateLabel));
            OnPropertyChanged(nameof(ProductionStateValue));
            OnPropertyChanged(nameof(ConnectionHasWriteAccess));
            OnPropertyChanged(nameof(CanShowPasswordProtection));
        }
        /// <summary>
        /// The low 8 bits are taken as the production state and bit 8 as the error flag. The error
        /// bit is not shifted, so its value is either 0 or 0x100. Example: 0x105 gives state 5 and
        /// error 0x100, and the two descriptions are joined with a space. Any exception is logged
        /// and an empty string is returned.
        /// </summary>
        private string GetProductionStateValue(uint productionState)
        {
            try
            {
                var productionTypeValue = (productionState & 0xff);
                var productionErrorValue = (productionState & 0x100);

                var productionTypeStr = ((EnumProductionState)productionTypeValue).GetDescription();
                var productionErrorStr = ((EnumProductionError)productionErrorValue).GetDescription();
                return productionTypeStr + " " + productionErrorStr;
            }
            catch (Exception ex)
            {
                LogManager.WriteError(string.Empty, ex);
            }
            return string.Empty;
        }

        /// <summary>
        /// When GetISMData returns false, the previously shown values stay unchanged. Each setter
        /// below raises its own change notification.
        /// </summary>
        private void SetDeviceInfo()
        {
            try
            {
                if (!ConnectionState)
                {
                    LoadDefaultData();
                    return;
                }
                if (MtAnalyzerComManager != null && MtAnalyzerComManager.GetISMData(out string serialNumber,
                    out string serialShaft, out string orderNumber, out string articleNumber,
                    out bool isProductionError, out uint productionStateValue))
                {
                    SerialNumberValue = serialNumber;
                    ArticleNumberValue = articleNumber;
                    OrderNumberValue = orderNumber;
                    SerialShaftValue = serialShaft;
                    ProductionStateValue = GetProductionStateValue(productionStateValue);
                    // With a production error, the label is only the ProductionNotPassed text (an
                    // empty string when the resource is null). Otherwise it shows the raw number,
                    // for example state 261 gives "<ProductionState text> (261):".
                    if (isProductionError)
                    {
                        ProductionStateLabel = $"{Resources.ProductionNotPassed ?? ""}";
                    }
                    else
                    {
                        ProductionStateLabel = $"{Resources.ProductionState} ({productionStateValue}):";
                    }
                }              
            }
            catch (Exception ex)
            {
                LogManager.WriteError(string.Empty, ex);
            }
        }
        /// <summary>
        /// Nulls are written through to the manager, so once it exists the getters return null
        /// rather than an empty string. The final notification also refreshes bindings in cases
        /// where a setter skipped its work because no manager was present.
        /// </summary>
        private void LoadDefaultData()
        {
            try
            {
                SerialNumberValue = null;
                ArticleNumberValue = null;
                OrderNumberValue = null;
                SerialShaftValue = null;
                ProductionStateLabel =Resources.ProductionState ?? "";
                ProductionStateValue = null;
                NotifyAllPropertyChanged();
            }
            catch (Exception ex)
            {
                LogManager.WriteError(string.Empty, ex);
            }
        }

        /// <summary>
        /// Opens only when connected and the dialog is not already open. The dialog values are
        /// reset before the open flag is set. All properties are re-notified after ShowDialog
        /// returns, because write access may have changed.
        /// </summary>
        private void ChangeWriteAccessPassword()
        {
            try
            {
                if (ConnectionState && !CustomDialogueChangePasswordViewModel.IsWindowOpened)
                {
                    CustomDialogueChangePasswordViewModel.ResetDefaultValues(EnumCustomPasswordType.WriteAccess);
                    CustomDialogueChangePasswordViewModel.IsWindowOpened = true;
                    this.DialogService.ShowDialog(CustomDialogueChangePasswordViewModel);
                    NotifyAllPropertyChanged();
                }
            }
            catch (Exception ex)
            {
                LogManager.WriteError(string.Empty, ex);
            }
        }

        /// <summary>
        /// Create Diagnostic file 
        /// </summary>
        public void CreateDiagnosticFile()
        {
            try
            {
                // The selection dialog is prepared with role-based defaults first; a result other
                // than true skips creating the report.
                if (CustomDialogReportSelectionViewModel != null)
                {
                    SetCustomDialogReportSelectionDefaultValues();
                    var result = this.DialogService.ShowDialog<CustomDialogReportSelectionViewModel>(CustomDialogReportSelectionViewModel);
                    if (result.HasValue && result.Value)
                    {
                        CanUpdateTabControl = false;
                        // Invoke is synchronous, so the flags are restored in the finally block
                        // before this method continues and releases the cached dialog view model.
                        App.Current.Dispatcher.Invoke(new Action(() =>
                        {
                            try
                            {
                                App.CreatingDiagnosticFile = true;
                                Messenger.Send(new ScreenCaptureMainWindowMessage());
                                // The index counts only visible tabs and starts at 1. Example:
                                // visible, hidden, visible gives messages with indices 1 and 2;
                                // hidden tabs do not increase it.
                                var index = 0;
                                foreach (DXTabItem tabitem in TabControl.Items)
                                {
                                    if (tabitem.Visibility == Visibility.Visible)
                                    {
                                        index++;
                                        Messenger.Send(new ChangeTabItemMessage(index));
                                        Messenger.Send(new ScreenCaptureSelectedTabItemMessage(index));
                                    }
                                }
                                // Sent last, after every visible tab has been captured, with the
                                // questionnaire info from the selection dialog.
                                Messenger.Send(new CreateDiagnosticCSVFileMessage(CustomDialogReportSelectionViewModel?.QuestionnaireInfo));
                            }
                            finally
                            {
                                CanUpdateTabControl = true;
                                App.CreatingDiagnosticFile = false;
                            }
                        }));
                    }

                    // Clears the cached field on both the confirm and cancel paths, so the next
                    // access resolves the view model again from the service provider.
                    customDialogReportSelectionViewModel = null;
                }
            }
            catch (Exception ex)
            {
                LogManager.WriteError(string.Empty, ex);
            }
        }

        /// <summary>
        /// Copies the current user's role flags, preselects troubleshooting, and shows the
        /// questionnaire only to normal users. IsZyncVersion is read through the backing field and
        /// is false when no manager has been resolved.
        /// </summary>
        private void SetCustomDialogReportSelectionDefaultValues()
        {
            if (CustomDialogReportSelectionViewModel != null)
            {
                CustomDialogReportSelectionViewModel.IsNormalUser = IsNormalUser;
                CustomDialogReportSelectionViewModel.IsServiceUser = IsServiceUser;
                CustomDialogReportSelectionViewModel.IsExpertUser = IsExpertUser;
                CustomDialogReportSelectionViewModel.IsServiceSelected = false;
                CustomDialogReportSelectionViewModel.IsTroubleshootSelected = true;
                CustomDialogReportSelectionViewModel.IsZyncVersion = mtAnalyzerComManager != null ? mtAnalyzerComManager.DeviceInfoModel.IsZyncVersion : false;
                if (IsNormalUser)
                {
                    CustomDialogReportSelectionViewModel.CanShowQuestionnaire = true;
                }
                else
                {
                    CustomDialogReportSelectionViewModel.CanShowQuestionnaire = false;
                }
            }
        }

        /// <summary>
        /// Does the same as the PasswordProtectionChangedMessage handler: it only re-notifies the
        /// write-access flags.
        /// </summary>
        public void Receive(DiagnosticEventArgs message)
        {
            OnPropertyChanged(nameof(ConnectionHasWriteAccess));
            OnPropertyChanged(nameof(CanShowPasswordProtection));
        }

        /// <summary>
        /// Configures the shared yes/no dialog as a one-button information box showing the TDL3
        /// text.
        /// </summary>
        private void ResetCustomDialogValue()
        {
            if ( CustomDialogueYesNoViewModel != null)
            {
                CustomDialogueYesNoViewModel.UserMessage = Resources.TDL3InformationMessage;
                CustomDialogueYesNoViewModel.CanShowYesButton = true;
                CustomDialogueYesNoViewModel.CanShowNoButton = false;
                CustomDialogueYesNoViewModel.YesButtonText = Resources.BtnOK;
            }
        }
    }
}
