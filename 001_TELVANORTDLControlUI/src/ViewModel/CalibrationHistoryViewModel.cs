/*
 * Shows an analyzer's calibration history as a table bound to the view. The row collection and the
 * connection flag live on the MtAnalyzerComManager service, which is looked up lazily, so this
 * view model only reads and refills that shared collection. A refill runs when the
 * calibration-history tab is selected, when an auto-refresh arrives while that tab is showing and
 * the device is connected, and when a CalibrationHistoryUpdatedMessage is received. Each device
 * record is mapped to one CalibrationHistoryTableData row, and the table is then padded with blank
 * rows up to twelve.
 */
using CommunityToolkit.Mvvm.Messaging;
using TELVANOR.TDLControl.BusinessLayer;
using TELVANOR.TDLControl.Common;
using TELVANOR.TDLControl.Common.CalibrationHistory;
using TELVANOR.TDLControl.Common.Enums;
using static mtAnalyzerCom.Proto;
using System;
using System.Collections.ObjectModel;

namespace TELVANOR.TDLControl.UI.ViewModel
{
    /// <summary>
    /// CalibrationHistoryViewModel
    /// </summary>
    [CLSCompliant(false)]
    public class CalibrationHistoryViewModel : TdlControlBaseViewModel, IRecipient<Messages.CalibrationHistoryUpdatedMessage>
    {

        #region Private variable declaration

        /// <summary>
        /// Cached service instance; stays null until the MtAnalyzerComManager property resolves it.
        /// </summary>
        private MtAnalyzerComManager mtAnalyzerComManager;

        #endregion

        #region Constructor

        public CalibrationHistoryViewModel() : base()
        {
            Messenger.Register<Messages.CalibrationHistoryUpdatedMessage>(this);
        }

        #endregion

        #region Public Properties

        private MtAnalyzerComManager MtAnalyzerComManager
        {
            get
            {
                // Resolves the service on first use and caches it; if the lookup returns null the
                // field stays null and the lookup is repeated on the next access.
                return mtAnalyzerComManager ?? (mtAnalyzerComManager = App.Current.Services.GetService(typeof(MtAnalyzerComManager)) as MtAnalyzerComManager);
            }
        }

        /// <summary>
        /// Is Device Connected return Connection State
        /// </summary>
        public bool ConnectionState
        {
            get
            {
                // Without the service the view treats the device as disconnected.
                if (MtAnalyzerComManager == null)
                {
                    return false;
                }

                return MtAnalyzerComManager.ConnectionState;
            }
            set
            {
                // Writes through to the shared manager and raises change only when the value
                // really differs, so repeated equal sets cause no UI update.
                if (MtAnalyzerComManager != null && MtAnalyzerComManager.ConnectionState != value)
                {
                    MtAnalyzerComManager.ConnectionState = value;
                    OnPropertyChanged(nameof(ConnectionState));
                }
            }
        }

        /// <summary>
        /// CalibrationHistoryTableRowCollection
        /// </summary>
        public ObservableCollection<CalibrationHistoryTableData> CalibrationHistoryTableRowCollection
        {
            get
            {
                // The collection is owned by the manager, so every user of it sees the same rows;
                // it is null while the service is unresolved.
                return MtAnalyzerComManager?.CalibrationHistoryTableRowCollection;
            }
            set
            {
                if (MtAnalyzerComManager != null && MtAnalyzerComManager.CalibrationHistoryTableRowCollection != value)
                {
                    MtAnalyzerComManager.CalibrationHistoryTableRowCollection = value;
                    OnPropertyChanged(nameof(CalibrationHistoryTableRowCollection));
                }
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
                // Only the disconnected case is handled here; when connected the table is filled
                // on tab selection or refresh instead.
                if (!ConnectionState)
                {
                    LoadDefaultData();
                }
            }
            catch (Exception err)
            {
                LogManager.WriteError(string.Empty, err);
            }
        }

        #endregion

        #region Private Methods

        /// <summary>
        /// Load Default Data
        /// </summary>
        private void LoadDefaultData()
        {
            try
            {
                // BeginInvoke queues the reset on the UI thread and returns at once, so the rows
                // change after this method has returned.
                App.Current.Dispatcher.BeginInvoke(() =>
                {
                    if (CalibrationHistoryTableRowCollection != null)
                    {
                        CalibrationHistoryTableRowCollection.Clear();
                        // After Clear the count is 0, so the loop runs for i = 0 to 11 and leaves
                        // exactly 12 blank rows.
                        for (int i = CalibrationHistoryTableRowCollection.Count; i <= 11; i++)
                        {
                            CalibrationHistoryTableRowCollection.Add(new CalibrationHistoryTableData());
                        }
                    }
                });
            }
            catch (Exception err)
            {
                LogManager.WriteError(string.Empty, err);
            }
        }

        /// <summary>
        /// Builds the display text for a calibration selector byte: the low four bits pick an
        /// EnumCalGasSelector member, and for Linearity1, Linearity2 and Fixed a G1 or G2 suffix
        /// may be appended. Example: 0x13 has low nibble 3 and bit 0x10 set, so it yields the name
        /// of member 3 followed by " G2" if that member is one of the three. Returns an empty
        /// string if anything throws.
        /// </summary>
        private string GetCalSelectorString(byte calSelector)
        {
            try
            {
                string CalGasSelector = string.Empty;

                if (MtAnalyzerComManager != null)
                {
                    // Sensor types above 128 set the suffix to G1; the sensor type is queried on
                    // every call.
                    if ((int)MtAnalyzerComManager.GetSensorType(out _, out _) > 128)
                    {
                        CalGasSelector = "G1";
                    }
                    // Bit 0x10 set forces G2, overriding the G1 from the sensor check.
                    if ((calSelector & 0x10) > 0)
                    {
                        CalGasSelector = "G2";
                    }
                }
                // A low nibble with no named member turns into its number as text, which matches
                // none of the three names and so gets no suffix.
                string gasSelector = ((EnumCalGasSelector)(calSelector & 0x0F)).ToString();
                if (gasSelector == EnumCalGasSelector.Linearity1.ToString() ||
                   gasSelector == EnumCalGasSelector.Linearity2.ToString() ||
                   gasSelector == EnumCalGasSelector.Fixed.ToString())
                {
                    // With no service, or neither condition met, the suffix stays empty and the
                    // bare name is returned.
                    if (!string.IsNullOrEmpty(CalGasSelector))
                        gasSelector += " " + CalGasSelector;
                }
                return gasSelector;
            }
            catch (Exception ex)
            {
                LogManager.WriteError(string.Empty, ex);
            }
            return string.Empty;
        }

        protected override void TabItemChanged(Messages.TabItemChangedMessage args)
        {
            try
            {
                // Reloads only when the calibration-history tab becomes the selected one.
                if (args.EnumTabViewType == EnumTabViewTypes.CalibrationHistory)
                {
                    LogManager.WriteErrorInDebugMode("Start CalibrationHistoryViewModel->Receive->ConnectEventArgs");
                    // Invoke blocks until the reload has run on the UI thread, so the end log
                    // entry follows the finished reload.
                    App.Current.Dispatcher.Invoke(() =>
                    {
                        LoadCalibrationHistory();
                    });
                    LogManager.WriteErrorInDebugMode("End CalibrationHistoryViewModel->Receive->ConnectEventArgs");
                }
            }
            catch (Exception err)
            {
                LogManager.WriteError(string.Empty, err);
            }
        }

        protected override void ScreenAutoRefresh(mtAnalyzerCom.ConfigIdEventArgs message)
        {
            try
            {
                // Auto-refresh is ignored while disconnected or while another tab is shown, so the
                // device is not queried for a hidden table.
                if (!ConnectionState || SelectedTabViewType != EnumTabViewTypes.CalibrationHistory)
                {
                    return;
                }

                base.ScreenAutoRefresh(message);

                // Unlike tab selection, the refresh reload is queued with BeginInvoke and not
                // waited for.
                App.Current.Dispatcher.BeginInvoke(() =>
                {
                    LoadCalibrationHistory();
                });

            }
            catch (Exception err)
            {
                LogManager.WriteError(string.Empty, err);
            }
        }

        private void LoadCalibrationHistory()
        {
            // Rebuilds the bound collection, which WPF expects to be changed on the UI thread;
            // TabItemChanged and ScreenAutoRefresh call this through the dispatcher.
            if (ConnectionState)
            {
                TCalHistElement[] calHist;
                // The history comes back in an out array; a null array leaves the table empty
                // before padding.
                MtAnalyzerComManager.GetCalibrationHistory(out calHist);

                if (CalibrationHistoryTableRowCollection != null)
                {
                    CalibrationHistoryTableRowCollection.Clear();

                    if (calHist != null)
                    {
                        for (int i = 0; i < calHist.Length; i++)
                        {
                            // Each record has its own try, so a bad value drops that one row and
                            // the remaining records still load.
                            try
                            {
                                EnumAdjustCalSelector adjCalSelector = (EnumAdjustCalSelector)calHist[i].adj_cal_selector;
                                // pathlength_mm is divided by 10, e.g. 250 becomes 25.0; the
                                // adjust selector and absorption unit are cast to enums, the unit
                                // shown by its enum name.
                                var row = new CalibrationHistoryTableData()
                                {
                                    Date = calHist[i].date,
                                    Time = calHist[i].time,
                                    TimeStamp = calHist[i].timestamp,
                                    CalSelector = GetCalSelectorString(calHist[i].cal_selector),
                                    AdjCalSelector = adjCalSelector,
                                    Slope = calHist[i].slope,
                                    Transmission = calHist[i].transmission,
                                    PressureMBar = calHist[i].pressure_mBar,
                                    TemperatureC = calHist[i].temperature_C,
                                    Pathlength = (calHist[i].pathlength_mm / 10f),
                                    GasPPM = calHist[i].gas_reading_ppm,
                                    AbsAbsolute = calHist[i].abs_scale_neu,
                                    UnitsAbsorption = ((EnumUnitAbsorption)(calHist[i].units_absorption)).ToString(),
                                    RefPPM = calHist[i].cal_ref_ppm,
                                };

                                CalibrationHistoryTableRowCollection.Add(row);
                            }
                            catch (Exception err)
                            {
                                ServiceManager.LogMgr.WriteError("Error in CalibrationHistoryViewModel->Receive->ConnectEventArgs " + err.Message);
                            }
                        }
                    }
                }
            }
            else
            {
                // LoadDefaultData only queues its reset, so the padding loop below runs first and
                // the queued reset later clears and refills the table with twelve blank rows.
                LoadDefaultData();
            }
            // Adds blank rows until index 11 is filled, e.g. 5 records gain 7 blanks for 12 rows;
            // 12 or more records add none.
            for (int i = CalibrationHistoryTableRowCollection.Count; i <= 11; i++)
            {
                CalibrationHistoryTableRowCollection.Add(new CalibrationHistoryTableData());
            }
        }

        public void Receive(Messages.CalibrationHistoryUpdatedMessage message)
        {
            // Refills the table whenever another part of the program announces new calibration
            // history.
            LoadCalibrationHistory();
        }

        #endregion
    }
}
