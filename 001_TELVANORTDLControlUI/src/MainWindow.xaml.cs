using System;
using System.IO;
using System.Windows;
using System.Windows.Media.Imaging;
using CommunityToolkit.Mvvm.Messaging;
using TELVANOR.TDLControl.Common;
using TELVANOR.TDLControl.DeviceLayer;
using TELVANOR.TDLControl.UI.Messages;
using TELVANOR.TDLControl.UI.View;
using TELVANOR.TDLControl.UI.ViewModel;

namespace TELVANOR.TDLControl.UI
{
    /// <summary>
    /// The main window: menu, title bar, application name, device, environment and measurement
    /// panels, the spectrum graph, the tab section and the status bar.
    /// </summary>
    public partial class MainWindow : DevExpress.Xpf.Core.ThemedWindow
    {
        public MainWindow()
        {
            // The hosted views resolve their view models while the XAML loads, and dialogs take the
            // main window as owner (the container's Window), so this is the main window first.
            Application.Current.MainWindow = this;
            DataContext = App.Current.Services.GetService(typeof(MainWindowViewModel));
            InitializeComponent();
            WeakReferenceMessenger.Default.Register<MainWindow, ScreenCaptureMainWindowMessage>(this, (window, message) => window.CaptureMainWindow());
        }

        /// <summary>
        /// The picture of the main window for the diagnostic package, beside those of the tabs.
        /// </summary>
        private void CaptureMainWindow()
        {
            CaptureScreenShot.CaptureScreenShotByControl(Path.Combine(FilePathAdapter.TempTDLPath, "Select_MainWindow.png"), LayoutRoot, new PngBitmapEncoder());
        }

        private void SimulatorMenuItem_Click(object sender, RoutedEventArgs e)
        {
            new MtAnalyzerComSimulatorView { Owner = this }.Show();
        }

        /// <summary>
        /// Ends the device connection: the wrapper (exitIPC) first, so no further device events
        /// arrive, then the view models that the container made.
        /// </summary>
        protected override void OnClosed(EventArgs e)
        {
            base.OnClosed(e);
            MtAnalyzerComWrapper.Create().Dispose();
            (App.Current.Services as IDisposable)?.Dispose();
        }
    }
}
