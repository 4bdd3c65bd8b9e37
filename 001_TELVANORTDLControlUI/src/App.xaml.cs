using System;
using System.Globalization;
using System.Threading;
using System.Windows;
using System.Windows.Controls;
using Microsoft.Extensions.DependencyInjection;
using TELVANOR.TDLControl.BusinessLayer;
using TELVANOR.TDLControl.Common;
using TELVANOR.TDLControl.Common.Localization;
using TELVANOR.TDLControl.Common.PDF;
using TELVANOR.TDLControl.DeviceLayer;
using TELVANOR.TDLControl.UI.ViewModel;

namespace TELVANOR.TDLControl.UI
{
    public partial class App : Application
    {
        /// <summary>
        /// Kept in a static field so the mutex stays referenced and owned for the whole run; if it
        /// were released or collected, a second copy could start.
        /// </summary>
        private static Mutex _instanceMutex;

        public App()
        {
            // The provider is built in the constructor, before Startup runs, so a second copy
            // builds it too before exiting. Singletons are created only when first resolved.
            Services = ConfigureServices();
        }

        private void Application_Startup(object sender, StartupEventArgs e)
        {
            // The UI language is set to English, while the default thread cultures below are
            // invariant. This keeps number and date formatting independent of the Windows regional
            // settings.
            LocalizationService.Instance.CurrentCulture = new CultureInfo("en");
            // These defaults apply to threads created from now on. They do not change the culture
            // of the thread already running this handler.
            CultureInfo.DefaultThreadCurrentCulture =
                CultureInfo.InvariantCulture;
            CultureInfo.DefaultThreadCurrentUICulture = CultureInfo.InvariantCulture;

            //Force one instance for TDL control application.
            _instanceMutex = new Mutex(true, "Global\\TDL-Control", out bool createdNew);
            // The "Global\" name makes the check span all user sessions on the machine, not just
            // the current desktop.
            if (!createdNew)
            {
                _ = MessageBox.Show(LocalizationService.Instance.Resources.ApplicationAlreadyRunning,
                       LocalizationService.Instance.Resources.ApplicationName,
                       MessageBoxButton.OK,
                       MessageBoxImage.Information);

                // Only this new copy exits; the copy that already owns the mutex keeps running.
                // Without a start page it opens no main window while shutting down.
                StartupUri = null;
                Current.Shutdown();
                return;
            }

            // Each view and window whose own DataContext is a view model reports its Loaded event to
            // that view model's LoadedCommand (OnLoaded).
            EventManager.RegisterClassHandler(typeof(FrameworkElement), FrameworkElement.LoadedEvent, new RoutedEventHandler(OnViewLoaded));
        }

        private static void OnViewLoaded(object sender, RoutedEventArgs e)
        {
            if ((sender is UserControl || sender is Window) && sender is FrameworkElement view
                && view.ReadLocalValue(FrameworkElement.DataContextProperty) is TdlControlBaseViewModel viewModel)
            {
                viewModel.LoadedCommand.Execute(null);
            }
        }

        public static new App Current => (App)Application.Current;

        public static bool CreatingDiagnosticFile { get; set; } = false;
        /// <summary>
        /// Makes the dependency injection services available in the whole application.
        /// </summary>
        public IServiceProvider Services { get; }

        private ServiceManager _serviceManager;
        public ServiceManager ServiceManager
        {
            get
            {
                // Only instance managers, which are really used. Therefore,
                // a concurrent access is not needed at this place and does
                // not need to be considered.
                if (_serviceManager == null)
                {
                    _serviceManager = new ServiceManager();
                    string logPath = FilePathAdapter.LogFilePath;
                    // The log manager is initialised once, on first access to ServiceManager, with
                    // the log path from FilePathAdapter.
                    _serviceManager.LogMgr.Initialize(logPath);
                }

                return _serviceManager;
            }
        }
        /// <summary>
        /// Configures the services to be used with dependency injection.
        /// </summary>
        /// <returns>The <see cref="IServiceProvider"/> that serves as a registry for services in the application.</returns>
        private static IServiceProvider ConfigureServices()
        {
            var collection = new ServiceCollection();
            // The factory runs on the first resolve, and that result is kept as the singleton.
            // Nothing may resolve Window before MainWindow is assigned.
            collection.AddSingleton<Window>(window => Application.Current.MainWindow);
            // Dialogs that are shown but registered by no view model are mapped when the service is made.
            collection.AddSingleton<IDialogService>(provider =>
            {
                var dialogService = new DialogService(provider.GetService<Window>());
                dialogService.Register<CustomDialogueChangePasswordViewModel, CustomDialogueChangePasswordView>();
                dialogService.Register<AboutViewModel, AboutView>();
                return dialogService;
            });
            // The wrapper is a process-wide singleton; a second one would open a second device connection.
            collection.AddSingleton(provider => MtAnalyzerComWrapper.Create());
            collection.AddSingleton<MainWindowViewModel>();
            collection.AddSingleton<MtAnalyzerComSimulatorViewModel>();
            collection.AddSingleton<TitleBarViewModel>();
            collection.AddSingleton<DeviceInfoViewModel>();
            collection.AddSingleton<EnvironmentDataViewModel>();
            collection.AddSingleton<MeasurementDataViewModel>();
            collection.AddSingleton<MeasurementGraphViewModel>();
            collection.AddSingleton<RawDataGraphViewModel>();
            collection.AddSingleton<CustomDialogueOkCancelView>();
            collection.AddSingleton<TabSelectionViewModel>();
            collection.AddSingleton<CustomDialogueOkCancelViewModel>();
            collection.AddSingleton<CustomDialogueChangePasswordViewModel>();
            collection.AddSingleton<ApplicationNameViewModel>();
            collection.AddSingleton<PpmTrendViewModel>();
            collection.AddSingleton<TransmissionTrendViewModel>();
            collection.AddSingleton<PeakDataViewModel>();
            collection.AddSingleton<RawDataTabGraphViewModel>();
            collection.AddSingleton<SpectralRangeViewModel>();
            collection.AddSingleton<CalibrationHistoryViewModel>();
            collection.AddSingleton<MtAnalyzerComManager>();
            collection.AddSingleton<CalibrationToolViewModel>();
            collection.AddSingleton<ScanParameterViewModel>();
            collection.AddSingleton<FirmwareDiagnosticViewModel>();
            collection.AddSingleton<DeviceDiagnosticViewModel>();
            collection.AddSingleton<ExternalInGraphViewModel>();
            collection.AddSingleton<FlashSettingsViewModel>();
            collection.AddSingleton<InstallationHelperViewModel>();
            collection.AddSingleton<StatusBarViewModel>();
            collection.AddSingleton<InstallationHelperDataViewModel>();
            collection.AddSingleton<ExternalInMappingViewModel>();
            collection.AddSingleton<RawResultDataViewModel>();
            collection.AddSingleton<DataLoggingViewModel>();
            collection.AddSingleton<RawResultGraphViewModel>();
            collection.AddSingleton<ExternalOutViewModel>();
            collection.AddSingleton<LaserRampStimulusViewModel>();
            collection.AddSingleton<SignalAnalyzerViewModel>();
            collection.AddSingleton<FactoryAdjustmentViewModel>();
            collection.AddSingleton<FactoryCalibrationViewModel>();
            collection.AddSingleton<FactoryLocalLoggingViewModel>();
            collection.AddSingleton<AboutViewModel>();
            collection.AddSingleton<EulaViewModel>();
            collection.AddSingleton<RawDataTabViewModel>();
            collection.AddSingleton<LaserRampViewModel>();
            collection.AddSingleton<CustomDialogYesNoViewModel>();
            collection.AddSingleton<CustomDialogAdjustMinMaxValueViewModel>();
            collection.AddSingleton<CustomDialogTDLThreeViewModel>();
            collection.AddSingleton<ExportToCSVViewModel>();
            // This is the only transient registration: each resolve yields a fresh report
            // selection view model, while every other type is shared as one instance.
            collection.AddTransient<CustomDialogReportSelectionViewModel>();
            collection.AddSingleton<CustomDialogChangeIPAddressViewModel>();
            collection.AddSingleton<IReportService, PDFReportService>();
            return collection.BuildServiceProvider();
        }
    }
}
