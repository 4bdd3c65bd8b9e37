/*
 * Sets a PeakDataViewModel taken from the application's service container as the data context at
 * construction, except in design mode, where no view model is set.
 */
using System.Windows;
using TELVANOR.TDLControl.UI.ViewModel;

namespace TELVANOR.TDLControl.UI.View
{
    /// <summary>
    /// Interaction logic for PeakView.xaml
    /// </summary>
    public partial class PeakView : System.Windows.Controls.UserControl
    {
        public PeakView()
        {
            this.InitializeComponent();

            if (!DevExpress.Mvvm.POCO.POCOViewModelExtensions.IsInDesignMode(this))
                this.DataContext = App.Current.Services.GetService(typeof(PeakDataViewModel));
        }
    }
}
