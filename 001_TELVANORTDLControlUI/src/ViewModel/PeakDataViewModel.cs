/*
 * Fills a peak table view from analyzer diagram events. Messages arrive through the Messenger;
 * Receive stores the latest Diagramm2EventArgs in LastDiagramEvent and calls SetPeakData.
 * SetPeakData builds one row per reported peak, pads the table with blank rows, and publishes it
 * at most about once per second. Opening the peak tab replays LastDiagramEvent, on a
 * BackgroundWorker or through the dispatcher while a diagnostic file is being created. The table,
 * first-peak index and connection flag are stored on the MtAnalyzerComManager, not in this view
 * model.
 */
using CommunityToolkit.Mvvm.Messaging;
using TELVANOR.TDLControl.BusinessLayer;
using TELVANOR.TDLControl.Common;
using TELVANOR.TDLControl.Common.RangeObservableCollection;
using TELVANOR.TDLControl.UI.Messages;
using mtAnalyzerCom;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;

namespace TELVANOR.TDLControl.UI.ViewModel
{
    /// <summary>
    /// FileName    : PeakDataViewModel.cs
    /// CreatedDate : 07-03-2023
    ///	Description : Used to show peak data
    /// </summary>

    [System.CLSCompliant(false)]
    public sealed class PeakDataViewModel : TdlControlBaseViewModel, IRecipient<ConnectEventArgs>, IRecipient<Diagramm2EventArgs>
    {
        #region Fields

        /// <summary>
        /// Backing field for the lazily resolved manager; read it through the MtAnalyzerComManager
        /// property so it is resolved first.
        /// </summary>
        private MtAnalyzerComManager mtAnalyzerComManager;

        private BackgroundWorker tabItemChangedBackgroundWorker;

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
                    // Resolved from the application service container on first use and then
                    // cached; if resolution returns null, the next access tries again.
                    mtAnalyzerComManager = (MtAnalyzerComManager)App.Current.Services.GetService(typeof(MtAnalyzerComManager));
                }
                return mtAnalyzerComManager;
            }
        }

        /// <summary>
        /// Property to get or set TabItemChangedBackgroundWorker
        /// </summary>
        private BackgroundWorker TabItemChangedBackgroundWorker
        {
            get
            {
                if (tabItemChangedBackgroundWorker == null)
                {
                    // Created once, so the DoWork handler is attached only once however often the
                    // worker is requested.
                    tabItemChangedBackgroundWorker = new BackgroundWorker();
                    tabItemChangedBackgroundWorker.DoWork += TabItemChangedBackgroundWorker_DoWork;
                }
                return tabItemChangedBackgroundWorker;
            }
        }

        /// <summary>
        /// Initializes a new instance of the PeakDataViewModel class.
        /// </summary>
        public PeakDataViewModel()
        {
            // Registers both Receive overloads with the messenger when the view model is
            // constructed.
            Messenger.Register<ConnectEventArgs>(this);
            Messenger.Register<Diagramm2EventArgs>(this);
        }

        /// <summary>
        /// Property to get DeviceMetaData
        /// </summary>
        private DeviceMetaData DeviceMetaData => MtAnalyzerComManager.DeviceMetaData;

        /// <summary>
        /// Property to get or set ConnectionState
        /// </summary>
        public bool ConnectionState
        {
            // Reads false when no manager could be resolved.
            get => MtAnalyzerComManager?.ConnectionState == true;
            set
            {
                if (MtAnalyzerComManager != null)
                {
                    MtAnalyzerComManager.ConnectionState = value;
                }
            }
        }

        /// <summary>
        ///  Property to get or set Transition Data List
        /// </summary>
        public RangeObservableCollection<TransitionData> TransitionDataCollection
        {
            get => MtAnalyzerComManager?.PeakTransitionDataCollection;
            set
            {
                if (MtAnalyzerComManager != null)
                {
                    MtAnalyzerComManager.PeakTransitionDataCollection = value;
                }
            }
        }

        /// <summary>
        /// Property to get or set FirstPeak
        /// </summary>
        public int FirstPeak
        {
            // Falls back to 0 when no manager is resolved.
            get => MtAnalyzerComManager?.PeakFirstPeak == null ? 0 : MtAnalyzerComManager.PeakFirstPeak;
            set
            {
                if (MtAnalyzerComManager != null)
                {
                    MtAnalyzerComManager.PeakFirstPeak = value;
                }
            }
        }

        /// <summary>
        /// Property to get or set LastDiagramEvent
        /// </summary>
        private Diagramm2EventArgs LastDiagramEvent { get; set; }

        /// <summary>
        /// Property to get or set LastSyncDateTime
        /// </summary>
        private DateTime LastSyncDateTime { get; set; }

        /// <summary>
        /// Method to notify all property changed
        /// </summary>
        private void NotifyAllPropertyChanged()
        {
            // Raised together so bindings read the newly assigned collection and values from the
            // manager again.
            OnPropertyChanged(nameof(TransitionDataCollection));
            OnPropertyChanged(nameof(FirstPeak));
            OnPropertyChanged(nameof(ConnectionState));
        }

        #region Public methods

        /// <summary>
        /// Method to load default peak data
        /// </summary>
        public void LoadPeakDefaultData()
        {
            try
            {
                TransitionDataCollection = new RangeObservableCollection<TransitionData>();
                // Enumerable.Repeat yields the same TransitionData reference each time, so every
                // blank row is one shared instance.
                List<TransitionData> list = Enumerable.Repeat(new TransitionData(), Constants.PeakTableRowCount).ToList();
                if (list != null)
                {
                    TransitionDataCollection?.AddRange(list);
                }
                FirstPeak = 0;
                NotifyAllPropertyChanged();
            }
            catch (Exception ex)
            {
                LogManager.WriteError(string.Empty, ex);
            }
        }

        /// <summary>
        /// Method to set peak data
        /// </summary>
        private void SetPeakData(Diagramm2EventArgs args)
        {
            try
            {
                // Outside the peak tab, or for users who are neither service nor expert, nothing
                // is rebuilt; only the busy flag is cleared at the end.
                if (SelectedTabViewType == EnumTabViewTypes.PeakData)
                {
                    if (IsServiceUser || IsExpertUser)
                    {
                        // The busy flag is cleared before returning, so the view does not stay
                        // busy if the device drops or no diagram event has arrived yet.
                        if (ConnectionState == false || args == null || DeviceMetaData == null)
                        {
                            IsBusy = false;
                            return;
                        }

                        int dataLength = args.PeakData.Length;
                        // The scan positions are derived from the same event and the device start
                        // index, and are indexed in step with the peaks.
                        int[] scanArray = CommonUtils.GetPeakPositionsForRawDataGraph(args, DeviceMetaData.StartIndex);

                        List<TransitionData> list = new List<TransitionData>();
                        for (int i = 0; i < dataLength; i++)
                        {
                            TransitionData item = new TransitionData()
                            {
                                DisplayName = $"P{i + 1}",
                                Name = args.PeakData[i].name,
                                Pos_nm = args.PeakData[i].pos_nm,
                                Amplitude = args.PeakData[i].amplitude,
                                Pos_cm = 10000000 / args.PeakData[i].pos_nm,
                                Scan_Pos = scanArray[i],
                            };
                            list.Add(item);
                        }
                        // Pads the table to Constants.PeakTableRowCount rows; with 3 peaks and a
                        // count of 10, 7 blank rows are added. If more peaks arrive than the count
                        // allows, the count goes negative, Enumerable.Repeat throws, the catch
                        // logs it, and IsBusy is left as it was.
                        list.AddRange(Enumerable.Repeat(new TransitionData(), Constants.PeakTableRowCount - list.Count).ToList());

                        // Limits publishing to about once per second. LastSyncDateTime starts at
                        // DateTime.MinValue, so the first event always passes. Later events inside
                        // the window are built but discarded.
                        if (DateTime.Now.Subtract(LastSyncDateTime).TotalSeconds > 1)
                        {
                            // FirstPeak is updated only when the parameter read succeeds;
                            // otherwise it keeps its previous value.
                            if (MtAnalyzerComManager.GetTDLParam_long("FirstPeakIdx", out int firstPeak, true))
                            {
                                FirstPeak = firstPeak;
                            }

                            // A new collection is assigned instead of the old one being cleared,
                            // and the notification below makes bindings pick it up.
                            TransitionDataCollection = new RangeObservableCollection<TransitionData>();
                            if (TransitionDataCollection != null)
                            {
                                TransitionDataCollection.AddRange(list);
                            }
                            NotifyAllPropertyChanged();
                            LastSyncDateTime = DateTime.Now;
                        }
                    }
                }
                // Reached on every path that does not throw and does not return early, including
                // the throttled and non-peak-tab cases.
                IsBusy = false;
            }
            catch (Exception eX)
            {
                // Exceptions are logged and swallowed, so one bad event does not stop later ones.
                LogManager.WriteError(string.Empty, eX);
            }
        }

        /// <summary>
        /// Method to execute tabItemChangedBackgroundWorker DoWork
        /// </summary>
        private void TabItemChangedBackgroundWorker_DoWork(object sender, DoWorkEventArgs e)
        {
            // Runs on a BackgroundWorker thread started from TabItemChanged.
            if (ConnectionState == true)
            {
                // Set before the update so the view shows a busy state; SetPeakData clears it
                // again unless it throws.
                IsBusy = true;
                // Replays the most recent stored event. If none has arrived yet, it is null, and
                // SetPeakData returns after clearing IsBusy.
                SetPeakData(LastDiagramEvent);
                IsTabOpenedFirstTime = false;
            }
            else
            {
                // While disconnected, the tab shows a blank table with FirstPeak 0.
                LoadPeakDefaultData();
            }
        }

        /// <summary>
        /// Only fills defaults when disconnected; a connected view is filled by incoming diagram
        /// events.
        /// </summary>
        protected override void OnLoaded()
        {
            try
            {
                if (ConnectionState == false)
                {
                    LoadPeakDefaultData();
                }
            }
            catch (Exception ex)
            {
                LogManager.WriteError(string.Empty, ex);
            }
        }

        /// <summary>
        /// Method to receive messages - MtAnalyzer Connect Event Args
        /// </summary>        
        public void Receive(ConnectEventArgs args)
        {
            try
            {
                LogManager.WriteErrorInDebugMode($"Start {nameof(PeakDataViewModel)}->Receive->{nameof(ConnectEventArgs)}");
                // BeginInvoke queues the work on the UI dispatcher and returns at once, so the End
                // log line can be written before the lambda runs.
                App.Current.Dispatcher.BeginInvoke(() =>
                {
                    if (ConnectionState == false)
                    {
                        LoadPeakDefaultData();
                    }
                });
                LogManager.WriteErrorInDebugMode($"End {nameof(PeakDataViewModel)}->Receive->{nameof(ConnectEventArgs)}");
            }
            catch (Exception ex)
            {
                LogManager.WriteError(string.Empty, ex);
            }
        }

        /// <summary>
        /// Method to receive messages - MtAnalyzer Diagramm EventArgs
        /// </summary>       
        public void Receive(Diagramm2EventArgs args)
        {
            try
            {
                LogManager.WriteErrorInDebugMode($"Start {nameof(PeakDataViewModel)}->Receive->{nameof(Diagramm2EventArgs)}");

                // While a diagnostic file is being created, the update is queued on the
                // dispatcher; otherwise SetPeakData runs directly on the sender's thread.
                if (App.CreatingDiagnosticFile)
                {
                    App.Current.Dispatcher.BeginInvoke(() =>
                    {
                        if (ConnectionState == true)
                        {
                            // The event is stored before SetPeakData runs, so a later tab switch
                            // replays it even if this update was discarded by the one-second
                            // limit.
                            LastDiagramEvent = args;
                            SetPeakData(args);
                        }
                    });
                }
                else
                {
                    if (ConnectionState == true)
                    {
                        LastDiagramEvent = args;
                        SetPeakData(args);
                    }
                }

                LogManager.WriteErrorInDebugMode($"End {nameof(PeakDataViewModel)}->Receive->{nameof(Diagramm2EventArgs)}");
            }
            catch (Exception ex)
            {
                LogManager.WriteError(string.Empty, ex);
            }
        }

        /// <summary>
        /// Method to execute TabView Changed message received method
        /// </summary>
        /// <param name="message"> TabItemChangedMessage </param>
        protected override void TabItemChanged(TabItemChangedMessage message)
        {
            try
            {
                // Reacts only to switches into the peak tab while connected; other tabs and
                // disconnected switches are ignored.
                if (ConnectionState == true && message.EnumTabViewType == EnumTabViewTypes.PeakData)
                {
                    if (App.CreatingDiagnosticFile)
                    {
                        IsTabOpenedFirstTime = false;
                        // Invoke blocks until the UI thread has rebuilt the table, unlike the
                        // asynchronous worker path.
                        App.Current.Dispatcher.Invoke(new Action(() =>
                        {
                            SetPeakData(LastDiagramEvent);
                        }));
                    }
                    else
                    {
                        // If a previous replay is still running, this request is dropped rather
                        // than queued.
                        if (TabItemChangedBackgroundWorker.IsBusy == false)
                        {
                            TabItemChangedBackgroundWorker.RunWorkerAsync();
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                LogManager.WriteError(string.Empty, ex);
            }
        }

        protected override void Dispose(bool disposing)
        {
            // The null-conditional on the field disposes the worker only if it was ever created;
            // using the property here would create one just to dispose it.
            tabItemChangedBackgroundWorker?.Dispose();
            base.Dispose(disposing);
            GC.Collect();
        }

        #endregion Public methods
    }
}
