using DevExpress.Xpf.Core;
using TELVANOR.TDLControl.UI.ViewModel;
using System.Windows.Controls;

namespace TELVANOR.TDLControl.UI.View
{

    /// <summary>
    /// Interaction logic for RawDataTabView.xaml
    /// </summary>
    public partial class RawDataTabView : UserControl
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="RawDataTabView" /> class.
        /// </summary>
        public RawDataTabView()
        {
            InitializeComponent();
            // Unlike the sibling views, this resolves the view model in the designer too.
            this.DataContext = App.Current.Services.GetService(typeof(RawDataTabViewModel));
        }

        /// <summary>
        /// The nested tabs report their selection to the tab section's view model like the outer tabs do, so the
        /// graph, scan-parameter and spectral-range view models see their own tab type; the tab section
        /// re-reports the shown one when the raw data tab is selected again.
        /// </summary>
        private void RawDataTabs_TabSelectionChanged(object sender, TabControlSelectionChangedEventArgs e)
        {
            (App.Current.Services.GetService(typeof(TabSelectionViewModel)) as TabSelectionViewModel)?.TabSelectionChangedCommand.Execute(e);
        }

    }
}
