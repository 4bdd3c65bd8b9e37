/*
 * A form view that takes its view model from the service container outside design mode. Pressing
 * Return in any spin editor inside the grid moves keyboard focus to the next element below it.
 */
using DevExpress.Mvvm.POCO;
using TELVANOR.TDLControl.UI.ViewModel;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;

namespace TELVANOR.TDLControl.UI.View
{
    /// <summary>
    /// Interaction logic for RawResultDataView.xaml
    /// </summary>
    public partial class RawResultDataView : UserControl
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="RawResultDataView" /> class.
        /// </summary>
        public RawResultDataView()
        {
            InitializeComponent();

            if (!this.IsInDesignMode())
            {
                this.DataContext = App.Current.Services.GetService(typeof(RawResultDataViewModel));
            }
        }

        private void Grid_PreviewKeyDown(object sender, System.Windows.Input.KeyEventArgs e)
        {
            DevExpress.Xpf.Editors.SpinEdit? se = e.Source as DevExpress.Xpf.Editors.SpinEdit;
            // Other keys and other sources pass through, and the event is not marked handled, so
            // the editor still receives Return.
            if (se != null && e.Key == Key.Return)
            {
                se.MoveFocus(new TraversalRequest(FocusNavigationDirection.Down));
            }
        }
    }
}
