/*
 * Shows a laser ramp stimulus as a plot and edits its four parameters (Offset, Amplitude,
 * Exponent, DutyCycle), which are held on the shared MtAnalyzerComManager resolved from the app's
 * service container. SetStimulusData reads the device when triggered by tab changes, auto refresh
 * and connect messages. During that read it sets IsReadInProgress, so assigning the properties
 * does not write back; a user edit made with the flag clear writes the parameter to the device and
 * rebuilds the curve. SetLaserRampDataPoints fills a staging list, and CalculateGraphRange copies
 * it into the bound LaserRampDataPoints at most once per second and sets the Y range unless the
 * plot is zoomed. ApplyAxisRange lets the user pin the Y axis through a dialog.
 */
using CommunityToolkit.Mvvm.Messaging;
using TELVANOR.TDLControl.Common;
using TELVANOR.TDLControl.Common.RangeObservableCollection;
using TELVANOR.TDLControl.UI.Messages;
using TELVANOR.TDLControl.UI.ViewModel;
using mtAnalyzerCom;
using OxyPlot;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Windows;


namespace TELVANOR.TDLControl.UI.ViewModel
{
    /// <summary> View Model for LaserRamp GrapgView </summary>
    [CLSCompliant(false)]
    public sealed class LaserRampStimulusViewModel : TdlControlBaseViewModel,
        IRecipient<ConnectEventArgs>,
        IRecipient<FlashSettingsChangedMessage>
    {
        #region -- Variables Declarations --
        /// <summary>
        /// Assigned in this class only by the MtAnalyzerComManager property, on first successful
        /// lookup.
        /// </summary>
        private MtAnalyzerComManager mtAnalyzerComManager;
        /// <summary>
        /// Created on first use by TabItemChangedBackgroundWorker and disposed in Dispose.
        /// </summary>
        private BackgroundWorker tabItemChangedBackgroundWorker;
        /// <summary>
        /// Staging list rebuilt by SetLaserRampDataPoints; its points reach the bound collection
        /// only when CalculateGraphRange is neither throttled nor zoomed.
        /// </summary>
        private IList<DataPoint> tempLaserRampDataPoints = new List<DataPoint>();
        /// <summary>
        /// Collection bound to the plot; each sync replaces it with a new instance rather than
        /// clearing it.
        /// </summary>
        private RangeObservableCollection<DataPoint> laserRampDataPoints = new RangeObservableCollection<DataPoint>();
        /// <summary>
        /// Stored Y range, returned by the range getters only while TempMinLeft and TempMaxLeft are
        /// both zero.
        /// </summary>
        private double minRangeYAxis = 0;
        private double maxRangeYAxis = 1;
        /// <summary>
        /// While true, the Y range setters leave these stored values unchanged.
        /// </summary>
        private bool isInZoomingState = false;
        private bool canResetZoomLevel = false;
        /// <summary>
        /// Resolved lazily and set up to show the left axis only.
        /// </summary>
        private CustomDialogAdjustMinMaxValueViewModel customDialogAdjustMinMaxValueViewModel;

        #endregion

        #region -- Constructor --

        public LaserRampStimulusViewModel(IDialogService dialogService)
        {
            // Registration makes the two Receive methods run for messages sent on Messenger.
            Messenger.Register<ConnectEventArgs>(this);
            Messenger.Register<FlashSettingsChangedMessage>(this);
            DialogService = dialogService;
        }
        #endregion

        #region -- Properties --

        /// <summary>
        /// Resolved from the service container on first access. If no instance is registered, the
        /// as cast gives null and the lookup repeats on every later access, so most members here
        /// check for null.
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
        /// Needs the manager to be resolved; GetStimulusDeviceData checks the manager before
        /// reading this.
        /// </summary>
        private DeviceMetaData DeviceMetaData
        {
            get
            {
                return MtAnalyzerComManager.DeviceMetaData;
            }
        }

        private IDialogService DialogService { get; set; }

        public PlotModel PlotModel { get; set; }
        /// <summary>
        /// While true, the parameter setters only update the manager's values and skip the device
        /// write and curve rebuild; SetStimulusData and LoadDefaultData set it around their
        /// assignments.
        /// </summary>
        public bool IsReadInProgress { get; set; }
        /// <summary>
        /// Reads false when no manager is available; the setter then does nothing and raises no
        /// change.
        /// </summary>
        public bool ConnectionState
        {
            get
            {
                return MtAnalyzerComManager != null && MtAnalyzerComManager.ConnectionState;
            }
            set
            {
                if (MtAnalyzerComManager != null)
                {
                    MtAnalyzerComManager.ConnectionState = value;
                    OnPropertyChanged(nameof(ConnectionState));
                }
            }
        }

        /// <summary>
        /// Time of the last copy into LaserRampDataPoints; it starts at DateTime.MinValue, so the
        /// first CalculateGraphRange call is never throttled.
        /// </summary>
        private DateTime LastSyncDateTime { get; set; }

        private IList<DataPoint> TempLaserRampDataPoints
        {
            get
            {
                return tempLaserRampDataPoints;
            }
            set
            {
                if (tempLaserRampDataPoints != value)
                {
                    tempLaserRampDataPoints = value;
                }
            }
        }
        /// <summary>
        /// Offset in mV as held by the manager, or 0 when there is none.
        /// </summary>
        public int Offset
        {
            get
            {
                if (MtAnalyzerComManager != null)
                {
                    return MtAnalyzerComManager.Offset;
                }
                else
                {
                    return 0;
                }
            }
            set
            {
                if (MtAnalyzerComManager == null)
                {
                    return;
                }
                // Unchanged values return early, so reassigning the same value neither writes to
                // the device nor raises changes.
                if (MtAnalyzerComManager.Offset == value)
                {
                    return;
                }
                if (!IsReadInProgress)
                {
                    // The value is passed by ref, so whatever the device call leaves in it is what
                    // DeviceMetaData and the manager then store.
                    MtAnalyzerComManager.SetTDLParam_long("Offset [mV]", ref value, false);
                    MtAnalyzerComManager.DeviceMetaData.Offset = value;
                    SetLaserRampDataPoints();
                }
                MtAnalyzerComManager.Offset = value;
                OnPropertyChanged(nameof(Offset));
                // HasOffsetValueChanged depends on Offset, so it is raised with it.
                OnPropertyChanged(nameof(HasOffsetValueChanged));
            }
        }
        /// <summary>
        /// Value kept in LaserRampStimulusModel; HasOffsetValueChanged takes its baseline from
        /// GetIntOldValue, not from this property.
        /// </summary>
        public int OriginalOffset
        {
            get
            {
                if (MtAnalyzerComManager != null)
                {
                    return MtAnalyzerComManager.LaserRampStimulusModel.OriginalOffset;
                }
                else
                {
                    return 0;
                }
            }
            set
            {
                if (MtAnalyzerComManager == null)
                {
                    return;
                }
                MtAnalyzerComManager.LaserRampStimulusModel.OriginalOffset = value;
                OnPropertyChanged(nameof(OriginalOffset));
                OnPropertyChanged(nameof(HasOffsetValueChanged));
            }
        }

        /// <summary>
        /// True only when the manager returns a recorded old value for the key and it differs from
        /// Offset; false when the manager or the old value is missing.
        /// </summary>
        public bool HasOffsetValueChanged
        {
            get
            {
                int? originalOffset = MtAnalyzerComManager?.GetIntOldValue("Offset [mV]");
                return originalOffset.HasValue && Offset != originalOffset.Value;
            }
        }
        /// <summary>
        /// Same pattern as Offset under its own device key.
        /// </summary>
        public int Amplitude
        {
            get
            {
                if (MtAnalyzerComManager != null)
                {
                    return MtAnalyzerComManager.Amplitude;
                }
                else
                {
                    return 0;
                }
            }
            set
            {
                if (MtAnalyzerComManager == null)
                {
                    return;
                }
                if (MtAnalyzerComManager.Amplitude == value)
                {
                    return;
                }
                if (!IsReadInProgress)
                {
                    MtAnalyzerComManager.SetTDLParam_long("Amplitude [mV]", ref value, false);
                    MtAnalyzerComManager.DeviceMetaData.Amplitude = value;
                    SetLaserRampDataPoints();
                }
                MtAnalyzerComManager.Amplitude = value;
                OnPropertyChanged(nameof(Amplitude));
                OnPropertyChanged(nameof(HasAmplitudeValueChanged));
            }
        }
        public int OriginalAmplitude
        {
            get
            {
                if (MtAnalyzerComManager != null)
                {
                    return MtAnalyzerComManager.LaserRampStimulusModel.OriginalAmplitude;
                }
                else
                {
                    return 0;
                }
            }
            set
            {
                if (MtAnalyzerComManager == null)
                {
                    return;
                }
                MtAnalyzerComManager.LaserRampStimulusModel.OriginalAmplitude = value;
                OnPropertyChanged(nameof(OriginalAmplitude));
                OnPropertyChanged(nameof(HasAmplitudeValueChanged));
            }
        }
        public bool HasAmplitudeValueChanged
        {
            get
            {
                int? originalAmplitude = MtAnalyzerComManager?.GetIntOldValue("Amplitude [mV]");
                return originalAmplitude.HasValue && Amplitude != originalAmplitude.Value;
            }
        }
        /// <summary>
        /// Float parameter written through the float variant of the device call, unlike the three
        /// integer parameters.
        /// </summary>
        public float Exponent
        {
            get
            {
                if (MtAnalyzerComManager != null)
                {
                    return MtAnalyzerComManager.Exponent;
                }
                else
                {
                    return 0;
                }
            }
            set
            {
                if (MtAnalyzerComManager == null)
                {
                    return;
                }
                // Changes smaller than 0.001 count as no change, so setting 1.0005 over 1.0 does
                // nothing.
                if (Math.Abs(MtAnalyzerComManager.Exponent - value) < 0.001f)
                {
                    return;
                }
                if (!IsReadInProgress)
                {
                    MtAnalyzerComManager.SetTDLParam_float("Exponent", ref value, false);
                    MtAnalyzerComManager.DeviceMetaData.Exponent = value;
                    SetLaserRampDataPoints();
                }
                MtAnalyzerComManager.Exponent = value;
                OnPropertyChanged(nameof(Exponent));
                OnPropertyChanged(nameof(HasExponentValueChanged));
            }
        }
        public float OriginalExponent
        {
            get
            {
                if (MtAnalyzerComManager != null)
                {
                    return MtAnalyzerComManager.LaserRampStimulusModel.OriginalExponent;
                }
                else
                {
                    return 0;
                }
            }
            set
            {
                if (MtAnalyzerComManager == null)
                {
                    return;
                }
                MtAnalyzerComManager.LaserRampStimulusModel.OriginalExponent = value;
                OnPropertyChanged(nameof(OriginalExponent));
                OnPropertyChanged(nameof(HasExponentValueChanged));
            }
        }
        public bool HasExponentValueChanged
        {
            get
            {
                float? originalExponent = MtAnalyzerComManager?.GetFloatOldValue("Exponent");
                // Uses the same 0.001 tolerance as the setter, so 1.0 against an old 1.0004
                // reports no change.
                return originalExponent.HasValue && Math.Abs(Exponent - originalExponent.Value) >= 0.001f;
            }
        }
        /// <summary>
        /// Also the X position of the ramp peak in SetLaserRampDataPoints, on a 0 to 1024 axis.
        /// </summary>
        public int DutyCycle
        {
            get
            {
                if (MtAnalyzerComManager != null)
                {
                    return MtAnalyzerComManager.DutyCycle;
                }
                else
                {
                    return 0;
                }
            }
            set
            {
                if (MtAnalyzerComManager == null)
                {
                    return;
                }
                if (MtAnalyzerComManager.DutyCycle == value)
                {
                    return;
                }
                if (!IsReadInProgress)
                {
                    MtAnalyzerComManager.SetTDLParam_long("Duty Cycle", ref value, false);
                    MtAnalyzerComManager.DeviceMetaData.DutyCycle = value;
                    SetLaserRampDataPoints();
                }
                MtAnalyzerComManager.DutyCycle = value;
                OnPropertyChanged(nameof(DutyCycle));
                OnPropertyChanged(nameof(HasDutyCycleValueChanged));
            }
        }
        public int OriginalDutyCycle
        {
            get
            {
                if (MtAnalyzerComManager != null)
                {
                    return MtAnalyzerComManager.LaserRampStimulusModel.OriginalDutyCycle;
                }
                else
                {
                    return 0;
                }
            }
            set
            {
                if (MtAnalyzerComManager == null)
                {
                    return;
                }
                MtAnalyzerComManager.LaserRampStimulusModel.OriginalDutyCycle = value;
                OnPropertyChanged(nameof(OriginalDutyCycle));
                OnPropertyChanged(nameof(HasDutyCycleValueChanged));
            }
        }
        public bool HasDutyCycleValueChanged
        {
            get
            {
                int? originalDutyCycle = MtAnalyzerComManager?.GetIntOldValue("Duty Cycle");
                return originalDutyCycle.HasValue && DutyCycle != originalDutyCycle.Value;
            }
        }

        /// <summary>
        /// Assigning a different instance raises the change; CalculateGraphRange and
        /// LoadDefaultData assign new collections instead of clearing this one.
        /// </summary>
        public RangeObservableCollection<DataPoint> LaserRampDataPoints
        {
            get
            {
                return laserRampDataPoints;
            }
            set
            {
                if (laserRampDataPoints != value)
                {
                    laserRampDataPoints = value;
                    OnPropertyChanged(nameof(LaserRampDataPoints));
                }
            }
        }

        /// <summary>
        /// Falls back to 100 when there are no points so the X axis keeps a width. With data it is
        /// the point count, e.g. 1026 for DutyCycle 512 (513 points per ramp part).
        /// </summary>
        public int TotalXAxisCount
        {
            get { return LaserRampDataPoints.Count == 0 ? 100 : LaserRampDataPoints.Count; }
        }

        public int MajorStepXAxis
        {
            get
            {
                return 50;
            }
        }

        /// <summary>
        /// Custom Y range from ApplyAxisRange; both at zero means none is set, so a pinned 0 to 0
        /// range can't be expressed.
        /// </summary>
        public double TempMinLeft { get; set; }

        public double TempMaxLeft { get; set; }

        /// <summary>
        /// Returns TempMinLeft when either custom bound is non-zero, otherwise the stored minimum.
        /// While zooming, the setter leaves the stored value as is but still raises MajorStepYAxis.
        /// </summary>
        public double MinRangeYAxis
        {
            get
            {
                return TempMinLeft == 0 && TempMaxLeft == 0 ? minRangeYAxis : TempMinLeft;
            }
            set
            {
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
                return TempMinLeft == 0 && TempMaxLeft == 0 ? maxRangeYAxis : TempMaxLeft;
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
        /// Splits the Y span into five steps, e.g. 10 to 20 gives 2. When zoomed it uses the live
        /// bounds of PlotModel.Axes[1], so PlotModel must be set and hold at least two axes.
        /// </summary>
        public double MajorStepYAxis
        {
            get
            {
                if (IsInZoomingState)
                {
                    return (PlotModel.Axes[1].Maximum - PlotModel.Axes[1].Minimum) / 5;
                }
                else
                {
                    return (MaxRangeYAxis - MinRangeYAxis) / 5;
                }
            }
        }

        /// <summary>
        /// Setting this raises no change notification.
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
        /// Resolved from the service container on first use and set to show only the left axis;
        /// stays null, and is looked up again, if none is registered.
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

        public bool CanShowAdjAxis
        {
            get
            {
                return true;
            }
        }

        #endregion

        #region -- Override Methods --

        /// <summary>
        /// When disconnected on load, the view starts from zeroed parameters and an empty plot.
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

        protected override void TabItemChanged(TabItemChangedMessage message)
        {
            try
            {
                // During diagnostic-file creation, a connected device and a message naming this
                // tab trigger a synchronous read on the UI thread. Otherwise, when this tab is
                // selected, the read runs on the background worker; a change arriving while the
                // worker is busy is dropped.
                if (App.CreatingDiagnosticFile && ConnectionState && message.EnumTabViewType == EnumTabViewTypes.View_LaserRampStimulusTab)
                    Application.Current.Dispatcher.Invoke(() =>
                    {
                        SetStimulusData();
                    });
                else if (!TabItemChangedBackgroundWorker.IsBusy && SelectedTabViewType == EnumTabViewTypes.View_LaserRampStimulusTab)
                {
                    TabItemChangedBackgroundWorker.RunWorkerAsync();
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
                // Refreshes only while connected and on this tab; the read is queued on the
                // dispatcher without waiting, after the base handling.
                if (ConnectionState && SelectedTabViewType == EnumTabViewTypes.View_LaserRampStimulusTab)
                {
                    base.ScreenAutoRefresh(message);
                    Application.Current.Dispatcher.BeginInvoke(new Action(() =>
                    {
                        SetStimulusData();
                        // Clears the first-open flag, which GetStimulusDeviceData passes to every
                        // parameter read.
                        IsTabOpenedFirstTime = false;
                    }));
                }
            }
            catch (Exception ex)
            {
                LogManager.WriteError(string.Empty, ex);
            }
        }

        public void Receive(ConnectEventArgs message)
        {
            try
            {
                LogManager.WriteErrorInDebugMode("Start LaserRampStimulusViewModel->Receive->ConnectEventArgs");
                // Queued on the dispatcher. If this tab is not selected when the work runs, the
                // message is dropped and ConnectionState is not updated here; otherwise the new
                // state is stored on the manager and the device is read or defaults are loaded.
                Application.Current.Dispatcher.BeginInvoke(new Action(() =>
                {
                    if (SelectedTabViewType != EnumTabViewTypes.View_LaserRampStimulusTab)
                    {
                        return;
                    }
                    ConnectionState = message.State;
                    if (ConnectionState)
                    {
                        SetStimulusData();
                    }
                    else
                    {
                        LoadDefaultData();
                    }
                }));
                LogManager.WriteErrorInDebugMode("End LaserRampStimulusViewModel->Receive->ConnectEventArgs");
            }
            catch (Exception ex)
            {
                LogManager.WriteError(string.Empty, ex);
            }
        }

        public void CopyToClipboard()
        {
            try
            {
                // Produces tab-separated text: a header line from the two resource titles, then
                // the plotted points as written by CsvExport with a tab delimiter. Failures are
                // logged, not thrown.
                string copyHeader = string.Concat(Resources.IndexSignal, "\t", Resources.AmplitudeSignal, "\n");
                CsvExport<DataPoint> csvExport = new CsvExport<DataPoint>();
                Clipboard.SetText(copyHeader + csvExport.GetCsvString("\t", LaserRampDataPoints, null, false));
            }
            catch (Exception ex)
            {
                LogManager.WriteError(string.Empty, ex);
            }
        }

        #endregion

        #region -- Methods --

        /// <summary> Collects the settings changed messages </summary>
        /// <param name="message"> FlashSettingsChangedMessage messages </param>
        public void Receive(FlashSettingsChangedMessage message)
        {
            // Flash settings can change any shown value, so every bound property is raised again.
            NotifyAllPropertyChanged();
        }

        public void CalculateGraphRange()
        {
            // Does nothing while zoomed, which keeps the user's view. Otherwise it syncs at most
            // once per second and only when points are staged, so a call inside that second leaves
            // the plot on the previous curve.
            if (!IsInZoomingState)
            {
                if (DateTime.Now.Subtract(LastSyncDateTime).TotalSeconds > 1 && TempLaserRampDataPoints.Count > 0)
                {
                    // NaN values are skipped for the minimum only; the maximum takes all points.
                    double minDataPointY = TempLaserRampDataPoints.Where(y => !double.IsNaN(y.Y)).Select(x => x.Y).Min();
                    double maxDataPointY = TempLaserRampDataPoints.Select(x => x.Y).Max();

                    MinRangeYAxis = minDataPointY;
                    MaxRangeYAxis = maxDataPointY;

                    // These reads go through the getters, so when a custom range is set in
                    // TempMinLeft/TempMaxLeft the comparison and widening use that range. With
                    // computed values, a flat curve such as Amplitude 0 and Offset 10 (every point
                    // at 10) is widened to 5 to 15.
                    if (MinRangeYAxis == MaxRangeYAxis)
                    {
                        MinRangeYAxis -= 5;
                        MaxRangeYAxis += 5;
                    }

                    if (CanResetZoomLevel)
                    {
                        CanResetZoomLevel = false;
                    }

                    // Assigning the new instance raises the change before it is filled;
                    // NotifyAllPropertyChanged below raises it again once the points are in.
                    LaserRampDataPoints = new RangeObservableCollection<DataPoint>();

                    if (TempLaserRampDataPoints != null)
                    {
                        LaserRampDataPoints.AddRange(TempLaserRampDataPoints);
                    }

                    // Starts the next one-second throttle window.
                    LastSyncDateTime = DateTime.Now;

                    NotifyAllPropertyChanged();
                }
            }
            // Clears the busy flag set by the background tab read, including when the refresh
            // was throttled or the plot is zoomed.
            IsBusy = false;
        }

        protected override void Dispose(bool disposing)
        {
            // Disposes the worker only if it was ever created.
            tabItemChangedBackgroundWorker?.Dispose();
            base.Dispose(disposing);
            GC.Collect();
        }

        /// <summary>
        /// Works from the plotted points and has no throttle or zoom check of its own, though the
        /// range setters still keep the stored values while zoomed. A flat curve is widened by
        /// raising only the maximum by 1, so points all at 10 give 10 to 11.
        /// </summary>
        public void RecalculateAxis()
        {
            if (LaserRampDataPoints.Count > 0)
            {
                MinRangeYAxis = LaserRampDataPoints.Where(y => !double.IsNaN(y.Y)).Select(x => x.Y).Min();
                MaxRangeYAxis = LaserRampDataPoints.Select(x => x.Y).Max();

                if (MinRangeYAxis == MaxRangeYAxis)
                {
                    MaxRangeYAxis += 1;
                }
                NotifyAllPropertyChanged();
            }
        }

        public void ApplyAxisRange()
        {
            // The dialog is preloaded with the plotted data's min and max.
            ResetCustomDialogAdjustMinMaxValue();

            if (CustomDialogAdjustMinMaxValueViewModel != null)
            {
                bool? result = DialogService?.ShowDialog<CustomDialogAdjustMinMaxValueViewModel>(CustomDialogAdjustMinMaxValueViewModel);
                if (result.HasValue && result.Value)
                {
                    // On OK both values become the custom range even when another axis type is
                    // chosen; the plot axis is pinned only for the left axis with distinct bounds.
                    TempMinLeft = CustomDialogAdjustMinMaxValueViewModel.MinLeft;
                    TempMaxLeft = CustomDialogAdjustMinMaxValueViewModel.MaxLeft;

                    if (CustomDialogAdjustMinMaxValueViewModel.SelectedEnumAxisType == Common.Enums.EnumAxisType.Left)
                    {
                        if (TempMinLeft != TempMaxLeft)
                        {
                            // The absolute bounds limit how far OxyPlot lets the user pan or zoom,
                            // and Reset drops the current zoom so the new bounds show.
                            PlotModel.Axes[1].Minimum = TempMinLeft;
                            PlotModel.Axes[1].AbsoluteMinimum = TempMinLeft;
                            PlotModel.Axes[1].Maximum = TempMaxLeft;
                            PlotModel.Axes[1].AbsoluteMaximum = TempMaxLeft;
                            PlotModel.Axes[1].Reset();
                            NotifyAllPropertyChanged();
                        }
                    }
                }
            }
        }
        #endregion

        #region -- Private Methods --

        /// <summary>
        /// Runs on a thread-pool thread. When connected it marks busy and reads the device;
        /// CalculateGraphRange clears IsBusy when SetStimulusData reaches it.
        /// </summary>
        private void TabItemChangedBackgroundWorker_DoWork(object sender, DoWorkEventArgs e)
        {
            try
            {
                LogManager.WriteErrorInDebugMode("Start LaserRampStimulusViewModel->Receive->TabItemChangedMessage");
                if (ConnectionState)
                {
                    IsBusy = true;
                    SetStimulusData();
                    IsTabOpenedFirstTime = false;
                }
                else
                {
                    LoadDefaultData();
                }
                LogManager.WriteErrorInDebugMode("End LaserRampStimulusViewModel->Receive->TabItemChangedMessage");
            }
            catch (Exception exception)
            {
                // Only the message text is logged here, while the other handlers pass the
                // exception itself.
                LogManager.WriteError("Exception : " + exception.Message);
            }
        }

        /// <summary>
        /// Created once, and DoWork is attached only at creation so the handler is never added
        /// twice.
        /// </summary>
        private BackgroundWorker TabItemChangedBackgroundWorker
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

        /// <summary>
        /// Raises every bound property, including the private IsInLaserRamp and the computed range
        /// and step values, after bulk updates.
        /// </summary>
        private void NotifyAllPropertyChanged()
        {
            OnPropertyChanged(nameof(ConnectionState));
            OnPropertyChanged(nameof(Offset));
            OnPropertyChanged(nameof(OriginalOffset));
            OnPropertyChanged(nameof(HasOffsetValueChanged));
            OnPropertyChanged(nameof(Amplitude));
            OnPropertyChanged(nameof(OriginalAmplitude));
            OnPropertyChanged(nameof(HasAmplitudeValueChanged));
            OnPropertyChanged(nameof(Exponent));
            OnPropertyChanged(nameof(OriginalExponent));
            OnPropertyChanged(nameof(HasExponentValueChanged));
            OnPropertyChanged(nameof(DutyCycle));
            OnPropertyChanged(nameof(OriginalDutyCycle));
            OnPropertyChanged(nameof(HasDutyCycleValueChanged));
            OnPropertyChanged(nameof(LaserRampDataPoints));
            OnPropertyChanged(nameof(IsInLaserRamp));
            OnPropertyChanged(nameof(TotalXAxisCount));
            OnPropertyChanged(nameof(MajorStepXAxis));
            OnPropertyChanged(nameof(MinRangeYAxis));
            OnPropertyChanged(nameof(MaxRangeYAxis));
            OnPropertyChanged(nameof(MajorStepYAxis));
        }
        private void LoadDefaultData()
        {
            // The flag keeps the zeroing from being written to the device.
            // SetOriginalLaserRampStimulusData is called after all four values are zeroed and
            // before the flag is cleared.
            IsReadInProgress = true;
            Offset = 0;
            Amplitude = 0;
            Exponent = 0;
            DutyCycle = 0;
            MtAnalyzerComManager?.LaserRampStimulusModel?.SetOriginalLaserRampStimulusData();
            IsReadInProgress = false;
            LaserRampDataPoints = new RangeObservableCollection<DataPoint>();
            TempLaserRampDataPoints = new List<DataPoint>();
            // Default Y range of 1 to 2; while zoomed the setters keep the stored values instead.
            MinRangeYAxis = 1;
            MaxRangeYAxis = 2;
            NotifyAllPropertyChanged();
        }

        /// <summary>
        /// Point generation in SetLaserRampDataPoints only runs while this is true.
        /// </summary>
        private bool IsInLaserRamp
        {

            get
            {
                return SelectedTabViewType == EnumTabViewTypes.View_LaserRampStimulusTab;
            }
        }

        /// <summary>
        /// Each parameter is read on its own, so a failed read leaves the earlier DeviceMetaData
        /// value in place and a partial read mixes new and old values. IsTabOpenedFirstTime is
        /// passed to every read.
        /// </summary>
        private void GetStimulusDeviceData()
        {
            try
            {
                if (MtAnalyzerComManager != null && DeviceMetaData != null)
                {
                    if (MtAnalyzerComManager.GetTDLParam_long("Offset [mV]", out int offset, IsTabOpenedFirstTime))
                    {
                        DeviceMetaData.Offset = offset;
                    }
                    if (MtAnalyzerComManager.GetTDLParam_long("Amplitude [mV]", out int amplitude, IsTabOpenedFirstTime))
                    {
                        DeviceMetaData.Amplitude = amplitude;
                    }
                    if (MtAnalyzerComManager.GetTDLParam_float("Exponent", out float exponent, IsTabOpenedFirstTime))
                    {
                        DeviceMetaData.Exponent = exponent;
                    }
                    if (MtAnalyzerComManager.GetTDLParam_long("Duty Cycle", out int dutyCycle, IsTabOpenedFirstTime))
                    {
                        DeviceMetaData.DutyCycle = dutyCycle;
                    }
                }
            }
            catch (Exception ex)
            {
                LogManager.WriteError(string.Empty, ex);
            }
        }

        private void SetStimulusData()
        {
            try
            {
                LogManager.WriteErrorInDebugMode("Started->SetStimulusData");
                // With the flag set, the four assignments below only update the manager, without
                // writing to the device or rebuilding the curve four times; the curve is built
                // once after the flag is cleared.
                IsReadInProgress = true;
                GetStimulusDeviceData();
                if (DeviceMetaData != null)
                {
                    Offset = DeviceMetaData.Offset;
                    Amplitude = DeviceMetaData.Amplitude;
                    Exponent = DeviceMetaData.Exponent;
                    DutyCycle = DeviceMetaData.DutyCycle;
                }
                MtAnalyzerComManager?.LaserRampStimulusModel?.SetOriginalLaserRampStimulusData();
                IsReadInProgress = false;
                SetLaserRampDataPoints();
                NotifyAllPropertyChanged();
                LogManager.WriteErrorInDebugMode("Ended->SetStimulusData");
            }
            catch (Exception ex)
            {
                LogManager.WriteError(string.Empty, ex);
            }
        }

        /// <summary>
        /// Builds a ramp over a 1024-wide X axis: a rising part from x 0 to DutyCycle, then a part
        /// listed from x 1024 back down to DutyCycle that also rises towards the peak. Each point
        /// is y = (i / n)^Exponent × Amplitude + min, with min = Offset − Amplitude/2. For example,
        /// Offset 100, Amplitude 50, Exponent 1 and DutyCycle 512 give min 75 and a triangle from
        /// 75 at x 0 up to 125 at x 512 and back to 75 at x 1024.
        /// </summary>
        private void SetLaserRampDataPoints()
        {
            try
            {
                TempLaserRampDataPoints = new List<DataPoint>();
                // Integer division: Amplitude 51 halves to 25, so min is Offset − 25.
                float min = Offset - (Amplitude / 2);
                for (int i = 0; i <= DutyCycle; i++)
                {
                    // The DutyCycle check avoids 0/0; with DutyCycle 0 this part adds nothing and
                    // the second part spans 0 to 1024. With Exponent 0, Math.Pow gives 1 even for
                    // 0, so every point sits at min + Amplitude.
                    if (IsInLaserRamp && DutyCycle != 0)
                    {
                        double y = (Math.Pow((double)i / DutyCycle, Exponent) * Amplitude) + min;
                        DataPoint dataPoint = new DataPoint(i, y);
                        TempLaserRampDataPoints.Add(dataPoint);
                    }
                }
                // Length of the second part: DutyCycle 1024 makes it 0, which the check below
                // skips, and a larger DutyCycle makes it negative so the loop never runs.
                int temp = 1024 - DutyCycle;
                for (int i = 0; i <= temp; i++)
                {
                    if (IsInLaserRamp && temp != 0)
                    {
                        double y = (Math.Pow((double)i / temp, Exponent) * Amplitude) + min;
                        DataPoint dataPoint = new DataPoint(1024 - i, y);
                        TempLaserRampDataPoints.Add(dataPoint);
                    }
                }
                // Publishing depends on CalculateGraphRange, so a call within its one-second
                // window or while zoomed only refreshes the staging list.
                CalculateGraphRange();
            }
            catch (Exception ex)
            {
                LogManager.WriteError(string.Empty, ex);
            }
        }

        private void ResetCustomDialogAdjustMinMaxValue()
        {
            if (CustomDialogAdjustMinMaxValueViewModel != null)
            {
                // Preloads the dialog with the plotted Y span, or 0 and 0 when empty; NaN values
                // are not skipped here.
                CustomDialogAdjustMinMaxValueViewModel.MinLeft = LaserRampDataPoints.Count > 0 ? LaserRampDataPoints.Min(x => x.Y) : 0;
                CustomDialogAdjustMinMaxValueViewModel.MaxLeft = LaserRampDataPoints.Count > 0 ? LaserRampDataPoints.Max(x => x.Y) : 0;
                CustomDialogAdjustMinMaxValueViewModel.CanShowLeftAxis = true;
                CustomDialogAdjustMinMaxValueViewModel.CanShowRightAxis = false;
            }
        }
        #endregion
    }
}
