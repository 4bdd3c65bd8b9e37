/*
 * Binds the status bar view to the StatusBarViewModel from the application's service container.
 * The lookup is skipped in design mode, so the designer needs no running services.
 */
using System.Windows.Controls;
using DevExpress.Mvvm.POCO;
using TELVANOR.TDLControl.UI.ViewModel;

namespace TELVANOR.TDLControl.UI.View
{
    /// <summary>
    /// 狀態列檢視
    /// </summary>
    public partial class StatusBarView : UserControl
    {
        /// <summary>
        /// 狀態列檢視
        /// </summary>
        public StatusBarView()
        {
            InitializeComponent();
            if (!POCOViewModelExtensions.IsInDesignMode(this))
            {
                this.DataContext = App.Current.Services.GetService(typeof(StatusBarViewModel));
            }
        }
    }
}
