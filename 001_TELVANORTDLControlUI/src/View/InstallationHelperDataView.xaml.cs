/*
 * Code-behind for the installation helper data screen. Outside design mode its data context is the
 * InstallationHelperDataViewModel resolved from the application's service provider.
 */
using DevExpress.Mvvm.POCO;
using System.Windows.Controls;
using TELVANOR.TDLControl.UI.ViewModel;

namespace TELVANOR.TDLControl.UI.View
{
    /// <summary>
    /// InstallationHelperDataView.xaml 的交互逻辑
    /// </summary>
    public partial class InstallationHelperDataView : UserControl
    {
        public InstallationHelperDataView()
        {
            this.InitializeComponent();
            if (!this.IsInDesignMode())
            {
                this.DataContext = App.Current.Services.GetService(typeof(InstallationHelperDataViewModel));
            }
        }
    }
}
