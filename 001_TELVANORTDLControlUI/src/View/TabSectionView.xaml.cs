using System.Linq;
using System.Windows.Controls;
using DevExpress.Mvvm.POCO;
using DevExpress.Xpf.Core;
using TELVANOR.TDLControl.UI.ViewModel;

namespace TELVANOR.TDLControl.UI.View
{
    /// <summary>
    /// TabSectionView.xaml 的互動邏輯
    /// </summary>
    public partial class TabSectionView : UserControl
    {
        public TabSectionView()
        {
            InitializeComponent();
            if (!POCOViewModelExtensions.IsInDesignMode(this))
            {
                // The tab view binds to TabSelectionViewModel, whose name differs from the view's.
                this.DataContext = App.Current.Services.GetService(typeof(TabSelectionViewModel));
            }
        }

        /// <summary>
        /// Every tab control, nested ones included, hands its selection to TabSelectionChangedCommand.
        /// An outer tab whose view holds a nested tab control (directly or in its panel) shows that
        /// control's selected tab, which is
        /// handed on after the outer one, so the shown part's view model is the selected one.
        /// </summary>
        private void TabControl_TabSelectionChanged(object sender, TabControlSelectionChangedEventArgs e)
        {
            if (DataContext is TabSelectionViewModel viewModel)
            {
                viewModel.TabSelectionChangedCommand.Execute(e);
                var content = ((e.NewSelectedItem as DXTabItem)?.Content as UserControl)?.Content;
                if ((content as DXTabControl ?? (content as Panel)?.Children.OfType<DXTabControl>().FirstOrDefault()) is DXTabControl nested && nested.SelectedItem != null)
                {
                    viewModel.TabSelectionChangedCommand.Execute(new TabControlSelectionChangedEventArgs(nested.SelectedItem));
                }
            }
        }
    }
}
