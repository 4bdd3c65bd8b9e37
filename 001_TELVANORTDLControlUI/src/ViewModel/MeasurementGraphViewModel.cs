// ***********************************************************************
// <summary>MeasurementGraphViewModel class defines collection of propeties and functions for Measurement tab.</summary>

// ***********************************************************************
using CommunityToolkit.Mvvm.Messaging;
using mtAnalyzerCom;
using TELVANOR.TDLControl.BusinessLayer;
using TELVANOR.TDLControl.Common;
using TELVANOR.TDLControl.Common.Chart;
using TELVANOR.TDLControl.Common.Enums;
using TELVANOR.TDLControl.Common.RangeObservableCollection;
using TELVANOR.TDLControl.DeviceLayer;
using TELVANOR.TDLControl.UI.Messages;
using OxyPlot;
using DataPoint = OxyPlot.DataPoint;
using OxyPlot.Axes;
using OxyPlot.Series;
using System;
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using System.Windows;
using System.Windows.Media;

namespace TELVANOR.TDLControl.UI.ViewModel
{
    /// <summary>
    /// Class MeasurementGraphViewModel.
    /// Implements the <see cref="TdlControlBaseViewModel" />
    /// Implements the <see cref="IRecipient{ConnectEventArgs}" />
    /// </summary>
    /// <seealso cref="TdlControlBaseViewModel" />
    /// <seealso cref="IRecipient{ConnectEventArgs}" />
    [SuppressMessage("Design", "CA1062:Validate arguments of public methods", Justification = "Unneccessary for CommunityToolKit.IRecpient")]
    [System.CLSCompliant(false)]
    public class MeasurementGraphViewModel : TdlControlBaseViewModel, IRecipient<ConnectEventArgs>, IRecipient<Diagramm2EventArgs>, IRecipient<RawdataEventArgs>
    {
        /// <summary>
        /// Constant for Connector Length in Annotation of Peaks in Graph.
        /// </summary>
        public const int ConnectorLength = 25;

        /// <summary>
        /// Constant for Angle in Annotation of Peaks in Graph.
        /// </summary>
        public const int Angle = 160;

        /// <summary>
        /// The MtAnalyzerComManager object.
        /// </summary>
        private MtAnalyzerComManager mtAnalyzerComManager;

        /// <summary>
        /// Flag to check if Auto Refresh is Enabled or not.
        /// </summary>
        private bool isAutoRefreshEnabled;

        /// <summary>
        /// Temp Measurement DataPointsList
        /// </summary>
        private IList<DataPoint> tempMeasurementDataPoints = [];

        /// <summary>
        /// Temp Simulation DataPointsList
        /// </summary>
        private IList<DataPoint> tempSimulationDataPoints = [];

        /// <summary>
        /// The measurementDataPoints object.
        /// </summary>
        private RangeObservableCollection<DataPoint> _measurementDataPoints = [];

        /// <summary>
        /// The simulationDataPoints object.
        /// </summary>
        private RangeObservableCollection<DataPoint> _simulationDataPoints = [];

        /// <summary>
        /// The peakAnnotations object.
        /// </summary>
        private RangeObservableCollection<PeakAnnotation> peakAnnotations = [];

        /// <summary>
        /// Flag to check if its in Zooming State or not.
        /// </summary>
        private bool isInZoomingState;

        /// <summary>
        /// Flag to reset Zoom Level.
        /// </summary>
        private bool canResetZoomLevel;

        /// <summary>
        /// The minimum range y axis.
        /// </summary>
        private double minRangeYAxis = 0;

        /// <summary>
        /// The minimum range x axis.
        /// </summary>
        private double minRangeXAxis = 0;

        /// <summary>
        /// The maximum range y axis.
        /// </summary>
        private double maxRangeYAxis = 1;

        /// <summary>
        /// The maximum range x axis.
        /// </summary>
        private double maxRangeXAxis = 1;

        /// <summary>
        /// The customDialogAdjustMinMaxValueViewModel object
        /// </summary>
        private CustomDialogAdjustMinMaxValueViewModel customDialogAdjustMinMaxValueViewModel;

        /// <summary>
        /// Occurs when [update peak annotation].
        /// </summary>
        public event EventHandler UpdatePeakAnnotation;

        /// <summary>
        /// Gets the Mt analyzer COM manager.
        /// </summary>
        /// <value>The Mt analyzer COM manager.</value>
        private MtAnalyzerComManager MtAnalyzerComManager
        {
            get
            {
                // The manager is resolved lazily from the service container and may be null. Every
                // property below falls back to a default in that case.
                mtAnalyzerComManager ??= App.Current.Services.GetService(typeof(MtAnalyzerComManager)) as MtAnalyzerComManager;
                return mtAnalyzerComManager;
            }
        }

        /// <summary>
        /// Gets or sets the temporary measurement data points.
        /// </summary>
        /// <value>The temporary measurement data points.</value>
        private IList<DataPoint> TempMeasurementDataPoints
        {
            get
            {
                return tempMeasurementDataPoints;
            }
            set
            {
                tempMeasurementDataPoints = value;
            }
        }

        /// <summary>
        /// Gets or sets the temporary simulation data points.
        /// </summary>
        /// <value>The temporary simulation data points.</value>
        private IList<DataPoint> TempSimulationDataPoints
        {
            get
            {
                return tempSimulationDataPoints;
            }
            set
            {
                tempSimulationDataPoints = value;
            }
        }

        /// <summary>
        /// Gets or sets the DialogService.
        /// </summary>
        /// <value>The DialogService.</value>
        private IDialogService DialogService { get; set; }

        /// <summary>
        /// Initializes a new instance of the <see cref="MeasurementGraphViewModel" /> class.
        /// </summary>
        public MeasurementGraphViewModel(IDialogService dialogService)
        {
            this.Messenger.Register<ConnectEventArgs>(this);
            this.Messenger.Register<Diagramm2EventArgs>(this);
            this.Messenger.Register<RawdataEventArgs>(this);
            this.DialogService = dialogService;
        }

        /// <summary>
        /// Gets or sets the plot model.
        /// </summary>
        /// <value>The plot model.</value>
        public PlotModel PlotModel { get; set; }

        /// <summary>
        /// Gets or sets a value indicating whether [connection state].
        /// </summary>
        /// <value><c>true</c> if [connection state]; otherwise, <c>false</c>.</value>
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

                this.OnPropertyChanged(nameof(this.ConnectionState));
            }
        }

        /// <summary>
        /// Gets or sets a value indicating whether [show measurement plot].
        /// </summary>
        /// <value><c>true</c> if [show measurement plot]; otherwise, <c>false</c>.</value>
        public bool ShowMeasurementPlot
        {
            get
            {
                if (this.MtAnalyzerComManager == null)
                {
                    return false;
                }

                return this.MtAnalyzerComManager.ShowMeasurementPlot;
            }

            set
            {
                if (this.MtAnalyzerComManager != null)
                {
                    this.MtAnalyzerComManager.ShowMeasurementPlot = value;
                }

                this.OnPropertyChanged(nameof(this.ShowMeasurementPlot));
                this.OnPropertyChanged(nameof(this.CanShowYAxis));
                this.OnPropertyChanged(nameof(this.ShowMeasurementPlotWithXAxis));
                this.OnPropertyChanged(nameof(this.ShowMeasurementPlotWithoutXAxis));
            }
        }

        /// <summary>
        /// Gets or sets a value indicating whether [show simulation plot].
        /// </summary>
        /// <value><c>true</c> if [show simulation plot]; otherwise, <c>false</c>.</value>
        public bool ShowSimulationPlot
        {
            get
            {
                if (this.MtAnalyzerComManager == null)
                {
                    return false;
                }

                return this.MtAnalyzerComManager.ShowSimulationPlot;
            }

            set
            {
                if (this.MtAnalyzerComManager != null)
                {
                    this.MtAnalyzerComManager.ShowSimulationPlot = value;
                }

                this.OnPropertyChanged(nameof(this.ShowSimulationPlot));
                this.OnPropertyChanged(nameof(this.CanShowYAxis));
                this.OnPropertyChanged(nameof(this.ShowSimulationPlotWithXAxis));
                this.OnPropertyChanged(nameof(this.ShowSimulationPlotWithoutXAxis));
            }
        }

        /// <summary>
        /// Gets a value indicating whether [show measurement plot with x axis].
        /// </summary>
        /// <value><c>true</c> if [show measurement plot with x axis]; otherwise, <c>false</c>.</value>
        public bool ShowMeasurementPlotWithXAxis
        {
            get
            {
                // The "with X axis" variants are used for service users and the "without" variants
                // for everyone else, so exactly one of each pair is true while the plot is shown.
                return this.ShowMeasurementPlot && this.IsServiceUser;
            }
        }

        /// <summary>
        /// Gets a value indicating whether [show simulation plot with x axis].
        /// </summary>
        /// <value><c>true</c> if [show simulation plot with x axis]; otherwise, <c>false</c>.</value>
        public bool ShowSimulationPlotWithXAxis
        {
            get
            {
                return this.ShowSimulationPlot && this.IsServiceUser;
            }
        }

        /// <summary>
        /// Gets a value indicating whether [show measurement plot without x axis].
        /// </summary>
        /// <value><c>true</c> if [show measurement plot without x axis]; otherwise, <c>false</c>.</value>
        public bool ShowMeasurementPlotWithoutXAxis
        {
            get
            {
                return this.ShowMeasurementPlot && !this.IsServiceUser;
            }
        }

        /// <summary>
        /// Gets a value indicating whether [show simulation plot without x axis].
        /// </summary>
        /// <value><c>true</c> if [show simulation plot without x axis]; otherwise, <c>false</c>.</value>
        public bool ShowSimulationPlotWithoutXAxis
        {
            get
            {
                return this.ShowSimulationPlot && !this.IsServiceUser;
            }
        }

        /// <summary>
        /// Gets a value indicating whether [show y axis].
        /// </summary>
        /// <value><c>true</c> if [show y axis]; otherwise, <c>false</c>.</value>
        public bool CanShowYAxis
        {
            get
            {
                return this.ShowMeasurementPlot || this.ShowSimulationPlot;
            }
        }

        /// <summary>
        /// Gets or sets the measurement data points.
        /// </summary>
        /// <value>The measurement data points.</value>
        public RangeObservableCollection<DataPoint> MeasurementDataPoints
        {
            get
            {
                return this._measurementDataPoints;
            }

            set
            {
                this._measurementDataPoints = value;
                this.OnPropertyChanged(nameof(this.MeasurementDataPoints));
            }
        }

        /// <summary>
        /// Gets or sets the simulation data points.
        /// </summary>
        /// <value>The simulation data points.</value>
        public RangeObservableCollection<DataPoint> SimulationDataPoints
        {
            get
            {
                return this._simulationDataPoints;
            }

            set
            {
                this._simulationDataPoints = value;
                this.OnPropertyChanged(nameof(this.SimulationDataPoints));
            }
        }

        /// <summary>
        /// Gets or sets the peak annotations.
        /// </summary>
        /// <value>The peak annotations.</value>
        public RangeObservableCollection<PeakAnnotation> PeakAnnotations
        {
            get
            {
                return this.peakAnnotations;
            }

            set
            {
                this.peakAnnotations = value;
                this.OnPropertyChanged(nameof(this.PeakAnnotations));
            }
        }

        /// <summary>
        /// Gets or sets the co added scans.
        /// </summary>
        /// <value>The co added scans.</value>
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

            // Without a manager, the value is neither stored nor announced.
            set
            {
                if (this.MtAnalyzerComManager != null)
                {
                    this.MtAnalyzerComManager.CoaddedScans = value;
                    this.OnPropertyChanged(nameof(this.CoaddedScans));
                }
            }
        }

        /// <summary>
        /// Gets or sets a value indicating whether this instance is auto refresh enabled.
        /// </summary>
        /// <value><c>true</c> if this instance is auto refresh enabled; otherwise, <c>false</c>.</value>
        public bool IsAutoRefreshEnabled
        {
            get
            {
                return this.isAutoRefreshEnabled;
            }

            set
            {
                this.isAutoRefreshEnabled = value;
                this.OnPropertyChanged(nameof(this.IsAutoRefreshEnabled));
            }
        }

        /// <summary>
        /// Gets or sets the last sync date time.
        /// </summary>
        /// <value>The last sync date time.</value>
        private DateTime LastSyncDateTime { get; set; }

        /// <summary>
        /// Gets the major step y axis.
        /// </summary>
        /// <value>The major step y axis.</value>
        public double MajorStepYAxis
        {
            get
            {
                // While zoomed, the step follows the live axis in Axes[1], giving about ten major
                // ticks across the visible span. This needs PlotModel to be set.
                return this.IsInZoomingState ? (this.PlotModel.Axes[1].Maximum - this.PlotModel.Axes[1].Minimum) / 10 : (this.MaxRangeYAxis - this.MinRangeYAxis) / 10;
            }
        }

        /// <summary>
        /// Gets the major step x axis.
        /// </summary>
        /// <value>The major step x axis.</value>
        public double MajorStepXAxis
        {
            get
            {
                return (this.MaxRangeXAxis - this.MinRangeXAxis) / 10;
            }
        }

        /// <summary>
        /// Gets or sets the temporary minimum left.
        /// </summary>
        /// <value>The temporary minimum left.</value>
        public double TempMinLeft { get; set; }

        /// <summary>
        /// Gets or sets the temporary maximum left.
        /// </summary>
        /// <value>The temporary maximum left.</value>
        public double TempMaxLeft { get; set; }

        /// <summary>
        /// Gets or sets the minimum range Y axis.
        /// </summary>
        /// <value>The minimum range Y axis.</value>
        public double MinRangeYAxis
        {
            get
            {
                // A non-zero manual range from the adjust dialog overrides the computed one. A
                // manual range of exactly 0..0 is indistinguishable from "none set".
                if ((this.TempMinLeft != 0) || (this.TempMaxLeft != 0))
                {
                    return this.TempMinLeft;
                }

                return this.minRangeYAxis;
            }

            set
            {
                // While zoomed, automatic range updates are dropped so the user's zoom is not
                // overwritten.
                if (!this.IsInZoomingState)
                {
                    this.minRangeYAxis = value;
                    this.OnPropertyChanged(nameof(this.MinRangeYAxis));
                }
            }
        }

        /// <summary>
        /// Gets or sets the maximum range Y axis.
        /// </summary>
        /// <value>The maximum range Y axis.</value>
        public double MaxRangeYAxis
        {
            get
            {
                if ((this.TempMinLeft != 0) || (this.TempMaxLeft != 0))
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
                    this.OnPropertyChanged(nameof(this.MaxRangeYAxis));
                }
            }
        }

        /// <summary>
        /// Gets or sets a value indicating whether this instance is in zooming state.
        /// </summary>
        /// <value><c>true</c> if this instance is in zooming state; otherwise, <c>false</c>.</value>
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
        /// Gets or sets a value indicating whether this instance can reset zoom level.
        /// </summary>
        /// <value><c>true</c> if this instance can reset zoom level; otherwise, <c>false</c>.</value>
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

        /// <summary>
        /// Gets or sets the minimum range X axis.
        /// </summary>
        /// <value>The minimum range X axis.</value>
        public double MinRangeXAxis
        {
            get
            {
                // When disconnected, the X minimum reads as 1 regardless of the stored value. This
                // matches the default range of 1..100.
                if (!this.ConnectionState)
                {
                    return 1;
                }

                return this.minRangeXAxis;
            }

            set
            {
                this.minRangeXAxis = value;
                this.OnPropertyChanged(nameof(this.MinRangeXAxis));
                this.OnPropertyChanged(nameof(this.MajorStepXAxis));
            }
        }

        /// <summary>
        /// Gets or sets the maximum range X axis.
        /// </summary>
        /// <value>The maximum range X axis.</value>
        public double MaxRangeXAxis
        {
            get
            {
                return this.maxRangeXAxis;
            }

            set
            {
                this.maxRangeXAxis = value;
                this.OnPropertyChanged(nameof(this.MaxRangeXAxis));
                this.OnPropertyChanged(nameof(this.MajorStepXAxis));
            }
        }

        /// <summary>
        /// Gets the customDialogAdjustMinMaxValueViewModel object.
        /// </summary>
        /// <value>The customDialogAdjustMinMaxValueViewModel object.</value>
        private CustomDialogAdjustMinMaxValueViewModel CustomDialogAdjustMinMaxValueViewModel
        {
            get
            {
                if (this.customDialogAdjustMinMaxValueViewModel == null)
                {
                    // The dialog view model is resolved once and reused, so its last values
                    // persist between openings. ResetCustomDialogAdjustMinMaxValue refreshes them
                    // before each display.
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
        /// Gets a value indicating whether this instance can show adj axis.
        /// </summary>
        /// <value><c>true</c> if this instance can show adj axis; otherwise, <c>false</c>.</value>
        public bool CanShowAdjAxis
        {
            get
            {
                return true;
            }
        }

        #region User Mode specific properties.

        /// <summary>
        /// XAxisGraphApplicationBlueColor
        /// </summary>
        private const string applicationBlueColor = "#003868";

        /// <summary>
        /// Gets the XAxis GraphBlueColor.
        /// </summary>
        public Color XAxisBackGroundColor
        {
            get
            {
                if (this.IsNormalUser)
                {
                    return Colors.White;
                }

                OxyColor blueColor = OxyColor.Parse(applicationBlueColor);
                return Color.FromRgb(blueColor.R, blueColor.G, blueColor.B);
            }
        }

        /// <summary>
        /// Gets the Text of XAxis.
        /// </summary>
        public string TitleTextXAxis
        {
            get
            {
                return this.IsNormalUser ? string.Empty : Resources.Wavelength;
            }
        }

        /// <summary>
        /// Gets the XAxis Tick Style.
        /// </summary>
        public TickStyle XAxisTickStyle
        {
            get
            {
                return this.IsNormalUser ? TickStyle.None : TickStyle.Outside;
            }
        }
        #endregion

        #region Overridden Methods

        /// <summary>
        /// Called when the view is loaded.
        /// </summary>
        protected override void OnLoaded()
        {
            try
            {
                this.ShowMeasurementPlot = true;
                this.ShowSimulationPlot = true;

                // With no device, empty data and default axes are shown instead of stale values.
                if (!this.ConnectionState)
                {
                    this.LoadMeasurementGraphDefaultData();
                }
            }
            catch (Exception exception)
            {
                LogManager.WriteError(string.Empty, exception);
            }
        }

        /// <summary>
        /// Receives the specified arguments.
        /// </summary>
        /// <param name="args">The arguments.</param>
        public void Receive(ConnectEventArgs args)
        {
            try
            {
                LogManager.WriteErrorInDebugMode("Start MeasurementGraphViewModel->Receive->ConnectEventArgs");
                // Messages may arrive on a non-UI thread. Bound properties are changed on the
                // dispatcher, and BeginInvoke returns before the work runs.
                _ = App.Current.Dispatcher.BeginInvoke(() =>
                {
                    this.ConnectionState = args.State;

                    if (!this.ConnectionState)
                    {
                        // Disconnecting clears all curves, peaks and scan count and restores the
                        // default axes.
                        this.LoadMeasurementGraphDefaultData();
                    }

                }, System.Array.Empty<object>());
                LogManager.WriteErrorInDebugMode("End MeasurementGraphViewModel->Receive->ConnectEventArgs");
            }
            catch (Exception exception)
            {
                LogManager.WriteError(string.Empty, exception);
            }
        }

        /// <summary>
        /// Receives the specified arguments.
        /// </summary>
        /// <param name="args">The arguments.</param>
        public void Receive(Diagramm2EventArgs args)
        {
            try
            {
                LogManager.WriteErrorInDebugMode("End MeasurementGraphViewModel->Receive->Diagramm2EventArgs");
                _ = App.Current.Dispatcher.BeginInvoke(() =>
                {
                    this.SetMeasurementGraphData(args);

                }, System.Array.Empty<object>());
                LogManager.WriteErrorInDebugMode("End MeasurementGraphViewModel->Receive->Diagramm2EventArgs");
            }
            catch (Exception exception)
            {
                LogManager.WriteError(string.Empty, exception);
            }
        }

        /// <summary>
        /// Receives the specified arguments.
        /// </summary>
        /// <param name="args">The arguments.</param>
        public void Receive(RawdataEventArgs args)
        {
            try
            {
                LogManager.WriteErrorInDebugMode("End MeasurementGraphViewModel->Receive->RawdataEventArgs");
                _ = App.Current.Dispatcher.BeginInvoke(() =>
                {
                    if (this.ConnectionState)
                    {
                        this.CoaddedScans = args.CoaddedScans;
                    }

                }, System.Array.Empty<object>());
                LogManager.WriteErrorInDebugMode("End MeasurementGraphViewModel->Receive->RawdataEventArgs");
            }
            catch (Exception exception)
            {
                LogManager.WriteError(string.Empty, exception);
            }
        }

        /// <summary>
        /// Setting Screen AutoRefresh
        /// </summary>
        /// <param name="message">The instance containing the event data.</param>
        protected override void ScreenAutoRefresh(ConfigIdEventArgs message)
        {
            if (this.ConnectionState)
            {
                // Runs on a pool thread so the five-second flag pulse does not block the UI. The
                // first refresh after opening the tab only clears IsTabOpenedFirstTime without
                // pulsing.
                _ = Task.Factory.StartNew(() =>
                {
                    if (!this.IsTabOpenedFirstTime)
                    {
                        this.IsAutoRefreshEnabled = true;
                        Thread.Sleep(5000);
                        this.IsAutoRefreshEnabled = false;
                    }

                    this.IsTabOpenedFirstTime = false;
                });
            }
        }

        /// <summary>
        /// Called when [user mode changed].
        /// </summary>
        /// <param name="message">UserModeChangedMessage.</param>
        protected override void UserModeChanged(UserModeChangedMessage message)
        {
            if (message is not null)
            {
                this.OnPropertyChanged(nameof(this.XAxisBackGroundColor));
                this.OnPropertyChanged(nameof(this.TitleTextXAxis));
                this.OnPropertyChanged(nameof(this.XAxisTickStyle));
            }
        }

        #endregion Overridden Methods

        #region Private Methods

        /// <summary>
        /// Notifies all property changed.
        /// </summary>
        private void NotifyAllPropertyChanged()
        {
            this.OnPropertyChanged(nameof(this.ConnectionState));
            this.OnPropertyChanged("ShowSimulationGraph");
            this.OnPropertyChanged(nameof(this.MeasurementDataPoints));
            this.OnPropertyChanged(nameof(this.SimulationDataPoints));
            this.OnPropertyChanged(nameof(this.PeakAnnotations));
            this.OnPropertyChanged(nameof(this.CoaddedScans));
            this.OnPropertyChanged(nameof(MtAnalyzerComManager.AnalysisModeWithDetailedStatus));
            this.OnPropertyChanged(nameof(this.MajorStepXAxis));
            this.OnPropertyChanged(nameof(this.MajorStepYAxis));
            this.OnPropertyChanged(nameof(this.MinRangeYAxis));
            this.OnPropertyChanged(nameof(this.MaxRangeYAxis));
            this.OnPropertyChanged(nameof(this.MinRangeXAxis));
            this.OnPropertyChanged(nameof(this.MaxRangeXAxis));
            this.OnPropertyChanged(nameof(this.IsServiceUser));
            this.OnPropertyChanged(nameof(this.ShowMeasurementPlotWithXAxis));
            this.OnPropertyChanged(nameof(this.ShowMeasurementPlotWithoutXAxis));
            this.OnPropertyChanged(nameof(this.ShowSimulationPlotWithXAxis));
            this.OnPropertyChanged(nameof(this.ShowSimulationPlotWithoutXAxis));
        }

        /// <summary>
        /// Loads the measurement graph default data.
        /// </summary>
        private void LoadMeasurementGraphDefaultData()
        {
            try
            {
                // The Y assignments are skipped while zoomed, because the setters ignore them in
                // that state.
                this.MeasurementDataPoints = [];
                this.SimulationDataPoints = [];
                this.TempMeasurementDataPoints = [];
                this.TempSimulationDataPoints = [];
                this.PeakAnnotations = [];
                this.CoaddedScans = 0;
                this.MinRangeYAxis = 1;
                this.MaxRangeYAxis = 2;
                this.MinRangeXAxis = 1;
                this.MaxRangeXAxis = 100;

                this.NotifyAllPropertyChanged();
            }
            catch (Exception exception)
            {
                LogManager.WriteError(string.Empty, exception);
            }
        }

        /// <summary>
        /// Sets the measurement graph data.
        /// </summary>
        /// <param name="args">The arguments.</param>
        private void SetMeasurementGraphData(Diagramm2EventArgs args)
        {
            try
            {
                // Data arriving while disconnected is ignored, and only the property notifications
                // at the end still run.
                if (this.ConnectionState && (args is not null))
                {
                    float intercept = args.SpectralRange.intercept;
                    int count = args.Measurement.Length;
                    this.TempMeasurementDataPoints = [];
                    for (int i = 0; i < count; i++)
                    {
                        // X is the wavelength position derived linearly from the sample index.
                        // Example: intercept 1500 and slope 0.5 put sample 4 at 1502. Measurement
                        // and simulation share the same scale, so equal indices line up.
                        float x = intercept + (i * args.SpectralRange.slope);
                        DataPoint dataPoint = new(x, args.Measurement[i]);
                        this.TempMeasurementDataPoints.Add(dataPoint);
                    }

                    int iSimulationCount = args.Simulation.Length;
                    this.TempSimulationDataPoints = [];
                    for (int i = 0; i < iSimulationCount; i++)
                    {
                        float x = intercept + (i * args.SpectralRange.slope);
                        DataPoint dataPoints = new(x, args.Simulation[i]);
                        this.TempSimulationDataPoints.Add(dataPoints);
                    }

                    this.CalculateGraphRange();
                    // Peak positions are indices into the measurement array. They are resolved
                    // against MeasurementDataPoints, which CalculateGraphRange may not have
                    // refreshed within the one-second window. That collection can therefore still
                    // hold the previous frame or be empty.
                    var peakPositions = CommonUtils.GetPeakPositionsForMeasurementGraph(args);

                    var count1 = peakPositions.Length;
                    IList<PeakAnnotation> peakAnnotations1 = [];

                    // Old peaks are cleared even when no new ones get added, so hiding the
                    // measurement plot or having no points removes all markers.
                    this.PeakAnnotations.Clear();

                    if (this.MeasurementDataPoints.Count > 0 && this.ShowMeasurementPlot)
                    {
                        for (int i = 0; i < count1; i++)
                        {
                            string title = string.Format("P{0}", i + 1);
                            int index = peakPositions[i];
                            // Indices beyond the current point count are skipped, not clamped.
                            // Labels keep their original numbering, so a skipped P2 leaves a gap
                            // between P1 and P3.
                            if (this.MeasurementDataPoints.Count > index)
                            {
                                double x = this.MeasurementDataPoints[index].X;
                                double y = this.MeasurementDataPoints[index].Y;

                                PeakAnnotation peakAnnotation = new(title, x, y, ConnectorLength, Angle);
                                peakAnnotations1.Add(peakAnnotation);
                            }
                        }

                        this.PeakAnnotations.AddRange(peakAnnotations1);
                    }

                    // Listeners are notified only after the full batch is added, so the view
                    // redraws annotations once per frame, and a cleared list removes the markers.
                    this.OnUpdatePeakAnnotation(new EventArgs());
                }

                this.NotifyAllPropertyChanged();
            }
            catch (Exception exception)
            {
                LogManager.WriteError(string.Empty, exception);
            }
        }

        /// <summary>
        /// Calculates the graph range.
        /// </summary>
        public void CalculateGraphRange()
        {
            // Range recalculation and collection swaps run at most once per second.
            // LastSyncDateTime starts at DateTime.MinValue, so the first call always passes. Calls
            // inside the window only refresh TempMeasurementDataPoints/TempSimulationDataPoints,
            // and the plotted collections keep the previous frame until the next call after the
            // window.
            if ((DateTime.Now.Subtract(this.LastSyncDateTime).TotalSeconds) > 1)
            {
                if (!this.IsInZoomingState)
                {
                    // Min/Max throw InvalidOperationException on an empty sequence. An empty
                    // measurement or simulation array therefore aborts the whole update. The
                    // exception reaches the catch in SetMeasurementGraphData, and the plotted
                    // collections and LastSyncDateTime stay unchanged.
                    double measurementYMin = this.TempMeasurementDataPoints.Select(x => x.Y).Min();
                    double measurementYMax = this.TempMeasurementDataPoints.Select(x => x.Y).Max();
                    double measurementXMin = this.TempMeasurementDataPoints.Select(x => x.X).Min();
                    double measurementXMax = this.TempMeasurementDataPoints.Select(x => x.X).Max();

                    double simulationYMin = this.TempSimulationDataPoints.Select(x => x.Y).Min();
                    double simulationYMax = this.TempSimulationDataPoints.Select(x => x.Y).Max();
                    double simulationXMin = this.TempSimulationDataPoints.Select(x => x.X).Min();
                    double simulationXMax = this.TempSimulationDataPoints.Select(x => x.X).Max();

                    #region Calculate Min Range

                    // Merges both curves into one envelope so neither is clipped. Example:
                    // measurement Y 0.2..0.8 and simulation Y 0.1..0.9 give an axis of 0.1..0.9.
                    if (measurementYMax < simulationYMax)
                    {
                        measurementYMax = simulationYMax;
                    }

                    if (measurementYMin > simulationYMin)
                    {
                        measurementYMin = simulationYMin;
                    }

                    if (measurementXMax < simulationXMax)
                    {
                        measurementXMax = simulationXMax;
                    }

                    if (measurementXMin > simulationXMin)
                    {
                        measurementXMin = simulationXMin;
                    }

                    // While TempMinLeft or TempMaxLeft is non-zero, the Y getters return the
                    // manual values, so these assignments are stored but not shown until both temp
                    // values are zero.
                    this.MinRangeYAxis = measurementYMin;
                    this.MaxRangeYAxis = measurementYMax;
                    this.MinRangeXAxis = measurementXMin;
                    this.MaxRangeXAxis = measurementXMax;

                    // A flat curve would give a zero-height axis and a zero major step. Widening
                    // by 5 on each side turns, for example, 3..3 into -2..8 with a step of 1.
                    if (this.MinRangeYAxis == this.MaxRangeYAxis)
                    {
                        this.MinRangeYAxis -= 5;
                        this.MaxRangeYAxis += 5;
                    }

                    #endregion Calculate Min Range
                }

                if (this.CanResetZoomLevel)
                {
                    this.CanResetZoomLevel = false;
                }

                // Axis ranges are announced before the data collections are swapped. New points
                // are therefore drawn against the already updated axes.
                this.NotifyAllPropertyChanged();

                // Raise notification on each second only.
                this.MeasurementDataPoints = [];
                if (this.TempMeasurementDataPoints != null)
                {
                    this.MeasurementDataPoints.AddRange(this.TempMeasurementDataPoints);
                }

                this.SimulationDataPoints = [];
                if (this.TempSimulationDataPoints != null)
                {
                    this.SimulationDataPoints.AddRange(this.TempSimulationDataPoints);
                }

                this.LastSyncDateTime = DateTime.Now;
            }
        }

        /// <summary>
        /// Raises the <see cref="E:UpdatePeakAnnotation" /> event.
        /// </summary>
        /// <param name="e">The <see cref="EventArgs"/> instance containing the event data.</param>
        private void OnUpdatePeakAnnotation(EventArgs e)
        {
            this.UpdatePeakAnnotation?.Invoke(this, e);
        }

        /// <summary>
        /// Resets the custom dialog adjust minimum maximum value.
        /// </summary>
        private void ResetCustomDialogAdjustMinMaxValue()
        {
            if (this.CustomDialogAdjustMinMaxValueViewModel is not null)
            {
                this.CustomDialogAdjustMinMaxValueViewModel.MinLeft = this.MinRangeYAxis;
                this.CustomDialogAdjustMinMaxValueViewModel.MaxLeft = this.MaxRangeYAxis;
                this.CustomDialogAdjustMinMaxValueViewModel.CanShowLeftAxis = true;
                this.CustomDialogAdjustMinMaxValueViewModel.CanShowRightAxis = false;
            }
        }

        #endregion Private Methods

        #region Public Methods

        /// <summary>
        /// Copies to clipboard.
        /// </summary>
        public void CopyToClipboard()
        {
            try
            {
                string copyText = Resources.WavelengthMeasurement + "\t" + Resources.AbsorptionMeasurement + "\t";

                // The simulation header columns are written only when both series have equal
                // length.
                if (this.MeasurementDataPoints.Count == this.SimulationDataPoints.Count)
                {
                    copyText += Resources.WavelengthSimulation + "\t" + Resources.AbsorptionSimulation + "\n";
                }
                else
                {
                    copyText += "\n";
                }

                CsvExport<DataPoint> csvExport = new();
                copyText += csvExport.GetCsvString("\t", this.MeasurementDataPoints, this.SimulationDataPoints, false);

                // Clipboard.SetText requires an STA thread, so this must be called from the UI
                // thread.
                Clipboard.SetText(copyText);
            }
            catch (Exception exception)
            {
                LogManager.WriteError(string.Empty, exception);
            }
        }

        /// <summary>
        /// Applies the axis range.
        /// </summary>
        public void ApplyAxisRange()
        {
            this.ResetCustomDialogAdjustMinMaxValue();

            if (this.CustomDialogAdjustMinMaxValueViewModel is not null)
            {
                var dialogResult = this.DialogService?.ShowDialog(this.CustomDialogAdjustMinMaxValueViewModel);

                // A null result covers both a cancelled dialog and a missing DialogService. Only
                // an explicit true applies values.
                if (dialogResult.HasValue && dialogResult.Value)
                {
                    this.TempMinLeft = this.CustomDialogAdjustMinMaxValueViewModel.MinLeft;
                    this.TempMaxLeft = this.CustomDialogAdjustMinMaxValueViewModel.MaxLeft;

                    // Equal min and max would give an empty axis span, so that case keeps the
                    // values in TempMinLeft/TempMaxLeft but leaves the plot axis unchanged.
                    // Axes[1] is the left Y axis; PlotModel must already be set.
                    if ((this.CustomDialogAdjustMinMaxValueViewModel.SelectedEnumAxisType == EnumAxisType.Left) && (this.TempMinLeft != this.TempMaxLeft))
                    {
                        this.PlotModel.Axes[1].Minimum = this.TempMinLeft;
                        // Setting the Absolute limits as well stops pan and zoom from moving past
                        // the user's range. Reset then applies the new Minimum and Maximum.
                        this.PlotModel.Axes[1].AbsoluteMinimum = this.TempMinLeft;
                        this.PlotModel.Axes[1].Maximum = this.TempMaxLeft;
                        this.PlotModel.Axes[1].AbsoluteMaximum = this.TempMaxLeft;
                        this.PlotModel.Axes[1].Reset();
                    }
                }
            }
        }

        #endregion Public Methods
    }
}
