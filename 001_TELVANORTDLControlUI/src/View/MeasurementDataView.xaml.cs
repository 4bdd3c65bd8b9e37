/*
 * Resolves a MeasurementDataViewModel from the application's service container and sets it as the
 * data context, except in the designer, where the container is not consulted.
 */
using System.Windows;
using TELVANOR.TDLControl.UI.ViewModel;

namespace TELVANOR.TDLControl.UI.View
{
    /// <summary>
    /// Interaction logic for MeasurementDataView.xaml
    /// </summary>
    public partial class MeasurementDataView : System.Windows.Controls.UserControl
    {
        public MeasurementDataView()
        {
            this.InitializeComponent();

            if (!DevExpress.Mvvm.POCO.POCOViewModelExtensions.IsInDesignMode(this))
                this.DataContext = App.Current.Services.GetService(typeof(MeasurementDataViewModel));
        }
    }
}
