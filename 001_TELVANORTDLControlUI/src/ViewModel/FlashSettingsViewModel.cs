/*
 * Backs a dialog that lists the manager's device parameters marked CanShow and writes the ones the
 * user includes to the device. OK sends each included item through the setter that matches its
 * value type and closes the dialog with a true result. If any item was included, it also sends
 * FlashSettingsChangedMessage three seconds later from a background task. Select all and unselect
 * all toggle Include on the listed items, and cancel closes the dialog with a false result.
 */
using CommunityToolkit.Mvvm.Input;
using CommunityToolkit.Mvvm.Messaging;
using TELVANOR.TDLControl.BusinessLayer.Model;
using TELVANOR.TDLControl.UI.Helper;
using System.Collections.Generic;
using System.Linq;
using static mtAnalyzerCom.Proto;

namespace TELVANOR.TDLControl.UI.ViewModel
{
    [System.CLSCompliant(false)]
    public class FlashSettingsViewModel : TdlControlBaseViewModel, IDialogRequestClose
    {
        public event System.EventHandler<DialogCloseRequestedEventArgs> CloseRequested;

        private MtAnalyzerComManager mtAnalyzerComManager;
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

        public IRelayCommand OkCommand { get; }
        public IRelayCommand CancelCommand { get; }
        public IRelayCommand SelectAllCommand { get; }
        public IRelayCommand UnSelectAllCommand { get; }

        public FlashSettingsViewModel()
        {
            OkCommand = new RelayCommand(OnOk);
            CancelCommand = new RelayCommand(OnCancel);
            SelectAllCommand = new RelayCommand(SelectAll);
            UnSelectAllCommand = new RelayCommand(UnSelectAll);

        }

        /// <summary>
        /// Builds a new filtered list on each read, but the items are the manager's own, so Include
        /// changes made through one copy appear in the next. The list is null when no manager is
        /// resolved.
        /// </summary>
        public IList<MtTdlParameterDataModel> MtTdlParameterItems => MtAnalyzerComManager?.MtTdlParameterItems.Where(x => x.CanShow).ToList();

        public bool IsWindowOpened { get; set; }

        public bool CanRestoreButtonVisible => WindowHelper.IsWindowMaximized(Resources.FlashTitle);

        private void OnOk()
        {
            try
            {

                bool parameterEdit = false;
                if (MtAnalyzerComManager != null)
                {
                    // The foreach reads the list once. An exception in any write is logged, leaves
                    // the earlier writes in place and skips closing the dialog.
                    foreach (var item in MtTdlParameterItems)
                    {
                        if (item.Include)
                        {
                            // Set before the switch, so an item of any other value type still
                            // counts as an edit even though nothing is sent for it.
                            parameterEdit = true;
                            switch (item.Type)
                            {
                                case EnumTDLParamValueTypes.TDL_ValueType_BOOL:
                                    var value1= (bool)item.NewValue;
                                    MtAnalyzerComManager.SetTDLParam_bool(item.Name, ref value1, true);
                                    break;
                                case EnumTDLParamValueTypes.TDL_ValueType_LONG:
                                    var value2 = (int)item.NewValue;
                                    MtAnalyzerComManager.SetTDLParam_long(item.Name, ref value2, true);
                                    break;
                                case EnumTDLParamValueTypes.TDL_ValueType_FLOAT:
                                    var value = (float)item.NewValue;
                                    MtAnalyzerComManager.SetTDLParam_float(item.Name, ref value, true);
                                    break;
                                default:
                                    break;
                            }

                        }
                    }
                }

                if (parameterEdit)
                {
                    // The delayed message is sent from the task started here, so the messenger
                    // runs its recipients on that task's thread rather than the UI thread.
                    System.Threading.Tasks.Task.Factory.StartNew(() =>
                    {
                        System.Threading.Thread.Sleep(3000);
                        Messenger.Send(new FlashSettingsChangedMessage());

                    });
                }

                // Closes with a true result whether or not any item was included.
                CloseRequested?.Invoke(this, new DialogCloseRequestedEventArgs(true));
            }
            catch (System.Exception ex)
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
            catch (System.Exception ex)
            {
                LogManager.WriteError(string.Empty, ex);
            }
        }

        private void SelectAll()
        {
            try
            {
                // The getter is read twice here, producing two lists over the same items.
                if (MtTdlParameterItems != null)
                {
                    foreach (var item in MtTdlParameterItems)
                    {
                        item.Include = true;
                    }
                }
            }
            catch (System.Exception ex)
            {
                LogManager.WriteError(string.Empty, ex);
            }
        }
        private void UnSelectAll()
        {
            try
            {
                if (MtTdlParameterItems != null)
                {
                    foreach (var item in MtTdlParameterItems)
                    {
                        item.Include = false;
                    }
                }
            }
            catch (System.Exception ex)
            {
                LogManager.WriteError(string.Empty, ex);
            }
        }
        protected override void OnLoaded()
        {
            try
            {
                // Re-raising the list makes the view fetch a fresh filtered copy each time the
                // dialog loads.
                OnPropertyChanged(nameof(MtTdlParameterItems));
                base.OnLoaded();
            }
            catch (System.Exception ex)
            {
                LogManager.WriteError(string.Empty, ex);
            }
        }

        protected override void OnClosing(System.ComponentModel.CancelEventArgs eventArgs)
        {
            try
            {
                IsWindowOpened = false;
                // Closing the window by other means reports a true result, the same as OK, but
                // writes nothing to the device.
                CloseRequested?.Invoke(this, new DialogCloseRequestedEventArgs(true));
            }
            catch (System.Exception ex)
            {
                LogManager.WriteError(string.Empty, ex);
            }
        }
    }
}
