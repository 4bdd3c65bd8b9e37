using System;
using System.Windows;
using System.Windows.Input;
using CommunityToolkit.Mvvm.Input;
using TELVANOR.TDLControl.BusinessLayer.Model;

namespace TELVANOR.TDLControl.UI.ViewModel
{
    /// <summary>
    /// Main window: which spectrum graph is shown, About and Exit. Creating it creates the device
    /// manager, so the device events are heard from the start.
    /// </summary>
    [CLSCompliant(false)]
    public class MainWindowViewModel : TdlControlBaseViewModel
    {
        private readonly MainWindowModel mainWindowModel = MainWindowModel.Create();

        public MainWindowViewModel(IDialogService dialogService)
        {
            AboutCommand = new RelayCommand(() => dialogService.ShowDialog((AboutViewModel)App.Current.Services.GetService(typeof(AboutViewModel))));
            ExitCommand = new RelayCommand(() => Application.Current.MainWindow?.Close());
            _ = App.Current.Services.GetService(typeof(MtAnalyzerComManager));
        }

        public ICommand AboutCommand { get; }

        public ICommand ExitCommand { get; }

        /// <summary>
        /// Shows the raw data graph instead of the measurement graph.
        /// </summary>
        public bool ShowRawDataGraph
        {
            get => mainWindowModel.ShowRawDataGraph;
            set
            {
                if (mainWindowModel.ShowRawDataGraph != value)
                {
                    mainWindowModel.ShowRawDataGraph = value;
                    OnPropertyChanged(nameof(ShowRawDataGraph));
                }
            }
        }

        protected override void Dispose(bool disposing)
        {
            mainWindowModel.Dispose();
            base.Dispose(disposing);
        }
    }
}
