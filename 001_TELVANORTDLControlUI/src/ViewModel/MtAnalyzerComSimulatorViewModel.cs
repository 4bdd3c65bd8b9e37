/*
 * Exposes eight commands that each make one wrapper fire a simulated device event. The constructor
 * creates the wrapper and wires each command to one Simulate call. Dispose releases the wrapper,
 * then the base view model, then forces a collection.
 */
using CommunityToolkit.Mvvm.Input;
using TELVANOR.TDLControl.DeviceLayer;
using System;
using System.Windows.Input;

namespace TELVANOR.TDLControl.UI.ViewModel
{
    [System.CLSCompliant(false)]
    public class MtAnalyzerComSimulatorViewModel : TdlControlBaseViewModel
    {
        /// <summary>
        /// Nullable because Create may return null. Every call goes through ?., so the commands
        /// then do nothing.
        /// </summary>
        private readonly MtAnalyzerComWrapper? mtAnalyzerComWrapper;

        public MtAnalyzerComSimulatorViewModel()
        {
            // One wrapper per view model instance, shared by all eight commands and released only
            // in Dispose.
            mtAnalyzerComWrapper = MtAnalyzerComWrapper.Create();

            // No canExecute is given, so every command is always enabled, even with no wrapper.
            RaiseConnectEventCommand = new RelayCommand(RaiseConnectEventCommandExecuted);
            RaiseDisconnectEventCommand = new RelayCommand(RaiseDisconnectEventCommandExecuted);
            RaiseEnvironment2EventCommand = new RelayCommand(RaiseEnvironment2EventCommandExecuted);
            RaiseDiagramm2EventCommand = new RelayCommand(RaiseDiagramm2EventCommandExecuted);
            RaiseRawdataEventCommand = new RelayCommand(RaiseRawdataEventCommandExecuted);
            RaiseDiagnosticEventCommand = new RelayCommand(RaiseDiagnosticEventCommandExecuted);
            RaiseProgressEventCommand = new RelayCommand(RaiseProgressEventCommandExecuted);
            RaiseConfigurationIdEventCommand = new RelayCommand(RaiseConfigurationIdEventCommandExecuted);
        }

        public ICommand RaiseConnectEventCommand { get; set; }
        public ICommand RaiseDisconnectEventCommand { get; set; }
        public ICommand RaiseEnvironment2EventCommand { get; set; }
        public ICommand RaiseDiagramm2EventCommand { get; set; }
        public ICommand RaiseRawdataEventCommand { get; set; }
        public ICommand RaiseDiagnosticEventCommand { get; set; }
        public ICommand RaiseProgressEventCommand { get; set; }
        public ICommand RaiseConfigurationIdEventCommand { get; set; }

        private void RaiseConnectEventCommandExecuted()
        {
            // Each handler follows the same pattern: forward to one Simulate method and ignore a
            // missing wrapper.
            mtAnalyzerComWrapper?.SimulateRaiseConnectEvent();
        }

        private void RaiseDisconnectEventCommandExecuted()
        {
            mtAnalyzerComWrapper?.SimulateRaiseDisconnectEvent();
        }

        private void RaiseEnvironment2EventCommandExecuted()
        {
            mtAnalyzerComWrapper?.SimulateRaiseEnvironment2Event();
        }

        private void RaiseDiagramm2EventCommandExecuted()
        {
            mtAnalyzerComWrapper?.SimulateRaiseDiagramm2Event();
        }

        private void RaiseRawdataEventCommandExecuted()
        {
            mtAnalyzerComWrapper?.SimulateRaiseRawdataEvent();
        }

        private void RaiseDiagnosticEventCommandExecuted()
        {
            mtAnalyzerComWrapper?.SimulateRaiseDiagnosticEvent();
        }

        private void RaiseProgressEventCommandExecuted()
        {
            mtAnalyzerComWrapper?.SimulateRaiseProgressEvent();
        }

        private void RaiseConfigurationIdEventCommandExecuted()
        {
            mtAnalyzerComWrapper?.SimulateRaiseConfigurationIdEvent();
        }

        protected override void Dispose(bool disposing)
        {
            // The wrapper is released before the base dispose, and this happens whatever the value
            // of disposing.
            mtAnalyzerComWrapper?.Dispose();
            base.Dispose(disposing);
            // Forces a full garbage collection every time this view model is disposed.
            GC.Collect();
        }
    }
}
