/*
 * Shows the external output screen and binds it to the ExternalOutViewModel from the service
 * container. Pressing Return inside a spin editor moves focus on to the next control.
 */
using DevExpress.Xpf.Editors;
using TELVANOR.TDLControl.UI.ViewModel;
using System.Windows.Controls;
using System.Windows.Input;

namespace TELVANOR.TDLControl.UI.View
{
    /// <summary>
    /// Interaction logic for ExternalOutView.xaml
    /// </summary>
    public partial class ExternalOutView : UserControl
    {
        public ExternalOutView()
        {
            InitializeComponent();
            // The lookup is skipped in the designer, where the running application's services are
            // not available.
            if (!DevExpress.Mvvm.POCO.POCOViewModelExtensions.IsInDesignMode(this))
            {
                DataContext = App.Current.Services.GetService(typeof(ExternalOutViewModel));
            }
        }

        private void Grid_PreviewKeyDown(object sender, KeyEventArgs e)
        {
            SpinEdit spinedit = e.Source as SpinEdit;
            // The preview event reaches the grid before the editor's own key handling. Keys in
            // other controls, and other keys in a spin editor, pass through untouched.
            if (spinedit != null)
            {
                if (e.Key == Key.Return)
                {
                    spinedit.MoveFocus(new TraversalRequest(FocusNavigationDirection.Next));
                }
            }
        }
    }
}
