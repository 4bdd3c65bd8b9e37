/*
 * Code-behind for the factory adjustment screen. Outside design mode it takes its view model from
 * the service provider, and its key handler lets Enter move on from a SpinEdit.
 */
using DevExpress.Mvvm.POCO;
using System.Windows.Controls;
using System.Windows.Input;
using TELVANOR.TDLControl.UI.ViewModel;

namespace TELVANOR.TDLControl.UI.View
{
    /// <summary>
    /// FactoryAdjustmentView.xaml 的交互逻辑
    /// </summary>
    public partial class FactoryAdjustmentView : UserControl
    {
        public FactoryAdjustmentView()
        {
            InitializeComponent(); 
            if (!this.IsInDesignMode())
            {
                this.DataContext = App.Current.Services.GetService(typeof(FactoryAdjustmentViewModel));
            }
        }
        private void Grid_PreviewKeyDown(object sender, KeyEventArgs e)
        {
            // Enter in a SpinEdit moves focus to the next element in tab order; any other key or
            // source is left alone.
            DevExpress.Xpf.Editors.SpinEdit t = e.Source as DevExpress.Xpf.Editors.SpinEdit;
            if (t != null && e.Key == Key.Return)
            {
                t.MoveFocus(new TraversalRequest(FocusNavigationDirection.Next));
            }
        }
    }
}
