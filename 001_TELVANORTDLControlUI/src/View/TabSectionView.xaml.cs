using System.Windows.Controls;
using DevExpress.Mvvm.POCO;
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
    }
}
