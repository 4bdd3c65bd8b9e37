/*
 * Shows the device information screen, with the DeviceInfoViewModel taken from the application's
 * service container as its data context.
 */
using TELVANOR.TDLControl.UI.ViewModel;
using System.Windows.Controls;

namespace TELVANOR.TDLControl.UI.View
{
    /// <summary>
    /// Interaction logic for DeviceInfoView.xaml
    /// </summary>
    public partial class DeviceInfoView : UserControl
    {
        public DeviceInfoView()
        {
            InitializeComponent();
            // The lookup is skipped in the designer, where the running application's services are
            // not available.
            if (!DevExpress.Mvvm.POCO.POCOViewModelExtensions.IsInDesignMode(this))
            {
                DataContext = App.Current.Services.GetService(typeof(DeviceInfoViewModel));
            }
        }
    }
}
