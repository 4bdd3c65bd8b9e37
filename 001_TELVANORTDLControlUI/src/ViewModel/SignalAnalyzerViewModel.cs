/*
 * Backs a window that plots raw analyzer data as three pairs of curves (transmission, absorption
 * and etalon composition), each with a signal and a reference series. Nearly every bindable
 * property reads and writes through a lazily resolved MtAnalyzerComManager, so the plotted state
 * lives in that service rather than in this view model. Messenger messages for connect,
 * wave-number and raw-data events are moved onto the UI dispatcher. Raw samples are sliced using
 * device metadata and turned into transmission curves, then absorption curves, then
 * etalon-composition curves. Commands copy each pair of curves to the clipboard as tab-separated
 * text, and minimize, maximize, close or move the window that WindowHelper finds by its resource
 * title.
 */
using CommunityToolkit.Mvvm.Input;
using CommunityToolkit.Mvvm.Messaging;
using TELVANOR.TDLControl.BusinessLayer;
using TELVANOR.TDLControl.Common;
using TELVANOR.TDLControl.Common.Chart;
using TELVANOR.TDLControl.UI.Helper;
using mtAnalyzerCom;
using System;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Windows;
using System.Windows.Input;

namespace TELVANOR.TDLControl.UI.ViewModel
{
    /// <summary>
    /// Opts the class out of CLS-compliance checking.
    /// </summary>
    [CLSCompliant(false)]

    public class SignalAnalyzerViewModel : TdlControlBaseViewModel, IDialogRequestClose, IRecipient<ConnectEventArgs>,
        IRecipient<Diagramm2EventArgs>, IRecipient<RawdataEventArgs>
    {
        /// <summary>
        /// Null until the MtAnalyzerComManager property first resolves it.
        /// </summary>
        private MtAnalyzerComManager mtAnalyzerComManager;
        /// <summary>
        /// Raised only from OnClosing, always with true.
        /// </summary>
        public event EventHandler<DialogCloseRequestedEventArgs> CloseRequested;

        /// <summary>
        /// Lazily resolves the manager from the application's service provider. Because of ??=, a
        /// null result (no registration, or an object of another type) is looked up again on every
        /// access. That is why each property below uses null-conditional access and falls back to
        /// false, 0 or null.
        /// </summary>
        private MtAnalyzerComManager MtAnalyzerComManager
        {
            get
            {
                mtAnalyzerComManager ??= App.Current.Services.GetService(typeof(MtAnalyzerComManager)) as MtAnalyzerComManager;
                return mtAnalyzerComManager;
            }
        }

        /// <summary>
        /// Has no null guard of its own. It is only reached after a ConnectionState check has
        /// returned true, and that can only happen when the manager was resolved.
        /// </summary>
        private DeviceMetaData DeviceMetaData => MtAnalyzerComManager.DeviceMetaData;
        public RelayCommand CopyToClipboardTransmissionCommand { get; }
        public RelayCommand CopyToClipboardAbsorptionCommand { get; }
        public RelayCommand CopyToClipboardEtalonCompositionCommand { get; }
        public ICommand MinimizeCommand { get; set; }
        public ICommand MaximizeCommand { get; set; }
        public ICommand CloseCommand { get; set; }
        public ICommand MouseLeftButtonDownCommand { get; set; }
        /// <summary>
        /// Registers this instance for each of the three message types it implements. The toolkit
        /// messenger calls Receive on the sender's thread, which is why each handler queues its
        /// work on the dispatcher.
        /// </summary>
        public SignalAnalyzerViewModel() : base()
        {
            Messenger.Register<ConnectEventArgs>(this);
            Messenger.Register<Diagramm2EventArgs>(this);
            Messenger.Register<RawdataEventArgs>(this);
            CopyToClipboardTransmissionCommand = new RelayCommand(CopyToClipboardTransmission);
            CopyToClipboardAbsorptionCommand = new RelayCommand(CopyToClipboardAbsorption);
            CopyToClipboardEtalonCompositionCommand = new RelayCommand(CopyToClipboardEtalonComposition);
            MinimizeCommand = new RelayCommand(MinimizeCommandExecuted);
            MaximizeCommand = new RelayCommand(MaximizeCommandExecuted);
            CloseCommand = new RelayCommand(CloseCommandExecuted);
            MouseLeftButtonDownCommand = new RelayCommand(OnMouseLeftButtonDown);
        }

        #region Public Properties

        /// <summary>
        /// Cleared in OnClosing; nothing in this class sets it to true.
        /// </summary>
        public bool IsWindowOpened { get; set; }

        /// <summary>
        /// Same pattern as the properties below: the getter falls back to false without a manager.
        /// The setter stores the value only if the manager exists but always raises the change
        /// notification, so the view re-reads the fallback.
        /// </summary>
        public bool ConnectionState
        {
            get => MtAnalyzerComManager?.ConnectionState ?? false;
            set
            {
                if (MtAnalyzerComManager != null)
                {
                    MtAnalyzerComManager.ConnectionState = value;
                }

                OnPropertyChanged(nameof(ConnectionState));
            }
        }

        public bool ShowTransmissionSignalPlot
        {
            get => MtAnalyzerComManager?.ShowTransmissionSignalPlot ?? false;
            set
            {
                if (MtAnalyzerComManager != null)
                {
                    MtAnalyzerComManager.ShowTransmissionSignalPlot = value;
                }

                OnPropertyChanged(nameof(ShowTransmissionSignalPlot));
            }
        }
        public bool ShowTransmissionReferencePlot
        {
            get => MtAnalyzerComManager?.ShowTransmissionReferencePlot ?? false;
            set
            {
                if (MtAnalyzerComManager != null)
                {
                    MtAnalyzerComManager.ShowTransmissionReferencePlot = value;
                }

                OnPropertyChanged(nameof(ShowTransmissionReferencePlot));
            }
        }

        /// <summary>
        /// Returns null when the manager is unresolved. Callers that clear these collections must
        /// handle that, as SetSignalAnalyzerData does with ?.
        /// </summary>
        public ObservableCollection<DataPoint> TransmissionSignalDataPoints
        {
            get => MtAnalyzerComManager?.TransmissionSignalDataPoints;
            set
            {
                if (MtAnalyzerComManager != null)
                {
                    MtAnalyzerComManager.TransmissionSignalDataPoints = value;
                }

                OnPropertyChanged(nameof(TransmissionSignalDataPoints));
            }
        }
        public ObservableCollection<DataPoint> TransmissionReferenceDataPoints
        {
            get => MtAnalyzerComManager?.TransmissionReferenceDataPoints;
            set
            {
                if (MtAnalyzerComManager != null)
                {
                    MtAnalyzerComManager.TransmissionReferenceDataPoints = value;
                }

                OnPropertyChanged(nameof(TransmissionReferenceDataPoints));
            }
        }

        public bool ShowAbsorptionSignalPlot
        {
            get => MtAnalyzerComManager?.ShowAbsorptionSignalPlot ?? false;
            set
            {
                if (MtAnalyzerComManager != null)
                {
                    MtAnalyzerComManager.ShowAbsorptionSignalPlot = value;
                }

                OnPropertyChanged(nameof(ShowAbsorptionSignalPlot));
            }
        }
        public bool ShowAbsorptionReferencePlot
        {
            get => MtAnalyzerComManager?.ShowAbsorptionReferencePlot ?? false;
            set
            {
                if (MtAnalyzerComManager != null)
                {
                    MtAnalyzerComManager.ShowAbsorptionReferencePlot = value;
                }

                OnPropertyChanged(nameof(ShowAbsorptionReferencePlot));
            }
        }
        public ObservableCollection<DataPoint> AbsorptionSignalDataPoints
        {
            get => MtAnalyzerComManager?.AbsorptionSignalDataPoints;
            set
            {
                if (MtAnalyzerComManager != null)
                {
                    MtAnalyzerComManager.AbsorptionSignalDataPoints = value;
                }

                OnPropertyChanged(nameof(AbsorptionSignalDataPoints));
            }
        }
        public ObservableCollection<DataPoint> AbsorptionReferenceDataPoints
        {
            get => MtAnalyzerComManager?.AbsorptionReferenceDataPoints;
            set
            {
                if (MtAnalyzerComManager != null)
                {
                    MtAnalyzerComManager.AbsorptionReferenceDataPoints = value;
                }

                OnPropertyChanged(nameof(AbsorptionReferenceDataPoints));
            }
        }

        /// <summary>
        /// Falls back to 0 without a manager; LoadDefaultData sets it to 1 and it is passed into
        /// the etalon-composition calculation.
        /// </summary>
        public float RefractiveIndex
        {
            get => MtAnalyzerComManager?.RefractiveIndex ?? 0;
            set
            {
                if (MtAnalyzerComManager != null)
                {
                    MtAnalyzerComManager.RefractiveIndex = value;
                }

                OnPropertyChanged(nameof(RefractiveIndex));
            }
        }

        /// <summary>
        /// Unlike the other setters, this one raises the change notification only when the manager
        /// exists.
        /// </summary>
        public double WaveNumberPerSample
        {
            get => MtAnalyzerComManager?.WaveNumberPerSample ?? 0;
            set
            {
                if (MtAnalyzerComManager != null)
                {
                    MtAnalyzerComManager.WaveNumberPerSample = value;
                    OnPropertyChanged(nameof(WaveNumberPerSample));
                }
            }
        }

        public bool ShowEtalonCompositionSignalPlot
        {
            get => MtAnalyzerComManager?.ShowEtalonCompositionSignalPlot ?? false;
            set
            {
                if (MtAnalyzerComManager != null)
                {
                    MtAnalyzerComManager.ShowEtalonCompositionSignalPlot = value;
                }

                OnPropertyChanged(nameof(ShowEtalonCompositionSignalPlot));
            }
        }
        public bool ShowEtalonCompositionReferencePlot
        {
            get => MtAnalyzerComManager?.ShowEtalonCompositionReferencePlot ?? false;
            set
            {
                if (MtAnalyzerComManager != null)
                {
                    MtAnalyzerComManager.ShowEtalonCompositionReferencePlot = value;
                }

                OnPropertyChanged(nameof(ShowEtalonCompositionReferencePlot));
            }
        }

        public ObservableCollection<DataPoint> EtalonCompositionSignalDataPoints
        {
            get => MtAnalyzerComManager?.EtalonCompositionSignalDataPoints;
            set
            {
                if (MtAnalyzerComManager != null)
                {
                    MtAnalyzerComManager.EtalonCompositionSignalDataPoints = value;
                }

                OnPropertyChanged(nameof(EtalonCompositionSignalDataPoints));
            }
        }
        public ObservableCollection<DataPoint> EtalonCompositionReferenceDataPoints
        {
            get => MtAnalyzerComManager?.EtalonCompositionReferenceDataPoints;
            set
            {
                if (MtAnalyzerComManager != null)
                {
                    MtAnalyzerComManager.EtalonCompositionReferenceDataPoints = value;
                }
                OnPropertyChanged(nameof(EtalonCompositionReferenceDataPoints));
            }
        }

        /// <summary>
        /// Computed from the live window state. It is re-announced only after
        /// MaximizeCommandExecuted, so other changes to the window state are not pushed to the view
        /// by this class.
        /// </summary>
        public bool CanRestoreButtonVisible =>WindowHelper.IsWindowMaximized(Resources.RawSignalAnalysis);

        #endregion

        #region private methods

        /// <summary>
        /// Builds a header line followed by the CSV rows of both transmission series, then places
        /// the text on the clipboard. If either series is null, nothing is copied. Reference column
        /// headers are added only when both series have the same count. For example, 100 and 100
        /// points give four headers, while 100 and 90 give only the two signal headers, each
        /// followed by a tab. Any exception, including one from the clipboard, is logged and
        /// swallowed.
        /// </summary>
        private void CopyToClipboardTransmission()
        {
            try
            {
                string strResult = Resources.SampleSignal + '\t'  + Resources.AmplSignal +'\t' ;
                if (TransmissionSignalDataPoints != null && TransmissionReferenceDataPoints != null)
                {
                    if (TransmissionSignalDataPoints.Count == TransmissionReferenceDataPoints.Count)
                    {
                        strResult = strResult + Resources.SamplesReference + '\t' + Resources.AmplitudeReference + '\n';
                    }
                    else
                    {
                        strResult = strResult + "\n";
                    }

                    CsvExport<DataPoint> csvSignalExport = new CsvExport<DataPoint>();

                    // "\t" makes the rows tab-separated, matching the header line so the text
                    // pastes into columns.
                    strResult = strResult + csvSignalExport.GetCsvString("\t", TransmissionSignalDataPoints, TransmissionReferenceDataPoints, false);

                    Clipboard.SetText(strResult);
                }
                
            }
            catch (Exception exception)
            {
                LogManager.WriteError(string.Empty, exception);
            }
        }

        /// <summary>
        /// Same procedure as the transmission copy, applied to the absorption series and using the
        /// same sample and amplitude headers.
        /// </summary>
        private void CopyToClipboardAbsorption()
        {
            try
            {
                string strResult = Resources.SampleSignal + '\t' + Resources.AmplSignal + '\t';
                if (AbsorptionSignalDataPoints != null && AbsorptionReferenceDataPoints != null)
                {
                    if (AbsorptionSignalDataPoints.Count == AbsorptionReferenceDataPoints.Count)
                    {
                        strResult = strResult + Resources.SamplesReference + '\t' + Resources.AmplitudeReference + '\n';
                    }
                    else
                    {
                        strResult = strResult + "\n";
                    }

                    CsvExport<DataPoint> csvSignalExport = new CsvExport<DataPoint>();

                    strResult = strResult + csvSignalExport.GetCsvString("\t", AbsorptionSignalDataPoints, AbsorptionReferenceDataPoints, false);

                    Clipboard.SetText(strResult);
                }

            }
            catch (Exception exception)
            {
                LogManager.WriteError(string.Empty, exception);
            }
        }

        /// <summary>
        /// Same procedure for the etalon-composition series, but with FSR and intensity headers in
        /// place of sample and amplitude headers.
        /// </summary>
        private void CopyToClipboardEtalonComposition()
        {
            try
            {
                string strResult = Resources.OverFsr+ '\t' + Resources.IntensityFsr + '\t';
                if (EtalonCompositionSignalDataPoints != null && EtalonCompositionReferenceDataPoints != null)
                {
                    if (EtalonCompositionSignalDataPoints.Count == EtalonCompositionReferenceDataPoints.Count)
                    {
                        strResult = strResult + Resources.FSRReference + '\t' + Resources.IntensityReference + '\n';
                    }
                    else
                    {
                        strResult = strResult + "\n";
                    }

                    CsvExport<DataPoint> csvSignalExport = new CsvExport<DataPoint>();

                    strResult = strResult + csvSignalExport.GetCsvString("\t", EtalonCompositionSignalDataPoints, EtalonCompositionReferenceDataPoints, false);

                    Clipboard.SetText(strResult);
                }

            }
            catch (Exception exception)
            {
                LogManager.WriteError(string.Empty, exception);
            }
        }
        /// <summary>
        /// All window commands find the window by the Resources.RawSignalAnalysis title, so they
        /// act on nothing if no window matches it.
        /// </summary>
        private void MinimizeCommandExecuted()
        {
            try
            {
                WindowHelper.MinimizeWindow(Resources.RawSignalAnalysis);
            }
            catch (Exception exception)
            {
                LogManager.WriteError(string.Empty, exception);
            }
        }

        private void MaximizeCommandExecuted()
        {
            try
            {
                WindowHelper.MaximizeWindow(Resources.RawSignalAnalysis);
                // Raised here because CanRestoreButtonVisible has no setter of its own to announce
                // the new window state.
                OnPropertyChanged(nameof(CanRestoreButtonVisible));
            }
            catch (Exception exception)
            {
                LogManager.WriteError(string.Empty, exception);
            }
        }

        private void CloseCommandExecuted()
        {
            try
            {
                WindowHelper.CloseWindow(Resources.RawSignalAnalysis);
            }
            catch (Exception exception)
            {
                LogManager.WriteError(string.Empty, exception);
            }
        }

        /// <summary>
        /// Resets the plot flags and refractive index each time the view loads; see
        /// LoadDefaultData.
        /// </summary>
        protected override void OnLoaded()
        {
            try
            {
                LoadDefaultData();
            }
            catch (Exception exception)
            {
            	LogManager.WriteError(string.Empty, exception);
            }
        }

        protected override void OnClosing(CancelEventArgs eventArgs)
        {
            try
            {
                // The base handling runs first; then the flag is cleared and listeners are told to
                // close with a true result.
                base.OnClosing(eventArgs);
                IsWindowOpened = false;
                CloseRequested?.Invoke(this, new DialogCloseRequestedEventArgs(true));
            }
            catch (Exception exception)
            {
                LogManager.WriteError(string.Empty, exception);
            }
        }

        private void OnMouseLeftButtonDown()
        {
            try
            {
                // Queues the move on the dispatcher so that it runs after the current input
                // handling finishes, not inside the command call itself.
                App.Current.Dispatcher.BeginInvoke(new Action(() =>
                {
                    WindowHelper.MoveWindow(Resources.RawSignalAnalysis);
                }));
            }
            catch (Exception exception)
            {
                LogManager.WriteError(string.Empty, exception);
            }
        }

        #endregion

        #region All Recipient Events

        /// <summary>
        /// The message content is ignored; any connect event reloads the defaults on the UI thread.
        /// </summary>
        public void Receive(ConnectEventArgs args)
        {
        	try
            {
                // The try covers only the queuing. LoadDefaultData runs later, outside this
                // handler, when the dispatcher processes it.
                App.Current.Dispatcher.BeginInvoke(new Action(LoadDefaultData));
            }
            catch (Exception exception)
            {
                LogManager.WriteError(string.Empty, exception);
            }
        }

        /// <summary>
        /// Marshals the wave-number update to the UI thread. Exceptions raised inside
        /// SetWaveNumberData are caught there, not here.
        /// </summary>
        public void Receive(Diagramm2EventArgs args)
        {
            try
            {
                App.Current.Dispatcher.BeginInvoke(new Action(() =>
                {
                    SetWaveNumberData(args);
                }));
            }
            catch (Exception exception)
            {
                LogManager.WriteError(string.Empty, exception);
            }
        }

        /// <summary>
        /// Marshals the raw-data update to the UI thread, where the bound ObservableCollections are
        /// replaced.
        /// </summary>
        public void Receive(RawdataEventArgs args)
        {
            try
            {
                App.Current.Dispatcher.BeginInvoke(new Action(() =>
                {
                    SetSignalAnalyzerData(args);
                }));
            }
            catch (Exception exception)
            {
                LogManager.WriteError(string.Empty, exception);
            }
        }

        #endregion

        #region Load and Add Data to Plot

        /// <summary>
        /// Re-announces every bound property so the view re-reads all values from the manager. This
        /// is needed because collections are replaced or cleared and values are changed in batches.
        /// </summary>
        private void NotifyAllPropertyChanged()
        {
            OnPropertyChanged(nameof(ConnectionState));
            OnPropertyChanged(nameof(ShowTransmissionSignalPlot));
            OnPropertyChanged(nameof(ShowTransmissionReferencePlot));
            OnPropertyChanged(nameof(TransmissionSignalDataPoints));
            OnPropertyChanged(nameof(TransmissionReferenceDataPoints));
            OnPropertyChanged(nameof(ShowAbsorptionSignalPlot));
            OnPropertyChanged(nameof(ShowAbsorptionReferencePlot));
            OnPropertyChanged(nameof(AbsorptionSignalDataPoints));
            OnPropertyChanged(nameof(AbsorptionReferenceDataPoints));
            OnPropertyChanged(nameof(RefractiveIndex));
            OnPropertyChanged(nameof(WaveNumberPerSample));
            OnPropertyChanged(nameof(ShowEtalonCompositionSignalPlot));
            OnPropertyChanged(nameof(ShowEtalonCompositionReferencePlot));
            OnPropertyChanged(nameof(EtalonCompositionSignalDataPoints));
            OnPropertyChanged(nameof(EtalonCompositionReferenceDataPoints));
        }

        /// <summary>
        /// Resets every plot to visible and the refractive index to 1. When disconnected, it also
        /// empties all six series and zeroes the wave number per sample. In that branch the
        /// collections are cleared without null checks, so they must already exist in the manager.
        /// </summary>
        private void LoadDefaultData()
        {
            ShowTransmissionSignalPlot = true;
            ShowTransmissionReferencePlot = true;
            ShowAbsorptionSignalPlot = true;
            ShowAbsorptionReferencePlot = true;
            RefractiveIndex = 1;
            ShowEtalonCompositionSignalPlot = true;
            ShowEtalonCompositionReferencePlot = true;
            // While connected, the most recently received curves are kept, so reconnecting or
            // reloading the view does not blank live data.
            if (!ConnectionState)
            {
                TransmissionSignalDataPoints.Clear();
                TransmissionReferenceDataPoints.Clear();
                AbsorptionSignalDataPoints.Clear();
                AbsorptionReferenceDataPoints.Clear();
                WaveNumberPerSample = 0;
                EtalonCompositionSignalDataPoints.Clear();
                EtalonCompositionReferenceDataPoints.Clear();
            }
            NotifyAllPropertyChanged();
        }

        /// <summary>
        /// Sets the Wave Number Data Event Raised by DLL.
        /// </summary>
        private void SetWaveNumberData(Diagramm2EventArgs args)
        {
            try
            {
                // Wave-number events that arrive while disconnected are dropped, leaving the value
                // that LoadDefaultData reset.
                if (!ConnectionState)
                {
                    return;
                }
                // The value is derived by CommonUtils from the event arguments.
                // SetSignalAnalyzerData later uses it for the etalon-composition curves.
                WaveNumberPerSample = CommonUtils.GetWaveNumberPerSample(args);
                NotifyAllPropertyChanged();
            }
            catch (Exception exception)
            {
                LogManager.WriteError(string.Empty, exception);
            }
        }

        /// <summary>
        /// Sets the Data for Transmission, Absorption and Etalon Data Plot.
        /// </summary>
        /// <param name="args">Raw Data Events are Raised by DLL</param>
        private void SetSignalAnalyzerData(RawdataEventArgs args)
        {
            try
            {
                // Raw data that arrives while disconnected is ignored and the current curves are
                // left unchanged.
                if (!ConnectionState)
                {
                    return;
                }
                // Empties the existing instances before they are replaced. If DeviceMetaData is
                // null below, no new curves are built and the view is left showing empty series.
                TransmissionSignalDataPoints?.Clear();
                TransmissionReferenceDataPoints?.Clear();
                AbsorptionSignalDataPoints?.Clear();
                AbsorptionReferenceDataPoints?.Clear();
                EtalonCompositionSignalDataPoints?.Clear();
                EtalonCompositionReferenceDataPoints?.Clear();
                ObservableCollection<DataPoint> signalDataPoints = new ObservableCollection<DataPoint>();
                ObservableCollection<DataPoint> referenceDataPoints = new ObservableCollection<DataPoint>();
                if (DeviceMetaData != null)
                {
                    // Copies SampleCount points starting at StartIndex from both raw arrays,
                    // re-indexing x from 0. For example, StartIndex 10 and SampleCount 3 read raw
                    // elements 10, 11 and 12 as points 0, 1 and 2. Arrays shorter than StartIndex
                    // + SampleCount throw, and the exception is logged, leaving the series
                    // cleared.
                    for (int index = 0; index < DeviceMetaData.SampleCount; index++)
                    {
                        DataPoint signalDataPoint = new DataPoint(index, args.Rawdata_Probe[DeviceMetaData.StartIndex + index]);
                        signalDataPoints.Add(signalDataPoint);
                        DataPoint referenceDataPoint = new DataPoint(index, args.Rawdata_Reference[DeviceMetaData.StartIndex + index]);
                        referenceDataPoints.Add(referenceDataPoint);
                    }

                    // The order of these assignments matters. Absorption is computed from the
                    // transmission series that is read back through the manager, and etalon
                    // composition needs both, so transmission must be stored first.
                    TransmissionSignalDataPoints = CommonUtils.GetTransmissionDataPoints(signalDataPoints);
                    TransmissionReferenceDataPoints = CommonUtils.GetTransmissionDataPoints(referenceDataPoints);
                    AbsorptionSignalDataPoints = CommonUtils.GetAbsorptionDataPoints(TransmissionSignalDataPoints);
                    AbsorptionReferenceDataPoints = CommonUtils.GetAbsorptionDataPoints(TransmissionReferenceDataPoints);
                    // Uses the wave number per sample from the latest wave-number event. After a
                    // disconnect reset, that value is 0 until a new event arrives.
                    EtalonCompositionSignalDataPoints = CommonUtils.GetEtalonCompositionDataPoints(TransmissionSignalDataPoints, AbsorptionSignalDataPoints, WaveNumberPerSample, DeviceMetaData.SampleCount, RefractiveIndex);
                    EtalonCompositionReferenceDataPoints = CommonUtils.GetEtalonCompositionDataPoints(TransmissionReferenceDataPoints, AbsorptionReferenceDataPoints, WaveNumberPerSample, DeviceMetaData.SampleCount, RefractiveIndex);
                }
                // Raised even when DeviceMetaData is null, so the view picks up the cleared
                // series.
                NotifyAllPropertyChanged();
            }
            catch (Exception exception)
            {
                LogManager.WriteError(string.Empty, exception);
            }
        }

        #endregion //Load and Add Data
    }
}
