/*
 * Code-behind for the calibration history screen. Outside design mode it takes a
 * CalibrationHistoryViewModel from the application's service provider as its data context.
 */
using System.Windows.Controls;
using DevExpress.Mvvm.POCO;
using TELVANOR.TDLControl.UI.ViewModel;

namespace TELVANOR.TDLControl.UI.View
{
    /// <summary>
    /// CalibrationHistoryView.xaml 的交互逻辑
    /// </summary>
    public partial class CalibrationHistoryView : UserControl
    {
        public CalibrationHistoryView()
        {
            InitializeComponent();
            if (!this.IsInDesignMode())
            {
                this.DataContext = App.Current.Services.GetService(typeof(CalibrationHistoryViewModel));
            }
        }
    }
}
