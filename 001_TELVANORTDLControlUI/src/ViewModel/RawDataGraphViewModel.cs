/*
 * Drives the raw-data spectrum graph: it receives connection, raw-data and peak messages, moves
 * the work onto the UI thread and keeps OxyPlot-bound collections and Y-axis limits up to date.
 * Raw samples are first written into TempRawDataDataPoints and peak markers into
 * TempPeakAnnotations; CalculateGraphRange copies both into the displayed collections no more than
 * once a second, so the graph redraws at a limited rate while incoming messages keep refreshing
 * the buffers. The Y range follows the data unless the view is zooming or the user has set limits
 * through the min/max dialog, whose values in TempMinLeft and TempMaxLeft then override the
 * computed range. PlotModel must be assigned by the view before the zoom-dependent members run,
 * since they read its second axis.
 */
using CommunityToolkit.Mvvm.Messaging;
using TELVANOR.TDLControl.BusinessLayer;
using TELVANOR.TDLControl.Common;
using TELVANOR.TDLControl.Common.Chart;
using TELVANOR.TDLControl.Common.Enums;
using TELVANOR.TDLControl.Common.RangeObservableCollection;
using TELVANOR.TDLControl.UI.Helper;
using mtAnalyzerCom;
using OxyPlot;
using DataPoint = OxyPlot.DataPoint;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Windows;

namespace TELVANOR.TDLControl.UI.ViewModel
{
    /// <summary>
    /// RawDataGraphViewModel
    /// </summary>
    [CLSCompliant(false)]
    public class RawDataGraphViewModel : TdlControlBaseViewModel, IRecipient<ConnectEventArgs>
                                                                , IRecipient<Diagramm2EventArgs>
                                                                , IRecipient<RawdataEventArgs>
    {

        #region Private variable declaration

        /// <summary>
        /// Resolved lazily by the MtAnalyzerComManager property; connection state and coadded scans
        /// are kept on that shared manager.
        /// </summary>
        private MtAnalyzerComManager mtAnalyzerComManager;
        /// <summary>
        /// Computed lower Y limit, returned only while no user limits are set.
        /// </summary>
        double minRangeYAxis;
        /// <summary>
        /// Neither flag raises change notifications; they are set from outside and read when ranges
        /// are computed.
        /// </summary>
        bool isInZoomingState;
        bool canResetZoomLevel;

        /// <summary>
        /// Displayed collections bound to the graph; each sync replaces them with new instances
        /// rather than clearing them, so the binding sees the change.
        /// </summary>
        private RangeObservableCollection<DataPoint> rawDataDataPoints = new RangeObservableCollection<DataPoint>();
        private RangeObservableCollection<PeakAnnotation> peakAnnotations = new RangeObservableCollection<PeakAnnotation>();

        /// <summary>
        /// Buffers filled by each incoming message and copied into the displayed collections by
        /// CalculateGraphRange.
        /// </summary>
        IList<DataPoint> tempRawDataDataPoints = new List<DataPoint>();
        IList<PeakAnnotation> tempPeakAnnotations = new List<PeakAnnotation>();
        CustomDialogAdjustMinMaxValueViewModel customDialogAdjustMinMaxValueViewModel;

        #endregion

        #region Public Variable Declaration

        /// <summary>
        /// Passed to every PeakAnnotation as its connector length and angle.
        /// </summary>
        public const int ConnectorLength = 25;
        public const int Angle = 40;

        #endregion

        #region Public Events

        /// <summary>
        /// UpdatePeakAnnotation event declaration
        /// </summary>
        public event EventHandler UpdatePeakAnnotation;
        #endregion

        #region Constructor

        /// <summary>
        /// RawDataGraphViewModel Constructor
        /// </summary>
        public RawDataGraphViewModel(IDialogService dialogService) : base()
        {
            // Registered for three message types; each Receive hands its work to the UI thread.
            Messenger.Register<ConnectEventArgs>(this);
            Messenger.Register<Diagramm2EventArgs>(this);
            Messenger.Register<RawdataEventArgs>(this);
            DialogService = dialogService;
        }
        #endregion

        #region Public Properties

        private MtAnalyzerComManager MtAnalyzerComManager
        {
            get
            {
                return mtAnalyzerComManager ?? (mtAnalyzerComManager = App.Current.Services.GetService(typeof(MtAnalyzerComManager)) as MtAnalyzerComManager);
            }
        }

        private DeviceMetaData DeviceMetaData
        {
            get
            {
                return MtAnalyzerComManager.DeviceMetaData;
            }
        }

        public OxyPlot.PlotModel PlotModel { get; set; }

        /// <summary>
        /// Is Device Connected return Connection State
        /// </summary>
        public bool ConnectionState
        {
            get
            {
                if (MtAnalyzerComManager == null)
                {
                    return false;
                }

                return MtAnalyzerComManager.ConnectionState;
            }
            set
            {
                // Unlike the getter, the setter writes and notifies on every call when the manager
                // exists, even if the value is unchanged.
                if (MtAnalyzerComManager != null)
                {
                    MtAnalyzerComManager.ConnectionState = value;
                    OnPropertyChanged(nameof(ConnectionState));
                }
            }
        }

        /// <summary>
        /// RawDataMain graph datapoint
        /// </summary>
        public RangeObservableCollection<DataPoint> RawDataDataPoints
        {
            get { return rawDataDataPoints; }
            set { rawDataDataPoints = value; OnPropertyChanged(nameof(RawDataDataPoints)); }
        }

        /// <summary>
        /// RawDataMain Graph Peak Annotations moving items
        /// </summary>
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

        public IList<DataPoint> TempRawDataDataPoints
        {
            get
            {
                return tempRawDataDataPoints;
            }

            set
            {
                tempRawDataDataPoints = value;
            }
        }

        public IList<PeakAnnotation> TempPeakAnnotations
        {
            get
            {
                return tempPeakAnnotations;
            }

            set
            {
                tempPeakAnnotations = value;
            }
        }

        /// <summary>
        /// CoadedScans
        /// </summary>
        public uint CoaddedScans
        {
            get
            {
                if (MtAnalyzerComManager == null)
                {
                    return 0;
                }

                return MtAnalyzerComManager.CoaddedScans;
            }
            set
            {
                if (MtAnalyzerComManager != null)
                {
                    MtAnalyzerComManager.CoaddedScans = value;
                }
                // Notifies even when no manager exists, in which case the getter still reports 0.
                OnPropertyChanged(nameof(CoaddedScans));
            }
        }

        /// <summary>
        /// Major Step Count on X Axis
        /// </summary>
        public int MajorStepX
        {
            get
            {
                return TELVANOR.TDLControl.UI.Helper.GraphHelper.GetMajorCount(RawDataDataPoints.Count);
            }
        }

        public double TempMinLeft { get; set; }

        public double TempMaxLeft { get; set; }

        public double MinRangeYAxis
        {
            get
            {
                // Any non-zero user limit takes precedence, e.g. TempMinLeft 0 and TempMaxLeft 5
                // gives a range of 0 to 5; both zero means no user limits, so the computed value
                // is used.
                if (TempMinLeft != 0 || TempMaxLeft != 0)
                {
                    return TempMinLeft;
                }
                return minRangeYAxis;
            }

            set
            {
                // While zooming the new value is discarded, yet MajorStepYAxis is still notified.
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
                if (TempMinLeft != 0 || TempMaxLeft != 0)
                {
                    return TempMaxLeft;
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
        /// Major Step Count on Y Axis
        /// </summary>
        public double MajorStepYAxis
        {
            get
            {
                // Zoomed: one tenth of the span set on the second axis, e.g. 2 to 7 gives 0.5;
                // otherwise one tenth of the Y range.
                if (IsInZoomingState)
                    return (PlotModel.Axes[1].Maximum - PlotModel.Axes[1].Minimum) / 10;
                return (MaxRangeYAxis - MinRangeYAxis) / 10;
            }
        }

        public int TotalXAxisCount
        {
            get
            {
                // An empty graph still reports 100 X positions so the axis keeps a width.
                if (RawDataDataPoints.Count != 0)
                {
                    return RawDataDataPoints.Count;
                }
                return 100;
            }
        }

        /// <summary>
        /// Starts at 1, so with minRangeYAxis at 0 the initial span is 1 and the Y step 0.1.
        /// </summary>
        private double maxRangeYAxis = 1;

        public bool IsInZoomingState
        {
            get
            {
                return isInZoomingState;
            }
            set
            {
                // Stores only; no change is raised.
                if (isInZoomingState != value)
                {
                    isInZoomingState = value;
                }
            }
        }

        // For Reset Zoom 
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
        #endregion Public Properties

        #region Private Properties

        private DateTime LastSyncDateTime { get; set; }

        private IDialogService DialogService { get; set; }

        private CustomDialogAdjustMinMaxValueViewModel CustomDialogAdjustMinMaxValueViewModel
        {
            get
            {
                if (customDialogAdjustMinMaxValueViewModel == null)
                {
                    // Resolved once from the service container and set up to edit the left axis
                    // only.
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

        #region Public Command Button

        public bool CanShowAdjAxis
        {
            get
            {
                return true;
            }
        }
        #endregion

        #region Public Methods

        /// <summary>
        /// OnLoaded Method Invoke On Initial Load
        /// </summary>
        protected override void OnLoaded()
        {
            try
            {
                // Clears the graph only while disconnected; live data repopulates it when
                // connected.
                if (!ConnectionState)
                {
                    LoadRawDataGraphDefaultData();
                }
            }
            catch (Exception err)
            {
                LogManager.WriteError(string.Empty, err);
            }
        }

        /// <summary>
        /// Received ConnectEventArgs
        /// </summary>
        /// <param name="args"></param>
        public void Receive(ConnectEventArgs args)
        {
            try
            {
                App.Current.Dispatcher.BeginInvoke(() =>
                {
                    // Setting the state writes it to the shared manager; a disconnect empties the
                    // graph.
                    ConnectionState = args.State;
                    if (!ConnectionState)
                    {
                        LoadRawDataGraphDefaultData();
                    }
                });
            }
            catch (Exception err)
            {
                LogManager.WriteError(string.Empty, err);
            }
        }
        /// <summary>
        /// Received Diagramm2EventArgs from SDK
        /// </summary>
        /// <param name="args"></param>
        public void Receive(Diagramm2EventArgs args)
        {
            try
            {
                App.Current.Dispatcher.BeginInvoke(() =>
                {
                    // Queued on the UI thread because the peak markers are bound to the graph.
                    SetRawDataGraphPeakData(args);
                });
            }
            catch (Exception err)
            {
                LogManager.WriteError(string.Empty, err);
            }
        }
        /// <summary>
        /// Received RawdataEventArgs
        /// </summary>
        /// <param name="args"></param>
        public void Receive(RawdataEventArgs args)
        {
            try
            {
                App.Current.Dispatcher.BeginInvoke(() =>
                {
                    // Queued on the UI thread because the update replaces bound collections and
                    // raises property changes.
                    SetRawDataGraphGraphData(args);
                });

            }
            catch (Exception err)
            {
                LogManager.WriteError(string.Empty, err);
            }
        }

        /// <summary>
        /// CopyToClipboard
        /// </summary>
        public void CopyToClipboard()
        {
            try
            {
                // A header row of the two resource captions, tab separated, followed by the
                // displayed points as tab-separated text.
                string dataToCopy = Resources.WavelengthMeasurement + "\t" + Resources.AbsorptionMeasurement + "\n";

                CsvExport<DataPoint> csvExport = new CsvExport<DataPoint>(); ;
                dataToCopy += csvExport.GetCsvString("\t", RawDataDataPoints, null, false);

                // Any failure here, including from the clipboard, is logged and not rethrown.
                Clipboard.SetText(dataToCopy);
            }
            catch (Exception err)
            {
                LogManager.WriteError(string.Empty, err);
            }
        }

        /// <summary>
        /// Fits the Y range to the displayed points, e.g. all Y at 3 gives 3 to 4 after the +1;
        /// with no points the range is kept and only notifications are raised. While zooming the
        /// setters discard the values, and user limits still override them in the getters.
        /// </summary>
        public void RecalculateAxis()
        {
            if (RawDataDataPoints.Count > 0)
            {
                MinRangeYAxis = RawDataDataPoints.Select(x => x.Y).Min();
                MaxRangeYAxis = RawDataDataPoints.Select(x => x.Y).Max();

                if (MinRangeYAxis == MaxRangeYAxis)
                {
                    MaxRangeYAxis = MaxRangeYAxis + 1;
                }
            }
            NotifyAllPropertyChanged();
        }
        #endregion

        #region Private Methods

        /// <summary>
        /// Notify All Property Changed
        /// </summary>
        private void NotifyAllPropertyChanged()
        {
            // Raised for every bound value at once because several are computed from the
            // collections and axis fields.
            OnPropertyChanged(nameof(ConnectionState));

            OnPropertyChanged(nameof(RawDataDataPoints));
            OnPropertyChanged(nameof(PeakAnnotations));

            OnPropertyChanged(nameof(CoaddedScans));
            OnPropertyChanged(nameof(MajorStepX));

            OnPropertyChanged(nameof(MinRangeYAxis));
            OnPropertyChanged(nameof(MaxRangeYAxis));
            OnPropertyChanged(nameof(MajorStepYAxis));

            OnPropertyChanged(nameof(TotalXAxisCount));
            OnPropertyChanged("MinRangeXAxis");
        }

        /// <summary>
        /// Load Default Data
        /// </summary>
        private void LoadRawDataGraphDefaultData()
        {
            // Replaces rather than clears, so the graph receives new empty collections; the Temp
            // buffers are left as they are.
            RawDataDataPoints = new RangeObservableCollection<DataPoint>();
            PeakAnnotations = new RangeObservableCollection<PeakAnnotation>();
            CoaddedScans = 0;
            NotifyAllPropertyChanged();
        }

        private void SetRawDataGraphPeakData(Diagramm2EventArgs args)
        {
            try
            {
                // Returns only when disconnected and the raw lamp monitor tab is not selected;
                // either condition alone lets the update proceed.
                if (!ConnectionState && SelectedTabViewType != EnumTabViewTypes.RawLampMonitor)
                {
                    return;
                }
                if (DeviceMetaData == null)
                {
                    return;
                }

                // Peak positions come from the event, offset by the device's start index, and are
                // used as indexes into the raw points.
                int[] peakPositions = CommonUtils.GetPeakPositionsForRawDataGraph(args, DeviceMetaData.StartIndex);
                int totalPeakCount = peakPositions.Length;

                // Markers need raw points to read Y values from; before any raw data arrives the
                // existing markers are left unchanged.
                if ((RawDataDataPoints.Count == 0))
                {
                    return;
                }

                IList<PeakAnnotation> peakAnnotationsIList = new List<PeakAnnotation>();
                PeakAnnotations.Clear();
                for (int i = 0; i < totalPeakCount; i++)
                {
                    // Labels are numbered from 1 by order in the position array, e.g. the third
                    // position becomes P3.
                    string text = string.Format("P{0}", (i + 1));
                    int peakIndex = peakPositions[i];

                    // Positions beyond the current raw data are skipped, so fewer markers than
                    // positions can result while labels keep their numbers.
                    if (RawDataDataPoints.Count > peakIndex)
                    {
                        double peakY = RawDataDataPoints[peakIndex].Y;

                        PeakAnnotation peakAnnotation = new PeakAnnotation(text, peakIndex, peakY, ConnectorLength, Angle) { };
                        peakAnnotationsIList.Add(peakAnnotation);
                    }
                }

                // The same list is shown now and kept in TempPeakAnnotations, so the next
                // throttled sync keeps these markers.
                PeakAnnotations.AddRange(peakAnnotationsIList);
                TempPeakAnnotations = peakAnnotationsIList;
            }
            catch (Exception err)
            {
                LogManager.WriteError(string.Empty, err);
            }
        }

        /// <summary>
        /// Set RawData Graph Data
        /// </summary>
        /// <param name="args"></param>
        private void SetRawDataGraphGraphData(RawdataEventArgs args)
        {
            try
            {
                if (!ConnectionState && SelectedTabViewType != EnumTabViewTypes.RawLampMonitor)
                {
                    return;
                }
                // Coadded scans are updated on every message, even when the graph is not resynced.
                CoaddedScans = args.CoaddedScans;
                int dataPointsCount = args.Rawdata_Probe.Length;
                // A fresh buffer per message: sample i becomes point (i, value), so X is the
                // sample index.
                TempRawDataDataPoints = new ObservableCollection<DataPoint>();
                for (int i = 0; i < dataPointsCount; i++)
                {
                    DataPoint dataSeries = new DataPoint(i, args.Rawdata_Probe[i]);
                    TempRawDataDataPoints.Add(dataSeries);
                }
                // Copies to the displayed graph only if the last sync was over a second ago.
                CalculateGraphRange();

                // Subscribers are told on every raw-data message, whether or not the displayed
                // data changed.
                OnUpdatePeakAnnotation(new EventArgs());
                NotifyAllPropertyChanged();
            }
            catch (Exception err)
            {
                LogManager.WriteError(string.Empty, err);
            }
        }

        private void CalculateGraphRange()
        {
            // LastSyncDateTime starts at DateTime's default, so the first call always syncs; later
            // calls wait until more than a second has passed.
            if (DateTime.Now.Subtract(LastSyncDateTime).TotalSeconds > 1)
            {
                // The range only widens while the lower limit is positive: with a current range 10
                // to 50, new data 20 to 40 keeps 10 to 50, while 5 to 60 gives 5 to 60. An empty
                // sample buffer makes Min throw, which the caller logs, so nothing is synced.
                if (!IsInZoomingState)
                {
                    double minrangeYAxis = TempRawDataDataPoints.Select(x => x.Y).Min();
                    double maxrangeYAxis = TempRawDataDataPoints.Select(x => x.Y).Max();

                    if (MinRangeYAxis > 0 && MinRangeYAxis < minrangeYAxis)
                    {
                        // Re-assigns the current value, which keeps it and raises the
                        // notifications.
                        MinRangeYAxis = MinRangeYAxis;
                    }
                    else
                    {
                        MinRangeYAxis = minrangeYAxis;
                    }

                    // This test reads the lower limit, already updated above, not the upper one.
                    if (MinRangeYAxis > 0 && MaxRangeYAxis > maxrangeYAxis)
                    {
                        MaxRangeYAxis = MaxRangeYAxis;
                    }
                    else
                    {
                        MaxRangeYAxis = maxrangeYAxis;
                    }

                    // A flat signal would give a zero span, so both ends move out by 5, e.g. 3 to
                    // 3 becomes -2 to 8.
                    if (MinRangeYAxis == MaxRangeYAxis)
                    {
                        MinRangeYAxis = MinRangeYAxis - 5;
                        MaxRangeYAxis = MaxRangeYAxis + 5;
                    }
                }

                // Each completed sync clears the reset-zoom flag.
                if (CanResetZoomLevel)
                {
                    CanResetZoomLevel = false;
                }

                RawDataDataPoints = new RangeObservableCollection<DataPoint>();
                if (TempRawDataDataPoints != null)
                {
                    RawDataDataPoints.AddRange(TempRawDataDataPoints);
                }

                // Copied from TempPeakAnnotations, the last markers built by SetRawDataGraphPeakData.
                PeakAnnotations = new RangeObservableCollection<PeakAnnotation>();
                if (TempPeakAnnotations != null)
                {
                    PeakAnnotations.AddRange(TempPeakAnnotations);
                }

                // Set only after a completed sync, so skipped calls do not postpone the next one.
                LastSyncDateTime = DateTime.Now;
            }
        }

        private void OnUpdatePeakAnnotation(EventArgs e)
        {
            UpdatePeakAnnotation?.Invoke(this, e);
        }

        /// <summary>
        /// Seeds the dialog with the displayed data's Y extremes, 0 and 0 when empty, and reapplies
        /// the left-axis-only setting each time.
        /// </summary>
        private void ResetCustomDialogAdjustMinMaxValue()
        {
            if (CustomDialogAdjustMinMaxValueViewModel != null)
            {
                CustomDialogAdjustMinMaxValueViewModel.MinLeft = RawDataDataPoints.Count > 0 ? RawDataDataPoints.Min(x => x.Y) : 0;
                CustomDialogAdjustMinMaxValueViewModel.MaxLeft = RawDataDataPoints.Count > 0 ? RawDataDataPoints.Max(x => x.Y) : 0;
                CustomDialogAdjustMinMaxValueViewModel.CanShowLeftAxis = true;
                CustomDialogAdjustMinMaxValueViewModel.CanShowRightAxis = false;
            }
        }

        public void ApplyAxisRange()
        {
            ResetCustomDialogAdjustMinMaxValue();
            if (CustomDialogAdjustMinMaxValueViewModel != null)
            {
                // A missing DialogService yields null, which is treated like a cancel.
                var result = DialogService?.ShowDialog(CustomDialogAdjustMinMaxValueViewModel);
                if (result == true)
                {
                    // Accepted limits are stored even if another axis was chosen or they are
                    // equal; any non-zero value then overrides the computed range in MinRangeYAxis
                    // and MaxRangeYAxis.
                    TempMinLeft = CustomDialogAdjustMinMaxValueViewModel.MinLeft;
                    TempMaxLeft = CustomDialogAdjustMinMaxValueViewModel.MaxLeft;
                    if (CustomDialogAdjustMinMaxValueViewModel.SelectedEnumAxisType == EnumAxisType.Left && TempMinLeft != TempMaxLeft)
                    {
                        // Setting the absolute limits as well keeps panning and zooming inside the
                        // chosen range; Reset drops the current zoom so the new limits show.
                        PlotModel.Axes[1].Minimum = TempMinLeft;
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
