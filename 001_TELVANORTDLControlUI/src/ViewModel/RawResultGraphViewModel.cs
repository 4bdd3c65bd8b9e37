/*
 * Keeps a live spectral temperature trend for an OxyPlot chart. Scans arriving as EnvEventArgs2
 * messages are buffered on the UI dispatcher, and CalculateGraphRange moves them into the plotted
 * collection at most about once a second while widening the Y range. The connection state held by
 * the shared MtAnalyzerComManager decides whether scans are accepted. A disconnect or a
 * ResetAllTrendsMessage clears the trend through LoadDefaultData. A user range from the adjust
 * dialog (TempMinLeft/TempMaxLeft) overrides the computed Y range, and zoom state blocks computed
 * range writes. PlotModel must be assigned before data arrives, since several members index its
 * Axes directly.
 */
using CommunityToolkit.Mvvm.Messaging;
using TELVANOR.TDLControl.Common;
using TELVANOR.TDLControl.Common.Enums;
using TELVANOR.TDLControl.Common.RangeObservableCollection;
using TELVANOR.TDLControl.UI.Helper;
using TELVANOR.TDLControl.UI.Messages;
using mtAnalyzerCom;
using OxyPlot;
using System;
using System.ComponentModel;
using System.Linq;
using System.Windows;

namespace TELVANOR.TDLControl.UI.ViewModel
{
    /// <summary>
    /// RawResultGraphViewModel class
    /// </summary>
    [System.CLSCompliant(false)]
    public sealed class RawResultGraphViewModel : TdlControlBaseViewModel, IRecipient<ConnectEventArgs>, IRecipient<EnvEventArgs2>, IRecipient<ResetAllTrendsMessage>
    {
        /// <summary>
        /// Width of the visible X window in samples; MinRangeXAxis starts the window this many
        /// points before the latest count.
        /// </summary>
        public const int MaxPointCount = 5000;
        private MtAnalyzerComManager mtAnalyzerComManager;
        private int sampleIndex;
        private BackgroundWorker tabItemChangedBackgroundWorker;
        /// <summary>
        /// Points already committed to the chart; only CalculateGraphRange appends to it, and
        /// LoadDefaultData clears it.
        /// </summary>
        private RangeObservableCollection<DataPoint> spectralTemperatureTrendDataPoints = new RangeObservableCollection<DataPoint>();
        /// <summary>
        /// Buffer of scans received since the last append; replaced by a new collection after each
        /// append.
        /// </summary>
        private RangeObservableCollection<DataPoint> tempSpectralTemperatureTrendDataPoints = new RangeObservableCollection<DataPoint>();
        /// <summary>
        /// Until data or a reset sets it, the computed Y range is 0..1.
        /// </summary>
        private double maxRangeYAxis = 1;
        private double minRangeYAxis;
        private bool isInZoomingState = false;
        private bool canResetZoomLevel = false;
        private ApplicationNameViewModel applicationNameViewModel;
        private CustomDialogAdjustMinMaxValueViewModel customDialogAdjustMinMaxValueViewModel;
        /// <summary>
        /// Reset trend
        /// </summary>
        public event EventHandler ResetTrend;
        /// <summary>
        /// Resolved lazily from the application's service provider. If the service isn't registered
        /// it stays null and is looked up again on each access; ConnectionState then reads false,
        /// so scans are ignored.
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

        private int SampleIndex
        {
            get => this.sampleIndex;
            set => this.sampleIndex = value;
        }

        /// <summary>
        /// Created on first use; its only work is setting IsBusy.
        /// </summary>
        private BackgroundWorker TabItemChangedBackgroundWorker
        {
            get
            {
                if (this.tabItemChangedBackgroundWorker == null)
                {
                    this.tabItemChangedBackgroundWorker = new BackgroundWorker();
                    this.tabItemChangedBackgroundWorker.DoWork += TabItemChangedBackgroundWorker_DoWork;
                }

                return this.tabItemChangedBackgroundWorker;
            }
        }

        private IDialogService DialogService { get; set; }

        /// <summary>
        /// RawResultGraphViewModel
        /// </summary>
        /// <param name="dialogService">dialogService</param>
        public RawResultGraphViewModel(IDialogService dialogService)
        {
            // Register messages to receive
            this.Messenger.Register<ConnectEventArgs>(this);
            this.Messenger.Register<EnvEventArgs2>(this);
            this.Messenger.Register<ResetAllTrendsMessage>(this);
            // May be null; ApplyAxisRange then shows no dialog and changes nothing.
            this.DialogService = dialogService;
        }

        /// <summary>
        /// Gets and sets PlotModel
        /// </summary>
        public PlotModel PlotModel { get; set; }

        /// <summary>
        /// Gets and sets ConnectionState
        /// </summary>
        public bool ConnectionState
        {
            get
            {
                if (this.MtAnalyzerComManager == null)
                {
                    return false;
                }

                // The state is stored on the manager, not in this view model.
                return this.MtAnalyzerComManager.ConnectionState;
            }

            set
            {
                if (this.MtAnalyzerComManager != null)
                {
                    // Written through to the manager; the change notification is raised even when
                    // no manager exists.
                    this.MtAnalyzerComManager.ConnectionState = value;
                }

                this.OnPropertyChanged("ConnectionState");
            }
        }

        /// <summary>
        /// Gets and sets the Spectral Temperature Current Value
        /// </summary>
        public float SpectralTemperatureCurrentValue
        {
            get
            {
                if (this.MtAnalyzerComManager == null)
                {
                    return 0;
                }

                return this.MtAnalyzerComManager.SpectralTemperatureCurrentValue;
            }

            set
            {
                // Notification is raised only when a manager exists and the value actually
                // changes, so resetting to 0 while already 0 raises nothing.
                if (this.MtAnalyzerComManager != null && this.MtAnalyzerComManager.SpectralTemperatureCurrentValue != value)
                {
                    this.MtAnalyzerComManager.SpectralTemperatureCurrentValue = value;
                    this.OnPropertyChanged("SpectralTemperatureCurrentValue");
                }
            }
        }

        /// <summary>
        /// Gets and sets the DataPoint collection of SpectralTemperatureTrendDataPoints
        /// </summary>
        public RangeObservableCollection<DataPoint> SpectralTemperatureTrendDataPoints
        {
            get
            {
                return this.spectralTemperatureTrendDataPoints;
            }

            set
            {
                if (this.spectralTemperatureTrendDataPoints != value)
                {
                    this.spectralTemperatureTrendDataPoints = value;
                    this.OnPropertyChanged("SpectralTemperatureTrendDataPoints");
                }
            }
        }

        /// <summary>
        /// Gets and sets the DataPoint collection of TempSpectralTemperatureTrendDataPoints
        /// </summary>
        public RangeObservableCollection<DataPoint> TempSpectralTemperatureTrendDataPoints
        {
            get
            {
                return this.tempSpectralTemperatureTrendDataPoints;
            }

            set
            {
                if (this.tempSpectralTemperatureTrendDataPoints != value)
                {
                    // Raises no change notification.
                    this.tempSpectralTemperatureTrendDataPoints = value;
                }
            }
        }

        /// <summary>
        /// Defaults to DateTime.MinValue, so the first scan after construction is appended at once.
        /// </summary>
        private DateTime LastSyncDateTime { get; set; }

        /// <summary>
        /// Gets MajorStepX - used to set Major step in XAxis
        /// </summary>
        public int MajorStepX => GraphHelper.GetMajorCount(this.SpectralTemperatureTrendDataPoints.Count);

        /// <summary>
        /// Gets and sets the TempMinLeft Axis for adj axis
        /// </summary>
        public double TempMinLeft { get; set; }

        /// <summary>
        /// Gets and sets the TempMaxLeft Axis for adj axis
        /// </summary>
        public double TempMaxLeft { get; set; }

        /// <summary>
        /// Gets and sets the minimum Y Axis Range
        /// </summary>
        public double MinRangeYAxis
        {
            get
            {
                // Zero for both means no user range. Once the dialog stores any nonzero limit, the
                // getter returns it instead of the computed range; for example TempMinLeft 20 and
                // TempMaxLeft 80 give 20..80 whatever the data.
                if (this.TempMinLeft != 0 || this.TempMaxLeft != 0)
                {
                    return this.TempMinLeft;
                }

                return this.minRangeYAxis;
            }

            set
            {
                // While zooming the computed value is discarded, but MajorStepYAxis is still
                // refreshed.
                if (!this.IsInZoomingState)
                {
                    this.minRangeYAxis = value;
                    this.OnPropertyChanged("MinRangeYAxis");
                }

                this.OnPropertyChanged("MajorStepYAxis");
            }
        }

        /// <summary>
        /// Gets and sets the maximum Y Axis Range
        /// </summary>
        public double MaxRangeYAxis
        {
            get
            {
                if (this.TempMinLeft != 0 || this.TempMaxLeft != 0)
                {
                    return this.TempMaxLeft;
                }

                return this.maxRangeYAxis;
            }

            set
            {
                if (!this.IsInZoomingState)
                {
                    this.maxRangeYAxis = value;
                    this.OnPropertyChanged("MaxRangeYAxis");
                }

                this.OnPropertyChanged("MajorStepYAxis");
            }
        }

        /// <summary>
        /// Gets MajorStepYAxis - used to set Major step in YAxis
        /// </summary>
        public double MajorStepYAxis 
        { 
            get
            {
                if (this.IsInZoomingState)
                {
                    // While zoomed the step follows the current range of the plot's second axis,
                    // e.g. 20..70 gives 5.
                    return ((this.PlotModel.Axes[1].Maximum - this.PlotModel.Axes[1].Minimum) / 10);
                }

                // Ten steps across the Y range, e.g. 10..30 gives a step of 2.
                return ((this.MaxRangeYAxis - this.MinRangeYAxis) / 10); 
            }
        }

        /// <summary>
        /// Gets the Total X Axis count
        /// </summary>
        public int TotalXAxisCount
        {
            get
            {
                if (this.SpectralTemperatureTrendDataPoints.Count != 0)
                {
                    return this.SpectralTemperatureTrendDataPoints.Count;
                }

                // An empty trend still gets a 100-sample axis.
                return 100;
            }
        }

        /// <summary>
        /// Gets Min Range XAxis
        /// </summary>
        public int MinRangeXAxis
        {
            get
            {
                if (this.TotalXAxisCount > MaxPointCount)
                {
                    // With 5200 points the window starts at 200, keeping the last 5000 samples.
                    return this.TotalXAxisCount - MaxPointCount;
                }

                return 0;
            }
        }

        /// <summary>
        /// Gets and sets the value of Is InZoomingState
        /// </summary>
        public bool IsInZoomingState
        {
            get
            {
                return this.isInZoomingState;
            }

            set
            {
                if (this.isInZoomingState != value)
                {
                    this.isInZoomingState = value;
                }
            }
        }

        /// <summary>
        /// Gets and sets the value of Can Reset ZoomLevel
        /// </summary>
        public bool CanResetZoomLevel
        {
            get
            {
                return this.canResetZoomLevel;
            }

            set
            {
                if (this.canResetZoomLevel != value)
                {
                    this.canResetZoomLevel = value;
                }
            }
        }

        private ApplicationNameViewModel ApplicationNameViewModel
        {
            get
            {
                if (this.applicationNameViewModel == null)
                {
                    // Unlike the other lookups, this cast throws if the service resolves to
                    // another type.
                    this.applicationNameViewModel = (ApplicationNameViewModel)App.Current.Services.GetService(typeof(ApplicationNameViewModel));
                }

                return this.applicationNameViewModel;
            }
        }

        private CustomDialogAdjustMinMaxValueViewModel CustomDialogAdjustMinMaxValueViewModel
        {
            get
            {
                if (this.customDialogAdjustMinMaxValueViewModel == null)
                {
                    // On first resolution the dialog is set to show only the left axis.
                    this.customDialogAdjustMinMaxValueViewModel = App.Current.Services.GetService(typeof(CustomDialogAdjustMinMaxValueViewModel)) as CustomDialogAdjustMinMaxValueViewModel;
                    if (this.customDialogAdjustMinMaxValueViewModel != null)
                    {
                        this.customDialogAdjustMinMaxValueViewModel.CanShowLeftAxis = true;
                        this.customDialogAdjustMinMaxValueViewModel.CanShowRightAxis = false;
                    }
                }

                return this.customDialogAdjustMinMaxValueViewModel;
            }
        }

        /// <summary>
        /// Gets show Adj axis
        /// </summary>
        public bool CanShowAdjAxis => true;

        private void LoadDefaultData()
        {
            // Queued on the UI dispatcher, so the reset runs after the caller returns and in order
            // with scan handlers already queued.
            App.Current.Dispatcher.BeginInvoke(new Action(() =>
            {
                this.SampleIndex = 0;
                this.SpectralTemperatureCurrentValue = 0;
                this.SpectralTemperatureTrendDataPoints.Clear();
                this.TempSpectralTemperatureTrendDataPoints.Clear();
                // Resets Y to 1..2; while zooming these writes are ignored.
                this.MinRangeYAxis = 1;
                this.MaxRangeYAxis = 2;
                this.NotifyAllPropertyChanged();
            }));
        }

        /// <summary>
        /// Method to load default data when not connected
        /// </summary>
        public void Initialize()
        {
            try
            {
                // The lock covers only the check and the queuing; the reset itself runs later on
                // the dispatcher.
                lock (Globals.LockObj)
                {
                    if (!this.ConnectionState)
                    {
                        this.LoadDefaultData();
                    }
                }
            }
            catch (Exception ex)
            {
                LogManager.WriteError(string.Empty, ex);
            }
        }

        /// <summary>
        /// Handle ConnectEventArgs receive message event
        /// </summary>
        /// <param name="args">args object</param>
        public void Receive(ConnectEventArgs args)
        {
            try
            {
                LogManager.WriteErrorInDebugMode("Start RawResultGraphViewModel->Receive->ConnectEventArgs");
                // The state update and the reset happen on the UI thread, after any scan handlers
                // already queued.
                App.Current.Dispatcher.BeginInvoke(new Action(() =>
                {
                    this.ConnectionState = args.State;
                    if (!args.State)
                    {
                        this.LoadDefaultData();
                    }
                }));

                LogManager.WriteErrorInDebugMode("End RawResultGraphViewModel->Receive->ConnectEventArgs");
            }
            catch (Exception e)
            {
                LogManager.WriteError(string.Empty, e);
            }
        }

        /// <summary>
        /// Handle EnvEventArgs2 receive message event
        /// </summary>
        /// <param name="args">args object</param>
        public void Receive(EnvEventArgs2 args)
        {
            try
            {
                LogManager.WriteErrorInDebugMode("Start RawResultGraphViewModel->Receive->EnvEventArgs2");
                App.Current.Dispatcher.BeginInvoke(new Action(() =>
                {
                    // Checked when the queued action runs, not when the message arrives, so scans
                    // queued before a disconnect are dropped.
                    if (!this.ConnectionState)
                    {
                        return;
                    }

                    DataPoint point;
                    // Sample numbers restart at 1 after a reset and become the X value.
                    this.SampleIndex++;

                    // Stored through the property on the manager; the point then reads the value
                    // back from there.
                    this.SpectralTemperatureCurrentValue = args.ResultParam.Temperature_Spectral_C;
                    point = new DataPoint(this.SampleIndex, this.SpectralTemperatureCurrentValue);
                    this.TempSpectralTemperatureTrendDataPoints.Add(point);

                    this.CalculateGraphRange();
                }));

                LogManager.WriteErrorInDebugMode("End RawResultGraphViewModel->Receive->EnvEventArgs2");
            }
            catch (Exception e)
            {
                LogManager.WriteError(string.Empty, e);
            }
        }

        /// <summary>
        /// Dispose
        /// </summary>
        /// <param name="disposing">Dispose flag</param>
        protected override void Dispose(bool disposing)
        {
            // Uses the field, so a worker that was never created isn't created just to be
            // disposed.
            this.tabItemChangedBackgroundWorker?.Dispose();
            GC.Collect();
            base.Dispose(disposing);
        }

        /// <summary>
        /// Handle ResetAllTrendsMessage receive message event
        /// </summary>
        /// <param name="message">ResetAllTrendsMessage</param>
        public void Receive(ResetAllTrendsMessage message)
        {
            try
            {
                LogManager.WriteErrorInDebugMode("Start RawResultGraphViewModel->Receive->ResetAllTrendsMessage");
                // LoadDefaultData only queues the reset. When this handler runs on the UI thread,
                // the zoom flag below is already cleared when the queued Y range writes apply.
                this.LoadDefaultData();
                // CalculateGraphRange clears this flag on the next append that recomputes the
                // range.
                this.CanResetZoomLevel = true;
                this.IsInZoomingState = false;
                // Listeners get null event args.
                this.OnResetTrend(null);
                LogManager.WriteErrorInDebugMode("End RawResultGraphViewModel->Receive->ResetAllTrendsMessage");
            }
            catch (Exception e)
            {
                LogManager.WriteError(string.Empty, e);
            }
        }

        /// <summary>
        /// Method to copy DataPoint of graph
        /// </summary>
        public void CopyToClipboard()
        {
            try
            {
                string header = string.Empty;
                // The header row names the two columns, separated by a tab to match the data rows.
                header = Resources.ScanNrT + "\t" + Resources.TemperatureDegree + "\n";
                var csv = new CsvExport<DataPoint>();
                // Only committed points are copied; scans still in the buffer are not.
                Clipboard.SetText(header + csv.GetCsvString("\t", this.SpectralTemperatureTrendDataPoints, null, false));
            }
            catch (Exception e)
            {
                LogManager.WriteError(string.Empty, e);
            }
        }

        /// <summary>
        /// Method to Recalculate axis range
        /// </summary>
        public void RecalculateAxis()
        {
            if (this.SpectralTemperatureTrendDataPoints.Count > 0)
            {
                // Fits Y to the committed data; a flat trend of all 30 gives 30..31. The equality
                // check reads the getters, so it compares the user range whenever one is set.
                this.MinRangeYAxis = this.SpectralTemperatureTrendDataPoints.Select(x => x.Y).Min();
                this.MaxRangeYAxis = this.SpectralTemperatureTrendDataPoints.Select(x => x.Y).Max();

                if (this.MinRangeYAxis == this.MaxRangeYAxis)
                {
                    this.MaxRangeYAxis += 1;
                }
            }

            this.NotifyAllPropertyChanged();
        }

        /// <summary>
        /// Method  used to Apply AxisRange set by user
        /// </summary>
        public void ApplyAxisRange()
        {
            // Show Custom dialog window
            this.ResetCustomDialogAdjustMinMaxValue();
            if (this.CustomDialogAdjustMinMaxValueViewModel != null)
            {
                // The result is null when no dialog service exists; only an explicit true applies
                // the values.
                var retValue = this.DialogService?.ShowDialog<CustomDialogAdjustMinMaxValueViewModel>(this.CustomDialogAdjustMinMaxValueViewModel);
                if (retValue != null && retValue.HasValue && (bool)retValue)
                {
                    // The limits are stored before the axis type is checked. They therefore
                    // override MinRangeYAxis and MaxRangeYAxis even when the left axis isn't
                    // changed; entering 0 and 0 removes the override.
                    this.TempMinLeft = this.CustomDialogAdjustMinMaxValueViewModel.MinLeft;
                    this.TempMaxLeft = this.CustomDialogAdjustMinMaxValueViewModel.MaxLeft;

                    if (this.CustomDialogAdjustMinMaxValueViewModel.SelectedEnumAxisType == EnumAxisType.Left && this.TempMinLeft != this.TempMaxLeft)
                    {                        
                        // Setting the absolute limits too keeps panning and zooming inside the
                        // chosen range; Reset drops any current zoom so the axis shows exactly
                        // this range.
                        this.PlotModel.Axes[1].Minimum = this.TempMinLeft;
                        this.PlotModel.Axes[1].AbsoluteMinimum = this.TempMinLeft;
                        this.PlotModel.Axes[1].Maximum = this.TempMaxLeft;
                        this.PlotModel.Axes[1].AbsoluteMaximum = this.TempMaxLeft;
                        this.PlotModel.Axes[1].Reset();
                    }
                }
            }
        }

        private void CalculateGraphRange()
        {
            // A scan that arrives within one second of the previous sync is not appended here. Its
            // point waits in TempSpectralTemperatureTrendDataPoints and is appended with the
            // next sync.
            if (DateTime.Now.Subtract(this.LastSyncDateTime).TotalSeconds > 1)
            {
                if (!this.IsInZoomingState)
                {
                    // The range is taken from points already committed, before this batch is
                    // added, so the newest buffered scans count only at the next append.
                    if (this.SpectralTemperatureTrendDataPoints?.Count > 0)
                    {
                        double minY = this.SpectralTemperatureTrendDataPoints.Select(x => x.Y).Min();
                        double maxY = this.SpectralTemperatureTrendDataPoints.Select(x => x.Y).Max();

                        if (this.CanResetZoomLevel)
                        {
                            this.CanResetZoomLevel = false;
                        }

                        // Both are NaN only when every committed Y is NaN; the range then falls
                        // back to 1..2.
                        if (double.IsNaN(minY) && double.IsNaN(maxY))
                        {
                            minY = 1;
                            maxY = 2;
                        }

                        // The range only grows while the current minimum is positive. For example,
                        // current 20..40 with data 25..45 gives 20..45. A zero or negative current
                        // minimum is replaced by the data minimum, and the maximum check uses the
                        // minimum just written.
                        this.MinRangeYAxis = this.MinRangeYAxis > 0 && this.MinRangeYAxis < minY ? this.MinRangeYAxis : minY;
                        this.MaxRangeYAxis = this.MinRangeYAxis > 0 && this.MaxRangeYAxis > maxY ? this.MaxRangeYAxis : maxY;

                        // A flat trend is widened by 5 each way, e.g. 30..30 becomes 25..35.
                        if (this.MinRangeYAxis == this.MaxRangeYAxis)
                        {
                            this.MinRangeYAxis -= 5;
                            this.MaxRangeYAxis += 5;
                        }
                    }
                }

                // The whole buffered batch is added in one AddRange call.
                this.SpectralTemperatureTrendDataPoints.AddRange(this.TempSpectralTemperatureTrendDataPoints);
                // A fresh collection collects the scans that arrive until the next append.
                this.TempSpectralTemperatureTrendDataPoints = new RangeObservableCollection<DataPoint>();
                this.LastSyncDateTime = DateTime.Now;
                this.NotifyAllPropertyChanged();
            }

            // Cleared for every scan handled, appended or not, ending the busy state set by the
            // tab-change worker.
            this.IsBusy = false;
        }

        private void NotifyAllPropertyChanged()
        {
            this.OnPropertyChanged("MajorStepX");
            this.OnPropertyChanged("MinRangeYAxis");
            this.OnPropertyChanged("MaxRangeYAxis");
            this.OnPropertyChanged("MajorStepYAxis");
            this.OnPropertyChanged("TotalXAxisCount");
            this.OnPropertyChanged("MinRangeXAxis");
            // Resetting the X axis drops any pan or zoom on it so it follows the updated window;
            // this needs a PlotModel with at least one axis.
            this.PlotModel.Axes[0].Reset();
        }

        private void TabItemChangedBackgroundWorker_DoWork(object sender, DoWorkEventArgs e)
        {
            // Runs on a worker thread after TabItemChanged starts it for the raw result graph tab.
            if (!this.IsBusy)
            {
                this.IsBusy = true;
            }
        }

        private void OnResetTrend(EventArgs e)
        {
            this.ResetTrend?.Invoke(this, e);
        }

        private void ResetCustomDialogAdjustMinMaxValue()
        {
            if (this.CustomDialogAdjustMinMaxValueViewModel != null)
            {
                // The dialog is prefilled with the committed data range, or 0..0 when the trend is
                // empty.
                this.CustomDialogAdjustMinMaxValueViewModel.MinLeft = this.SpectralTemperatureTrendDataPoints.Count > 0 ? this.SpectralTemperatureTrendDataPoints.Min(x => x.Y) : 0;
                this.CustomDialogAdjustMinMaxValueViewModel.MaxLeft = this.SpectralTemperatureTrendDataPoints.Count > 0 ? this.SpectralTemperatureTrendDataPoints.Max(x => x.Y) : 0;
                this.CustomDialogAdjustMinMaxValueViewModel.CanShowLeftAxis = true;
                this.CustomDialogAdjustMinMaxValueViewModel.CanShowRightAxis = false;
            }
        }

        protected override void TabItemChanged(TabItemChangedMessage message)
        {
            // Skips the request while the worker is still running, so repeated tab switches don't
            // start it twice.
            if (!this.TabItemChangedBackgroundWorker.IsBusy)
            {
                if (this.SelectedTabViewType == EnumTabViewTypes.RawResultGraph)
                {
                    this.TabItemChangedBackgroundWorker.RunWorkerAsync();
                }
            }
        }
    }
}
