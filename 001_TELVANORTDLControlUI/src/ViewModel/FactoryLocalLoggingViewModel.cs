/*
 * Logs live analyzer data into CSV rows, and reads and writes the device's reference cell id.
 * While CsvFileGenerate is on, three messenger handlers each fill their part of one shared CsvData
 * (result values, spectral range or diagnostics) and set a flag. Whichever handler completes the
 * set of three exports the row and clears all three flags. Every row of one logging session goes
 * to the same file in the user's MT_TDL_Records folder, named from CsvFileDateTime, which is
 * stamped when logging is switched on. Selecting the factory adjustment tab on a connected device
 * reads the reference cell id and re-raises its visibility and limits.
 */
using CommunityToolkit.Mvvm.Input;
using CommunityToolkit.Mvvm.Messaging;
using mtAnalyzerCom;
using TELVANOR.TDLControl.Common;
using TELVANOR.TDLControl.Entity;
using TELVANOR.TDLControl.UI.Messages;
using static mtAnalyzerCom.Proto;
using System;
using System.Globalization;
using System.IO;

namespace TELVANOR.TDLControl.UI.ViewModel
{
    [System.CLSCompliant(false)]
    public class FactoryLocalLoggingViewModel : TdlControlBaseViewModel, IRecipient<EnvEventArgs2>, IRecipient<DiagnosticEventArgs>, IRecipient<Diagramm2EventArgs>
    {
        /// <summary>
        /// Lower limit exposed to the view through MinReferenceCellId, with the upper one in
        /// maxReferenceCellId; nothing in this class clamps ReferenceCellId to either.
        /// </summary>
        private readonly int minReferenceCellId = 0;
        private bool csvFileGenerate;
        private DateTime? csvFileDateTime;
        private MtAnalyzerComManager mtAnalyzerComManager;
        /// <summary>
        /// Folder that OpenFileDialogue opens in Explorer; the receive handlers build the same path
        /// again for each export.
        /// </summary>
        private readonly string AccessPath = Path.Combine(System.Environment.GetFolderPath(System.Environment.SpecialFolder.UserProfile), "MT_TDL_Records");
        private readonly string Explorer = "explorer.exe";
        private readonly string Csv = ".csv";
        private readonly int maxReferenceCellId = 999999;

        /// <summary>
        /// Subscribes to the three message types, so the messenger calls the matching Receive
        /// overloads, and binds the three commands.
        /// </summary>
        public FactoryLocalLoggingViewModel()
        {
            Messenger.Register<EnvEventArgs2>(this);
            Messenger.Register<Diagramm2EventArgs>(this);
            Messenger.Register<DiagnosticEventArgs>(this);
            GetCSVFileCommand = new RelayCommand(OpenFileDialogue);
            GetReferenceCellIdCommand = new RelayCommand(GetReferenceCellId);
            SetReferenceCellIdCommand = new RelayCommand(SetReferenceCellId);
        }

        /// <summary>
        /// Track which of the three messages have contributed to the current row; they are cleared
        /// together after each export.
        /// </summary>
        public bool IsEnvironmentDataAvailable { get; set; }
        public bool IsDiagnosticDataAvailable { get; set; }
        public bool IsDiagramm2DataAvailable { get; set; }
        /// <summary>
        /// One instance is reused for every row, and exporting does not clear it, so a field keeps
        /// its last value until the next message of its type overwrites it.
        /// </summary>
        public CsvData CsvData { get; set; }

        public bool CsvFileGenerate
        {
            get => csvFileGenerate;
            set
            {
                // Only a real change restamps the file time: switching on sets a new timestamp and
                // so a new file name, switching off clears it. The availability flags are not
                // reset here, so flags set late in one session still count toward the first row of
                // the next.
                if (csvFileGenerate != value)
                {
                    csvFileGenerate = value;
                    FileGenerateDateTime();
                    OnPropertyChanged(nameof(CsvFileGenerate));
                }
            }
        }

        public DateTime? CsvFileDateTime
        {
            get => csvFileDateTime;
            set
            {
                if (csvFileDateTime != value)
                {
                    csvFileDateTime = value;
                    OnPropertyChanged(nameof(CsvFileDateTime));
                }
            }
        }

        public RelayCommand GetCSVFileCommand { get; }
        public RelayCommand GetReferenceCellIdCommand { get; }
        public RelayCommand SetReferenceCellIdCommand { get; }

        public int ReferenceCellId
        {
            // Backed by the manager. Without a manager it reads 0 and writes are ignored, and
            // writing an equal value raises nothing.
            get => MtAnalyzerComManager?.ReferenceCellId ?? 0;
            set
            {
                if (MtAnalyzerComManager == null || value == MtAnalyzerComManager.ReferenceCellId)
                {
                    return;
                }
                MtAnalyzerComManager.ReferenceCellId = value;
                OnPropertyChanged(nameof(ReferenceCellId));
                OnPropertyChanged("HasReferenceCellIdValueChanged");
            }
        }

        public bool CanShowReferenceCellId
        {
            get
            {
                // Without a manager or its device info the reference cell field stays hidden.
                if (MtAnalyzerComManager == null || MtAnalyzerComManager.DeviceInfoModel == null)
                {
                    return false;
                }
                // The major version is compared first and the minor version only when the major is
                // 7, so version 8.0 and 7.1 both pass this test.
                return MtAnalyzerComManager.DeviceInfoModel.FirmwareMajorVersion > 7 || (MtAnalyzerComManager.DeviceInfoModel.FirmwareMajorVersion == 7 && MtAnalyzerComManager.DeviceInfoModel.FirmwareMinorVersion >= 1);
            }
        }

        public int MinReferenceCellId => minReferenceCellId;
        public int MaxReferenceCellId => maxReferenceCellId;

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


        private void GetReferenceCellId()
        {
            var localValue = 0;
            if (MtAnalyzerComManager != null)
            {
                // The out value is stored whatever GetTDLParam_long returns. Without a manager,
                // the later assignment of 0 is ignored by the property setter.
                MtAnalyzerComManager.GetTDLParam_long("ReferenceCellType", out localValue, false);
                mtAnalyzerComManager.DeviceMetaData.ReferenceCellId = localValue;
            }

            ReferenceCellId = localValue;
        }

        private void SetReferenceCellId()
        {
            int value = ReferenceCellId;
            // Sends the current ReferenceCellId under "ReferenceCellType" with true as the third
            // argument. Only when that call returns true is the value, as left in the ref
            // argument, recorded in DeviceMetaData and the property.
            if (MtAnalyzerComManager != null && MtAnalyzerComManager.SetTDLParam_long("ReferenceCellType", ref value, true))
            {
                mtAnalyzerComManager.DeviceMetaData.ReferenceCellId = value;
                ReferenceCellId = value;
            }
        }

        public void Receive(EnvEventArgs2 args)
        {
            try
            {
                if (CsvFileGenerate)
                {
                    if (CsvData == null)
                    {
                        CsvData = new CsvData();
                    }

                    // The scan id comes from the PpmTrendViewModel's SampleIndex when that service
                    // resolves; otherwise the row keeps its previous ScanId.
                    using (PpmTrendViewModel vm = App.Current.Services.GetService(typeof(PpmTrendViewModel)) as PpmTrendViewModel)
                    {
                        if (vm != null)
                        {
                            CsvData.ScanId = vm.SampleIndex;
                        }
                    }

                    CsvData.Gas2Concentration = args.ResultParam.gas2_ppm;

                    CsvData.SpcFillState = args.ResultParam.sd_fill_state;

                    CsvData.Gas1Concentration = args.ResultParam.gas_ppm;

                    CsvData.TransmissionPercent = args.ResultParam.transmission;

                    CsvData.ExternalTemperature = args.ResultParam.Temperature_C;

                    CsvData.ExternalPressure = args.ResultParam.Pressure_hPa;

                    CsvData.SignalToNoiseRatio = args.ResultParam.sig2noise;

                    CsvData.AnalysisMode = (float)args.ResultParam.analysismode;

                    CsvData.NoiseLevel = args.ResultParam.nsl;

                    CsvData.PathLengthvalue = args.PathLength;

                    IsEnvironmentDataAvailable = true;

                    // Exports only once the diagnostic and spectral range messages have also
                    // arrived since the last export.
                    if (IsDiagramm2DataAvailable && IsDiagnosticDataAvailable)
                    {
                        CsvExport<CsvData> csvExport = new CsvExport<CsvData>();
                        string pathLocalAppData = Path.Combine(
                            System.Environment.GetFolderPath(System.Environment.SpecialFolder.UserProfile),
                            "MT_TDL_Records");
                        // CsvFileDateTime is stamped when CsvFileGenerate is switched on, which is
                        // what lets .Value be read here. The name uses yyyy-MM-dd_HH-mm-ss in the
                        // invariant culture, with 24-hour time, followed by .csv.
                        csvExport.ExportToCsv(CsvData, pathLocalAppData + "\\" + CsvFileDateTime.Value.ToString("yyyy-MM-dd_HH-mm-ss", CultureInfo.InvariantCulture) + Csv, ",");

                        // Clearing all three flags starts the next row, which is exported once
                        // each message type has arrived again.
                        IsEnvironmentDataAvailable = false;
                        IsDiagramm2DataAvailable = false;
                        IsDiagnosticDataAvailable = false;
                    }
                }
            }
            catch (Exception ex)
            {
                LogManager.WriteError(string.Empty, ex);
            }
        }

        public void Receive(Diagramm2EventArgs args)
        {
            try
            {
                if (CsvFileGenerate)
                {
                    if (CsvData == null)
                    {
                        CsvData = new CsvData();
                    }

                    // The spectral range's intercept becomes SpectralOffset and its slope becomes
                    // SpectralRange; the export step below matches the one in the result handler.
                    CsvData.SpectralOffset = args.SpectralRange.intercept;

                    CsvData.SpectralRange = args.SpectralRange.slope;

                    IsDiagramm2DataAvailable = true;

                    if (IsEnvironmentDataAvailable && IsDiagnosticDataAvailable)
                    {
                        CsvExport<CsvData> csvExport = new CsvExport<CsvData>();
                        string pathLocalAppData = Path.Combine(
                            System.Environment.GetFolderPath(System.Environment.SpecialFolder.UserProfile),
                            "MT_TDL_Records");
                        csvExport.ExportToCsv(CsvData, pathLocalAppData + "\\" + CsvFileDateTime.Value.ToString("yyyy-MM-dd_HH-mm-ss", CultureInfo.InvariantCulture) + Csv, ",");

                        IsEnvironmentDataAvailable = false;
                        IsDiagramm2DataAvailable = false;
                        IsDiagnosticDataAvailable = false;
                    }
                }
            }
            catch (Exception ex)
            {
                LogManager.WriteError(string.Empty, ex);
            }
        }
        public void Receive(DiagnosticEventArgs args)
        {
            try
            {
                if (CsvFileGenerate)
                {
                    if (CsvData == null)
                    {
                        CsvData = new CsvData();
                    }
                    // The row's timestamp is taken when the diagnostic message arrives. It uses
                    // 12-hour form with an AM/PM marker (hh and tt), unlike the 24-hour time in
                    // the file name.
                    CsvData.DateTime = DateTime.Now.ToString("dd/MM/yyyy_hh:mm:ss.fff tt", CultureInfo.InvariantCulture);


                    CsvData.TMaxJunctionValue = args.TDL_Diagnostic.T1_Maximum;

                    CsvData.NSLReferenceValue = args.TDL_Diagnostic.T_7793;

                    CsvData.TMaxInternValue = args.TDL_Diagnostic.T2_Maximum;

                    CsvData.TMaxExternValue = args.TDL_Diagnostic.T_Ext_Maximum;

                    CsvData.I420PValue = args.TDL_Diagnostic.I_P_4_20;

                    CsvData.I420TValue = args.TDL_Diagnostic.I_T_4_20;

                    CsvData.TTMValue = args.TDL_Diagnostic.TTM;

                    CsvData.TLaserSetValue = args.TDL_Diagnostic.T_LaserSet_read;

                    CsvData.TInternValue = args.TDL_Diagnostic.T2_Maxim;

                    CsvData.UVDDValue = args.TDL_Diagnostic.U_24V;

                    CsvData.TNTCValue = args.TDL_Diagnostic.T_LaserAct_read;

                    CsvData.PInternValue = args.TDL_Diagnostic.U_2V5;

                    CsvData.DLIValue = args.TDL_Diagnostic.DLI;

                    CsvData.U3V3Value = args.TDL_Diagnostic.U_3V3;

                    CsvData.U5VValue = args.TDL_Diagnostic.U_5V;

                    CsvData.IPeltierValue = args.TDL_Diagnostic.I_Peltier;

                    CsvData.UPeltierValue = args.TDL_Diagnostic.U_Peltier;

                    CsvData.TJunctionValue = args.TDL_Diagnostic.T1_Dallas;

                    CsvData.OperatingHoursValue = args.TDL_Diagnostic.uptime;

                    CsvData.GasMatrixValue = args.TDL_Diagnostic.Dallas_ID;

                    CsvData.SNRReferenceValue = (float)args.TDL_Diagnostic.adc_dac_shift;

                    CsvData.ITotalValue = args.TDL_Diagnostic.als_status;

                    // Formatted as eight upper-case hex digits; for example, a status of 255
                    // becomes 000000FF.
                    CsvData.DetailedStatusValue = args.TDL_Diagnostic.rtdp_status.ToString("X8", CultureInfo.InvariantCulture);
                    IsDiagnosticDataAvailable = true;

                    if (IsEnvironmentDataAvailable && IsDiagramm2DataAvailable)
                    {
                        CsvExport<CsvData> csvExport = new CsvExport<CsvData>();
                        string pathLocalAppData = Path.Combine(
                            System.Environment.GetFolderPath(System.Environment.SpecialFolder.UserProfile),
                            "MT_TDL_Records");
                        csvExport.ExportToCsv(CsvData, pathLocalAppData + "\\" + CsvFileDateTime.Value.ToString("yyyy-MM-dd_HH-mm-ss", CultureInfo.InvariantCulture) + Csv, ",");

                        IsEnvironmentDataAvailable = false;
                        IsDiagramm2DataAvailable = false;
                        IsDiagnosticDataAvailable = false;
                    }
                }
            }
            catch (Exception ex)
            {
                LogManager.WriteError(string.Empty, ex);
            }
        }
        public void OpenFileDialogue()
        {
            try
            {
                // File.Exists is false for a directory, so Explorer is started on the records
                // folder unless a plain file sits at that path. The path is quoted so that spaces
                // in the profile path stay one argument.
                if (!File.Exists(AccessPath))
                {
                    string FilePath = Path.GetFullPath(AccessPath);
                    System.Diagnostics.Process.Start(Explorer, "\"" + FilePath + "\"");
                }
            }
            catch (Exception ex)
            {
                LogManager.WriteError(string.Empty, ex);
            }
        }

        /// <summary>
        /// Keeps CsvFileDateTime in step with the flag: a new timestamp while logging is on, null
        /// when it is off. The CsvFileGenerate setter calls this on each change.
        /// </summary>
        public void FileGenerateDateTime()
        {
            if (csvFileGenerate)
            {
                CsvFileDateTime = DateTime.Now;
            }
            else
            {
                CsvFileDateTime = null;
            }
        }

        protected override void TabItemChanged(TabItemChangedMessage args)
        {
            try
            {
                // Reacts to the same factory adjustment tab as FactoryAdjustmentViewModel. On a
                // connected device it reads the reference cell id synchronously on the UI thread,
                // then re-raises CanShowReferenceCellId, which depends on the device info, and the
                // two fixed limits.
                if (args.EnumTabViewType == EnumTabViewTypes.TabView_FactoryAdjustment)
                {
                    LogManager.WriteErrorInDebugMode("Start FactoryLocalLoggingViewModel->TabItemChangedMessage");
                    App.Current.Dispatcher.Invoke(() =>
                    {
                        if (MtAnalyzerComManager != null && MtAnalyzerComManager.ConnectionState)
                        {
                            GetReferenceCellId();
                            OnPropertyChanged(nameof(CanShowReferenceCellId));
                            OnPropertyChanged(nameof(MinReferenceCellId));
                            OnPropertyChanged(nameof(MaxReferenceCellId));
                        }
                    });
                    LogManager.WriteErrorInDebugMode("End FactoryLocalLoggingViewModel->TabItemChangedMessage");
                }
            }
            catch (Exception ex)
            {
                LogManager.WriteError(string.Empty, ex);
            }
        }
    }
}
