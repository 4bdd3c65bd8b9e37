/*
 * Keeps a WPF view model in step with an analyzer connection manager for two analog inputs,
 * pressure and temperature. Each input has a live reading and a pair of lower and upper limits.
 * Every value lives in the shared MtAnalyzerComManager, which is resolved lazily from the app's
 * service container; when it is missing, getters return 0 or false and setters do nothing.
 * Messenger messages and tab or refresh overrides from the base class marshal work onto the UI
 * dispatcher. There they either read the limits from the device or reset everything to defaults.
 * IsReadInProgress guards those loads so that values coming from the device are cached but not
 * written back to it.
 */
using System;
using CommunityToolkit.Mvvm.Messaging;
using mtAnalyzerCom;
using TELVANOR.TDLControl.Common;
using TELVANOR.TDLControl.UI.Messages;

namespace TELVANOR.TDLControl.UI.ViewModel;

/// <summary>
/// Receives diagnostic, connection and flash-settings messages through the IRecipient interfaces;
/// the Receive methods below run only because the constructor registers this instance.
/// </summary>
[CLSCompliant(false)]
public class ExternalInMappingViewModel : TdlControlBaseViewModel, IRecipient<DiagnosticEventArgs>, IRecipient<ConnectEventArgs>, IRecipient<FlashSettingsChangedMessage>
{
    #region Member Variables
    /// <summary>
    /// Cache behind the MtAnalyzerComManager property; stays null until the service container
    /// returns an instance.
    /// </summary>
    MtAnalyzerComManager mtAnalyzerComManager;
    #endregion

    #region Constructor
    public ExternalInMappingViewModel()
    {
        Messenger.Register<DiagnosticEventArgs>(this);
        Messenger.Register<ConnectEventArgs>(this);
        Messenger.Register<FlashSettingsChangedMessage>(this);
    }
    #endregion

    #region "Public Properties"

    /// <summary>
    /// While true, the limit setters only update the cached values and do not send them to the
    /// device, and the Original* setters skip their own change notification.
    /// </summary>
    public bool IsReadInProgress { get; set; }
    MtAnalyzerComManager MtAnalyzerComManager
    {
        get
        {
            // The ??= keeps a resolved instance, but if the container has no MtAnalyzerComManager
            // the field stays null and the lookup is retried on every access.
            mtAnalyzerComManager ??= App.Current.Services.GetService(typeof(MtAnalyzerComManager)) as MtAnalyzerComManager;
            return mtAnalyzerComManager;
        }
    }

    /// <summary>
    /// Reports false when no manager is available, which in turn sends tab changes and OnLoaded
    /// down the default-data path.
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
                mtAnalyzerComManager.ConnectionState = value;
                OnPropertyChanged(nameof(ConnectionState));
            }
        }
    }

    /// <summary>
    /// Reading for the pressure input; the setter also raises the three range flags because they
    /// are computed from this value.
    /// </summary>
    public float PressureReading
    {
        get
        {
            if (MtAnalyzerComManager == null)
                return 0;
            return MtAnalyzerComManager.PressureReading;
        }
        set
        {
            if (MtAnalyzerComManager != null)
            {
                MtAnalyzerComManager.PressureReading = value;
                OnPropertyChanged(nameof(PressureReading));
                OnPropertyChanged(nameof(IsPressureReadingBelowLowerLimit));
                OnPropertyChanged(nameof(IsPressureReadingWithinRange));
                OnPropertyChanged(nameof(IsPressureReadingAboveUpperLimit));
            }
        }
    }

    /// <summary>
    /// The 4 mA reference range of the Pressure to device.
    /// </summary>
    public float PressureLowerLimit
    {
        get
        {
            if (MtAnalyzerComManager != null)
                return MtAnalyzerComManager.PressureLowerLimit;
            return 0;
        }
        set
        {
            // Values within Constants.ExternalInTolerance of the stored limit are ignored. For
            // example, with a tolerance of 0.01 and a stored 10.0, assigning 10.005 returns here:
            // nothing is sent, stored or notified.
            if (MtAnalyzerComManager == null || Math.Abs(MtAnalyzerComManager.PressureLowerLimit - value) < Constants.ExternalInTolerance)
            {
                return;
            }
            // A user edit goes to the device under the "mbar@4mA" key; values loaded from the
            // device skip this step so they are not echoed back.
            if (!IsReadInProgress)
            {
                MtAnalyzerComManager.SetTDLParam_float("mbar@4mA", ref value);
            }
            // Because value is passed by ref, whatever SetTDLParam_float leaves in it is what gets
            // cached and shown.
            MtAnalyzerComManager.PressureLowerLimit = value;
            OnPropertyChanged(nameof(PressureLowerLimit));
            OnPropertyChanged(nameof(HasPressureLowerLimitValueChanged));
        }
    }

    /// <summary>
    /// Baseline value held in ExternalInMappingModel, which SetOriginalExternalInMappingData
    /// refreshes after each load.
    /// </summary>
    public float OriginalPressureLowerLimit
    {
        get
        {
            if (MtAnalyzerComManager != null)
                return MtAnalyzerComManager.ExternalInMappingModel.OriginalPressureLowerLimit;
            return 0;
        }
        set
        {
            if (MtAnalyzerComManager == null)
                return;
            MtAnalyzerComManager.ExternalInMappingModel.OriginalPressureLowerLimit = value;
            // During a load only the dirty flag is raised; NotifyAllPropertyChanged raises this
            // property once the load ends.
            if (!IsReadInProgress)
            {
                OnPropertyChanged(nameof(OriginalPressureLowerLimit));
            }
            OnPropertyChanged(nameof(HasPressureLowerLimitValueChanged));
        }
    }

    public bool HasPressureLowerLimitValueChanged
    {
        get
        {
            float? valueOld = MtAnalyzerComManager?.GetFloatOldValue("mbar@4mA");
            // True only when the manager has an old value for the key and the current limit
            // differs from it by at least the tolerance; with no manager or no old value the
            // result is false.
            return valueOld.HasValue && Math.Abs(PressureLowerLimit - valueOld.Value) >= Constants.ExternalInTolerance;
        }
    }

    /// <summary>
    /// The 20 mA reference range of the Pressure to device.
    /// </summary>
    public float PressureUpperLimit
    {
        get
        {
            if (MtAnalyzerComManager != null)
                return MtAnalyzerComManager.PressureUpperLimit;
            return 0;
        }
        set
        {
            // Same tolerance guard and write-through rule as the lower limit, under the
            // "mbar@20mA" key.
            if (MtAnalyzerComManager == null || Math.Abs(MtAnalyzerComManager.PressureUpperLimit - value) < Constants.ExternalInTolerance)
            {
                return;
            }
            if (!IsReadInProgress)
            {
                MtAnalyzerComManager.SetTDLParam_float("mbar@20mA", ref value);
            }
            MtAnalyzerComManager.PressureUpperLimit = value;
            OnPropertyChanged(nameof(PressureUpperLimit));
            OnPropertyChanged(nameof(HasPressureUpperLimitValueChanged));
        }
    }

    public float OriginalPressureUpperLimit
    {
        get
        {
            if (MtAnalyzerComManager != null)
                return MtAnalyzerComManager.ExternalInMappingModel.OriginalPressureUpperLimit;
            return 0;
        }
        set
        {
            if (MtAnalyzerComManager == null)
                return;
            MtAnalyzerComManager.ExternalInMappingModel.OriginalPressureUpperLimit = value;
            if (!IsReadInProgress)
            {
                OnPropertyChanged(nameof(OriginalPressureUpperLimit));
            }
            OnPropertyChanged(nameof(HasPressureUpperLimitValueChanged));
        }
    }

    public bool HasPressureUpperLimitValueChanged
    {
        get
        {
            float? valueOld = MtAnalyzerComManager?.GetFloatOldValue("mbar@20mA");
            // Same test as the lower-limit flag, applied to the "mbar@20mA" old value.
            return valueOld.HasValue && Math.Abs(PressureUpperLimit - valueOld.Value) >= Constants.ExternalInTolerance;
        }
    }

    public float TemperatureReading
    {
        get
        {
            if (MtAnalyzerComManager == null)
                return 0;
            return MtAnalyzerComManager.TemperatureReading;
        }
        // Setter mirrors the pressure reading; it raises the temperature range flags that depend
        // on this value.
        set
        {
            if (MtAnalyzerComManager != null)
            {
                mtAnalyzerComManager.TemperatureReading = value;
                OnPropertyChanged(nameof(TemperatureReading));
                OnPropertyChanged(nameof(IsTemperatureReadingBelowLowerLimit));
                OnPropertyChanged(nameof(IsTemperatureReadingWithinRange));
                OnPropertyChanged(nameof(IsTemperatureReadingAboveUpperLimit));
            }
        }
    }

    /// <summary>
    /// The 4 mA reference range of the process temperature to device.
    /// </summary>
    public float TemperatureLowerLimit
    {
        get
        {
            if (MtAnalyzerComManager != null)
                return MtAnalyzerComManager.TemperatureLowerLimit;
            return 0;
        }
        set
        {
            // Same tolerance guard and write-through rule as the pressure limits, under the
            // "temp@4mA" key.
            if (MtAnalyzerComManager == null || Math.Abs(MtAnalyzerComManager.TemperatureLowerLimit - value) < Constants.ExternalInTolerance)
            {
                return;
            }
            if (!IsReadInProgress)
            {
                MtAnalyzerComManager.SetTDLParam_float("temp@4mA", ref value);
            }
            MtAnalyzerComManager.TemperatureLowerLimit = value;
            OnPropertyChanged(nameof(TemperatureLowerLimit));
            OnPropertyChanged(nameof(HasTemperatureLowerLimitValueChanged));
        }
    }

    public float OriginalTemperatureLowerLimit
    {
        get
        {
            if (MtAnalyzerComManager != null)
                return MtAnalyzerComManager.ExternalInMappingModel.OriginalTemperatureLowerLimit;
            return 0;
        }
        set
        {
            if (MtAnalyzerComManager == null)
                return;
            MtAnalyzerComManager.ExternalInMappingModel.OriginalTemperatureLowerLimit = value;
            if (!IsReadInProgress)
            {
                OnPropertyChanged(nameof(OriginalTemperatureLowerLimit));
            }
            OnPropertyChanged(nameof(HasTemperatureLowerLimitValueChanged));
        }
    }

    public bool HasTemperatureLowerLimitValueChanged
    {
        get
        {
            float? valueOld = MtAnalyzerComManager?.GetFloatOldValue("temp@4mA");
            // Same dirty-flag test, applied to the "temp@4mA" old value.
            return valueOld.HasValue && Math.Abs(TemperatureLowerLimit - valueOld.Value) >= Constants.ExternalInTolerance;
        }
    }

    /// <summary>
    /// The 20 mA reference range of the process temperature to device.
    /// </summary>
    public float TemperatureUpperLimit
    {
        get
        {
            if (MtAnalyzerComManager != null)
                return MtAnalyzerComManager.TemperatureUpperLimit;
            return 0;
        }
        set
        {
            // Same tolerance guard and write-through rule, under the "temp@20mA" key.
            if (MtAnalyzerComManager == null || Math.Abs(MtAnalyzerComManager.TemperatureUpperLimit - value) < Constants.ExternalInTolerance)
            {
                return;
            }
            if (!IsReadInProgress)
            {
                MtAnalyzerComManager.SetTDLParam_float("temp@20mA", ref value);
            }
            MtAnalyzerComManager.TemperatureUpperLimit = value;
            OnPropertyChanged(nameof(TemperatureUpperLimit));
            OnPropertyChanged(nameof(HasTemperatureUpperLimitValueChanged));
        }
    }

    public float OriginalTemperatureUpperLimit
    {
        get
        {
            if (MtAnalyzerComManager != null)
                return MtAnalyzerComManager.ExternalInMappingModel.OriginalTemperatureUpperLimit;
            return 0;
        }
        set
        {
            if (MtAnalyzerComManager == null)
                return;
            MtAnalyzerComManager.ExternalInMappingModel.OriginalTemperatureUpperLimit = value;
            if (!IsReadInProgress)
            {
                OnPropertyChanged(nameof(OriginalTemperatureUpperLimit));
            }
            OnPropertyChanged(nameof(HasTemperatureUpperLimitValueChanged));
        }
    }

    public bool HasTemperatureUpperLimitValueChanged
    {
        get
        {
            float? valueOld = MtAnalyzerComManager?.GetFloatOldValue("temp@20mA");
            // Same dirty-flag test, applied to the "temp@20mA" old value.
            return valueOld.HasValue && Math.Abs(TemperatureUpperLimit - valueOld.Value) >= Constants.ExternalInTolerance;
        }
    }

    /// <summary>
    /// The three pressure flags split the reading against Constants.CurrentLowerLimit and
    /// CurrentUpperLimit. If the lower constant does not exceed the upper one, exactly one flag is
    /// true for any number. A reading equal to either bound counts as within range, and a NaN
    /// reading makes all three false.
    /// </summary>
    public bool IsPressureReadingBelowLowerLimit
    {
        get
        {
            if (PressureReading < Constants.CurrentLowerLimit)
                return true;
            return false;
        }
    }

    /// <summary>
    /// Both bounds are inclusive, so this flag and the two strict comparisons around it never
    /// overlap.
    /// </summary>
    public bool IsPressureReadingWithinRange
    {
        get
        {
            if (PressureReading >= Constants.CurrentLowerLimit && PressureReading <= Constants.CurrentUpperLimit)
                return true;
            return false;
        }
    }

    public bool IsPressureReadingAboveUpperLimit
    {
        get
        {
            if (PressureReading > Constants.CurrentUpperLimit)
                return true;
            return false;
        }
    }

    /// <summary>
    /// Temperature counterparts of the pressure range flags, using the same constants and the same
    /// inclusive middle band.
    /// </summary>
    public bool IsTemperatureReadingBelowLowerLimit
    {
        get
        {
            if (TemperatureReading < Constants.CurrentLowerLimit)
                return true;
            return false;
        }
    }

    public bool IsTemperatureReadingWithinRange
    {
        get
        {
            if (TemperatureReading >= Constants.CurrentLowerLimit && TemperatureReading <= Constants.CurrentUpperLimit)
                return true;
            return false;
        }
    }

    public bool IsTemperatureReadingAboveUpperLimit
    {
        get
        {
            if (TemperatureReading > Constants.CurrentUpperLimit)
                return true;
            return false;
        }
    }

    #endregion

    #region Private Method
    /// <summary>
    /// The range flags (also raised by the reading setters) and dirty flags have no setters of their
    /// own. This is where they are raised together with every other bound property.
    /// </summary>
    private void NotifyAllPropertyChanged()
    {
        // Raises every bound property, including the computed flags that no setter raises on its
        // own, so the view re-reads all of them after a bulk load or reset.
        OnPropertyChanged(nameof(ConnectionState));
        OnPropertyChanged(nameof(PressureReading));
        OnPropertyChanged(nameof(PressureLowerLimit));
        OnPropertyChanged(nameof(OriginalPressureLowerLimit));
        OnPropertyChanged(nameof(HasPressureLowerLimitValueChanged));
        OnPropertyChanged(nameof(PressureUpperLimit));
        OnPropertyChanged(nameof(OriginalPressureUpperLimit));
        OnPropertyChanged(nameof(HasPressureUpperLimitValueChanged));
        OnPropertyChanged(nameof(TemperatureReading));
        OnPropertyChanged(nameof(TemperatureLowerLimit));
        OnPropertyChanged(nameof(OriginalTemperatureLowerLimit));
        OnPropertyChanged(nameof(HasTemperatureLowerLimitValueChanged));
        OnPropertyChanged(nameof(TemperatureUpperLimit));
        OnPropertyChanged(nameof(OriginalTemperatureUpperLimit));
        OnPropertyChanged(nameof(HasTemperatureUpperLimitValueChanged));
        OnPropertyChanged(nameof(IsPressureReadingBelowLowerLimit));
        OnPropertyChanged(nameof(IsPressureReadingWithinRange));
        OnPropertyChanged(nameof(IsPressureReadingAboveUpperLimit));
        OnPropertyChanged(nameof(IsTemperatureReadingBelowLowerLimit));
        OnPropertyChanged(nameof(IsTemperatureReadingWithinRange));
        OnPropertyChanged(nameof(IsTemperatureReadingAboveUpperLimit));
    }

    /// <summary>
    /// Resets readings and limits to 0 under IsReadInProgress, so no zero is sent to the device. It
    /// then snapshots the zeros as the originals and refreshes every binding.
    /// </summary>
    private void LoadDefaultData()
    {
        try
        {
            IsReadInProgress = true;
            // A limit that is already within tolerance of 0 returns early in its setter, so only
            // values that really differ are changed.
            PressureReading = 0;
            PressureLowerLimit = 0;
            PressureUpperLimit = 0;
            TemperatureReading = 0;
            TemperatureLowerLimit = 0;
            TemperatureUpperLimit = 0;
            // Taking the snapshot after the zero assignments makes the Original* values match the
            // defaults just set.
            MtAnalyzerComManager?.ExternalInMappingModel?.SetOriginalExternalInMappingData();
            IsReadInProgress = false;
            NotifyAllPropertyChanged();
        }
        catch (Exception ex)
        {
            LogManager.WriteError(string.Empty, ex);
        }
    }

    /// <summary>
    /// Copies the two analog-input values from a diagnostic record into the readings; each setter
    /// also updates the matching range flags.
    /// </summary>
    private void SetExternalInReadings(DiagnosticEventArgs args)
    {
        try
        {
            PressureReading = args.TDL_Diagnostic.I_P_4_20;
            TemperatureReading = args.TDL_Diagnostic.I_T_4_20;

        }
        catch (Exception ex)
        {
            LogManager.WriteError(string.Empty, ex);
        }
    }

    /// <summary>
    /// Loads all four limits from the device without writing them back, records them as the new
    /// originals, and then refreshes every binding.
    /// </summary>
    private void SetExternalInLimits()
    {
        try
        {
            IsReadInProgress = true;
            if (MtAnalyzerComManager != null)
            {
                // A limit is assigned only when GetTDLParam_float reports success, so a failed
                // read keeps the previous cached value; IsTabOpenedFirstTime is passed through to
                // each read.
                if (MtAnalyzerComManager.GetTDLParam_float("mbar@4mA", out float value1, IsTabOpenedFirstTime))
                    PressureLowerLimit = value1;
                if (MtAnalyzerComManager.GetTDLParam_float("mbar@20mA", out float value2, IsTabOpenedFirstTime))
                    PressureUpperLimit = value2;
                if (MtAnalyzerComManager.GetTDLParam_float("temp@4mA", out float value3, IsTabOpenedFirstTime))
                    TemperatureLowerLimit = value3;
                if (MtAnalyzerComManager.GetTDLParam_float("temp@20mA", out float value4, IsTabOpenedFirstTime))
                    TemperatureUpperLimit = value4;
                // The snapshot comes after all four reads, so the originals match what was just
                // loaded.
                MtAnalyzerComManager.ExternalInMappingModel.SetOriginalExternalInMappingData();
            }
            IsReadInProgress = false;
            NotifyAllPropertyChanged();
        }
        catch (Exception ex)
        {
            // Clears the flag on failure so later user edits still reach the device.
            IsReadInProgress = false;
            LogManager.WriteError(string.Empty, ex);
        }
    }
    #endregion

    #region "Protected Overrides"
    /// <summary>
    /// Runs only for the External_Analog_Out tab: it loads limits from the device when connected
    /// and shows defaults otherwise.
    /// </summary>
    protected override void TabItemChanged(TabItemChangedMessage message)
    {
        try
        {
            if (message.EnumTabViewType == EnumTabViewTypes.External_Analog_Out)
            {
                LogManager.WriteErrorInDebugMode("Start ScanParameterViewModel->Receive->TabItemChangedMessage");
                // Invoke blocks until the load finishes on the UI thread, so the end log line
                // follows the work it records.
                App.Current.Dispatcher.Invoke(() =>
                {
                    if (ConnectionState)
                    {
                        SetExternalInLimits();
                        // Cleared only after a load on a live connection; the defaults path leaves
                        // it unchanged.
                        IsTabOpenedFirstTime = false;
                    }
                    else
                    {
                        LoadDefaultData();
                    }
                });
                LogManager.WriteErrorInDebugMode("End ScanParameterViewModel->Receive->TabItemChangedMessage");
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
            // Refreshes only while connected and while this tab is the selected one; other tabs
            // and disconnected states are ignored.
            if (ConnectionState && SelectedTabViewType == EnumTabViewTypes.External_Analog_Out)
            {
                base.ScreenAutoRefresh(message);
                // BeginInvoke queues the reload on the UI thread and returns at once, so this
                // method can finish before the limits are read.
                App.Current.Dispatcher.BeginInvoke(() =>
                {
                    SetExternalInLimits();
                    IsTabOpenedFirstTime = false;
                });
            }
        }
        catch (Exception ex)
        {
            LogManager.WriteError(string.Empty, ex);
        }
    }

    /// <summary>
    /// When the view loads while disconnected, it starts from zeros; when connected, it waits for a
    /// tab or refresh message to load.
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
    #endregion

    #region "Receive"
    /// <summary>
    /// Handles connect and disconnect events, but only when this tab is selected on the UI thread.
    /// </summary>
    public void Receive(ConnectEventArgs message)
    {
        try
        {
            LogManager.WriteErrorInDebugMode("Start PeakDataViewModel->Receive->ConnectEventArgs");
            App.Current.Dispatcher.BeginInvoke(() =>
            {
                if (SelectedTabViewType != EnumTabViewTypes.External_Analog_Out)
                    return;
                // Stores the new state in the manager before branching, so the ConnectionState
                // read on the next line reflects this message.
                ConnectionState = message.State;
                if (ConnectionState)
                {
                    SetExternalInLimits();
                }
                else
                {
                    LoadDefaultData();
                }
            });
            LogManager.WriteErrorInDebugMode("End PeakDataViewModel->Receive->ConnectEventArgs");
        }
        catch (Exception ex)
        {
            LogManager.WriteError(string.Empty, ex);
        }
    }

    public void Receive(DiagnosticEventArgs message)
    {
        try
        {
            LogManager.WriteErrorInDebugMode("Start PeakDataViewModel->Receive->DiagnosticEventArgs");
            App.Current.Dispatcher.BeginInvoke(() =>
            {
                // Readings arriving while disconnected are dropped, so the last values stay until
                // LoadDefaultData clears them.
                if (ConnectionState)
                {
                    SetExternalInReadings(message);
                }
            });
            LogManager.WriteErrorInDebugMode("Start PeakDataViewModel->Receive->DiagnosticEventArgs");
        }
        catch (Exception ex)
        {
            LogManager.WriteError(string.Empty, ex);
        }
    }

    /// <summary>
    /// Re-raises every binding so the view re-reads all values after a flash settings change; it
    /// reads from the device only when the properties do.
    /// </summary>
    public void Receive(FlashSettingsChangedMessage message)
    {
        NotifyAllPropertyChanged();
    }
    #endregion
}
