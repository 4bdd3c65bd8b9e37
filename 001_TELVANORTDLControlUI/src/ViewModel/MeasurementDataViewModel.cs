using System;
using System.Collections.ObjectModel;
using System.Linq;
using CommunityToolkit.Mvvm.Messaging;
using mtAnalyzerCom;
using TELVANOR.TDLControl.Common.AnalysisMode;
using TELVANOR.TDLControl.Common.Enums;
using TELVANOR.TDLControl.Common.Utilities;
using TELVANOR.TDLControl.UI.Messages;

namespace TELVANOR.TDLControl.UI.ViewModel
{
    /// <summary>
    /// Live measurement values of the main window: the installation helper's measurement set,
    /// which this view model fills from each environment event.
    /// </summary>
    [CLSCompliant(false)]
    public class MeasurementDataViewModel : InstallationHelperDataViewModel, IRecipient<EnvEventArgs2>, IRecipient<ConnectEventArgs>
    {
        private MtAnalyzerComManager mtAnalyzerComManager;

        private MtAnalyzerComManager Manager =>
            mtAnalyzerComManager ??= App.Current.Services.GetService(typeof(MtAnalyzerComManager)) as MtAnalyzerComManager;

        public MeasurementDataViewModel()
        {
            Messenger.Register<ConnectEventArgs>(this);
        }

        public bool ConnectionState => Manager?.ConnectionState == true;

        /// <summary>
        /// Stores the event's results in the manager, then refreshes the values.
        /// </summary>
        public new void Receive(EnvEventArgs2 message)
        {
            try
            {
                if (Manager != null)
                {
                    Manager.MeasurementDataGas1Concentration = message.ResultParam.gas_ppm;
                    Manager.MeasurementDataGas2Concentration = message.ResultParam.gas2_ppm;
                    Manager.MeasurementDataTransmissionPercent = message.ResultParam.transmission * 100;
                    Manager.MeasurementDataSignalToNoiseRatio = message.ResultParam.sig2noise;
                    Manager.MeasurementDataNoiseLevel = message.ResultParam.nsl;
                    // In the units chosen in DeviceMetaData, as their readers expect.
                    Manager.MeasurementDataTemperatureValue = TemperatureConverter.ConvertFromCelsius(message.ResultParam.Temperature_C, Manager.DeviceMetaData.TemperatureType);
                    Manager.MeasurementDataTemperatureLabel = ((EnumTemperatureType)Manager.DeviceMetaData.TemperatureType).GetDescription();
                    Manager.MeasurementDataPressureValue = PressureConverter.ConvertFromMilliBars(message.ResultParam.Pressure_hPa, Manager.DeviceMetaData.PressureType);
                    Manager.MeasurementDataPressureLabel = ((EnumPressureType)Manager.DeviceMetaData.PressureType).GetDescription();
                    SetAnalysisModeWithDetailedStatus(message);
                }
                base.Receive(message);
            }
            catch (Exception ex)
            {
                LogManager.WriteError(string.Empty, ex);
            }
        }

        /// <summary>
        /// The analysis mode, then one entry per detailed status bit, by their descriptions. The
        /// ERROR and HIGH SENSITIVITY modes are errors, which block calibration, so the
        /// calibration tool is told when that changes.
        /// </summary>
        private void SetAnalysisModeWithDetailedStatus(EnvEventArgs2 message)
        {
            var mode = (EnumAnalysisMode)message.ResultParam.analysismode;
            bool isError = mode == EnumAnalysisMode.Error || mode == EnumAnalysisMode.HighSensitivityMode;
            var status = new ObservableCollection<DisplayErrorMode> { new DisplayErrorMode(isError ? EnumErrorMode.ERROR : EnumErrorMode.AnalysisMode, mode.GetDescription()) };
            foreach (EnumDetailedStatus bit in Enum.GetValues(typeof(EnumDetailedStatus)))
            {
                if ((message.DetailedStatus & (uint)bit) != 0)
                {
                    status.Add(new DisplayErrorMode(EnumErrorMode.DetailedStatusMode, bit.GetDescription()));
                }
            }

            bool wasError = Manager.AnalysisModeWithDetailedStatus?.Any(x => x.EnumErrorMode == EnumErrorMode.ERROR) == true;
            Manager.AnalysisModeWithDetailedStatus = status;
            if (wasError != isError)
            {
                Messenger.Send(new CallibrationToolEnableMessage());
            }
        }

        /// <summary>
        /// The gas names belong to the connected sensor, so they are read once per connect, not per measurement.
        /// </summary>
        public void Receive(ConnectEventArgs message)
        {
            try
            {
                if (message.State && Manager != null)
                {
                    Manager.GetSensorType(out string gas1, out string gas2);
                    Manager.MeasurementDataGas1Label = gas1;
                    // A single-gas analyzer names its second gas "none": it gets no label.
                    Manager.MeasurementDataGas2Label = string.Equals(gas2, "none", StringComparison.OrdinalIgnoreCase) ? null : gas2;
                }
            }
            catch (Exception ex)
            {
                LogManager.WriteError(string.Empty, ex);
            }
            App.Current.Dispatcher.BeginInvoke(new Action(() => OnPropertyChanged(nameof(ConnectionState))));
        }
    }
}
