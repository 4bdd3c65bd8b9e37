/*
 * Wraps one DeviceCommunication object from the mtAnalyzerCom library and republishes its
 * properties, calls and events to the rest of the application. Create hands out one shared
 * instance built under a lock, and almost every member forwards straight to the inner object. The
 * public On... events fire only after SubscribeEvents attaches the private handlers; each handler
 * re-raises the inner event with the same sender and arguments. Dispose asks the inner object to
 * collect garbage and end its IPC, then detaches those handlers.
 */
using mtAnalyzerCom;
using TELVANOR.TDLControl.Common.Localization;
using System;
using System.Diagnostics.CodeAnalysis;
using System.Runtime.Remoting;
using System.Windows;


namespace TELVANOR.TDLControl.DeviceLayer
{
    public class MtAnalyzerComWrapper : IDisposable
    {
        /// <summary>
        /// Guards the lazy creation in Create, so two threads calling it at once cannot both
        /// construct a DeviceCommunication.
        /// </summary>
        private static readonly object _lockObj = new object();
        /// <summary>
        /// Shared instance, never reset, including by Dispose. Create called after Dispose
        /// therefore returns the disposed wrapper.
        /// </summary>
        private static MtAnalyzerComWrapper _mtAnalyzerComWrapper;
        /// <summary>
        /// Assigned only in the constructor. Every forwarding member except SubscribeEvents,
        /// UnsubscribeEvents and Dispose dereferences it without a null check.
        /// </summary>
        private DeviceCommunication mtDeviceCommunication;
        /// <summary>
        /// Set by Dispose(bool) so the teardown of the inner object runs at most once.
        /// </summary>
        private bool m_DisposedValue = false;

        /// <summary>
        /// Each On... event is raised only by the matching private handler below, and those
        /// handlers are attached only by SubscribeEvents.
        /// </summary>
        [CLSCompliant(false)]
        public event DeviceCommunication.ConnectEventHandler OnRaiseConnectEvent;
        [CLSCompliant(false)]
        public event DeviceCommunication.Environment2EventHandler OnRaiseEnvironment2Event;
        [CLSCompliant(false)]
        public event DeviceCommunication.Diagramm2EventHandler OnRaiseDiagramm2Event;
        [CLSCompliant(false)]
        public event DeviceCommunication.RawdataEventHandler OnRaiseRawdataEvent;
        [CLSCompliant(false)]
        public event DeviceCommunication.ProgressEventHandler OnRaiseProgressEvent;
        [CLSCompliant(false)]
        public event DeviceCommunication.DiagnosticEventHandler OnRaiseDiagnosticEvent;
        [CLSCompliant(false)]
        public event DeviceCommunication.ConfigurationIdEventHandler OnRaiseConfigurationIdEvent;

        /// <summary>
        /// A RemotingException while building the inner object ends the whole process and returns
        /// no wrapper. Any other exception propagates to the caller of the constructor or Create.
        /// </summary>
        public MtAnalyzerComWrapper()
        {
            try
            {
                mtDeviceCommunication = new DeviceCommunication();
            }
            catch (RemotingException)
            {
                // The message box is modal, so the process exits only after the user dismisses it.
                // It then exits with code 0.
                MessageBox.Show(LocalizationService.Instance.Resources.LabViewApplicationRunning, LocalizationService.Instance.Resources.ApplicationName, MessageBoxButton.OK, MessageBoxImage.Hand, MessageBoxResult.None);
                System.Environment.Exit(0);
            };
        }

        public static MtAnalyzerComWrapper Create()
        {
            lock (_lockObj)
            {
                // The first call stores the new wrapper through the assignment inside ??, and
                // every later call returns that stored reference.
                return _mtAnalyzerComWrapper ?? (_mtAnalyzerComWrapper = new MtAnalyzerComWrapper());
            }
        }

        /// <summary>
        /// No value is cached. Every get and set goes straight to the inner object, so reads always
        /// reflect its current state.
        /// </summary>
        [CLSCompliant(false)]
        public mtAnalyzerCom.Proto.SensorChannels ActiveCalibrationChannel
        {
            get { return mtDeviceCommunication.ActiveCalibrationChannel; }
            set { mtDeviceCommunication.ActiveCalibrationChannel = value; }
        }

        public bool EGasInProgress
        {
            get { return mtDeviceCommunication.EGAS_InProgress; }
        }

        public bool ConnectionHasWriteAccess
        {
            get { return mtDeviceCommunication.connection_has_write_access; }
        }

        public bool SupportsAnalogOutCalibration
        {
            get { return mtDeviceCommunication.supports_ana_out_calibration; }
        }

        public bool SupportsPasswordProtection
        {
            get { return mtDeviceCommunication.supports_pw_protection; }
        }

        /// <summary>
        /// Writes the inner object's selected address field directly. The wrapper does not validate
        /// the string.
        /// </summary>
        public string DeviceIPAddress
        {
            get { return mtDeviceCommunication.strSelectedIP; }
            set { mtDeviceCommunication.strSelectedIP = value; }
        }

        /// <summary>
        /// The null-conditional Invoke drops the event when nobody is subscribed to the public
        /// event. The sender passed on is the inner object, not this wrapper.
        /// </summary>
        private void MtDeviceCommunication_RaiseConnectEvent(object sender, ConnectEventArgs args)
        {
            OnRaiseConnectEvent?.Invoke(sender, args);
        }

        private void MtDeviceCommunication_RaiseEnvironment2Event(object sender, EnvEventArgs2 args)
        {
            OnRaiseEnvironment2Event?.Invoke(sender, args);
        }

        private void MtDeviceCommunication_RaiseDiagramm2Event(object sender, Diagramm2EventArgs args)
        {
            OnRaiseDiagramm2Event?.Invoke(sender, args);
        }

        private void MtDeviceCommunication_RaiseRawdataEvent(object sender, RawdataEventArgs args)
        {
            OnRaiseRawdataEvent?.Invoke(sender, args);
        }

        private void MtDeviceCommunication_RaiseProgressEvent(object sender, ProgressEventArgs args)
        {
            OnRaiseProgressEvent?.Invoke(sender, args);
        }

        private void MtDeviceCommunication_RaiseDiagnosticEvent(object sender, DiagnosticEventArgs args)
        {
            OnRaiseDiagnosticEvent?.Invoke(sender, args);
        }

        private void MtDeviceCommunication_RaiseConfigurationIdEvent(object sender, ConfigIdEventArgs args)
        {
            OnRaiseConfigurationIdEvent?.Invoke(sender, args);
        }


        /// <summary>
        /// The calls from here down to SetEthernetDevice forward arguments and results unchanged.
        /// Any success flag or data comes from the inner object as is.
        /// </summary>
        [CLSCompliant(false)]
        public mtAnalyzerCom.Proto.TFIO_InfoPacket[] GetTargetInfoList()
        {
            return mtDeviceCommunication.GetTargetInfoList();
        }

        [CLSCompliant(false)]
        public void GetCalibrationHistory(out mtAnalyzerCom.Proto.TCalHistElement[] calibrationHistory)
        {
            mtDeviceCommunication.GetCalibrationHistory(out calibrationHistory);
        }

        [CLSCompliant(false)]
        public mtAnalyzerCom.Proto.SensorTypes GetSensorType(out string gas1, out string gas2)
        {
            return mtDeviceCommunication.GetSensorType(out gas1, out gas2);
        }

        /// <summary>
        /// The bool result is the inner call's own return value. The parameter name is passed
        /// through without checks.
        /// </summary>
        public bool GetTDLParam_bool(string paramName, out bool paramValue)
        {
            return mtDeviceCommunication.GetTDLParam_bool(paramName, out paramValue);
        }

        /// <summary>
        /// Because paramValue is passed by ref, any value the inner call writes into it reaches the
        /// caller's variable. isPermanent is forwarded untouched.
        /// </summary>
        public bool SetTDLParam_bool(string paramName, ref bool paramValue, bool isPermanent)
        {
            return mtDeviceCommunication.SetTDLParam_bool(paramName, ref paramValue, isPermanent);
        }

        public bool GetTDLParam_float(string paramName, out float paramValue)
        {
            return mtDeviceCommunication.GetTDLParam_float(paramName, out paramValue);
        }

        public bool SetTDLParam_float(string paramName, ref float paramValue, bool isPermanent)
        {
            return mtDeviceCommunication.SetTDLParam_float(paramName, ref paramValue, isPermanent);
        }

        /// <summary>
        /// The "long" accessors use a 32-bit int on both sides of the call.
        /// </summary>
        public bool GetTDLParam_long(string paramName, out int paramValue)
        {
            return mtDeviceCommunication.GetTDLParam_long(paramName, out paramValue);
        }

        public bool SetTDLParam_long(string paramName, ref int paramValue, bool isPermanent)
        {
            return mtDeviceCommunication.SetTDLParam_long(paramName, ref paramValue, isPermanent);
        }

        /// <summary>
        /// paramValue arrives by value here, so anything the inner call writes into its ref
        /// argument stays local. The caller sees only the returned string.
        /// </summary>
        public string SetTDLParam_string(string paramName, string paramValue, bool isPermanent)
        {
            return mtDeviceCommunication.SetTDLParam_string(paramName, ref paramValue, isPermanent);
        }

        public bool StartProcessCalibration(int adjCalSelect, float gasPpm)
        {
            return mtDeviceCommunication.StartProcessCalibration(adjCalSelect, gasPpm);
        }

        public bool StartOnePointCalibration(int adjCalSelect, float gasPpm, float calTemperatureC, float calPressureHPa, float calPathlenCm)
        {
            return mtDeviceCommunication.StartOnePointCalibration(adjCalSelect, gasPpm, calTemperatureC, calPressureHPa, calPathlenCm);
        }

        public bool StartFactoryCalibration(float gasPpm, float calTemperatureC, float calPressureHPa)
        {
            return mtDeviceCommunication.StartFactoryCalibration(gasPpm, calTemperatureC, calPressureHPa);
        }

        [CLSCompliant(false)]
        public bool GetISMData(out string serial, out string serialShaft, out string orderNumber, out string articleNumber, out bool isNewInstrument, out uint productionState)
        {
            return mtDeviceCommunication.GetISMData(out serial, out serialShaft, out orderNumber, out articleNumber, out isNewInstrument, out productionState);
        }

        [CLSCompliant(false)]
        public TDLInterface[] GetActiveInterfaceList()
        {
            return mtDeviceCommunication.GetActiveInterfaceList();
        }

        public bool SetEthernetDevice(string deviceId)
        {
            return mtDeviceCommunication.SetEthernetDevice(deviceId);
        }

        /// <summary>
        /// Unsubscribing first keeps each handler attached once. For example, calling this method
        /// twice still forwards every inner event a single time.
        /// </summary>
        public void SubscribeEvents()
        {
            UnsubscribeEvents();

            if (mtDeviceCommunication != null)
            {
                mtDeviceCommunication.RaiseConnectEvent += MtDeviceCommunication_RaiseConnectEvent;
                mtDeviceCommunication.RaiseEnvironment2Event += MtDeviceCommunication_RaiseEnvironment2Event;
                mtDeviceCommunication.RaiseDiagramm2Event += MtDeviceCommunication_RaiseDiagramm2Event;
                mtDeviceCommunication.RaiseRawdataEvent += MtDeviceCommunication_RaiseRawdataEvent;
                mtDeviceCommunication.RaiseProgressEvent += MtDeviceCommunication_RaiseProgressEvent;
                mtDeviceCommunication.RaiseDiagnosticEvent += MtDeviceCommunication_RaiseDiagnosticEvent;
                mtDeviceCommunication.RaiseConfigurationIdEvent += MtDeviceCommunication_RaiseConfigurationIdEvent;
            }
        }

        /// <summary>
        /// Removing a delegate that is not attached leaves the invocation list unchanged, so
        /// calling this before SubscribeEvents has no effect.
        /// </summary>
        public void UnsubscribeEvents()
        {
            if (mtDeviceCommunication != null)
            {
                mtDeviceCommunication.RaiseConnectEvent -= MtDeviceCommunication_RaiseConnectEvent;
                mtDeviceCommunication.RaiseEnvironment2Event -= MtDeviceCommunication_RaiseEnvironment2Event;
                mtDeviceCommunication.RaiseDiagramm2Event -= MtDeviceCommunication_RaiseDiagramm2Event;
                mtDeviceCommunication.RaiseRawdataEvent -= MtDeviceCommunication_RaiseRawdataEvent;
                mtDeviceCommunication.RaiseProgressEvent -= MtDeviceCommunication_RaiseProgressEvent;
                mtDeviceCommunication.RaiseDiagnosticEvent -= MtDeviceCommunication_RaiseDiagnosticEvent;
                mtDeviceCommunication.RaiseConfigurationIdEvent -= MtDeviceCommunication_RaiseConfigurationIdEvent;
            }
        }

        /// <summary>
        /// The Simulate methods ask the inner object to raise its events. Those events reach the
        /// On... subscribers only while SubscribeEvents is in effect.
        /// </summary>
        public void SimulateRaiseConnectEvent()
        {
            mtDeviceCommunication.SimulateRaiseConnectEvent();
        }

        public void SimulateRaiseDisconnectEvent()
        {
            mtDeviceCommunication.SimulateRaiseDisconnectEvent();
        }

        public void SimulateRaiseEnvironment2Event()
        {
            mtDeviceCommunication.SimulateRaiseEnvironment2Event();
        }

        public void SimulateRaiseDiagramm2Event()
        {
            mtDeviceCommunication.SimulateRaiseDiagramm2Event();
        }

        public void SimulateRaiseRawdataEvent()
        {
            mtDeviceCommunication.SimulateRaiseRawdataEvent();
        }

        public void SimulateRaiseProgressEvent()
        {
            mtDeviceCommunication.SimulateRaiseProgressEvent();
        }

        public void SimulateRaiseDiagnosticEvent()
        {
            mtDeviceCommunication.SimulateRaiseDiagnosticEvent();
        }

        public void SimulateRaiseConfigurationIdEvent()
        {
            mtDeviceCommunication.SimulateRaiseConfigurationIdEvent();
        }

        [ExcludeFromCodeCoverage]
        protected virtual void Dispose(bool disposing)
        {
            // The flag makes repeated Dispose calls do nothing after the first.
            if (!m_DisposedValue)
            {
                if (disposing)
                {
                    // The handlers are detached only after exitIPC. Any event the inner object
                    // raises while shutting down is therefore still forwarded.
                    mtDeviceCommunication?.callGarbageCollection();
                    mtDeviceCommunication?.exitIPC();
                    UnsubscribeEvents();
                }

                // Set even when disposing is false, so a later Dispose(true) skips the teardown of
                // the inner object.
                m_DisposedValue = true;
            }
        }

        [ExcludeFromCodeCoverage]
        public void Dispose()
        {
            Dispose(true);
        }
    }
}
