/*
 * Shows the laser ramp screen, bound to the LaserRampViewModel taken from the service container.
 */
using TELVANOR.TDLControl.UI.ViewModel;
using System.Windows.Controls;

namespace TELVANOR.TDLControl.UI.View
{
    /// <summary>
    /// Interaction logic for LaserRampView.xaml
    /// </summary>
    public partial class LaserRampView : UserControl
    {
        public LaserRampView()
        {
            InitializeComponent();
            // Unlike the other views, the lookup also runs at design time.
            DataContext = App.Current.Services.GetService(typeof(LaserRampViewModel));
        }
    }
}
