/*
 * Gives the title bar view its TitleBarViewModel from the application's service container. In
 * design mode the lookup is skipped and no DataContext is set.
 */
using System.Windows.Controls;
using DevExpress.Mvvm.POCO;
using TELVANOR.TDLControl.UI.ViewModel;

namespace TELVANOR.TDLControl.UI.View
{
    /// <summary>
    /// 標題檢視
    /// </summary>
    public partial class TitleBarView : UserControl
    {
        /// <summary>
        /// 標題檢視
        /// </summary>
        public TitleBarView()
        {
            InitializeComponent();
            if (!POCOViewModelExtensions.IsInDesignMode(this))
            {
                this.DataContext = App.Current.Services.GetService(typeof(TitleBarViewModel));
            }
        }
    }
}
