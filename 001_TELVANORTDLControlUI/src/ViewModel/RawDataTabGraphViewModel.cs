/*
 * Drives the chart on the raw-data tab. Connect, raw-data and peak messages arrive through the
 * messenger, and each one is handled on the UI dispatcher. Probe and reference arrays become
 * OxyPlot points in staging lists, and these are published to the bound collections, together with
 * Y-axis ranges, at most once per second. Peak positions are turned into labelled annotations
 * placed on the published probe curve, so raw data must be published before peaks can be placed.
 * Most settings are stored on the shared MtAnalyzerComManager, and left-axis limits chosen in the
 * min/max dialog override the computed range whenever either limit is non-zero.
 */
using CommunityToolkit.Mvvm.Input;
using CommunityToolkit.Mvvm.Messaging;
using Microsoft.Extensions.DependencyInjection;
using mtAnalyzerCom;
using TELVANOR.TDLControl.BusinessLayer;
using TELVANOR.TDLControl.Common;
using TELVANOR.TDLControl.Common.Chart;
using TELVANOR.TDLControl.Common.Enums;
using TELVANOR.TDLControl.Common.RangeObservableCollection;
using TELVANOR.TDLControl.UI.Helper;
using TELVANOR.TDLControl.UI.Messages;
using TELVANOR.TDLControl.UI.View;
using OxyPlot;
using DataPoint = OxyPlot.DataPoint;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Input;

namespace TELVANOR.TDLControl.UI.ViewModel
{
    /// <summary>
    /// RawDataTabGraphViewModel
    /// </summary>
    [System.CLSCompliant(false)]
    public sealed class RawDataTabGraphViewModel : TdlControlBaseViewModel, IRecipient<ConnectEventArgs>, IRecipient<Diagramm2EventArgs>, IRecipient<RawdataEventArgs>
    {
        #region Public Constant

        public static readonly object LockObj = new object();
        /// <summary>
        /// Raised, and handled synchronously, after each raw-data message has been turned into
        /// points; IsProcessingData is true while the handlers run.
        /// </summary>
        public event EventHandler UpdatePeakAnnotation;
        /// <summary>
        /// Passed to every PeakAnnotation as its connector length, alongside Angle.
        /// </summary>
        public const int ConnectorLength = 25;
        public const int Angle = 40;
        /// <summary>
        /// Number of most recent X positions the axis is meant to show; MinRangeXAxis starts the
        /// visible range this many points before the end.
        /// </summary>
        public const int MaxPointCount = 5000;

        #endregion Public Constant

        #region Private Variables

        private MtAnalyzerComManager mtAnalyzerComManager;
        private InstallationHelperViewModel installationHelperViewModel;
        private SignalAnalyzerViewModel signalAnalyzerViewModel;
        /// <summary>
        /// Staging buffers that each raw-data message refills; CalculateGraphRange copies them into
        /// the bound collections only when its one-second throttle allows.
        /// </summary>
        private IList<DataPoint> tempRawDataProbeDataPoints = new List<DataPoint>();
        private IList<DataPoint> tempRawDataReferenceDataPoints = new List<DataPoint>();

        /// <summary>
        /// Bound collections the chart draws from; they are replaced wholesale on each publish, and
        /// the setters raise change notification.
        /// </summary>
        private RangeObservableCollection<DataPoint> rawDataProbeDataPoints = new RangeObservableCollection<DataPoint>();
        private RangeObservableCollection<DataPoint> rawDataReferenceDataPoints = new RangeObservableCollection<DataPoint>();
        private RangeObservableCollection<PeakAnnotation> peakAnnotations = new RangeObservableCollection<PeakAnnotation>();
        private double minRangeYAxis;
        /// <summary>
        /// Left axis starts at 0..1 and right axis at 0..1 until data or defaults replace them.
        /// </summary>
        private double maxRangeYAxis = 1.0;
        private double minRangeY1Axis;
        private double maxRangeY1Axis = 1.0;
        /// <summary>
        /// Changed without raising notification; while true, the left-axis setters ignore new
        /// values and MajorStepYAxis follows the live plot axis.
        /// </summary>
        private bool isInZoomingState = false;
        private bool canResetZoomLevel = false;
        private CustomDialogAdjustMinMaxValueViewModel customDialogAdjustMinMaxValueViewModel;

        #endregion Private Variables

        #region Private Properties

        public ICommand ModeCommand { get; set; }
        public ICommand AnalysisCommand { get; set; }
        /// <summary>
        /// Resolves the shared manager from App services on first use and caches it; it stays null
        /// if the service is not registered, which is why the proxy properties below guard against
        /// null.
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

        private DeviceMetaData DeviceMetaData => this.MtAnalyzerComManager.DeviceMetaData;

        private IDialogService DialogService { get; set; }
        /// <summary>
        /// Time of the last publish; its default value is far in the past, so the first raw-data
        /// message always publishes.
        /// </summary>
        private DateTime LastSyncDateTime { get; set; }

        private IList<DataPoint> TempRawDataProbeDataPoints
        {
            get { return tempRawDataProbeDataPoints; }
            set { tempRawDataProbeDataPoints = value; }
        }

        private IList<DataPoint> TempRawDataReferenceDataPoints
        {
            get { return tempRawDataReferenceDataPoints; }
            set { tempRawDataReferenceDataPoints = value; }
        }

        private Diagramm2EventArgs lastDiagramEvent;
        /// <summary>
        /// Last peak message accepted by Receive, kept so TabItemChanged can replay it.
        /// </summary>
        private Diagramm2EventArgs LastDiagramEvent
        {
            get { return lastDiagramEvent; }
            set { lastDiagramEvent = value; }
        }

        private RawdataEventArgs lastRawdataEvent;
        /// <summary>
        /// Last raw-data message accepted by Receive, kept so TabItemChanged can replay it.
        /// </summary>
        private RawdataEventArgs LastRawdataEvent
        {
            get { return lastRawdataEvent; }
            set { lastRawdataEvent = value; }
        }

        #endregion Private Properties

        #region Public Properties

        public PlotModel PlotModel { get; set; }
        public bool IsReadInProgress { get; set; }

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
        /// False when the helper view model cannot be resolved; when true, data messages are
        /// processed even if the raw-data tab is not selected.
        /// </summary>
        public bool IsInstallationHelperWindowOpen
        {
            get
            {
                return this.InstallationHelperViewModel != null && this.InstallationHelperViewModel.IsWindowOpened;
            }
        }

        public SignalAnalyzerViewModel SignalAnalyzerViewModel
        {
            get
            {
                if (signalAnalyzerViewModel == null)
                {
                    signalAnalyzerViewModel = App.Current.Services.GetService(typeof(SignalAnalyzerViewModel)) as SignalAnalyzerViewModel;
                }
                return signalAnalyzerViewModel;
            }
        }

        /// <summary>
        /// Reads and writes pass through to the shared manager, and the getter returns false when
        /// there is no manager; the setter raises notification even when nothing was stored.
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
                    this.MtAnalyzerComManager.ConnectionState = value;
                }
                OnPropertyChanged(nameof(ConnectionState));
            }
        }

        /// <summary>
        /// Stored on the shared manager, so the value is shared with other users of it; ModeCommand
        /// toggles it.
        /// </summary>
        public bool EnableFilterView
        {
            get
            {
                if (this.MtAnalyzerComManager == null)
                {
                    return false;
                }
                return this.MtAnalyzerComManager.RawDataTabGraphEnableFilterView;
            }
            set
            {
                if (this.MtAnalyzerComManager != null)
                {
                    this.MtAnalyzerComManager.RawDataTabGraphEnableFilterView = value;
                }
                OnPropertyChanged(nameof(EnableFilterView));
            }
        }

        /// <summary>
        /// Also notifies CanShowYAxis, because that value depends on both plot flags.
        /// </summary>
        public bool ShowRawDataProbePlot
        {
            get
            {
                if (this.MtAnalyzerComManager == null)
                {
                    return false;
                }
                return this.MtAnalyzerComManager.ShowRawDataProbePlot;
            }
            set
            {
                if (this.MtAnalyzerComManager != null)
                {
                    this.MtAnalyzerComManager.ShowRawDataProbePlot = value;
                }
                OnPropertyChanged(nameof(ShowRawDataProbePlot));
                OnPropertyChanged(nameof(CanShowYAxis));
            }
        }

        public bool ShowRawDataReferencePlot
        {
            get
            {
                if (this.MtAnalyzerComManager == null)
                {
                    return false;
                }
                return this.MtAnalyzerComManager.ShowRawDataReferencePlot;
            }
            set
            {
                if (this.MtAnalyzerComManager != null)
                {
                    this.MtAnalyzerComManager.ShowRawDataReferencePlot = value;
                }
                OnPropertyChanged(nameof(ShowRawDataReferencePlot));
                OnPropertyChanged(nameof(CanShowYAxis));
            }
        }

        /// <summary>
        /// True while either plot is visible; setting it writes only the reference plot flag and
        /// raises notification only for ShowRawDataReferencePlot.
        /// </summary>
        public bool CanShowYAxis
        {
            get
            {
                return this.ShowRawDataReferencePlot || this.ShowRawDataProbePlot;
            }
            set
            {
                if (this.MtAnalyzerComManager != null)
                {
                    this.MtAnalyzerComManager.ShowRawDataReferencePlot = value;
                }
                OnPropertyChanged(nameof(ShowRawDataReferencePlot));
            }
        }

        public RangeObservableCollection<DataPoint> RawDataProbeDataPoints
        {
            get
            {
                return rawDataProbeDataPoints;
            }
            set
            {
                rawDataProbeDataPoints = value;
                OnPropertyChanged(nameof(RawDataProbeDataPoints));
            }
        }

        public RangeObservableCollection<DataPoint> RawDataReferenceDataPoints
        {
            get
            {
                return rawDataReferenceDataPoints;
            }
            set
            {
                rawDataReferenceDataPoints = value;
                OnPropertyChanged(nameof(RawDataReferenceDataPoints));
            }
        }

        public RangeObservableCollection<PeakAnnotation> PeakAnnotations
        {
            get
            {
                return peakAnnotations;
            }
            set
            {
                peakAnnotations = value;
                OnPropertyChanged(nameof(PeakAnnotations));
            }
        }

        /// <summary>
        /// Unlike the other proxies, the setter raises notification only when the manager exists.
        /// </summary>
        public uint CoaddedScans
        {
            get
            {
                if (this.MtAnalyzerComManager == null)
                {
                    return 0;
                }
                return this.MtAnalyzerComManager.CoaddedScans;
            }
            set
            {
                if (this.MtAnalyzerComManager != null)
                {
                    this.MtAnalyzerComManager.CoaddedScans = value;
                    OnPropertyChanged(nameof(CoaddedScans));
                }
            }
        }

        /// <summary>
        /// Graph Axis Less Binding Properties For Scaning X
        /// </summary>
        public int MajorStepX
        {
            get
            {
                // Derived by GraphHelper from the current probe point count.
                return GraphHelper.GetMajorCount(RawDataProbeDataPoints.Count);
            }
        }

        /// <summary>
        /// Graph Axis Less Binding Properties For Scaning YLeft
        /// </summary>
        public double TempMinLeft { get; set; }
        public double TempMaxLeft { get; set; }

        public double MinRangeYAxis
        {
            get
            {
                // A user range from the min/max dialog takes priority whenever either bound is
                // non-zero; if the dialog leaves both at 0.0, the computed range is used again.
                if (TempMinLeft != 0.0 || TempMaxLeft != 0.0)
                {
                    return this.TempMinLeft;
                }
                return minRangeYAxis;
            }
            set
            {
                // While zoomed, the stored value is left unchanged, but the step is still
                // re-notified so it follows the live axis.
                if (!IsInZoomingState)
                {
                    minRangeYAxis = value;
                    OnPropertyChanged(nameof(MinRangeYAxis));
                }
                OnPropertyChanged(nameof(MajorStepYAxis));
            }
        }

        public double MaxRangeYAxis
        {
            get
            {
                if (TempMinLeft != 0.0 || TempMaxLeft != 0.0)
                {
                    return this.TempMaxLeft;
                }
                return maxRangeYAxis;
            }
            set
            {
                if (!IsInZoomingState)
                {
                    maxRangeYAxis = value;
                    OnPropertyChanged(nameof(MaxRangeYAxis));
                }
                OnPropertyChanged(nameof(MajorStepYAxis));
            }
        }

        /// <summary>
        /// Graph Axis Less Binding Properties For Scaning YRight
        /// </summary>
        public double MinRangeY1Axis
        {
            get
            {
                return minRangeY1Axis;
            }
            set
            {
                minRangeY1Axis = value;
                OnPropertyChanged(nameof(MinRangeY1Axis));
                OnPropertyChanged(nameof(MajorStepY1Axis));
            }
        }

        public double MaxRangeY1Axis
        {
            get
            {
                return maxRangeY1Axis;
            }
            set
            {
                maxRangeY1Axis = value;
                OnPropertyChanged(nameof(MaxRangeY1Axis));
                OnPropertyChanged(nameof(MajorStepY1Axis));
            }
        }

        public double MajorStepYAxis
        {
            get
            {
                // While zoomed, the step is a tenth of the visible range of the plot's second axis
                // (Axes[1]); otherwise it is a tenth of the configured range, for example 0..2
                // gives 0.2.
                if (IsInZoomingState)
                {
                    return (this.PlotModel.Axes[1].Maximum - this.PlotModel.Axes[1].Minimum) / 10.0;
                }

                return (this.MaxRangeYAxis - this.MinRangeYAxis) / 10.0;
            }
        }

        public double MajorStepY1Axis
        {
            get
            {
                // A tenth of the right-axis range; for example, 1..2 gives 0.1.
                return (this.MaxRangeY1Axis - this.MinRangeY1Axis) / 10.0;
            }
        }

        public int TotalXAxisCount
        {
            get
            {
                // Falls back to 100 with no data, so the axis still has a span before the first
                // publish.
                if (RawDataProbeDataPoints.Count != 0)
                {
                    return RawDataProbeDataPoints.Count;
                }
                return 100;
            }
        }

        public int MinRangeXAxis
        {
            get
            {
                // Keeps only the newest MaxPointCount positions in view; for example, 6200 points
                // give a minimum of 1200, and 4000 points give 0.
                if (this.TotalXAxisCount > MaxPointCount)
                {
                    return this.TotalXAxisCount - MaxPointCount;
                }
                return 0;
            }
        }

        public bool IsInZoomingState
        {
            get { return isInZoomingState; }
            set
            {
                if (isInZoomingState != value)
                {
                    isInZoomingState = value;
                }
            }
        }

        public bool CanResetZoomLevel
        {
            get { return canResetZoomLevel; }
            set
            {
                if (canResetZoomLevel != value)
                {
                    canResetZoomLevel = value;
                }
            }
        }

        private bool IsProcessingData { get; set; }

        /// <summary>
        /// Resolved lazily like the other services; on first resolution the dialog is set to show
        /// only the left axis.
        /// </summary>
        private CustomDialogAdjustMinMaxValueViewModel CustomDialogAdjustMinMaxValueViewModel
        {
            get
            {
                if (customDialogAdjustMinMaxValueViewModel == null)
                {
                    customDialogAdjustMinMaxValueViewModel = App.Current.Services.GetService(typeof(CustomDialogAdjustMinMaxValueViewModel)) as CustomDialogAdjustMinMaxValueViewModel;
                    customDialogAdjustMinMaxValueViewModel.CanShowLeftAxis = true;
                    customDialogAdjustMinMaxValueViewModel.CanShowRightAxis = false;
                }
                return customDialogAdjustMinMaxValueViewModel;
            }
        }

        #endregion Public Properties

        #region IRecipient Implementation

        /// <summary>
        /// Handle the Connect event
        /// </summary>
        /// <param name="args"></param>
        public void Receive(ConnectEventArgs args)
        {
            try
            {
                // Handled asynchronously on the UI thread, because property and collection changes
                // feed bindings.
                App.Current.Dispatcher.BeginInvoke(new Action(() =>
                {
                    SetRawDataTabGraphData(args);
                }));
            }
            catch (Exception ex)
            {
                LogManager.WriteError(string.Empty, ex);
            }
        }

        /// <summary>
        /// Handle the Diagramm2 event
        /// </summary>
        /// <param name="args"></param>
        public void Receive(Diagramm2EventArgs args)
        {
            try
            {
                // Only update the RawData graph if RawDataTab is in focus
                if (SelectedTabViewType == EnumTabViewTypes.RawDataTab || IsInstallationHelperWindowOpen || App.CreatingDiagnosticFile)
                {
                    // Kept before dispatching, so a later tab switch can replay the most recent
                    // peaks.
                    LastDiagramEvent = args;
                    if (App.CreatingDiagnosticFile)
                    {
                        // While a diagnostic file is being created, the handler blocks until the
                        // annotations are built, so they exist before the caller continues;
                        // otherwise it queues the work asynchronously.
                        App.Current.Dispatcher.Invoke(new Action(() =>
                        {
                            SetRawDataTabGraphPeakData(args);
                        }));
                    }
                    else
                    {
                        App.Current.Dispatcher.BeginInvoke(new Action(() =>
                        {
                            SetRawDataTabGraphPeakData(args);
                        }));
                    }
                }
            }
            catch (Exception ex)
            {
                LogManager.WriteError(string.Empty, ex);
            }
        }

        /// <summary>
        /// Handle the Rawdata event
        /// </summary>
        /// <param name="args"></param>
        public void Receive(RawdataEventArgs args)
        {
            try
            {
                // Only update the RawData graph if RawDataTab is in focus
                if (SelectedTabViewType == EnumTabViewTypes.RawDataTab || IsInstallationHelperWindowOpen || App.CreatingDiagnosticFile)
                {
                    // Kept for replay in TabItemChanged, in the same way as LastDiagramEvent.
                    LastRawdataEvent = args;
                    if (App.CreatingDiagnosticFile)
                    {
                        // Synchronous only during diagnostic file creation, so the chart holds the
                        // data before the caller goes on.
                        App.Current.Dispatcher.Invoke(new Action(() =>
                        {
                            SetRawDataTabGraphGraphData(args);
                        }));
                    }
                    else
                    {
                        App.Current.Dispatcher.BeginInvoke(new Action(() =>
                        {
                            SetRawDataTabGraphGraphData(args);
                        }));
                    }
                }
            }
            catch (Exception ex)
            {
                LogManager.WriteError(string.Empty, ex);
            }
        }

        #endregion IRecipient Implementation

        #region Private Methods

        /// <summary>
        /// Bindings re-read every derived value after a bulk change; the axis steps, counts and
        /// ranges are computed properties with no other notification path.
        /// </summary>
        private void NotifyAllPropertyChanged()
        {
            OnPropertyChanged(nameof(ConnectionState));
            OnPropertyChanged(nameof(EnableFilterView));
            OnPropertyChanged(nameof(ShowRawDataProbePlot));
            OnPropertyChanged(nameof(ShowRawDataReferencePlot));
            OnPropertyChanged(nameof(RawDataProbeDataPoints));
            OnPropertyChanged(nameof(RawDataReferenceDataPoints));
            OnPropertyChanged(nameof(PeakAnnotations));
            OnPropertyChanged(nameof(CoaddedScans));
            OnPropertyChanged(nameof(MajorStepX));
            OnPropertyChanged(nameof(MinRangeYAxis));
            OnPropertyChanged(nameof(MaxRangeYAxis));
            OnPropertyChanged(nameof(MinRangeY1Axis));
            OnPropertyChanged(nameof(MaxRangeY1Axis));
            OnPropertyChanged(nameof(MajorStepYAxis));
            OnPropertyChanged(nameof(TotalXAxisCount));
            OnPropertyChanged(nameof(MinRangeXAxis));
            OnPropertyChanged(nameof(MajorStepY1Axis));
        }

        /// <summary>
        /// Used on disconnect and on startup without a connection; the defaults of 1..2 for both
        /// axes give a non-zero span. The left-axis values are skipped while zoomed, and a user
        /// range from the dialog still overrides them.
        /// </summary>
        private void LoadRawDataTabGraphDefaultData()
        {
            RawDataProbeDataPoints = new RangeObservableCollection<DataPoint>();
            RawDataReferenceDataPoints = new RangeObservableCollection<DataPoint>();
            TempRawDataProbeDataPoints = new List<DataPoint>();
            TempRawDataReferenceDataPoints = new List<DataPoint>();
            PeakAnnotations = new RangeObservableCollection<PeakAnnotation>();
            MinRangeYAxis = 1.0;
            MaxRangeYAxis = 2.0;
            MinRangeY1Axis = 1.0;
            MaxRangeY1Axis = 2.0;
            NotifyAllPropertyChanged();
        }

        /// <summary>
        /// Perform the action when Connect event args has been received
        /// </summary>
        /// <param name="args"></param>
        private void SetRawDataTabGraphData(ConnectEventArgs args)
        {
            try
            {
                // Connection state is written first, because the data handlers return early
                // whenever ConnectionState is false.
                ConnectionState = args.State;
                if (args.State == true)
                {
                    IsReadInProgress = true;

                    if (this.MtAnalyzerComManager != null)
                    {
                        // The filter-view setting is read from the device only on connect; if the
                        // read reports failure, the current flag is kept.
                        if (this.MtAnalyzerComManager.GetTDLParam_bool("filter_view", out bool filterView, true))
                        {
                            EnableFilterView = filterView;
                        }
                    }

                    IsReadInProgress = false;

                    NotifyAllPropertyChanged();
                }
                else
                {
                    // A disconnect clears all points and annotations and restores the default axis
                    // ranges.
                    LoadRawDataTabGraphDefaultData();
                }
            }
            catch (Exception ex)
            {
                // Clears the read flag so that an exception during the parameter read does not
                // leave it set.
                IsReadInProgress = false;
                LogManager.WriteError(string.Empty, ex);
            }
        }

        /// <summary>
        /// Perform the action when Diagramm2 event args has been received
        /// </summary>
        /// <param name="args"></param>
        private void SetRawDataTabGraphPeakData(Diagramm2EventArgs args)
        {
            try
            {
                // Peaks are ignored without a connection, a message or device metadata, since
                // positions are resolved against DeviceMetaData.StartIndex.
                if (!ConnectionState)
                {
                    return;
                }
                if (args == null)
                {
                    return;
                }
                if (DeviceMetaData == null)
                {
                    return;
                }

                LogManager.WriteErrorInDebugMode($"Started->{nameof(SetRawDataTabGraphPeakData)}");

                // Positions are indices into the probe point list; they are computed by
                // CommonUtils from the message and the device start index.
                int[] peakPositions = CommonUtils.GetPeakPositionsForRawDataGraph(args, DeviceMetaData.StartIndex);

                int peakCount = peakPositions.Length;

                // With no published probe points, the existing annotations are left as they are,
                // because there is no curve to anchor new ones to.
                if (RawDataProbeDataPoints.Count > 0)
                {
                    // Read the peaks
                    IList<PeakAnnotation> localPeakAnnotations = new List<PeakAnnotation>();

                    // Clearing happens before the visibility check, so hiding the probe plot
                    // removes every peak marker.
                    PeakAnnotations?.Clear();

                    // Don't draw peak if not in probe view
                    if (!ShowRawDataProbePlot)
                    {
                        return;
                    }

                    for (int i = 0; i < peakCount; i++)
                    {
                        // Labels follow the position order, as P1, P2 and so on; a label whose
                        // position is skipped below leaves a gap in the numbering.
                        string peakLabel = string.Format("P{0}", i + 1);
                        // find the index in the M over Q array
                        int peakXValueIndex = peakPositions[i];

                        // Positions past the end of the probe points are skipped; for example,
                        // with 5000 points a position of 7000 gets no annotation.
                        if (RawDataProbeDataPoints.Count > peakXValueIndex)
                        {
                            // The annotation sits on the probe curve's Y value at that index, so
                            // it reflects the last published probe data rather than the staging
                            // list.
                            double peakYValue = RawDataProbeDataPoints[peakXValueIndex].Y;

                            PeakAnnotation peakAnnotation = new PeakAnnotation(peakLabel, peakXValueIndex, peakYValue, ConnectorLength, Angle);

                            localPeakAnnotations.Add(peakAnnotation);
                        }
                    }

                    // Added in one batch through AddRange after the list is built.
                    PeakAnnotations.AddRange(localPeakAnnotations);

                    LogManager.WriteErrorInDebugMode($"Ended->{nameof(SetRawDataTabGraphPeakData)}");
                }
            }
            catch (Exception ex)
            {
                LogManager.WriteError(string.Empty, ex);
            }
        }

        /// <summary>
        /// Perform the action when Rawdata event args has been received
        /// </summary>
        /// <param name="args"></param>
        private void SetRawDataTabGraphGraphData(RawdataEventArgs args)
        {
            try
            {
                if (!ConnectionState)
                {
                    return;
                }
                if (args == null)
                {
                    return;
                }

                LogManager.WriteErrorInDebugMode($"Started->{nameof(SetRawDataTabGraphGraphData)}");

                // The probe length drives the loop, so the reference array must hold at least as
                // many values; otherwise the exception is caught and logged.
                int rowDataCount = args.Rawdata_Probe.Length;
                TempRawDataProbeDataPoints = new System.Collections.ObjectModel.ObservableCollection<DataPoint>();
                TempRawDataReferenceDataPoints = new System.Collections.ObjectModel.ObservableCollection<DataPoint>();
                // X is the sample index, so point i sits at X = i on both curves.
                for (int i = 0; i < rowDataCount; i++)
                {
                    var probePoint = new DataPoint(i, args.Rawdata_Probe[i]);
                    TempRawDataProbeDataPoints.Add(probePoint);
                    var referencePoint = new DataPoint(i, args.Rawdata_Reference[i]);
                    TempRawDataReferenceDataPoints.Add(referencePoint);
                }
                // The points are published only when the throttle in CalculateGraphRange allows.
                CalculateGraphRange();
                // Subscribers are told after every message, even when the points were not
                // published on this call.
                OnUpdatePeakAnnotation(new EventArgs());
                LogManager.WriteErrorInDebugMode($"Ended->{nameof(SetRawDataTabGraphGraphData)}");
            }
            catch (Exception ex)
            {
                LogManager.WriteError(string.Empty, ex);
            }
        }

        private void CalculateGraphRange()
        {
            // Publishes at most about once per second; messages arriving sooner only refresh the
            // staging lists, and their data is replaced by the next message.
            if (DateTime.Now.Subtract(LastSyncDateTime).TotalSeconds > 1.0)
            {
                // Min and Max throw on an empty list, so an empty raw-data message ends in the
                // caller's catch before IsBusy is cleared.
                double probeMinValue = TempRawDataProbeDataPoints.Select(x => x.Y).Min();
                double probeMaxValue = TempRawDataProbeDataPoints.Select(x => x.Y).Max();
                double referenceMinValue = TempRawDataReferenceDataPoints.Select(x => x.Y).Min();
                double referenceMaxValue = TempRawDataReferenceDataPoints.Select(x => x.Y).Max();

                // The range covers only the visible curves; with both hidden, the previous range
                // is kept.
                if (ShowRawDataProbePlot && ShowRawDataReferencePlot)
                {
                    MinRangeYAxis = probeMinValue < referenceMinValue ? probeMinValue : referenceMinValue;
                    MaxRangeYAxis = probeMaxValue > referenceMaxValue ? probeMaxValue : referenceMaxValue;
                }
                else if (ShowRawDataProbePlot && !ShowRawDataReferencePlot)
                {
                    MinRangeYAxis = probeMinValue;
                    MaxRangeYAxis = probeMaxValue;
                }
                else if (!ShowRawDataProbePlot && ShowRawDataReferencePlot)
                {
                    MinRangeYAxis = referenceMinValue;
                    MaxRangeYAxis = referenceMaxValue;
                }

                // The normal YAxis and AutoScale YAxis range is equal.
                if (MinRangeYAxis == MaxRangeYAxis)
                {
                    MinRangeYAxis -= 5.0;
                    MaxRangeYAxis += 5.0;
                }
                // The normal Y1Axis and AutoScale Y1Axis range is equal.
                if (MinRangeY1Axis == MaxRangeY1Axis)
                {
                    MinRangeY1Axis -= 5.0;
                    MaxRangeY1Axis += 5.0;
                }

                if (CanResetZoomLevel)
                {
                    CanResetZoomLevel = false;
                }

                // New collection instances are assigned, and each setter raises its own change
                // notification.
                RawDataProbeDataPoints = new RangeObservableCollection<DataPoint>();
                if (TempRawDataProbeDataPoints != null)
                {
                    RawDataProbeDataPoints.AddRange(TempRawDataProbeDataPoints);
                }
                RawDataReferenceDataPoints = new RangeObservableCollection<DataPoint>();
                if (TempRawDataReferenceDataPoints != null)
                {
                    RawDataReferenceDataPoints.AddRange(TempRawDataReferenceDataPoints);
                }
                // The publish time is recorded only on the branch that actually published.
                LastSyncDateTime = DateTime.Now;
                NotifyAllPropertyChanged();
            }
            // Cleared on every call, whether or not the data was published.
            IsBusy = false;
        }

        private void OnUpdatePeakAnnotation(EventArgs e)
        {
            // True only while the UpdatePeakAnnotation handlers run, since the event is raised
            // synchronously.
            IsProcessingData = true;
            UpdatePeakAnnotation?.Invoke(this, e);
            IsProcessingData = false;
        }

        protected override void TabItemChanged(TabItemChangedMessage message)
        {
            if (message.EnumTabViewType == EnumTabViewTypes.RawDataTab)
            {
                // While a diagnostic file is being created, the last messages are replayed
                // synchronously, raw data first so that the peak step finds probe points to anchor
                // to.
                if (App.CreatingDiagnosticFile)
                {
                    App.Current.Dispatcher.Invoke(new Action(() =>
                    {
                        IsBusy = false;
                        // A stored message can be null if none has arrived yet; Receive then
                        // stores null again, and the data handler returns early.
                        Receive(LastRawdataEvent);
                        Receive(LastDiagramEvent);
                        IsTabOpenedFirstTime = false;
                    }));
                }
                else
                {
                    // Otherwise a busy state is shown only while connected, and it is cleared when
                    // the next raw-data message passes through CalculateGraphRange.
                    IsBusy = ConnectionState;
                }
            }
        }

        private void ModeCommandExecuted()
        {
            try
            {
                App.Current.Dispatcher.BeginInvoke(new Action(() =>
                {
                    // The toggle runs on the dispatcher and writes the shared manager flag, then
                    // tells other view models through the messenger that the filter view changed.
                    this.EnableFilterView = !this.EnableFilterView;
                    Messenger.Send(new EnableFilterViewChangedMessage());
                }));
            }
            catch (Exception ex)
            {
                LogManager.WriteError(string.Empty, ex);
            }
        }

        private void AnalysisCommandExecuted()
        {
            try
            {
                // IsWindowOpened is set before Show, so a second command while the window is open
                // does nothing.
                if (this.SignalAnalyzerViewModel != null && !this.SignalAnalyzerViewModel.IsWindowOpened)
                {
                    this.SignalAnalyzerViewModel.IsWindowOpened = true;
                    this.DialogService.Show(this.SignalAnalyzerViewModel);
                }
            }
            catch (Exception ex)
            {
                LogManager.WriteError(string.Empty, ex);
            }
        }

        /// <summary>
        /// Loads the dialog with the current effective left range, which already reflects any
        /// earlier user range, and shows it with 5 decimal places.
        /// </summary>
        private void ResetCustomDialogAdjustMinMaxValue()
        {
            if (this.CustomDialogAdjustMinMaxValueViewModel != null)
            {
                CustomDialogAdjustMinMaxValueViewModel.MinLeft = this.MinRangeYAxis;
                CustomDialogAdjustMinMaxValueViewModel.MaxLeft = this.MaxRangeYAxis;
                CustomDialogAdjustMinMaxValueViewModel.CanShowLeftAxis = true;
                CustomDialogAdjustMinMaxValueViewModel.CanShowRightAxis = false;
                customDialogAdjustMinMaxValueViewModel.DecimalPlacesToDisplay = 5;
            }
        }

        #endregion Private Methods

        #region Public Methods

        /// <summary>
        /// This constructor registers no messages, creates no commands and leaves DialogService
        /// null.
        /// </summary>
        public RawDataTabGraphViewModel()
        {
        }

        public RawDataTabGraphViewModel(IDialogService dialogService)
        {
            // Registration here is what makes the three Receive methods get called.
            this.Messenger.Register<ConnectEventArgs>(this);
            this.Messenger.Register<RawdataEventArgs>(this);
            this.Messenger.Register<Diagramm2EventArgs>(this);

            ModeCommand = new RelayCommand(ModeCommandExecuted);
            AnalysisCommand = new RelayCommand(AnalysisCommandExecuted);
            
            DialogService = dialogService;
            // Maps the signal analyzer view model to its view, so AnalysisCommand can show it.
            DialogService.Register<SignalAnalyzerViewModel, SignalAnalyzerView>();
        }

        /// <summary>
        /// Initialize
        /// </summary>
        public void Initialize()
        {
            try
            {
                // Runs under the global lock, so the defaults are not set while other code holding
                // that lock is running.
                lock (Globals.LockObj)
                {
                    // Every start shows the probe curve and hides the reference curve, whatever
                    // the shared manager held before.
                    ShowRawDataProbePlot = true;
                    ShowRawDataReferencePlot = false;

                    if (!ConnectionState)
                    {
                        LoadRawDataTabGraphDefaultData();
                    }
                }
            }
            catch (Exception ex)
            {
                LogManager.WriteError(string.Empty, ex);
            }
        }

        /// <summary>
        /// Copy to clipboard
        /// </summary>
        public void CopyToClipboard()
        {
            try
            {
                string csvValues = Resources.XP0 + "\t" + Resources.YP0 + "\t";
                // The reference column headers are added only when both series have the same
                // length; otherwise the header row has only the probe columns.
                if (RawDataProbeDataPoints.Count == RawDataReferenceDataPoints.Count)
                {
                    csvValues += Resources.XP1 + "\t" + Resources.YP1 + "\n";
                }
                CsvExport<DataPoint> csvExport = new CsvExport<DataPoint>();
                csvValues += csvExport.GetCsvString("\t", RawDataProbeDataPoints, RawDataReferenceDataPoints, false);
                // The values are tab-separated, so they paste into spreadsheet columns.
                Clipboard.SetText(csvValues);
            }
            catch (Exception ex)
            {
                LogManager.WriteError(string.Empty, ex);
            }
        }

        public void RecalculateAxis()
        {
            // Both series must have points; otherwise only notification is raised and the ranges
            // stay as they are.
            if (RawDataProbeDataPoints.Count > 0 && RawDataReferenceDataPoints.Count > 0)
            {
                double probeMinValue = RawDataProbeDataPoints.Select(x => x.Y).Min();
                double probeMaxValue = RawDataProbeDataPoints.Select(x => x.Y).Max();
                double referenceMinValue = RawDataReferenceDataPoints.Select(x => x.Y).Min();
                double referenceMaxValue = RawDataReferenceDataPoints.Select(x => x.Y).Max();

                if (ShowRawDataProbePlot && ShowRawDataReferencePlot)
                {
                    MinRangeYAxis = probeMinValue > referenceMinValue ? referenceMinValue : probeMinValue;
                    MaxRangeYAxis = probeMaxValue > referenceMaxValue ? probeMaxValue : referenceMaxValue;
                }
                else if (!ShowRawDataProbePlot && ShowRawDataReferencePlot)
                {
                    MinRangeYAxis = referenceMinValue;
                    MaxRangeYAxis = referenceMaxValue;
                }
                else if (ShowRawDataProbePlot && !ShowRawDataReferencePlot)
                {
                    MinRangeYAxis = probeMinValue;
                    MaxRangeYAxis = probeMaxValue;
                }

                // If the minRangeYAxis and maxRangeYAxis is equal then make some artificial change in maxRangeYAxis to make it difference by min +1
                if (MinRangeYAxis == MaxRangeYAxis)
                {
                    MaxRangeYAxis += 1.0;
                }
            }

            NotifyAllPropertyChanged();
        }

        protected override void Dispose(bool disposing)
        {
            base.Dispose(disposing);
            // Forces a full garbage collection after the base class has disposed.
            GC.Collect();
        }

        public void ApplyAxisRange()
        {
            // The dialog is seeded with the current range before it is shown.
            ResetCustomDialogAdjustMinMaxValue();
            if (this.CustomDialogAdjustMinMaxValueViewModel != null)
            {
                // Shown modally; a null or false result leaves the axis unchanged.
                var dialogResult = this.DialogService?.ShowDialog(this.CustomDialogAdjustMinMaxValueViewModel);
                if (dialogResult != null)
                {
                    if (dialogResult == true)
                    {
                        // The stored user range takes effect through the MinRangeYAxis and
                        // MaxRangeYAxis getters, even when no axis is applied below.
                        this.TempMinLeft = CustomDialogAdjustMinMaxValueViewModel.MinLeft;
                        this.TempMaxLeft = CustomDialogAdjustMinMaxValueViewModel.MaxLeft;
                        // The limits are applied to the plot only for the left axis, and only with
                        // a non-zero span.
                        if (CustomDialogAdjustMinMaxValueViewModel.SelectedEnumAxisType == EnumAxisType.Left && TempMinLeft != TempMaxLeft)
                        {
                            this.PlotModel.Axes[1].Minimum = TempMinLeft;
                            // Setting the absolute bounds as well stops OxyPlot zoom and pan from
                            // going past the chosen range; Reset then applies it to the view.
                            this.PlotModel.Axes[1].AbsoluteMinimum = TempMinLeft;
                            this.PlotModel.Axes[1].Maximum = TempMaxLeft;
                            this.PlotModel.Axes[1].AbsoluteMaximum = TempMaxLeft;
                            this.PlotModel.Axes[1].Reset();
                        }
                    }
                }
                // Restores 4 decimal places once the dialog closes, whatever the result.
                this.CustomDialogAdjustMinMaxValueViewModel.DecimalPlacesToDisplay = 4;
            }
        }

        #endregion Public Methods
    }
}
