/*
 * Code-behind for the factory local logging screen. Outside design mode it takes a
 * FactoryLocalLoggingViewModel from the application's service provider as its data context.
 */
using DevExpress.Mvvm.POCO;
using System.Windows.Controls;
using TELVANOR.TDLControl.UI.ViewModel;

namespace TELVANOR.TDLControl.UI.View
{
    /// <summary>
    /// FactoryLocalLoggingView.xaml 的交互逻辑
    /// </summary>
    public partial class FactoryLocalLoggingView : UserControl
    {
        public FactoryLocalLoggingView()
        {
            this.InitializeComponent();
            this.InitializeComponent();
            if (!this.IsInDesignMode())
            {
                this.DataContext = App.Current.Services.GetService(typeof(FactoryLocalLoggingViewModel));
            }
        }
    }
}
