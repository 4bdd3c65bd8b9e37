/*
 * Shows the firmware diagnostic screen, with the FirmwareDiagnosticViewModel taken from the
 * application's service container as its data context.
 */
using TELVANOR.TDLControl.UI.ViewModel;
using System.Windows.Controls;

namespace TELVANOR.TDLControl.UI.View
{
    /// <summary>
    /// Interaction logic for FirmwareDiagnosticView.xaml
    /// </summary>
    public partial class FirmwareDiagnosticView : UserControl
    {
        public FirmwareDiagnosticView()
        {
            InitializeComponent();
            // The lookup is skipped in the designer, where the running application's services are
            // not available.
            if (!DevExpress.Mvvm.POCO.POCOViewModelExtensions.IsInDesignMode(this))
            {
                DataContext = App.Current.Services.GetService(typeof(FirmwareDiagnosticViewModel));
            }
        }
    }
}
