using System.Windows;
using System.Windows.Input;
using TELVANOR.TDLControl.UI.ViewModel;

namespace TELVANOR.TDLControl.UI.View
{
    /// <summary>
    /// Interaction logic for EnvironmentDataView.xaml
    /// </summary>
    public partial class EnvironmentDataView : System.Windows.Controls.UserControl
    {
        public EnvironmentDataView()
        {
            this.InitializeComponent();

            // The designer has no application service container, so the view model is resolved
            // only at run time. A lookup that finds nothing leaves DataContext null.
            if (!DevExpress.Mvvm.POCO.POCOViewModelExtensions.IsInDesignMode(this))
                this.DataContext = App.Current.Services.GetService(typeof(EnvironmentDataViewModel));
        }

        /// <summary>
        /// Used to move the focus down to the next track when hitting enter instead of resetting to the default setting
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void Grid_PreviewKeyDown(object sender, KeyEventArgs e)
        {
            // Only Return pressed inside a SpinEdit moves focus. Other keys and other editors pass
            // through unchanged. The event is not marked handled, so the SpinEdit still receives
            // the key.
            if (e.Source is DevExpress.Xpf.Editors.SpinEdit spinEdit)
            {
                if (e.Key is Key.Return)
                {
                    spinEdit.MoveFocus(new TraversalRequest(FocusNavigationDirection.Down));
                }
            }
        }
    }
}
