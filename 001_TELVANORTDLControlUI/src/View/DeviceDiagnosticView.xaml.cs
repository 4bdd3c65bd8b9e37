/*
 * Shows the device diagnostic screen, with the DeviceDiagnosticViewModel taken from the
 * application's service container as its data context.
 */
using TELVANOR.TDLControl.UI.ViewModel;
using System.Windows.Controls;

namespace TELVANOR.TDLControl.UI.View
{
    /// <summary>
    /// Interaction logic for DeviceDiagnosticView.xaml
    /// </summary>
    public partial class DeviceDiagnosticView : UserControl
    {
        public DeviceDiagnosticView()
        {
            InitializeComponent();
            // The lookup is skipped in the designer, where the running application's services are
            // not available.
            if (!DevExpress.Mvvm.POCO.POCOViewModelExtensions.IsInDesignMode(this))
            {
                DataContext = App.Current.Services.GetService(typeof(DeviceDiagnosticViewModel));
            }
        }
    }
}
