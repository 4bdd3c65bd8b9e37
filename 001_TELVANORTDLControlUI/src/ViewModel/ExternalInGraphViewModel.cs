/*
 * Keeps live temperature and pressure trend series for the ExternalIn graph in step with the
 * analyzer connection and each EnvEventArgs2 reading. Readings arrive as messenger messages and
 * are passed to the UI dispatcher. There they are converted to the device's current units and
 * buffered. At most about once a second the buffers are flushed into the bound series, and the two
 * Y-axis ranges are widened to fit. Connection, reset and unit-change messages clear, reset or
 * convert that state. An axis dialog can pin either Y axis, and the pinned values then take over
 * the range getters.
 */
using CommunityToolkit.Mvvm.Messaging;
using DevExpress.Mvvm;
using TELVANOR.TDLControl.Common;
using TELVANOR.TDLControl.Common.RangeObservableCollection;
using TELVANOR.TDLControl.Common.Utilities;
using TELVANOR.TDLControl.UI.Helper;
using TELVANOR.TDLControl.UI.Messages;
using mtAnalyzerCom;
using OxyPlot;
using OxyPlot.Axes;
using OxyPlot.Wpf;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Linq;

namespace TELVANOR.TDLControl.UI.ViewModel
{
    /// <summary>
    /// View model for the graph tab. The seven IRecipient interfaces are matched one-to-one by the
    /// Register calls in the constructor and the Receive overloads below, so adding a message type
    /// needs both.
    /// </summary>
    [CLSCompliant(false)]
    public sealed class ExternalInGraphViewModel : TdlControlBaseViewModel, IRecipient<ConnectEventArgs>, IRecipient<EnvEventArgs2>, IRecipient<ResetAllTrendsMessage>, IRecipient<TemperatureTypeChangingMessage>, IRecipient<TemperatureTypeChangedMessage>, IRecipient<PressureTypeChangingMessage>, IRecipient<PressureTypeChangedMessage>
    {
        /// <summary>
        /// Width of the visible X window in samples, used by MinRangeXCount to scroll the axis once
        /// the series grows past it.
        /// </summary>
        public const int MaxPointCount = 5000;

        private MtAnalyzerComManager mtAnalyzerComManager;
        /// <summary>
        /// Series bound to the plot; they only grow through the once-per-second flush in
        /// CalculateGraphRange or get replaced whole on a unit change.
        /// </summary>
        private RangeObservableCollection<DataPoint> _temperatureTrendDataPoints = new RangeObservableCollection<DataPoint>();
        private RangeObservableCollection<DataPoint> _pressureTrendDataPoints = new RangeObservableCollection<DataPoint>();
        /// <summary>
        /// Per-sample buffers that collect points between flushes; CalculateGraphRange copies them
        /// into the bound series and then empties them.
        /// </summary>
        private IList<DataPoint> _tempPressureTrendDataPoints = new List<DataPoint>();
        private IList<DataPoint> _tempTemperatureTrendDataPoints = new List<DataPoint>();
        /// <summary>
        /// Set by a "changing" message and cleared only after the matching "changed" conversion has
        /// run on the dispatcher; while set, new points of that quantity are not buffered or
        /// flushed.
        /// </summary>
        private bool isTemperatureConversionInProgress;
        private bool isPressureConversionInProgress;
        private BackgroundWorker tabItemChangedBackgroundWorker;
        /// <summary>
        /// X value of the next point; LoadDefaultData sets it to 0, so the first sample after a
        /// reset gets X = 1.
        /// </summary>
        private int sampleIndex;
        /// <summary>
        /// Auto-scaled axis bounds behind the range properties; the getters return these only while
        /// no pinned range is stored in the TempMin/TempMax properties.
        /// </summary>
        private double minRangeYAxis = 0, maxRangeYAxis = 1;
        private double minRangeY1Axis = 0, maxRangeY1Axis = 1;
        /// <summary>
        /// While true, the range setters keep their stored bounds, and the major steps are taken
        /// from the live plot axes.
        /// </summary>
        private bool isInZoomingState;
        private bool canResetZoomLevel;
        private CustomDialogAdjustMinMaxValueViewModel customDialogAdjustMinMaxValueViewModel;

        #region Constructor

        public ExternalInGraphViewModel(IDialogService dialogService)
        {
            // Each Register here pairs with one Receive overload; a message type missing from this
            // list never reaches its handler.
            Messenger.Register<ConnectEventArgs>(this);
            Messenger.Register<EnvEventArgs2>(this);
            Messenger.Register<ResetAllTrendsMessage>(this);
            Messenger.Register<TemperatureTypeChangingMessage>(this);
            Messenger.Register<TemperatureTypeChangedMessage>(this);
            Messenger.Register<PressureTypeChangingMessage>(this);
            Messenger.Register<PressureTypeChangedMessage>(this);

            DialogService = dialogService;
        }

        #endregion

        #region Properties

        /// <summary>
        /// Resolved lazily from the application's service container on first use and then cached;
        /// the properties below treat a null result as "not connected" rather than failing.
        /// </summary>
        MtAnalyzerComManager MtAnalyzerComManager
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

        DeviceMetaData DeviceMetaData
        {
            get
            {
                return this.MtAnalyzerComManager.DeviceMetaData;
            }
        }

        DateTime LastSyncDateTime { get; set; }

        /// <summary>
        /// Created on first use with DoWork hooked once; TabItemChanged starts it, and Dispose
        /// disposes it only if it was ever created.
        /// </summary>
        BackgroundWorker TabItemChangedBackgroundWorker
        {
            get
            {
                if (tabItemChangedBackgroundWorker == null)
                {
                    tabItemChangedBackgroundWorker = new BackgroundWorker();
                    tabItemChangedBackgroundWorker.DoWork += TabItemChangedBackgroundWorker_DoWork;
                }

                return tabItemChangedBackgroundWorker;
            }
        }

        private IDialogService DialogService { get; set; }

        /// <summary>
        /// Must be assigned before any path reaches NotifyAllPropertyChanged, MajorStepYAxis during
        /// zoom, or ApplyAxisRange, since all of them index its Axes directly.
        /// </summary>
        public PlotModel PlotModel { get; set; }

        /// <summary>
        /// State lives on the shared manager rather than here, so every view model reading that
        /// manager sees the same value; a change notification is raised only when the value
        /// actually changes.
        /// </summary>
        public bool ConnectionState
        {
            get
            {
                if (this.MtAnalyzerComManager == null)
                {
                    return false;
                }

                return this.MtAnalyzerComManager.ConnectionState;
            }

            set
            {
                if (this.MtAnalyzerComManager != null)
                {
                    if (this.MtAnalyzerComManager.ConnectionState != value)
                    {
                        this.MtAnalyzerComManager.ConnectionState = value;
                        OnPropertyChanged("ConnectionState");
                    }
                }
            }
        }

        public bool ShowTemperatureTrend
        {
            get
            {
                if (this.MtAnalyzerComManager == null)
                {
                    return false;
                }

                return this.MtAnalyzerComManager.ShowTemperatureTrend;
            }
            set
            {
                if (this.MtAnalyzerComManager != null)
                {
                    // Besides storing the flag on the manager, this enables the dialog's left axis
                    // and re-raises CanShowAdjAxis, whose value depends on both trend flags.
                    if (this.MtAnalyzerComManager.ShowTemperatureTrend != value)
                    {
                        this.MtAnalyzerComManager.ShowTemperatureTrend = value;
                        this.CustomDialogAdjustMinMaxValueViewModel.CanShowLeftAxis = value;
                        OnPropertyChanged("ShowTemperatureTrend");
                        OnPropertyChanged("CanShowAdjAxis");
                    }
                }
            }
        }

        public bool ShowPressureTrend
        {
            get
            {
                if (this.MtAnalyzerComManager == null)
                {
                    return false;
                }

                return this.MtAnalyzerComManager.ShowPressureTrend;
            }
            set
            {
                if (this.MtAnalyzerComManager != null)
                {
                    if (this.MtAnalyzerComManager.ShowPressureTrend != value)
                    {
                        // Mirrors ShowTemperatureTrend for the pressure trend and the dialog's
                        // right axis.
                        this.MtAnalyzerComManager.ShowPressureTrend = value;
                        this.CustomDialogAdjustMinMaxValueViewModel.CanShowRightAxis = value;
                        OnPropertyChanged("ShowPressureTrend");
                        OnPropertyChanged("CanShowAdjAxis");
                    }
                }
            }
        }

        public RangeObservableCollection<DataPoint> TemperatureTrendDataPoints
        {
            get
            {
                return _temperatureTrendDataPoints;
            }
            set
            {
                if (_temperatureTrendDataPoints != value)
                {
                    _temperatureTrendDataPoints = value;
                    OnPropertyChanged("TemperatureTrendDataPoints");
                }
            }
        }

        public RangeObservableCollection<DataPoint> PressureTrendDataPoints
        {
            get
            {
                return _pressureTrendDataPoints;
            }
            set
            {
                if (_pressureTrendDataPoints != value)
                {
                    _pressureTrendDataPoints = value;
                    OnPropertyChanged("PressureTrendDataPoints");
                }
            }
        }

        /// <summary>
        /// The buffer setters raise no notification because these lists are never bound; they are
        /// only read and emptied by CalculateGraphRange.
        /// </summary>
        public IList<DataPoint> TempPressureTrendDataPoints
        {
            get
            {
                return _tempPressureTrendDataPoints;
            }
            set
            {
                if (_tempPressureTrendDataPoints != value)
                {
                    _tempPressureTrendDataPoints = value;
                }
            }
        }

        public IList<DataPoint> TempTemperatureTrendDataPoints
        {
            get
            {
                return _tempTemperatureTrendDataPoints;
            }
            set
            {
                if (_tempTemperatureTrendDataPoints != value)
                {
                    _tempTemperatureTrendDataPoints = value;
                }
            }
        }

        public int SampleIndex
        {
            get
            {
                return sampleIndex;
            }
            set
            {
                if (sampleIndex != value)
                {
                    sampleIndex = value;
                }
            }
        }

        /// <summary>
        /// Left edge of the scrolling X window. For example, with 5200 temperature points it
        /// returns 200, so the last 5000 samples are shown; at 5000 points or fewer it stays 0.
        /// </summary>
        public int MinRangeXCount
        {
            get
            {
                if (TotalXAxisCount > MaxPointCount)
                {
                    return TotalXAxisCount - MaxPointCount;
                }

                return 0;
            }
        }

        /// <summary>
        /// Based on the temperature series only, and never below 1: an empty series reports 1.
        /// </summary>
        public int TotalXAxisCount
        {
            get
            {
                if (TemperatureTrendDataPoints.Count != 0)
                {
                    return TemperatureTrendDataPoints.Count;
                }

                return 1;
            }
        }

        public int MajorStepXAxis
        {
            get
            {
                // The step depends only on the temperature point count, so it changes on each
                // flush and is re-raised from NotifyAllPropertyChanged.
                return GraphHelper.GetMajorCountExternalIn(TemperatureTrendDataPoints.Count);
            }
        }

        /// <summary>
        /// Pinned axis bounds from the adjust dialog. The value 0 to 0 means "not pinned", which is
        /// why ResetAllTrendsMessage zeroes all four.
        /// </summary>
        public double TempMinLeft
        {
            get; set;
        }

        public double TempMaxLeft
        {
            get; set;
        }

        public double TempMinRight
        {
            get; set;
        }

        public double TempMaxRight
        {
            get; set;
        }

        public double MinRangeYAxis
        {
            // With TempMinLeft 10 and TempMaxLeft 40 stored, this returns 10 no matter what the
            // setter last wrote; only when both are 0 does the auto-scaled field show through.
            get => TempMinLeft == 0 && TempMaxLeft == 0 ? this.minRangeYAxis : TempMinLeft;
            set
            {
                // During zoom the new bound is discarded, so auto-scaling cannot move an axis the
                // user has zoomed; the step is still re-raised because it then follows the plot
                // axis.
                if (!IsInZoomingState)
                {
                    this.minRangeYAxis = value;
                    OnPropertyChanged("MinRangeYAxis");
                }

                OnPropertyChanged("MajorStepYAxis");
            }
        }

        public double MaxRangeYAxis
        {
            get => TempMinLeft == 0 && TempMaxLeft == 0 ? this.maxRangeYAxis : TempMaxLeft;
            set
            {
                if (!IsInZoomingState)
                {
                    this.maxRangeYAxis = value;
                    OnPropertyChanged("MaxRangeYAxis");
                }

                OnPropertyChanged("MajorStepYAxis");
            }
        }

        public double MajorStepYAxis
        {
            get
            {
                // Ten major ticks across the visible span: a zoomed axis showing 20 to 30 gives a
                // step of 1, otherwise the same is computed from the range properties.
                if (IsInZoomingState)
                {
                    return (PlotModel.Axes[1].Maximum - PlotModel.Axes[1].Minimum) / 10;
                }

                return (MaxRangeYAxis - MinRangeYAxis) / 10;
            }
        }


        /// <summary>
        /// The right (pressure) axis uses the same rules as the left axis, with
        /// TempMinRight/TempMaxRight as its pinned range.
        /// </summary>
        public double MinRangeY1Axis
        {
            get => TempMinRight == 0 && TempMaxRight == 0 ? this.minRangeY1Axis : TempMinRight;
            set
            {
                if (!IsInZoomingState)
                {
                    this.minRangeY1Axis = value;
                    OnPropertyChanged("MinRangeY1Axis");
                }

                OnPropertyChanged("MajorStepY1Axis");
            }
        }

        public double MaxRangeY1Axis
        {
            get => TempMinRight == 0 && TempMaxRight == 0 ? this.maxRangeY1Axis : TempMaxRight;
            set
            {
                if (!IsInZoomingState)
                {
                    this.maxRangeY1Axis = value;
                    OnPropertyChanged("MaxRangeY1Axis");
                }

                OnPropertyChanged("MajorStepY1Axis");
            }
        }

        public double MajorStepY1Axis
        {
            get
            {
                if (IsInZoomingState)
                {
                    // Axes[2] is the axis that ApplyAxisRange pins with the right-hand range.
                    return (PlotModel.Axes[2].Maximum - PlotModel.Axes[2].Minimum) / 10;
                }

                return (MaxRangeY1Axis - MinRangeY1Axis) / 10;
            }
        }

        public bool IsInZoomingState
        {
            get
            {
                return isInZoomingState;
            }
            set
            {
                if (isInZoomingState != value)
                {
                    isInZoomingState = value;
                }
            }
        }

        /// <summary>
        /// Set by a trend reset so that the next flush in CalculateGraphRange fits both axes to the
        /// stored series instead of only widening; it is cleared there after one use.
        /// </summary>
        public bool CanResetZoomLevel
        {
            get
            {
                return canResetZoomLevel;
            }
            set
            {
                if (canResetZoomLevel != value)
                {
                    canResetZoomLevel = value;
                }
            }
        }

        /// <summary>
        /// Resolved lazily from the service container like the manager; the trend setters
        /// dereference it without a null check, while the dialog methods check for null.
        /// </summary>
        CustomDialogAdjustMinMaxValueViewModel CustomDialogAdjustMinMaxValueViewModel
        {
            get
            {
                if (customDialogAdjustMinMaxValueViewModel == null)
                {
                    customDialogAdjustMinMaxValueViewModel = App.Current.Services.GetService(typeof(CustomDialogAdjustMinMaxValueViewModel)) as CustomDialogAdjustMinMaxValueViewModel;
                }
                return customDialogAdjustMinMaxValueViewModel;
            }
        }

        public bool CanShowAdjAxis
        {
            get
            {
                return ShowTemperatureTrend || ShowPressureTrend;
            }
        }

        #endregion

        #region Methods

        /// <summary>
        /// The clearing runs later on the dispatcher, so this returns before the series are empty,
        /// and the catch only covers the scheduling itself. The defaults 1 to 2 for both axes are
        /// the values that CalculateGraphRange's widening conditions compare against.
        /// </summary>
        private void LoadDefaultData()
        {
            try
            {
                App.Current.Dispatcher.BeginInvoke(new Action(() =>
                {
                    sampleIndex = 0;
                    TemperatureTrendDataPoints.Clear();
                    PressureTrendDataPoints.Clear();
                    TempTemperatureTrendDataPoints.Clear();
                    TempPressureTrendDataPoints.Clear();
                    MinRangeYAxis = 1;
                    MaxRangeYAxis = 2;
                    MinRangeY1Axis = 1;
                    MaxRangeY1Axis = 2;
                    NotifyAllPropertyChanged();
                }), null);
            }
            catch (Exception ex)
            {
                LogManager.WriteError(string.Empty, ex);
            }
        }

        /// <summary>
        /// Re-raises every bound property after a bulk change, then resets Axes[0] so that axis
        /// drops any manual zoom or pan.
        /// </summary>
        private void NotifyAllPropertyChanged()
        {
            OnPropertyChanged("ConnectionState");
            OnPropertyChanged("ShowTemperatureTrend");
            OnPropertyChanged("ShowPressureTrend");

            OnPropertyChanged("TemperatureTrendDataPoints");
            OnPropertyChanged("PressureTrendDataPoints");
            OnPropertyChanged("MajorStepXAxis");
            OnPropertyChanged("MajorStepY");
            OnPropertyChanged("MinRangeXCount");
            OnPropertyChanged("TotalXAxisCount");

            OnPropertyChanged("MinRangeYAxis");
            OnPropertyChanged("MaxRangeYAxis");
            OnPropertyChanged("MajorStepYAxis");

            OnPropertyChanged("MinRangeY1Axis");
            OnPropertyChanged("MaxRangeY1Axis");
            OnPropertyChanged("MajorStepY1Axis");

            PlotModel.Axes[0].Reset();
        }

        /// <summary>
        /// Runs on the dispatcher. A sample is taken only while connected; SampleIndex advances
        /// even when no device metadata is available, which leaves a gap in X.
        /// </summary>
        private void SetExternalInTrendData(EnvEventArgs2 args)
        {
            try
            {
                if (this.ConnectionState)
                {
                    SampleIndex++;
                    if (DeviceMetaData != null)
                    {
                        // Readings arrive in Celsius and hPa and are converted to the device's
                        // currently selected units before buffering, so the series hold display
                        // units.
                        var temperature = TemperatureConverter.ConvertFromCelsius(args.ResultParam.Temperature_C, DeviceMetaData.TemperatureType);
                        DataPoint temperatureTrendData = new DataPoint(SampleIndex, temperature);
                        if (!isTemperatureConversionInProgress)
                        {
                            TempTemperatureTrendDataPoints.Add(temperatureTrendData);
                        }

                        var pressure = PressureConverter.ConvertFromMilliBars(args.ResultParam.Pressure_hPa, DeviceMetaData.PressureType);
                        DataPoint pressureTrendData = new DataPoint(SampleIndex, pressure);
                        if (!isPressureConversionInProgress)
                        {
                            TempPressureTrendDataPoints.Add(pressureTrendData);
                        }
                    }

                    // Called for every sample; the method itself decides whether a second has
                    // passed and a flush is due.
                    CalculateGraphRange();
                }
            }
            catch (Exception ex)
            {
                LogManager.WriteError(string.Empty, ex);
            }
        }

        /// <summary>
        /// Flushes at most about once per second. Until then points stay in the buffers, so many
        /// samples reach the bound series in one AddRange and one round of notifications. When due,
        /// the axis ranges are refit unless zoomed, both buffers are copied and emptied, and the
        /// sync time is stamped.
        /// </summary>
        private void CalculateGraphRange()
        {
            if ((DateTime.Now.Subtract(LastSyncDateTime).TotalSeconds > 1))
            {
                if (!IsInZoomingState)
                {
                    // Extremes of the buffered batch only; the widening below compares them
                    // against the current bounds instead of rescanning the whole series.
                    var tempMinValue = TempTemperatureTrendDataPoints.Select(x => x.Y).Min();
                    var tempMaxValue = TempTemperatureTrendDataPoints.Select(x => x.Y).Max();
                    var tempMinValue_1 = TempPressureTrendDataPoints.Select(x => x.Y).Min();
                    var tempMaxValue_1 = TempPressureTrendDataPoints.Select(x => x.Y).Max();
                    // After a reset, one flush fits the bounds exactly to the stored series and
                    // then returns to widening mode.
                    if (CanResetZoomLevel)
                    {
                        CanResetZoomLevel = false;

                        MinRangeYAxis = TemperatureTrendDataPoints.Select(x => x.Y).Min();
                        MaxRangeYAxis = TemperatureTrendDataPoints.Select(x => x.Y).Max();

                        MinRangeY1Axis = PressureTrendDataPoints.Select(x => x.Y).Min();
                        MaxRangeY1Axis = PressureTrendDataPoints.Select(x => x.Y).Max();
                    }
                    else
                    {
                        // The bounds only widen once they are above the defaults. For example,
                        // with a minimum of 1 the batch minimum 22.5 is taken; a later batch
                        // minimum of 22.0 then lowers it to 22.0, while a batch minimum of 23
                        // keeps 22.0. A stored minimum of 1 or less is always replaced by the
                        // batch minimum. The maximum uses the same logic with a threshold of 2.
                        MinRangeYAxis = MinRangeYAxis > 1 && MinRangeYAxis < tempMinValue ? MinRangeYAxis : tempMinValue;
                        MaxRangeYAxis = MaxRangeYAxis > 2 && MaxRangeYAxis > tempMaxValue ? MaxRangeYAxis : tempMaxValue;

                        MinRangeY1Axis = MinRangeY1Axis > 1 && MinRangeY1Axis < tempMinValue_1 ? MinRangeY1Axis : tempMinValue_1;
                        MaxRangeY1Axis = MaxRangeY1Axis > 2 && MaxRangeY1Axis > tempMaxValue_1 ? MaxRangeY1Axis : tempMaxValue_1;
                    }

                    // A flat trend, e.g. 20 to 20, is opened to 15 to 25 so the span and
                    // MajorStepYAxis are not zero.
                    if (minRangeYAxis == maxRangeYAxis)
                    {
                        MinRangeYAxis -= 5;
                        MaxRangeYAxis += 5;
                    }

                    if (MinRangeY1Axis == MaxRangeY1Axis)
                    {
                        MinRangeY1Axis -= 5;
                        MaxRangeY1Axis += 5;
                    }
                }

                // A quantity whose unit change is pending is not flushed, but its buffer is
                // emptied below anyway.
                if (!isTemperatureConversionInProgress)
                {
                    TemperatureTrendDataPoints.AddRange(TempTemperatureTrendDataPoints);
                }

                if (!isPressureConversionInProgress)
                {
                    PressureTrendDataPoints.AddRange(TempPressureTrendDataPoints);
                }

                TempTemperatureTrendDataPoints.Clear();
                TempPressureTrendDataPoints.Clear();

                this.LastSyncDateTime = DateTime.Now;
                NotifyAllPropertyChanged();
            }

            // Clears the busy flag set by the tab-change worker on every call, whether or not a
            // flush happened.
            IsBusy = false;
        }

        /// <summary>
        /// Runs on a worker thread and only raises the busy flag when this graph's tab is the
        /// selected one; the flag is cleared by the next CalculateGraphRange call.
        /// </summary>
        private void TabItemChangedBackgroundWorker_DoWork(object sender, DoWorkEventArgs e)
        {
            if (base.SelectedTabViewType == EnumTabViewTypes.ExternalInGraph)
            {
                IsBusy = true;
            }
        }

        private void OnResetTrend(EventArgs e)
        {
            // Raised with null arguments from the reset handler, so subscribers must not rely on
            // the EventArgs.
            ResetTrend?.Invoke(this, e);
        }

        public event EventHandler ResetTrend;

        /// <summary>
        /// Prepares the dialog before it is shown: the axes it may edit follow the trend flags, and
        /// its bounds start at each series' extremes, or 0 for an empty series.
        /// </summary>
        private void ResetCustomDialogAdjustMinMaxValue()
        {
            if (this.CustomDialogAdjustMinMaxValueViewModel != null)
            {
                this.CustomDialogAdjustMinMaxValueViewModel.CanShowLeftAxis = this.ShowTemperatureTrend;
                this.CustomDialogAdjustMinMaxValueViewModel.CanShowRightAxis = this.ShowPressureTrend;
                this.CustomDialogAdjustMinMaxValueViewModel.MinLeft = TemperatureTrendDataPoints.Count > 0 ? TemperatureTrendDataPoints.Min(x => x.Y) : 0;
                this.CustomDialogAdjustMinMaxValueViewModel.MaxLeft = TemperatureTrendDataPoints.Count > 0 ? TemperatureTrendDataPoints.Max(x => x.Y) : 0;
                this.CustomDialogAdjustMinMaxValueViewModel.MinRight = PressureTrendDataPoints.Count > 0 ? PressureTrendDataPoints.Min(x => x.Y) : 0;
                this.CustomDialogAdjustMinMaxValueViewModel.MaxRight = PressureTrendDataPoints.Count > 0 ? PressureTrendDataPoints.Max(x => x.Y) : 0;
            }
        }

        #endregion

        #region Public Methods

        public void Initialize()
        {
            try
            {
                // Holds the shared global lock while enabling both trends; the default-data reset
                // it may start runs later on the dispatcher, after the lock is released.
                lock (Globals.LockObj)
                {
                    this.ShowTemperatureTrend = true;
                    this.ShowPressureTrend = true;
                    if (!ConnectionState)
                    {
                        LoadDefaultData();
                    }
                }
            }
            catch (Exception ex)
            {
                LogManager.WriteError(string.Empty, ex);
            }
        }

        /// <summary>
        /// Builds tab-separated text for the clipboard: a header with the pressure scan and label
        /// columns, plus the temperature columns only when both series have the same number of
        /// points, followed by the rows CsvExport builds from the two series.
        /// </summary>
        public void CopyToClipboard()
        {
            try
            {
                var pressureLabel = this.MtAnalyzerComManager?.MeasurementDataPressureLabel;
                var temperatureLabel = this.MtAnalyzerComManager?.MeasurementDataTemperatureLabel;
                var headerText = Resources.ScanP + '\t' + pressureLabel + '\t';
                if (PressureTrendDataPoints.Count == TemperatureTrendDataPoints.Count)
                {
                    headerText += Resources.ScanT + '\t' + temperatureLabel + '\n';
                }

                CsvExport<DataPoint> csvExportHelper = new CsvExport<DataPoint>();
                headerText += csvExportHelper.GetCsvString("\t", PressureTrendDataPoints, TemperatureTrendDataPoints, false);
                System.Windows.Clipboard.SetText(headerText);
            }
            catch (Exception ex)
            {
                LogManager.WriteError(string.Empty, ex);
            }
        }

        /// <summary>
        /// The trend update is queued to the UI dispatcher, where the bound collections and the
        /// plot live; this method returns before the sample is processed.
        /// </summary>
        public void Receive(EnvEventArgs2 args)
        {
            try
            {
                LogManager.WriteErrorInDebugMode("Start ExternalInGraphViewModel->Receive->EnvEventArgs2");
                App.Current.Dispatcher.BeginInvoke(new Action(() =>
                {
                    SetExternalInTrendData(args);
                }), null);

                LogManager.WriteErrorInDebugMode("End ExternalInGraphViewModel->Receive->EnvEventArgs2");
            }
            catch (Exception ex)
            {
                LogManager.WriteError(string.Empty, ex);
            }
        }

        /// <summary>
        /// Stores the new state on the shared manager; a disconnect also clears both series and
        /// resets the axes to their defaults.
        /// </summary>
        public void Receive(ConnectEventArgs args)
        {
            try
            {
                LogManager.WriteErrorInDebugMode("Start ExternalInGraphViewModel->Receive->ConnectEventArgs");
                App.Current.Dispatcher.BeginInvoke(new Action(() =>
                {
                    this.ConnectionState = args.State;
                    if (!ConnectionState)
                    {
                        LoadDefaultData();
                    }
                }), null);
                LogManager.WriteErrorInDebugMode("End ExternalInGraphViewModel->Receive->ConnectEventArgs");
            }
            catch (Exception ex)
            {
                LogManager.WriteError(string.Empty, ex);
            }
        }

        /// <summary>
        /// Zeroing the pinned bounds returns the range getters to auto-scaling. CanResetZoomLevel
        /// makes the next flush fit the axes afresh, and leaving zoom state lets the range setters
        /// write again. The clearing itself runs later on the dispatcher.
        /// </summary>
        public void Receive(ResetAllTrendsMessage message)
        {
            try
            {
                LogManager.WriteErrorInDebugMode("Start ExternalInGraphViewModel->Receive->ResetAllTrendsMessage");
                TempMinLeft = 0;
                TempMaxLeft = 0;
                TempMinRight = 0;
                TempMaxRight = 0;
                LoadDefaultData();
                CanResetZoomLevel = true;
                IsInZoomingState = false;
                OnResetTrend(null);
                LogManager.WriteErrorInDebugMode("End ExternalInGraphViewModel->Receive->ResetAllTrendsMessage");
            }
            catch (Exception ex)
            {
                LogManager.WriteError(string.Empty, ex);
            }
        }

        protected override void Dispose(bool disposing)
        {
            // Disposes the worker only if it was ever created.
            tabItemChangedBackgroundWorker?.Dispose();
            base.Dispose(disposing);
            GC.Collect();
        }

        /// <summary>
        /// Only raises the flag; the matching "changed" message clears it after converting the
        /// stored series.
        /// </summary>
        public void Receive(TemperatureTypeChangingMessage message)
        {
            isTemperatureConversionInProgress = true;
        }

        public void Receive(TemperatureTypeChangedMessage message)
        {
            try
            {
                LogManager.WriteErrorInDebugMode("Start ExternalInGraphViewModel->Receive->TemperatureTypeChangedMessage");
                App.Current.Dispatcher.BeginInvoke(new Action(() =>
                {
                    // Replaces the whole series with a converted one, so bindings see a new
                    // collection, and re-enables buffering only once this has run on the
                    // dispatcher.
                    TemperatureTrendDataPoints = TemperatureConverter.ConvertTemperatureTrendDataPoints(TemperatureTrendDataPoints,
                        message.PreviousTemperatureType, message.TemperatureType);
                    isTemperatureConversionInProgress = false;
                }), null);
                LogManager.WriteErrorInDebugMode("End ExternalInGraphViewModel->Receive->TemperatureTypeChangedMessage");
            }
            catch (Exception ex)
            {
                LogManager.WriteError(string.Empty, ex);
            }
        }

        public void Receive(PressureTypeChangingMessage message)
        {
            isPressureConversionInProgress = true;
        }

        public void Receive(PressureTypeChangedMessage message)
        {
            try
            {
                LogManager.WriteErrorInDebugMode("Start ExternalInGraphViewModel->Receive->PressureTypeChangedMessage");
                App.Current.Dispatcher.BeginInvoke(new Action(() =>
                {
                    // Same pattern as the temperature conversion, applied to the pressure series
                    // and its flag.
                    PressureTrendDataPoints = PressureConverter.ConvertPressureTrendDataPoints(PressureTrendDataPoints,
                        message.PreviousPressureType, message.PressureType);
                    isPressureConversionInProgress = false;
                }), null);
                LogManager.WriteErrorInDebugMode("End ExternalInGraphViewModel->Receive->PressureTypeChangedMessage");
            }
            catch (Exception ex)
            {
                LogManager.WriteError(string.Empty, ex);
            }
        }

        /// <summary>
        /// Fits both Y axes to the full stored series; a flat series, e.g. 20 to 20, becomes 20 to
        /// 21 so the span is never zero. An empty series leaves its axis as it was.
        /// </summary>
        public void RecalculateAxis()
        {
            if (TemperatureTrendDataPoints.Count > 0)
            {
                MinRangeYAxis = TemperatureTrendDataPoints.Select(x => x.Y).Min();
                MaxRangeYAxis = TemperatureTrendDataPoints.Select(x => x.Y).Max();
                if (MinRangeYAxis == MaxRangeYAxis)
                {
                    MaxRangeYAxis += 1;
                }
            }

            if (PressureTrendDataPoints.Count > 0)
            {
                MinRangeY1Axis = PressureTrendDataPoints.Select(x => x.Y).Min();
                MaxRangeY1Axis = PressureTrendDataPoints.Select(x => x.Y).Max();
                if (MinRangeY1Axis == MaxRangeY1Axis)
                {
                    MaxRangeY1Axis += 1;
                }
            }

            NotifyAllPropertyChanged();
        }

        /// <summary>
        /// Selects the left axis in the dialog and seeds all four bounds from the series extremes,
        /// or 0 when a series is empty; unlike ResetCustomDialogAdjustMinMaxValue, it leaves the
        /// axis availability flags alone.
        /// </summary>
        public void ResetCustomDialogAdjustAxis()
        {
            if (this.CustomDialogAdjustMinMaxValueViewModel != null)
            {
                this.CustomDialogAdjustMinMaxValueViewModel.SelectedEnumAxisType = Common.Enums.EnumAxisType.Left;
                this.CustomDialogAdjustMinMaxValueViewModel.MinLeft = TemperatureTrendDataPoints.Count > 0 ?
                    TemperatureTrendDataPoints.Min(x => x.Y) : 0;
                this.CustomDialogAdjustMinMaxValueViewModel.MaxLeft = TemperatureTrendDataPoints.Count > 0 ?
                    TemperatureTrendDataPoints.Max(x => x.Y) : 0;
                this.CustomDialogAdjustMinMaxValueViewModel.MinRight = PressureTrendDataPoints.Count > 0 ?
                    PressureTrendDataPoints.Min(x => x.Y) : 0;
                this.CustomDialogAdjustMinMaxValueViewModel.MaxRight = PressureTrendDataPoints.Count > 0 ?
                    PressureTrendDataPoints.Max(x => x.Y) : 0;
            }
        }

        public void ApplyAxisRange()
        {
            ResetCustomDialogAdjustMinMaxValue();
            if (this.CustomDialogAdjustMinMaxValueViewModel != null)
            {
                // The dialog is modal; a null or false result (cancel) leaves both the pinned
                // values and the plot untouched.
                var result = this.DialogService?.ShowDialog<CustomDialogAdjustMinMaxValueViewModel>(this.CustomDialogAdjustMinMaxValueViewModel);
                if (result != null && (bool)result)
                {
                    // These values are stored even when the axis is not changed below, and from
                    // then on override the auto-scaled range getters; equal bounds other than 0 to
                    // 0 are not stored, as they would give a zero span and a major step of zero.
                    if (this.CustomDialogAdjustMinMaxValueViewModel.IsLeftRangeUsable)
                    {
                        this.TempMinLeft = this.CustomDialogAdjustMinMaxValueViewModel.MinLeft;
                        this.TempMaxLeft = this.CustomDialogAdjustMinMaxValueViewModel.MaxLeft;
                    }
                    if (this.CustomDialogAdjustMinMaxValueViewModel.IsRightRangeUsable)
                    {
                        this.TempMinRight = this.CustomDialogAdjustMinMaxValueViewModel.MinRight;
                        this.TempMaxRight = this.CustomDialogAdjustMinMaxValueViewModel.MaxRight;
                    }

                    // Only the axis selected in the dialog is applied to the plot, and only when
                    // its bounds differ and are not both 0.
                    if (this.CustomDialogAdjustMinMaxValueViewModel.SelectedEnumAxisType == Common.Enums.EnumAxisType.Left
                        && this.TempMinLeft != this.TempMaxLeft)
                    {
                        if (this.TempMinLeft != 0 || this.TempMaxLeft != 0)
                        {
                            // Setting the Absolute limits as well stops OxyPlot zoom and pan from
                            // leaving the range, and Reset discards any current zoom so the axis
                            // shows exactly, e.g., 10 to 40.
                            this.PlotModel.Axes[1].Minimum = this.TempMinLeft;
                            this.PlotModel.Axes[1].AbsoluteMinimum = this.TempMinLeft;
                            this.PlotModel.Axes[1].Maximum = this.TempMaxLeft;
                            this.PlotModel.Axes[1].AbsoluteMaximum = this.TempMaxLeft;
                            this.PlotModel.Axes[1].Reset();
                        }
                    }
                    else if (this.CustomDialogAdjustMinMaxValueViewModel.SelectedEnumAxisType == Common.Enums.EnumAxisType.Right
                        && this.TempMinRight != this.TempMaxRight)
                    {
                        if (this.TempMinRight != 0 || this.TempMaxRight != 0)
                        {
                            this.PlotModel.Axes[2].Minimum = this.TempMinRight;
                            this.PlotModel.Axes[2].AbsoluteMinimum = this.TempMinRight;
                            this.PlotModel.Axes[2].Maximum = this.TempMaxRight;
                            this.PlotModel.Axes[2].AbsoluteMaximum = this.TempMaxRight;
                            this.PlotModel.Axes[2].Reset();
                        }
                    }
                }
            }
        }

        /// <summary>
        /// A tab change arriving while the worker still runs is ignored instead of starting a
        /// second run.
        /// </summary>
        protected override void TabItemChanged(TabItemChangedMessage message)
        {
            if (!TabItemChangedBackgroundWorker.IsBusy)
            {
                TabItemChangedBackgroundWorker.RunWorkerAsync();
            }
        }

        #endregion
    }
}
