/*
 * Shows and edits three analyzer adjustment floats: CustomerAdjustmentG1, CustomerAdjustmentG2 and
 * TransmissionAdjustment. For each it also exposes an original value and a changed flag. The
 * values live on the MtAnalyzerComManager resolved from the application's service container, on
 * its FactoryAdjustmentModel and on its DeviceMetaData, so the view model keeps no copies of them.
 * Each adjustment setter writes to the device only while IsReadInProgress is false.
 * GetFactoryAdjustmentData and LoadDefaultData raise that flag, so values they read or reset
 * update only local state. Loading runs when the view loads unconnected, when the factory
 * adjustment tab is selected, and on auto refresh while that tab is shown.
 */
using mtAnalyzerCom;
using TELVANOR.TDLControl.Common;
using TELVANOR.TDLControl.UI.Messages;
using System;

namespace TELVANOR.TDLControl.UI.ViewModel
{
    [System.CLSCompliant(false)]
    public class FactoryAdjustmentViewModel : TdlControlBaseViewModel
    {
        private MtAnalyzerComManager mtAnalyzerComManager;
        /// <summary>
        /// Resolves the manager from App.Current.Services on first use and caches it in the field.
        /// If the service isn't registered the cast yields null, and the next access tries again,
        /// which is why the adjustment properties check for null before using it.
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
        /// Dereferences the manager without a null check; GetFactoryAdjustmentData tests the
        /// manager for null before it reads this.
        /// </summary>
        private DeviceMetaData DeviceMetaData => MtAnalyzerComManager.DeviceMetaData;

        public FactoryAdjustmentViewModel()
        {
        }

        /// <summary>
        /// True while values are loaded from the device or reset to defaults. The adjustment
        /// setters then skip the device write and only update the manager's cached value.
        /// </summary>
        public bool IsReadInProgress { get; set; }

        /// <summary>
        /// Reads false when no manager is available, and a write is then ignored; otherwise the
        /// state is stored on the manager and the change is raised.
        /// </summary>
        public bool ConnectionState
        {
            get => MtAnalyzerComManager != null && MtAnalyzerComManager.ConnectionState; set
            {
                if (MtAnalyzerComManager != null)
                {
                    mtAnalyzerComManager.ConnectionState = value;
                    OnPropertyChanged(nameof(ConnectionState));
                }
            }
        }
        public float CustomerAdjustmentG1
        {
            get => MtAnalyzerComManager?.CustomerAdjustmentG1 ?? 0.0f;
            set
            {
                if (MtAnalyzerComManager == null)
                {
                    return;
                }

                // Changes smaller than the tolerance are dropped without notifying. For example,
                // assigning 1 when the manager already holds 1 gives a difference of 0, so with
                // any positive tolerance nothing is written or raised.
                if (Math.Abs(MtAnalyzerComManager.CustomerAdjustmentG1 - value) < Constants.FactoryAdjustmentTolerance)
                {
                    return;
                }

                // Only edits made outside a load are sent to the device under "custom_sratio" and
                // mirrored in DeviceMetaData. The value goes by ref, so whatever SetTDLParam_float
                // leaves in it is what gets stored below.
                if (IsReadInProgress == false)
                {
                    MtAnalyzerComManager.SetTDLParam_float("custom_sratio", ref value, false);
                    MtAnalyzerComManager.DeviceMetaData.CustomerAdjustmentG1 = value;
                }
                // The manager's copy is updated whether or not the device was written, and the
                // changed flag is re-raised because it compares against this value.
                MtAnalyzerComManager.CustomerAdjustmentG1 = value;
                OnPropertyChanged(nameof(CustomerAdjustmentG1));
                OnPropertyChanged(nameof(HasCustomerAdjustmentG1ValueChanged));
            }
        }

        /// <summary>
        /// Reads and writes the original value held on the manager's FactoryAdjustmentModel; each
        /// load calls SetOriginalFactoryAdjustmentData on that model.
        /// </summary>
        public float OriginalCustomerAdjustmentG1
        {
            get => MtAnalyzerComManager?.FactoryAdjustmentModel.OriginalCustomerAdjustmentG1 ?? 0.0f;
            set
            {
                if (MtAnalyzerComManager == null)
                {
                    return;
                }
                MtAnalyzerComManager.FactoryAdjustmentModel.OriginalCustomerAdjustmentG1 = value;
                OnPropertyChanged(nameof(OriginalCustomerAdjustmentG1));
                OnPropertyChanged(nameof(HasCustomerAdjustmentG1ValueChanged));
            }
        }

        public bool HasCustomerAdjustmentG1ValueChanged
        {
            get
            {
                // Compares the current value with the old value the manager returns for
                // "custom_sratio", not with OriginalCustomerAdjustmentG1; with no old value the
                // flag is false. For example, old 1.0 and current 1.2 differ by 0.2, which counts
                // as changed only if 0.2 reaches the tolerance.
                var localValue = MtAnalyzerComManager?.GetFloatOldValue("custom_sratio");
                return localValue != null && Math.Abs(CustomerAdjustmentG1 - (float)localValue) >= Constants.FactoryAdjustmentTolerance;
            }
        }

        /// <summary>
        /// Same tolerance check and write-through as CustomerAdjustmentG1, on the device parameter
        /// "custom_sratio2".
        /// </summary>
        public float CustomerAdjustmentG2
        {
            get => MtAnalyzerComManager?.CustomerAdjustmentG2 ?? 0.0f;
            set
            {
                if (MtAnalyzerComManager == null)
                {
                    return;
                }

                if (Math.Abs(MtAnalyzerComManager.CustomerAdjustmentG2 - value) < Constants.FactoryAdjustmentTolerance)
                {
                    return;
                }


                if (IsReadInProgress == false)
                {
                    MtAnalyzerComManager.SetTDLParam_float("custom_sratio2", ref value, false);
                    MtAnalyzerComManager.DeviceMetaData.CustomerAdjustmentG2 = value;
                }
                MtAnalyzerComManager.CustomerAdjustmentG2 = value;
                OnPropertyChanged(nameof(CustomerAdjustmentG2));
                OnPropertyChanged(nameof(HasCustomerAdjustmentG2ValueChanged));
            }
        }

        public float OriginalCustomerAdjustmentG2
        {
            get => MtAnalyzerComManager?.FactoryAdjustmentModel.OriginalCustomerAdjustmentG2 ?? 0.0f;
            set
            {
                if (MtAnalyzerComManager == null)
                {
                    return;
                }
                MtAnalyzerComManager.FactoryAdjustmentModel.OriginalCustomerAdjustmentG2 = value;
                OnPropertyChanged(nameof(OriginalCustomerAdjustmentG2));
                OnPropertyChanged(nameof(HasCustomerAdjustmentG2ValueChanged));
            }
        }

        public bool HasCustomerAdjustmentG2ValueChanged
        {
            get
            {
                // Same comparison as the G1 flag, against the old value of "custom_sratio2".
                var localValue = MtAnalyzerComManager?.GetFloatOldValue("custom_sratio2");
                return localValue != null && Math.Abs(CustomerAdjustmentG2 - (float)localValue) >= Constants.FactoryAdjustmentTolerance;
            }
        }

        /// <summary>
        /// Same tolerance check and write-through as the customer adjustments, on the device
        /// parameter "TRS_weight".
        /// </summary>
        public float TransmissionAdjustment
        {
            get => MtAnalyzerComManager?.TransmissionAdjustment ?? 0.0f;
            set
            {
                if (MtAnalyzerComManager == null)
                {
                    return;
                }

                if (Math.Abs(MtAnalyzerComManager.TransmissionAdjustment - value) < Constants.FactoryAdjustmentTolerance)
                {
                    return;
                }

                if (IsReadInProgress == false)
                {
                    MtAnalyzerComManager.SetTDLParam_float("TRS_weight", ref value, false);
                    mtAnalyzerComManager.DeviceMetaData.TransmissionAdjustment = value;
                }
                MtAnalyzerComManager.TransmissionAdjustment = value;
                OnPropertyChanged(nameof(TransmissionAdjustment));
                OnPropertyChanged(nameof(HasTransmissionAdjustmentValueChanged));
            }
        }

        public float OriginalTransmissionAdjustment
        {
            get => MtAnalyzerComManager?.FactoryAdjustmentModel.OriginalTransmissionAdjustment ?? 0.0f;
            set
            {
                if (MtAnalyzerComManager == null)
                {
                    return;
                }

                MtAnalyzerComManager.FactoryAdjustmentModel.OriginalTransmissionAdjustment = value;
                OnPropertyChanged(nameof(OriginalTransmissionAdjustment));
                OnPropertyChanged(nameof(HasTransmissionAdjustmentValueChanged));
            }
        }

        public bool HasTransmissionAdjustmentValueChanged
        {
            get
            {
                // Same comparison as the customer flags, against the old value of "TRS_weight".
                var localValue = MtAnalyzerComManager?.GetFloatOldValue("TRS_weight");
                return localValue != null && Math.Abs(TransmissionAdjustment - (float)localValue) >= Constants.FactoryAdjustmentTolerance;
            }
        }

        protected override void OnLoaded()
        {
            try
            {
                // Nothing is read from the device here when connected; that happens in
                // TabItemChanged and ScreenAutoRefresh.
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
        protected override void TabItemChanged(TabItemChangedMessage args)
        {
            try
            {
                if (args.EnumTabViewType == EnumTabViewTypes.TabView_FactoryAdjustment)
                {
                    LogManager.WriteErrorInDebugMode("Start FactoryAdjustmentViewModel->TabItemChangedMessage");
                    // Dispatcher.Invoke runs the load synchronously on the UI thread, so the
                    // closing log line is written after the data has loaded. IsTabOpenedFirstTime
                    // is passed to each GetTDLParam_float call and is cleared after the first
                    // connected load.
                    App.Current.Dispatcher.Invoke(() =>
                    {
                        if (ConnectionState)
                        {
                            GetFactoryAdjustmentData();
                            IsTabOpenedFirstTime = false;
                        }
                        else
                        {
                            LoadDefaultData();
                        }
                    });
                    LogManager.WriteErrorInDebugMode("End FactoryAdjustmentViewModel->TabItemChangedMessage");
                }
            }
            catch (Exception ex)
            {
                LogManager.WriteError(string.Empty, ex);
            }
        }
        protected override void ScreenAutoRefresh(ConfigIdEventArgs message)
        {
            try
            {
                // Refreshes only while connected and while this tab is the selected one.
                if (ConnectionState && this.SelectedTabViewType == EnumTabViewTypes.TabView_FactoryAdjustment)
                {
                    base.ScreenAutoRefresh(message);
                    // BeginInvoke queues the reload on the UI thread and returns at once, unlike
                    // the synchronous Invoke in TabItemChanged.
                    App.Current.Dispatcher.BeginInvoke(new System.Action(() =>
                    {
                        GetFactoryAdjustmentData();
                        IsTabOpenedFirstTime = false;
                    }));
                }
            }
            catch (Exception ex)
            {
                LogManager.WriteError(string.Empty, ex);
            }
        }

        /// <summary>
        /// Raises every bound property after a load. The setters stay silent when a value moved by
        /// less than the tolerance, and the originals change directly on the model, so without this
        /// the view could show stale values. The last four names are passed as strings rather than
        /// through nameof.
        /// </summary>
        private void NotifyAllPropertyChanged()
        {
            OnPropertyChanged(nameof(CustomerAdjustmentG1));
            OnPropertyChanged(nameof(OriginalCustomerAdjustmentG1));
            OnPropertyChanged(nameof(HasCustomerAdjustmentG1ValueChanged));
            OnPropertyChanged(nameof(CustomerAdjustmentG2));
            OnPropertyChanged(nameof(OriginalCustomerAdjustmentG2));
            OnPropertyChanged(nameof(HasCustomerAdjustmentG2ValueChanged));
            OnPropertyChanged(nameof(TransmissionAdjustment));
            OnPropertyChanged(nameof(OriginalTransmissionAdjustment));
            OnPropertyChanged(nameof(HasTransmissionAdjustmentValueChanged));
            OnPropertyChanged("ReferenceCellId");
            OnPropertyChanged("OriginalReferenceCellId");
            OnPropertyChanged("HasReferenceCellIdChanged");
            OnPropertyChanged("CanShowReferenceCellId");
        }
        private void LoadDefaultData()
        {
            try
            {
                // The flag is set first so that the defaults bypass the device write. Each
                // adjustment becomes 1, then the model's originals are set through
                // SetOriginalFactoryAdjustmentData.
                IsReadInProgress = true;
                CustomerAdjustmentG1 = 1;
                CustomerAdjustmentG2 = 1;
                TransmissionAdjustment = 1;
                MtAnalyzerComManager?.FactoryAdjustmentModel?.SetOriginalFactoryAdjustmentData();
                IsReadInProgress = false;
                NotifyAllPropertyChanged();
            }
            catch (Exception ex)
            {

                LogManager.WriteError(string.Empty, ex);
            }
        }

        public void GetFactoryAdjustmentData()
        {
            try
            {
                IsReadInProgress = true;
                if (MtAnalyzerComManager != null && DeviceMetaData != null)
                {
                    // Each parameter is applied only when its read returns true, so a failed read
                    // leaves the previous value in place. A value that was read goes into
                    // DeviceMetaData first, then through the setter, which only updates the
                    // manager's copy while the read flag is set.
                    if (MtAnalyzerComManager.GetTDLParam_float("custom_sratio", out float storedValue, IsTabOpenedFirstTime))
                    {
                        DeviceMetaData.CustomerAdjustmentG1 = storedValue;
                        CustomerAdjustmentG1 = DeviceMetaData.CustomerAdjustmentG1;
                    }

                    if (MtAnalyzerComManager.GetTDLParam_float("custom_sratio2", out float storedValue2, IsTabOpenedFirstTime))
                    {
                        DeviceMetaData.CustomerAdjustmentG2 = storedValue2;
                        CustomerAdjustmentG2 = DeviceMetaData.CustomerAdjustmentG2;
                    }

                    if (MtAnalyzerComManager.GetTDLParam_float("TRS_weight", out float storedValue3, IsTabOpenedFirstTime))
                    {
                        DeviceMetaData.TransmissionAdjustment = storedValue3;
                        TransmissionAdjustment = DeviceMetaData.TransmissionAdjustment;
                    }
                    // Runs after all three reads, whichever of them succeeded.
                    MtAnalyzerComManager.FactoryAdjustmentModel.SetOriginalFactoryAdjustmentData();
                }
                // Also reset in the finally block if an exception occurs, so later user edits
                // are still sent to the device.
                IsReadInProgress = false;
                // Runs even when the manager or DeviceMetaData was null and nothing was read.
                NotifyAllPropertyChanged();
            }
            catch (Exception ex)
            {
                LogManager.WriteError(string.Empty, ex);
            }
            finally
            {
                IsReadInProgress = false;
            }
        }
    }
}
