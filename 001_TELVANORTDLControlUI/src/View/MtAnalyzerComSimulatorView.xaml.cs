/*
 * A plain window for the MtAnalyzer communication simulator, with MtAnalyzerComSimulatorViewModel
 * from the service container as its data context.
 */
using TELVANOR.TDLControl.UI.ViewModel;
using System.Windows;

namespace TELVANOR.TDLControl.UI.View
{
    /// <summary>
    /// Interaction logic for MtAnalyzerComSimulatorView.xaml
    /// </summary>
    public partial class MtAnalyzerComSimulatorView : Window
    {
        public MtAnalyzerComSimulatorView()
        {
            InitializeComponent();
            // The lookup is skipped in the designer, where the running application's services are
            // not available.
            if (!DevExpress.Mvvm.POCO.POCOViewModelExtensions.IsInDesignMode(this))
            {
                DataContext = App.Current.Services.GetService(typeof(MtAnalyzerComSimulatorViewModel));
            }
        }
    }
}
