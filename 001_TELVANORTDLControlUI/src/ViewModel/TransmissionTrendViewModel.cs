/*
 * Keeps a live trend of transmission readings, scaled to percent, and the axis ranges that a chart
 * view binds to. Messages arrive through the messenger: connection changes, measurement results
 * and a reset-all request. Each result is queued into a buffer on the UI dispatcher. About once
 * per second the buffer is merged into the bound collection and the Y range is widened to fit. A
 * range the user enters in a dialog overrides the computed Y range through TempMinLeft and
 * TempMaxLeft. PlotModel must be assigned before data or a range change arrives, because the axis
 * code indexes Axes[0] and Axes[1].
 */
using CommunityToolkit.Mvvm.Messaging;
using TELVANOR.TDLControl.Common;
using TELVANOR.TDLControl.Common.Enums;
using mtAnalyzerCom;
using OxyPlot;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using TELVANOR.TDLControl.UI.Helper;
using System.Security.Policy;
using System.Collections.Concurrent;

namespace TELVANOR.TDLControl.UI.ViewModel
{
    [CLSCompliant(false)]
    public class TransmissionTrendViewModel : TdlControlBaseViewModel,
        IRecipient<ConnectEventArgs>, IRecipient<EnvEventArgs2>, IRecipient<Messages.ResetAllTrendsMessage>
    {
        #region Constants
        /// <summary>
        /// Width of the visible X window used by MinRangeXCount; for example, with 6200 points the
        /// window starts at 1200.
        /// </summary>
        public const int MaxPointCount = 5000;
        #endregion

        #region Fields
        /// <summary>
        /// Cached instance resolved lazily from the application's service container by the
        /// MtAnalyzerComManager property.
        /// </summary>
        private MtAnalyzerComManager mtAnalyzerComManager = null;

        /// <summary>
        /// Points received since the last merge; CalculateGraphRange moves them into the bound
        /// collection and then empties this list.
        /// </summary>
        IList<DataPoint> _tempTransmissionTrendDataPoints = new List<DataPoint>();
        ObservableCollection<DataPoint> _transmissionTrendDataPoints = new ObservableCollection<DataPoint>();
        /// <summary>
        /// X coordinate of the next point. It is incremented before each point is created, so the
        /// first point after a reset has X = 1.
        /// </summary>
        private int sampleIndex;

        private double minRangeYAxis;
        private double maxRangeYAxis = 1;
        #endregion

        #region Events
        public event EventHandler ResetTrend;
        #endregion

        #region Constructor
        public TransmissionTrendViewModel(IDialogService dialogService)
        {
            Messenger.Register<ConnectEventArgs>(this);
            Messenger.Register<EnvEventArgs2>(this);
            Messenger.Register<Messages.ResetAllTrendsMessage>(this);
            DialogService = dialogService;
        }
        #endregion

        #region Properties
        /// <summary>
        /// Resolves the manager on first use. If the service is not registered it stays null,
        /// ConnectionState then reads false, and its setter only raises the notification.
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

        public PlotModel PlotModel { get; set; }

        /// <summary>
        /// The state is stored on the shared manager instance rather than in this view model, so
        /// every holder of that service sees the same value.
        /// </summary>
        public bool ConnectionState
        {
            get
            {
                if (MtAnalyzerComManager == null)
                    return false;
                else
                    return MtAnalyzerComManager.ConnectionState;
            }

            set
            {
                if (MtAnalyzerComManager != null)
                    MtAnalyzerComManager.ConnectionState = value;
                OnPropertyChanged("ConnectionState");
            }
        }

        public ObservableCollection<DataPoint> TransmissionTrendDataPoints
        {
            get { return _transmissionTrendDataPoints; }
            set
            {
                if (_transmissionTrendDataPoints != value)
                {
                    _transmissionTrendDataPoints = value;
                    OnPropertyChanged("TransmissionTrendDataPoints");
                }
            }
        }

        private int SampleIndex
        {
            get { return sampleIndex; }
            set { sampleIndex = value; }
        }

        private DateTime LastSyncDateTime
        {
            get;
            set;
        }

        private IList<DataPoint> TempTransmissionTrendDataPoints
        {
            get { return _tempTransmissionTrendDataPoints; }
            set
            {
                if (_tempTransmissionTrendDataPoints != value)
                {
                    _tempTransmissionTrendDataPoints = value;
                }
            }
        }

        private IDialogService DialogService
        {
            get;
            set;
        }

        #region RangeXAxis
        /// <summary>
        /// Example: with 6200 points, 6200 - 5000 gives 1200. With 4000 points, or with none (the
        /// count reads 100), it is 0.
        /// </summary>
        public int MinRangeXCount
        {
            get
            {
                int minRangeCount;
                if (TotalXAxisCount > MaxPointCount)
                {
                    minRangeCount = TotalXAxisCount - MaxPointCount;
                    return minRangeCount;
                }
                else
                {
                    return 0;
                }
            }
        }

        /// <summary>
        /// Returns 100 while the collection is empty so the X axis still has a nonzero span before
        /// data arrives.
        /// </summary>
        public int TotalXAxisCount
        {
            get
            {
                if (TransmissionTrendDataPoints.Count() == 0)
                {
                    return 100;
                }
                else
                {
                    return TransmissionTrendDataPoints.Count();
                }

            }
        }

        public int MajorStepXAxis
        {
            get { return Helper.GraphHelper.GetMajorCount(TransmissionTrendDataPoints.Count); }
        }
        #endregion

        #region RangeYAxis
        CustomDialogAdjustMinMaxValueViewModel customDialogAdjustMinMaxValueViewModel;
        public double TempMinLeft { get; set; }
        public double TempMaxLeft { get; set; }

        /// <summary>
        /// Either nonzero TempMinLeft or nonzero TempMaxLeft means a manual range is active, and
        /// the manual values win over the computed ones. A manual range of exactly 0 to 0 reads as
        /// no override. The setter drops writes while zooming but still refreshes MajorStepYAxis.
        /// </summary>
        public double MinRangeYAxis
        {
            get
            {
                if (TempMinLeft != 0 || TempMaxLeft != 0)
                    return TempMinLeft;
                else
                    return minRangeYAxis;
            }
            set
            {
                if (!IsInZoomingState)
                {
                    minRangeYAxis = value;
                    OnPropertyChanged("MinRangeYAxis");
                }
                OnPropertyChanged("MajorStepYAxis");
            }
        }

        public double MaxRangeYAxis
        {
            get
            {
                if (TempMinLeft != 0 || TempMaxLeft != 0)
                    return TempMaxLeft;
                else
                    return maxRangeYAxis;
            }
            set
            {
                if (!IsInZoomingState)
                {
                    maxRangeYAxis = value;
                    OnPropertyChanged("MaxRangeYAxis");
                }
                OnPropertyChanged("MajorStepYAxis");
            }
        }

        /// <summary>
        /// Splits the Y span into ten steps. For example, a range of 20 to 70 gives 5. While
        /// zooming, the live limits of Axes[1] are used instead of the stored range.
        /// </summary>
        public double MajorStepYAxis
        {
            get
            {
                if (IsInZoomingState)
                {
                    return (PlotModel.Axes[1].Maximum - PlotModel.Axes[1].Minimum) / 10;
                }
                else
                {
                    return (MaxRangeYAxis - MinRangeYAxis) / 10;
                }
            }
        }

        private bool isInZoomingState;
        /// <summary>
        /// Raises no change notification. The reset message clears it, and other code sets it.
        /// </summary>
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

        private bool canResetZoomLevel;
        /// <summary>
        /// When true, the next merge that already has displayed points refits the range to those
        /// points instead of only widening it. The flag then clears itself.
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
        #endregion

        #region Custom Dialog Adjustment
        /// <summary>
        /// Resolved lazily from the service container and set to show only the left-axis controls.
        /// </summary>
        private CustomDialogAdjustMinMaxValueViewModel CustomDialogAdjustMinMaxValueViewModel
        {
            get
            {
                if (customDialogAdjustMinMaxValueViewModel == null)
                {
                    customDialogAdjustMinMaxValueViewModel = App.Current.Services.GetService(typeof(CustomDialogAdjustMinMaxValueViewModel)) as CustomDialogAdjustMinMaxValueViewModel;
                    if (customDialogAdjustMinMaxValueViewModel != null)
                    {
                        customDialogAdjustMinMaxValueViewModel.CanShowLeftAxis = true;
                        customDialogAdjustMinMaxValueViewModel.CanShowRightAxis = false;
                    }
                }
                return customDialogAdjustMinMaxValueViewModel;
            }

        }

        #endregion

        #region EnableAlarm
        public bool CanShowAdjAxis
        {
            get { return true; }
        }
        #endregion
        #endregion

        #region Methods
        /// <summary>
        /// Reset sample index, clear trend data and restore the default Y axis range
        /// </summary>
        private void LoadDefaultData()
        {
            try
            {
                // The work is queued to the dispatcher and runs later. This catch sees only errors
                // raised while queuing, not errors from inside the action.
                App.Current.Dispatcher.BeginInvoke(new Action(() =>
                {
                    SampleIndex = 0;
                    TransmissionTrendDataPoints.Clear();
                    TempTransmissionTrendDataPoints.Clear();

                    // Default empty-chart range of 1 to 2.
                    MinRangeYAxis = 1;
                    MaxRangeYAxis = 2;

                    NotifyAllPropertyChanged();
                }));
            }
            catch (Exception err)
            {
                LogManager.WriteError(string.Empty, err);
            }
        }

        public void CalculateGraphRange()
        {
            // Throttles merges. Points pile up until more than one second has passed since the
            // last merge. LastSyncDateTime starts at DateTime.MinValue, so the first point merges
            // at once.
            if (DateTime.Now.Subtract(LastSyncDateTime).TotalSeconds > 1)
            {
                if (TempTransmissionTrendDataPoints.Count > 0)
                {
                    // While zooming the range is left alone, but the points are still merged
                    // below.
                    if (!IsInZoomingState)
                    {
                        double tempMinTransmission = TempTransmissionTrendDataPoints.Select(x => x.Y).Min();
                        double tempMaxTransmission = TempTransmissionTrendDataPoints.Select(x => x.Y).Max();
                        // Right after a reset the bound collection is empty, so the flag survives
                        // the first batch. The refit then happens on the following batch, using
                        // the points merged from the first one.
                        if (CanResetZoomLevel)
                        {
                            if (TransmissionTrendDataPoints.Count > 0)
                            {
                                CanResetZoomLevel = false;
                                MinRangeYAxis = TransmissionTrendDataPoints.Select(x => x.Y).Min();
                                MaxRangeYAxis = TransmissionTrendDataPoints.Select(x => x.Y).Max();
                            }
                        }
                        else
                        {
                            // Only widens, comparing through the getters, so an active manual
                            // range is the comparison base. Example: with a range of 1 to 2 and a
                            // batch spanning 0.5 to 3, the range becomes 0.5 to 3. With a batch
                            // minimum of 1.5, the minimum stays 1.
                            MinRangeYAxis = MinRangeYAxis < 0 || MinRangeYAxis >= tempMinTransmission ? tempMinTransmission : MinRangeYAxis;
                            MaxRangeYAxis = MaxRangeYAxis < 0 || MaxRangeYAxis <= tempMaxTransmission ? tempMaxTransmission : MaxRangeYAxis;
                        }

                        // Pads a flat range so the axis has height. For example, 50 to 50 becomes
                        // 45 to 55.
                        if (MinRangeYAxis == MaxRangeYAxis)
                        {
                            MinRangeYAxis -= 5;
                            MaxRangeYAxis += 5;
                        }
                    }

                    foreach (var point in TempTransmissionTrendDataPoints)
                    {
                        TransmissionTrendDataPoints.Add(point);
                    }
                    TempTransmissionTrendDataPoints.Clear();
                    // Stamped only when a merge happens, so an empty buffer never restarts the
                    // one-second wait.
                    LastSyncDateTime = DateTime.Now;
                    NotifyAllPropertyChanged();
                }

            }
        }

        /// <summary>
        /// Raises change notifications for the bound range properties. It then resets Axes[0] so
        /// the X axis refits to the new point count.
        /// </summary>
        private void NotifyAllPropertyChanged()
        {
            OnPropertyChanged("MinRangeXCount");
            OnPropertyChanged("TotalXAxisCount");
            OnPropertyChanged("MajorStepXAxis");
            OnPropertyChanged("MinRangeYAxis");
            OnPropertyChanged("MaxRangeYAxis");
            OnPropertyChanged("MajorStepYAxis");
            OnPropertyChanged("MinRangeGas2");
            OnPropertyChanged("TotalXAxisCount");
            OnPropertyChanged("MinRangeXGas1");

            PlotModel.Axes[0].Reset();
        }

        private void OnResetTrend(EventArgs e)
        {
            ResetTrend?.Invoke(this, e);
        }

        /// <summary>
        /// Seeds the dialog with the current data's Y extremes, or 0 and 0 when there are no
        /// points.
        /// </summary>
        private void ResetCustomDialogAdjustMinMaxValue()
        {
            if (this.CustomDialogAdjustMinMaxValueViewModel != null)
            {
                this.CustomDialogAdjustMinMaxValueViewModel.MinLeft = TransmissionTrendDataPoints.Count > 0
                    ? TransmissionTrendDataPoints.Min(x => x.Y) : 0;
                this.CustomDialogAdjustMinMaxValueViewModel.MaxLeft = TransmissionTrendDataPoints.Count > 0
                    ? TransmissionTrendDataPoints.Max(x => x.Y) : 0;
                this.CustomDialogAdjustMinMaxValueViewModel.CanShowLeftAxis = true;
                this.CustomDialogAdjustMinMaxValueViewModel.CanShowRightAxis = false;
            }
        }

        /// <summary>
        /// The clearing that LoadDefaultData performs is queued to the dispatcher, so it runs after
        /// this lock has been released.
        /// </summary>
        public void Initialize()
        {
            try
            {
                lock (Globals.LockObj)
                {
                    if (!ConnectionState)
                    {
                        LoadDefaultData();
                    }
                }
            }
            catch (Exception err)
            {
                LogManager.WriteError(string.Empty, err);
            }
        }

        public void Receive(ConnectEventArgs args)
        {
            try
            {
                LogManager.WriteErrorInDebugMode("Start TransmissionTrendViewModel->Receive->ConnectEventArgs");
                // The state is written on the UI thread. A disconnect also clears the trend to its
                // defaults.
                App.Current.Dispatcher.BeginInvoke(new Action(() =>
                {
                    ConnectionState = args.State;
                    if (!args.State)
                    {
                        LoadDefaultData();
                    }
                }));
                LogManager.WriteErrorInDebugMode("End TransmissionTrendViewModel->Receive->ConnectEventArgs");
            }
            catch (Exception err)
            {
                LogManager.WriteError(string.Empty, err);
            }
        }

        public void Receive(EnvEventArgs2 args)
        {
            try
            {
                LogManager.WriteErrorInDebugMode("Start TransmissionTrendViewModel->Receive->EnvEventArgs2");
                App.Current.Dispatcher.BeginInvoke(new Action(() =>
                {
                    // Checked when the queued action runs, not when the message arrives. A result
                    // that is still queued after a disconnect is therefore dropped.
                    if (!ConnectionState)
                        return;

                    SampleIndex++;
                    // The raw transmission value is scaled to percent; for example, 0.82 becomes
                    // 82.
                    var transmissionPercent = args.ResultParam.transmission * 100;
                    DataPoint dataPoint = new DataPoint(SampleIndex, transmissionPercent);
                    TempTransmissionTrendDataPoints.Add(dataPoint);

                    CalculateGraphRange();
                }));
                LogManager.WriteErrorInDebugMode("End TransmissionTrendViewModel->Receive->EnvEventArgs2");
            }
            catch (Exception err)
            {
                LogManager.WriteError(string.Empty, err);
            }
        }

        public void CopyToClipboard()
        {
            try
            {
                // The clipboard text is a two-column, tab-separated header line followed by one
                // tab-separated row per displayed point.
                string headerText = $"{Resources.ScanNrT}\t{Resources.TempPercentage}\n";

                var exportManager = new CsvExport<DataPoint>();
                System.Windows.Clipboard.SetText(headerText + exportManager.GetCsvString("\t", TransmissionTrendDataPoints, null, false));
            }
            catch (Exception err)
            {
                LogManager.WriteError(string.Empty, err);
            }
        }

        /// <summary>
        /// Clears the manual override, so the computed range applies again. It then queues the data
        /// clear and arms a refit on a later merge. Zooming is cleared and ResetTrend is raised
        /// with null arguments. The data clear runs on the dispatcher after this method returns.
        /// </summary>
        public void Receive(Messages.ResetAllTrendsMessage message)
        {
            try
            {
                LogManager.WriteErrorInDebugMode("Start TransmissionTrendViewModel->Receive->ResetAllTrendsMessage");
                TempMinLeft = 0;
                TempMaxLeft = 0;
                LoadDefaultData();
                CanResetZoomLevel = true;
                IsInZoomingState = false;
                OnResetTrend(null);
                LogManager.WriteErrorInDebugMode("End TransmissionTrendViewModel->Receive->ResetAllTrendsMessage");
            }
            catch (Exception err)
            {
                LogManager.WriteError(string.Empty, err);
            }
        }

        /// <summary>
        /// Fits the Y range to all displayed points and adds 1 to the maximum when all points share
        /// one value. With no points the range is kept, but notifications and the X axis reset
        /// still happen.
        /// </summary>
        public void RecalculateAxis()
        {
            if (TransmissionTrendDataPoints.Count > 0)
            {
                MinRangeYAxis = TransmissionTrendDataPoints.Select(x => x.Y).Min();
                MaxRangeYAxis = TransmissionTrendDataPoints.Select(x => x.Y).Max();
                if (MinRangeYAxis == MaxRangeYAxis)
                {
                    MaxRangeYAxis += 1;
                }
            }
            NotifyAllPropertyChanged();
        }

        /// <summary>
        /// Shows the range dialog seeded with the data extremes. On OK the entered values become
        /// the manual override used by the range getters. They are also pushed to Axes[1] when the
        /// left axis is selected and the two values differ.
        /// </summary>
        public void ApplyAxisRange()
        {
            ResetCustomDialogAdjustMinMaxValue();
            if (this.CustomDialogAdjustMinMaxValueViewModel != null)
            {
                var dialogResult = this.DialogService?.ShowDialog(this.CustomDialogAdjustMinMaxValueViewModel);
                // A missing DialogService yields null here, which counts the same as a cancelled
                // dialog.
                if (dialogResult.HasValue && dialogResult.Value)
                {
                    TempMinLeft = this.CustomDialogAdjustMinMaxValueViewModel.MinLeft;
                    TempMaxLeft = this.CustomDialogAdjustMinMaxValueViewModel.MaxLeft;

                    if (this.CustomDialogAdjustMinMaxValueViewModel.SelectedEnumAxisType == EnumAxisType.Left && TempMinLeft != TempMaxLeft)
                    {
                        PlotModel.Axes[1].Minimum = TempMinLeft;
                        // Setting the absolute limits as well keeps panning and zooming inside the
                        // chosen range.
                        PlotModel.Axes[1].AbsoluteMinimum = TempMinLeft;
                        PlotModel.Axes[1].Maximum = TempMaxLeft;
                        PlotModel.Axes[1].AbsoluteMaximum = TempMaxLeft;
                        PlotModel.Axes[1].Reset();
                    }
                }
            }
        }
        #endregion
    }
}
