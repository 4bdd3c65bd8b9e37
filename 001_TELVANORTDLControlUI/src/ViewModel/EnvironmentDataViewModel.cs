/*
 * Mirrors the analyzer's environment parameters through the shared device manager, whose
 * properties hold the values the getters return. On connect, and on each configuration-id event
 * while connected, ReadEnvironmentData copies every parameter from the device into the manager. A
 * dispatcher call then raises change notifications for all bound properties. Each setter works the
 * other way: it writes the parameter to the device, then stores the value in DeviceMetaData and in
 * the manager. IsTabOpenedFirstTime ties these together: a connect sets it, the next read passes
 * it to every device getter, and that read then clears it.
 */
using System;
using CommunityToolkit.Mvvm.Messaging;
using mtAnalyzerCom;
using TELVANOR.TDLControl.Common;

namespace TELVANOR.TDLControl.UI.ViewModel
{
    /// <summary>
    /// Environment settings (fixed temperature and pressure, path length, gas simulation values):
    /// read from the device on connect and on configuration change; an edit is written to the
    /// device temporarily and can then be flashed.
    /// </summary>
    [CLSCompliant(false)]
    public class EnvironmentDataViewModel : TdlControlBaseViewModel, IRecipient<ConnectEventArgs>
    {
        private MtAnalyzerComManager mtAnalyzerComManager;

        /// <summary>
        /// If the container returns no manager, the field stays null and the lookup is retried on
        /// the next access. Meanwhile the getters return false, 0 or null, and the setters ignore
        /// edits.
        /// </summary>
        private MtAnalyzerComManager MtAnalyzerComManager =>
            mtAnalyzerComManager ??= App.Current.Services.GetService(typeof(MtAnalyzerComManager)) as MtAnalyzerComManager;

        public EnvironmentDataViewModel()
        {
            // Only connect events are registered here; configuration-id events arrive through the
            // base class, which calls ScreenAutoRefresh.
            Messenger.Register<ConnectEventArgs>(this);
        }

        public bool ConnectionState => MtAnalyzerComManager?.ConnectionState == true;

        public string Gas1Label => MtAnalyzerComManager?.Gas1Label;

        public string Gas2Label => MtAnalyzerComManager?.Gas2Label;

        public bool EnableFixedTemperature
        {
            get => MtAnalyzerComManager?.EnableFixedTemperature == true;
            set
            {
                // The equality check skips the device write when the bound value is unchanged, for
                // example when a binding pushes back the value it has just re-read after a
                // notification.
                if (MtAnalyzerComManager == null || MtAnalyzerComManager.EnableFixedTemperature == value)
                {
                    return;
                }
                // The value goes by ref, so whatever the call leaves in it is what is stored in
                // DeviceMetaData and the manager and then shown.
                MtAnalyzerComManager.SetTDLParam_bool(Constants.EnableFixedTemperatureParamName, ref value, false);
                MtAnalyzerComManager.DeviceMetaData.EnableFixedTemperature = value;
                MtAnalyzerComManager.EnableFixedTemperature = value;
                OnPropertyChanged(nameof(EnableFixedTemperature));
            }
        }

        public float TemperatureValue
        {
            get => MtAnalyzerComManager?.TemperatureValue ?? 0;
            set
            {
                if (MtAnalyzerComManager == null || MtAnalyzerComManager.TemperatureValue == value)
                {
                    return;
                }
                // The comparison is exact: 21.5 against a stored 21.5 skips the write, while
                // 21.50001 is written.
                MtAnalyzerComManager.SetTDLParam_float(Constants.TemperatureValueParamName, ref value, false);
                MtAnalyzerComManager.DeviceMetaData.TemperatureValue = value;
                MtAnalyzerComManager.TemperatureValue = value;
                OnPropertyChanged(nameof(TemperatureValue));
            }
        }

        public bool EnableFixedPressure
        {
            get => MtAnalyzerComManager?.EnableFixedPressure == true;
            set
            {
                if (MtAnalyzerComManager == null || MtAnalyzerComManager.EnableFixedPressure == value)
                {
                    return;
                }
                MtAnalyzerComManager.SetTDLParam_bool(Constants.EnableFixedPressureParamName, ref value, false);
                MtAnalyzerComManager.DeviceMetaData.EnableFixedPressure = value;
                MtAnalyzerComManager.EnableFixedPressure = value;
                OnPropertyChanged(nameof(EnableFixedPressure));
            }
        }

        public float PressureValue
        {
            get => MtAnalyzerComManager?.PressureValue ?? 0;
            set
            {
                if (MtAnalyzerComManager == null || MtAnalyzerComManager.PressureValue == value)
                {
                    return;
                }
                MtAnalyzerComManager.SetTDLParam_float(Constants.PressureValueParamName, ref value, false);
                MtAnalyzerComManager.DeviceMetaData.PressureValue = value;
                MtAnalyzerComManager.PressureValue = value;
                OnPropertyChanged(nameof(PressureValue));
            }
        }

        public float PathLength
        {
            get => MtAnalyzerComManager?.PathLength ?? 0;
            set
            {
                if (MtAnalyzerComManager == null || MtAnalyzerComManager.PathLength == value)
                {
                    return;
                }
                MtAnalyzerComManager.SetTDLParam_float(Constants.PathLengthParamName, ref value, false);
                MtAnalyzerComManager.DeviceMetaData.PathLength = value;
                MtAnalyzerComManager.PathLength = value;
                OnPropertyChanged(nameof(PathLength));
            }
        }

        public float Gas1Simulation
        {
            get => MtAnalyzerComManager?.Gas1Simulation ?? 0;
            set
            {
                if (MtAnalyzerComManager == null || MtAnalyzerComManager.Gas1Simulation == value)
                {
                    return;
                }
                MtAnalyzerComManager.SetTDLParam_float(Constants.Gas1SimulationParamName, ref value, false);
                MtAnalyzerComManager.DeviceMetaData.Gas1Simulation = value;
                MtAnalyzerComManager.Gas1Simulation = value;
                OnPropertyChanged(nameof(Gas1Simulation));
            }
        }

        public float Gas2Simulation
        {
            get => MtAnalyzerComManager?.Gas2Simulation ?? 0;
            set
            {
                if (MtAnalyzerComManager == null || MtAnalyzerComManager.Gas2Simulation == value)
                {
                    return;
                }
                MtAnalyzerComManager.SetTDLParam_float(Constants.Gas2SimulationParamName, ref value, false);
                MtAnalyzerComManager.DeviceMetaData.Gas2Simulation = value;
                MtAnalyzerComManager.Gas2Simulation = value;
                OnPropertyChanged(nameof(Gas2Simulation));
            }
        }

        /// <summary>
        /// A connect resets the first-time flag so the following read passes true. A disconnect
        /// reads nothing and only raises notifications, so ConnectionState turns false while the
        /// other values keep their last readings.
        /// </summary>
        public void Receive(ConnectEventArgs message)
        {
            try
            {
                if (message.State)
                {
                    IsTabOpenedFirstTime = true;
                    ReadEnvironmentData();
                }
                // BeginInvoke queues the notifications to the UI dispatcher, so they are raised on
                // the UI thread whichever thread delivered the message.
                App.Current.Dispatcher.BeginInvoke(new Action(NotifyAllPropertyChanged));
            }
            catch (Exception ex)
            {
                LogManager.WriteError(string.Empty, ex);
            }
        }

        /// <summary>
        /// If ReadEnvironmentData throws before clearing IsTabOpenedFirstTime, the flag stays true,
        /// so the next refresh repeats the first-time read.
        /// </summary>
        protected override void ScreenAutoRefresh(ConfigIdEventArgs message)
        {
            try
            {
                if (ConnectionState)
                {
                    ReadEnvironmentData();
                    App.Current.Dispatcher.BeginInvoke(new Action(NotifyAllPropertyChanged));
                }
            }
            catch (Exception ex)
            {
                LogManager.WriteError(string.Empty, ex);
            }
        }

        /// <summary>
        /// Reads the values into the manager; the first read after connecting sets the flash baseline.
        /// </summary>
        private void ReadEnvironmentData()
        {
            var manager = MtAnalyzerComManager;
            if (manager == null)
            {
                return;
            }
            // Both labels are stored before any parameter is read; gas2 also decides below whether
            // the second simulation value is read.
            manager.GetSensorType(out string gas1, out string gas2);
            manager.Gas1Label = gas1;
            manager.Gas2Label = gas2;
            // Each value replaces the manager's copy only when the getter reports success; a
            // failed read keeps the previous value.
            if (manager.GetTDLParam_bool(Constants.EnableFixedTemperatureParamName, out bool fixedTemperature, IsTabOpenedFirstTime))
                manager.EnableFixedTemperature = fixedTemperature;
            if (manager.GetTDLParam_float(Constants.TemperatureValueParamName, out float temperature, IsTabOpenedFirstTime))
                manager.TemperatureValue = temperature;
            if (manager.GetTDLParam_bool(Constants.EnableFixedPressureParamName, out bool fixedPressure, IsTabOpenedFirstTime))
                manager.EnableFixedPressure = fixedPressure;
            if (manager.GetTDLParam_float(Constants.PressureValueParamName, out float pressure, IsTabOpenedFirstTime))
                manager.PressureValue = pressure;
            if (manager.GetTDLParam_float(Constants.PathLengthParamName, out float pathLength, IsTabOpenedFirstTime))
                manager.PathLength = pathLength;
            if (manager.GetTDLParam_float(Constants.Gas1SimulationParamName, out float gas1Simulation, IsTabOpenedFirstTime))
                manager.Gas1Simulation = gas1Simulation;
            // When the sensor reports no second gas name (null or empty), Gas2Simulation is not
            // read and keeps its previous value.
            if (!string.IsNullOrEmpty(gas2) && manager.GetTDLParam_float(Constants.Gas2SimulationParamName, out float gas2Simulation, IsTabOpenedFirstTime))
                manager.Gas2Simulation = gas2Simulation;
            // The flag is cleared only after every read, so the first-time argument holds for the
            // whole pass that follows a connect.
            IsTabOpenedFirstTime = false;
        }

        /// <summary>
        /// Raises every property after a bulk read. ConnectionState and the two labels are
        /// announced only here, because they have no setters.
        /// </summary>
        private void NotifyAllPropertyChanged()
        {
            OnPropertyChanged(nameof(ConnectionState));
            OnPropertyChanged(nameof(Gas1Label));
            OnPropertyChanged(nameof(Gas2Label));
            OnPropertyChanged(nameof(EnableFixedTemperature));
            OnPropertyChanged(nameof(TemperatureValue));
            OnPropertyChanged(nameof(EnableFixedPressure));
            OnPropertyChanged(nameof(PressureValue));
            OnPropertyChanged(nameof(PathLength));
            OnPropertyChanged(nameof(Gas1Simulation));
            OnPropertyChanged(nameof(Gas2Simulation));
        }
    }
}
