/*
 * Code-behind for the scan parameter panel. Outside the designer it takes its view model from the
 * application's service container. Return inside a SpinEdit moves focus on to the next control.
 * Focus changes on the T-Laser set editor are passed to view model commands.
 */
using System.Windows.Controls;
using System.Windows.Input;
using DevExpress.Mvvm.POCO;
using DevExpress.Xpf.Editors;
using TELVANOR.TDLControl.UI.ViewModel;

namespace TELVANOR.TDLControl.UI.View
{
    /// <summary>
    /// ScanParameterView.xaml 的互動邏輯
    /// </summary>
    public partial class ScanParameterView : UserControl
    {
        public ScanParameterView()
        {
            InitializeComponent();
            if (!POCOViewModelExtensions.IsInDesignMode(this))
            {
                this.DataContext = App.Current.Services.GetService(typeof(ScanParameterViewModel));
            }
        }

        private void Grid_PreviewKeyDown(object sender, KeyEventArgs e)
        {
            // Only a Return pressed inside a SpinEdit moves focus to the next control. Other keys
            // and sources pass through, and the event is not marked handled, so other handlers
            // still see the key.
            if (e.Source is SpinEdit && e.Key == Key.Return) ((SpinEdit)e.Source).MoveFocus(new TraversalRequest(FocusNavigationDirection.Next));
        }

        // While the T-Laser set editor has focus, diagnostic events do not overwrite the value being typed.
        private void TLaserSet_GotFocus(object sender, System.Windows.RoutedEventArgs e) => (DataContext as ScanParameterViewModel)?.TLaserSetGotFocusCommand.Execute(null);

        /// <summary>
        /// Ends the window opened by TLaserSetGotFocusCommand. If the DataContext is not a
        /// ScanParameterViewModel, nothing runs.
        /// </summary>
        private void TLaserSet_LostFocus(object sender, System.Windows.RoutedEventArgs e) => (DataContext as ScanParameterViewModel)?.TLaserSetLostFocusCommand.Execute(null);
    }
}
