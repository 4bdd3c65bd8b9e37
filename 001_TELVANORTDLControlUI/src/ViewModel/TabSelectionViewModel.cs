/*
 * Tracks the selected DevExpress tab, steps through or screenshots the tabs on request, and builds
 * a zipped diagnostic package from ten consecutive device scans. Tab changes arrive through
 * TabSelectionChangedCommand, which records the outermost tab control; the ChangeTabItemMessage
 * and ScreenCaptureSelectedTabItemMessage handlers later act on it. A
 * CreateDiagnosticCSVFileMessage clears four buffers and subscribes to raw data, diagnostic,
 * measurement and diagram messages. Each handler fills its buffer up to NoOfFilesToCreate entries
 * and then calls ExportCSVFile. The export runs only when all four buffers are full: it writes
 * per-scan text files, log, calibration and report files into the temp folder, zips that folder to
 * the desktop, deletes it, and unsubscribes until the next request.
 */
using CommunityToolkit.Mvvm.ComponentModel;
using CommunityToolkit.Mvvm.Input;
using CommunityToolkit.Mvvm.Messaging;
using DevExpress.Xpf.Core;
using mtAnalyzerCom;
using TELVANOR.TDLControl.Common;
using TELVANOR.TDLControl.Common.PDF;
using TELVANOR.TDLControl.Common.Utilities;
using TELVANOR.TDLControl.DeviceLayer;
using TELVANOR.TDLControl.Entity.DiagnosticExport;
using TELVANOR.TDLControl.UI.Messages;
using System;
using System.Windows;
using System.Collections.Generic;
using System.Globalization;
using System.Windows.Controls;
using System.Windows.Input;

namespace TELVANOR.TDLControl.UI.ViewModel
{
    [CLSCompliant(false)]
    public class TabSelectionViewModel : TdlControlBaseViewModel, IRecipient<ActivateAnalogOutMessage>, IRecipient<ScreenCaptureSelectedTabItemMessage>, IRecipient<RawdataEventArgs>, IRecipient<DiagnosticEventArgs>, IRecipient<EnvEventArgs2>, IRecipient<CreateDiagnosticCSVFileMessage>, IRecipient<Diagramm2EventArgs>, IRecipient<ConnectEventArgs>, IRecipient<ChangeTabItemMessage>
    {
        #region Private Members

        /// <summary>
        /// Set under CSVLockObj when an export starts, so that messages arriving while it runs
        /// cannot start a second export of the same buffers; ResetDefaultValue clears it.
        /// </summary>
        private bool IsCsvExportProcessing = false;
        /// <summary>
        /// Number of scans collected per buffer and number of per-scan file sets written; every
        /// buffer must reach exactly this count before ExportCSVFile proceeds.
        /// </summary>
        private int NoOfFilesToCreate { get; set; } = 10;
        /// <summary>
        /// Tab-separated columns are used for every text file this class exports.
        /// </summary>
        private readonly string delimiter = "\t";
        /// <summary>
        /// Static, so exports are serialized across all instances of this view model, not only
        /// within one.
        /// </summary>
        private static readonly object CSVLockObj = new object();

        private MtAnalyzerComManager mtAnalyzerComManager;

        private PDFReportService pdfReportService = null;

        private ExportToCSVViewModel exportToCSVViewModel = null;

        private bool canShowExternalOut;

        #endregion Private Members

        #region Private Properties

        /// <summary>
        /// Resolved from the application's service provider on first use and cached. If the service
        /// is missing or of another type, the result is null and the lookup is retried on the next
        /// access.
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
        /// The outermost tab control found by TabSelectionChanged; it stays null until a tab has
        /// been selected, and the next-tab and screenshot handlers depend on it.
        /// </summary>
        DXTabControl DXTabControl { get; set; } = null;

        /// <summary>
        /// Set to true by ResetDefaultValue, so collection is enabled only after a diagnostic
        /// request has been received.
        /// </summary>
        private bool CanSaveCSVFile { get; set; } = false;

        private int CSVRawDataCount => CSVRawData.Count;

        private int CSVDiagnosticDataCount => CSVDiagnosticData.Count;

        private int CSVMeasurementDataCount => CSVMeasurementData.Count;

        private int CSVDiagramDataCount => CSVDiagramData.Count;

        /// <summary>
        /// Gates all four data handlers: messages are ignored unless a request armed collection and
        /// the device reports a connection.
        /// </summary>
        private bool CanCreateDiagnosticFile => CanSaveCSVFile && mtAnalyzerComManager.ConnectionState;

        /// <summary>
        /// True only when all four buffers hold exactly NoOfFilesToCreate entries; the handlers
        /// never add past that count, so equality is the full condition. Example: raw, diagnostic
        /// and diagram at 10 but measurement at 9 gives false, and any export call does nothing.
        /// </summary>
        private bool MaxFileCountReached => CSVRawDataCount == NoOfFilesToCreate &&
                                                CSVDiagnosticDataCount == NoOfFilesToCreate &&
                                                CSVMeasurementDataCount == NoOfFilesToCreate &&
                                                CSVDiagramDataCount == NoOfFilesToCreate;

        /// <summary>
        /// The four buffers are created by ResetDefaultValue; entry i of each list is written out
        /// together as one scan's file set.
        /// </summary>
        private List<RawdataEventArgs> CSVRawData { get; set; } = null;

        private List<mtAnalyzerCom.Proto.TRegisters> CSVDiagnosticData { get; set; } = null;

        private List<mtAnalyzerCom.Proto.TResultParam> CSVMeasurementData { get; set; } = null;

        private List<Diagramm2EventArgs> CSVDiagramData { get; set; } = null;


        /// <summary>
        /// Looked up by the IReportService interface and cast to the concrete PDFReportService; a
        /// different registered implementation yields null.
        /// </summary>
        private PDFReportService PDFReportService
        {
            get
            {
                if (pdfReportService == null)
                {
                    pdfReportService = App.Current.Services.GetService(typeof(IReportService)) as PDFReportService;
                }

                return pdfReportService;
            }
        }

        /// <summary>
        /// Lazily resolved and cached like the other services; ExportCSVFile uses it to write the
        /// live scan and live measurement files.
        /// </summary>
        private ExportToCSVViewModel ExportToCSVViewModel
        {
            get
            {
                if (exportToCSVViewModel == null)
                {
                    exportToCSVViewModel = App.Current.Services.GetService(typeof(ExportToCSVViewModel)) as ExportToCSVViewModel;
                }

                return exportToCSVViewModel;
            }
        }

        /// <summary>
        /// Set from each CreateDiagnosticCSVFileMessage; ExportCSVFile reads it to choose the
        /// report type and the zip file suffix.
        /// </summary>
        private QuestionnaireInfo QuestionnaireInfo { get; set; }

        #endregion Private Properties

        #region Public Properties

        /// <summary>
        /// Reads and writes through to the device manager; with no manager the getter returns false
        /// and the setter neither stores a value nor raises a change notification.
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

        public bool CanShowExternalOut
        {
            get
            {
                return canShowExternalOut;
            }
            set
            {
                canShowExternalOut = value;
                OnPropertyChanged(nameof(CanShowExternalOut));
            }
        }

        /// <summary>
        /// Bound to the tab control's selection change; its argument carries the newly selected
        /// DXTabItem.
        /// </summary>
        public ICommand TabSelectionChangedCommand { get; }

        #endregion Public Properties

        #region Constructor

        /// <summary>
        /// The four device data messages are not registered here; SubscribeEvents registers them
        /// only when a diagnostic package is requested.
        /// </summary>
        public TabSelectionViewModel()
        {
            Messenger.Register<ActivateAnalogOutMessage>(this);

            TabSelectionChangedCommand = new RelayCommand<TabControlSelectionChangedEventArgs>(TabSelectionChanged);

            Messenger.Register<ChangeTabItemMessage>(this);

            Messenger.Register<ScreenCaptureSelectedTabItemMessage>(this);

            Messenger.Register<CreateDiagnosticCSVFileMessage>(this);

            Messenger.Register<ConnectEventArgs>(this);
        }

        #endregion Constructor

        #region Public Methods

        public void Receive(ActivateAnalogOutMessage message)
        {
            // Shows or hides the external analog output part of the UI according to the sender's
            // report.
            CanShowExternalOut = message.HasAnalogOut;
        }

        /// <summary>
        /// Selected Tab item is changed in DXTabControl
        /// </summary>
        /// <param name="e"></param>
        public void TabSelectionChanged(TabControlSelectionChangedEventArgs e)
        {
            try
            {
                // Null selections and items that are not DXTabItem are ignored, leaving the stored
                // tab control and view type unchanged.
                if (e.NewSelectedItem != null)
                {
                    DXTabItem dxtabitem = e.NewSelectedItem as DXTabItem;
                    if (dxtabitem != null)
                    {
                        // When the loop finds no enclosing tab control, the item's own owner is
                        // kept.
                        DXTabControl tabControl = (DXTabControl)dxtabitem.Owner;
                        // A screen's parts sit in a nested tab control; stepping through the screens
                        // (diagnostic package) goes through the outermost one.
                        for (var parent = LogicalTreeHelper.GetParent(tabControl); parent != null; parent = LogicalTreeHelper.GetParent(parent))
                        {
                            tabControl = parent as DXTabControl ?? tabControl;
                        }
                        DXTabControl = tabControl;
                        // Spaces are removed so the header can match an enum member name; for
                        // example a header "A B" is looked up as "AB".
                        var tabHeader = dxtabitem.Header?.ToString().Replace(" ", "");
                        // Headers with no matching EnumTabViewTypes member still update
                        // DXTabControl but change no view type and send no message. A null header
                        // makes Enum.IsDefined throw, and the catch below only logs it.
                        if (Enum.IsDefined(typeof(EnumTabViewTypes), tabHeader))
                        {
                            var enumViewType = (EnumTabViewTypes)Enum.Parse(typeof(EnumTabViewTypes), tabHeader);
                            this.SelectedTabViewType = enumViewType;
                            // Receivers get both the parsed view type and the outermost tab
                            // control.
                            Messenger.Send(new TELVANOR.TDLControl.UI.Messages.TabItemChangedMessage(enumViewType, tabControl));
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                LogManager.WriteError(string.Empty, ex);
            }
        }

        /// <summary>
        /// Receive Message from Other View to change the selected Tab item
        /// </summary>
        /// <param name="message"></param>
        public void Receive(ChangeTabItemMessage message)
        {
            try
            {
                // Ignored while disconnected, so the diagnostic sequence only advances tabs when
                // the device is connected.
                if (MtAnalyzerComManager != null && MtAnalyzerComManager.ConnectionState)
                {
                    // Dispatcher.Invoke runs the selection on the UI thread and blocks the sender
                    // until it completes, because tab selection must happen on the UI thread.
                    App.Current.Dispatcher.Invoke(() =>
                    {
                        // Wraps around: after the last tab the first is selected again.
                        // DXTabControl must already have been set by TabSelectionChanged.
                        if (DXTabControl.CanSelectNext())
                        {
                            DXTabControl.SelectNext();
                        }
                        else
                        {
                            DXTabControl.SelectFirst();
                        }
                    });
                }
            }
            catch (Exception ex)
            {
                LogManager.WriteError(string.Empty, ex);
            }
        }

        /// <summary>
        /// Receive Message from Other View to capture ScreenShot of selected TabItem
        /// </summary>
        /// <param name="message"></param>
        public void Receive(ScreenCaptureSelectedTabItemMessage message)
        {
            try
            {
                if (MtAnalyzerComManager != null && MtAnalyzerComManager.ConnectionState)
                {
                    App.Current.Dispatcher.Invoke(() =>
                    {
                        if (DXTabControl != null)
                        {
                            // Layout is refreshed first so the captured image reflects the current
                            // state of the selected tab.
                            DXTabControl.UpdateLayout();
                            DXTabControl.UpdateViewProperties();

                            if (DXTabControl.SelectedItem is DXTabItem selectedTabItem)
                            {
                                var view = selectedTabItem.Content as UserControl;
                                // The PNG lands in the temp TDL folder as Select_ followed by the
                                // raw header text (spaces kept), the same folder that
                                // ExtractToZipFile later packs.
                                CaptureScreenShot.CaptureScreenShotByControl(System.IO.Path.Combine(FilePathAdapter.TempTDLPath, $"Select_{selectedTabItem.Header?.ToString()}.png"), view, new System.Windows.Media.Imaging.PngBitmapEncoder());
                            }
                        }
                    });
                }
            }
            catch (Exception ex)
            {
                LogManager.WriteError(string.Empty, ex);
            }
        }

        /// <summary>
        /// Receive Message when Connect event occurs
        /// </summary>
        /// <param name="message"></param>
        public void Receive(ConnectEventArgs message)
        {
            // Only re-raises the change notification so bindings re-read the manager's connection
            // state.
            OnPropertyChanged(nameof(ConnectionState));
        }

        /// <summary>
        /// Subscribe to rawdata, diagnostic, measurement and diagramm event
        /// </summary>
        /// <param name="message"></param>
        public void Receive(CreateDiagnosticCSVFileMessage message)
        {
            try
            {
                // The questionnaire is stored before collection starts because ExportCSVFile needs
                // it when the buffers are full.
                QuestionnaireInfo = message.QuestionnaireInfo;
                // Clears any partly filled buffers from an earlier request and turns the device's
                // filter view on for the first scans.
                ResetDefaultValue();
                // CommunityToolkit's messenger throws when a recipient registers twice for the
                // same message type, so existing registrations are removed before registering
                // again.
                UnSubscribeEvents();
                SubscribeEvents();
            }
            catch (Exception ex)
            {
                LogManager.WriteError(string.Empty, ex);
            }
        }

        /// <summary>
        /// Receive Rawdata event and Create rawdata CSV file after collecting 10 times data
        /// </summary>
        /// <param name="message"></param>
        public void Receive(RawdataEventArgs message)
        {
            try
            {
                // Each handler checks this gate; see CanCreateDiagnosticFile.
                if (CanCreateDiagnosticFile)
                {
                    // The first five raw scans are taken with filter view on (set by
                    // ResetDefaultValue); the export later names files 0–4 Absorption and 5–9
                    // Ramp.
                    if (CSVRawData.Count < NoOfFilesToCreate)
                    {
                        CSVRawData.Add(message);
                        // Disable filter view after Absorption scan (6th one onwards - when CSVRawData.Count == 5)
                        if (this.CSVRawDataCount == 5)
                        {
                            // The handler is unregistered while the parameter is written and
                            // registered again afterwards, so raw data messages sent during that
                            // window do not reach it.
                            this.Messenger.Unregister<RawdataEventArgs>(this);
                            bool isFilterView = false;
                            this.MtAnalyzerComManager.SetTDLParam_bool("filter_view", ref isFilterView, false);
                            this.Messenger.Register<RawdataEventArgs>(this);
                        }
                    }
                    else if (CSVRawData.Count == NoOfFilesToCreate)
                    {
                        // Re-enable filter view for rest of operations
                        bool enableFilterView = this.MtAnalyzerComManager.EnableFilterView;
                        // Once the raw buffer is full, each further raw data message restores the
                        // manager's own filter view setting and calls ExportCSVFile. That call
                        // succeeds only when the other three buffers are full too.
                        this.MtAnalyzerComManager.SetTDLParam_bool("filter_view", ref enableFilterView, false);
                        ExportCSVFile();
                    }
                }
            }
            catch (Exception ex)
            {
                LogManager.WriteError(string.Empty, ex);
            }
        }

        /// <summary>
        /// Receive diagnostic event and Create diagnostic CSV file after collecting 10 times data
        /// </summary>
        /// <param name="message"></param>
        public void Receive(DiagnosticEventArgs message)
        {
            try
            {
                if (CanCreateDiagnosticFile)
                {
                    // Same pattern as the other data handlers: add until full, then each further
                    // message calls ExportCSVFile, which does nothing until all four buffers are
                    // full.
                    if (CSVDiagnosticData.Count < NoOfFilesToCreate)
                    {
                        CSVDiagnosticData.Add(message.TDL_Diagnostic);
                    }
                    else
                    {
                        // The message that reaches a full buffer is not stored; it only serves as
                        // the trigger for the export.
                        ExportCSVFile();
                    }
                }
            }
            catch (Exception ex)
            {
                LogManager.WriteError(string.Empty, ex);
            }
        }

        /// <summary>
        /// Receive measurement event and Create measurement CSV file after collecting 10 times data
        /// </summary>
        /// <param name="message"></param>
        public void Receive(EnvEventArgs2 message)
        {
            try
            {
                if (CanCreateDiagnosticFile)
                {
                    if (CSVMeasurementData.Count < NoOfFilesToCreate)
                    {
                        // Only the result parameters are kept; ExportCSVFile writes them as the
                        // measurement file and their FittedParameter array as the fit parameter
                        // file.
                        CSVMeasurementData.Add(message.ResultParam);
                    }
                    else
                    {
                        ExportCSVFile();
                    }
                }
            }
            catch (Exception ex)
            {
                LogManager.WriteError(string.Empty, ex);
            }
        }

        /// <summary>
        /// Receive diagramm event and Create diagramm CSV file after collecting 10 times data
        /// </summary>
        /// <param name="message"></param>
        public void Receive(Diagramm2EventArgs message)
        {
            try
            {
                if (CanCreateDiagnosticFile)
                {
                    if (CSVDiagramData.Count < NoOfFilesToCreate)
                    {
                        // The whole message is kept because ExportCSVFile needs both its ScanID
                        // for the file names and its Measurement array.
                        CSVDiagramData.Add(message);
                    }
                    else
                    {
                        ExportCSVFile();
                    }
                }
            }
            catch (Exception ex)
            {
                LogManager.WriteError(string.Empty, ex);
            }
        }

        #endregion Public Methods

        #region Private Methods

        /// <summary>
        /// Subscribe to Events
        /// </summary>
        private void SubscribeEvents()
        {
            // Called after UnSubscribeEvents so no message type is registered twice.
            Messenger.Register<DiagnosticEventArgs>(this);
            Messenger.Register<Diagramm2EventArgs>(this);
            Messenger.Register<RawdataEventArgs>(this);
            Messenger.Register<EnvEventArgs2>(this);
        }

        /// <summary>
        /// Un-subscribe from Events
        /// </summary>
        private void UnSubscribeEvents()
        {
            // Stops collection; ExportCSVFile calls this after a finished export, so messages are
            // ignored until the next CreateDiagnosticCSVFileMessage.
            Messenger.Unregister<DiagnosticEventArgs>(this);
            Messenger.Unregister<Diagramm2EventArgs>(this);
            Messenger.Unregister<RawdataEventArgs>(this);
            Messenger.Unregister<EnvEventArgs2>(this);
        }

        /// <summary>
        /// Reset the default values before and after the CSV export
        /// </summary>
        private void ResetDefaultValue()
        {
            // Arms collection and allows a new export; it runs both before collecting and after
            // exporting.
            CanSaveCSVFile = true;
            IsCsvExportProcessing = false;
            // Fresh lists replace the old ones, so buffers filled during one request are not
            // carried into the next.
            CSVRawData = new List<RawdataEventArgs>();
            CSVDiagnosticData = new List<mtAnalyzerCom.Proto.TRegisters>();
            CSVMeasurementData = new List<mtAnalyzerCom.Proto.TResultParam>();
            CSVDiagramData = new List<Diagramm2EventArgs>();
            // Filter view is switched on for the start of each collection; the raw data handler
            // turns it off after the fifth scan.
            bool isFilterView = true;
            this.mtAnalyzerComManager.SetTDLParam_bool("filter_view", ref isFilterView, false);
        }

        /// <summary>
        /// Export sys file from transmgitter
        /// </summary>
        private void ExportSysFile()
        {
            try
            {
                if (MtAnalyzerComManager != null && MtAnalyzerComManager.ConnectionState)
                {
                    // Fetches four logs: the base name for i = 0, then the base name with suffixes
                    // .1, .2 and .3.
                    for (int i = 0; i <= 3; i++)
                    {
                        string sysFileName = Constants.SysLogName;
                        if (i > 0)
                        {
                            sysFileName = $"{Constants.SysLogName}.{i}";
                        }

                        // Each log is read from the connected device's host; an empty or null
                        // result writes no file for that name.
                        string logText = FtpHelper.GetSysLogOnly(MtAnalyzerComManager.HostName, sysFileName);
                        if (!string.IsNullOrEmpty(logText))
                        {
                            // Each file is overwritten, not appended, under its device-side name
                            // in the temp TDL folder.
                            using (System.IO.StreamWriter sw = new System.IO.StreamWriter(System.IO.Path.Combine(FilePathAdapter.TempTDLPath, sysFileName), false))
                            {
                                sw.WriteLine(logText);
                                sw.Close();
                            }
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                LogManager.WriteError(string.Empty, ex);
            }
        }

        /// <summary>
        /// Exports the calibration history file based on the information provided
        /// </summary>
        private void ExportCalibrationHistoryFile()
        {
            try
            {
                if (MtAnalyzerComManager != null)
                {
                    // A null list writes no file.
                    MtAnalyzerComManager.GetCalibrationHistory(out var calibrationHistoryList);
                    if (calibrationHistoryList != null)
                    {
                        var fileName = System.IO.Path.Combine(FilePathAdapter.TempTDLPath, $"calibration_hist.txt");
                        // The history is written as tab-separated text to calibration_hist.txt in
                        // the temp folder, which ExtractToZipFile packs later.
                        var csvExport = new CsvExport<mtAnalyzerCom.Proto.TCalHistElement>();
                        csvExport.ExportToCsv(calibrationHistoryList, fileName, this.delimiter);
                    }
                }
            }
            catch (Exception ex)
            {
                LogManager.WriteError(string.Empty, ex);
            }
        }

        /// <summary>
        /// Zip extension mentioned based on Service or Troubleshoot
        /// </summary>
        private void ExtractToZipFile(bool isServiceType)
        {
            var tempFolderPath = FilePathAdapter.TempTDLPath;
            // Any questionnaire that is not of service type gets the troubleshooting suffix,
            // including one with neither flag set.
            var suffixName = isServiceType ? "_Service" : "_Troubleshooting";
            var serialNumberValue = string.Empty;
            if (MtAnalyzerComManager != null)
            {
                // An empty serial number drops its segment entirely. Example: serial 42, service
                // type gives MT-TDL_42_Service_ followed by the date-time string and .zip.
                serialNumberValue = !string.IsNullOrEmpty(this.MtAnalyzerComManager.SerialNumberValue) ? $"_{this.MtAnalyzerComManager.SerialNumberValue}" : string.Empty;
            }

            var fileName = $"MT-TDL{serialNumberValue}{suffixName}_{DateTimeUtility.GetDateTimeString("_")}.zip";
            var zipFile = System.IO.Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.Desktop), fileName);
            if (!string.IsNullOrEmpty(zipFile))
            {
                System.IO.Directory.CreateDirectory(System.IO.Path.GetDirectoryName(zipFile));
                // The zip holds everything written to the temp folder, so every export step must
                // finish before this call.
                System.IO.Compression.ZipFile.CreateFromDirectory(tempFolderPath, zipFile);
            }
            // The temp folder is deleted recursively after zipping, so its files are not carried
            // into the next package.
            System.IO.Directory.Delete(tempFolderPath, true);
        }

        /// <summary>
        /// Exports the content of csv files
        /// </summary>
        private void ExportCSVFile()
        {
            try
            {
                // The check and the setting of IsCsvExportProcessing happen under the same lock,
                // so among concurrent callers only the first can start an export.
                lock (CSVLockObj)
                {
                    // Called by every data message that finds its buffer full, so most calls
                    // return here until all four buffers are complete.
                    if (!IsCsvExportProcessing && this.MaxFileCountReached)
                    {
                        IsCsvExportProcessing = true;

                        // Device metadata is read once and passed to every diagnostic file write.
                        var otherDiagnosticData = new OtherDiagnosticData(this.MtAnalyzerComManager.DeviceMetaData.XOffset,
                                                                                this.MtAnalyzerComManager.DeviceMetaData.MeasIntMs,
                                                                                this.MtAnalyzerComManager.DeviceMetaData.SampleCount,
                                                                                this.MtAnalyzerComManager.DeviceMetaData.StartIndex);
                        var csvExportRawdata = new CsvExport<mtAnalyzerCom.RawdataEventArgs>();
                        var csvExportDiagnostic = new CsvExport<mtAnalyzerCom.Proto.TRegisters>();
                        var csvExportMeasurement = new CsvExport<mtAnalyzerCom.Proto.TResultParam>();
                        var csvExportDiagramm = new CsvExport<mtAnalyzerCom.Diagramm2EventArgs>();

                        // Builds one set of files per buffered scan; index i pairs the i-th entry
                        // of all four buffers.
                        for (int i = 0; i < NoOfFilesToCreate; i++)
                        {
                            // The diagram entry's ScanID names all files of index i, including
                            // those from the other three buffers.
                            string scandID = CSVDiagramData[i].ScanID.ToString(CultureInfo.InvariantCulture);
                            string fileName = System.IO.Path.Combine(FilePathAdapter.TempTDLPath, "Select_");

                            // Indexes 0–4 are the scans taken with filter view on; the file name
                            // distinguishes them from the later ones.
                            if (i < 5)
                            {
                                csvExportRawdata.ExportCSVByArray($"{fileName}{scandID}_RawData(Absorption).txt", this.delimiter, true, CSVRawData[i].Rawdata_Probe, CSVRawData[i].Rawdata_Reference);
                            }
                            else
                            {
                                csvExportRawdata.ExportCSVByArray($"{fileName}{scandID}_Rawdata(Ramp).txt", this.delimiter, true, CSVRawData[i].Rawdata_Probe, CSVRawData[i].Rawdata_Reference);
                            }

                            // The diagnostic writer also receives the device's Zync version flag
                            // and the metadata gathered above.
                            csvExportDiagnostic.ExportToCsv(CSVDiagnosticData[i], $"{fileName}{scandID}_Diagnostic.txt", this.delimiter, this.MtAnalyzerComManager.DeviceInfoModel.IsZyncVersion, otherDiagnosticData);
                            csvExportMeasurement.ExportToCsv(CSVMeasurementData[i], $"{fileName}{scandID}_Measurement.txt", this.delimiter);
                            csvExportDiagramm.ExportCSVByArray($"{fileName}{scandID}_Diagram.txt", this.delimiter, true, CSVDiagramData[i].Measurement);
                            // The fitted parameters of the same measurement entry are written as a
                            // separate file, called with false rather than true for the third
                            // argument.
                            csvExportMeasurement.ExportCSVByArray($"{fileName}{scandID}_FittParameter.txt", this.delimiter, false, CSVMeasurementData[i].FittedParameter);
                        }

                        // Export LiveScan.csv and LiveMeasurement.csv
                        this.ExportToCSVViewModel.ExportOtherValues();

                        //Copy Sys file
                        ExportSysFile();

                        // Calibration history is written into the same temp folder before it is
                        // zipped.
                        ExportCalibrationHistoryFile();

                        //Export Questionnaire PDF
                        if (QuestionnaireInfo.IsServiceType)
                        {
                            PDFReportService.GenerateServiceReport(QuestionnaireInfo, this.MtAnalyzerComManager.Gas1Name, this.MtAnalyzerComManager.Gas2Name);
                        }
                        else if (QuestionnaireInfo.IsTroubleshootType)
                        {
                            PDFReportService.GenerateTroubleshootReport(QuestionnaireInfo, this.MtAnalyzerComManager.Gas1Name, this.MtAnalyzerComManager.Gas2Name);
                        }

                        // The service flag picks the zip suffix; this step also deletes the temp
                        // folder.
                        ExtractToZipFile(QuestionnaireInfo.IsServiceType);

                        // Clears the buffers and IsCsvExportProcessing and turns filter view on;
                        // unsubscribing then keeps new messages from refilling the buffers until
                        // another request arrives.
                        ResetDefaultValue();
                        UnSubscribeEvents();
                    }
                }
            }
            catch (Exception ex)
            {
                LogManager.WriteError(string.Empty, ex);
            }
        }

        #endregion Private Methods
    }
}
