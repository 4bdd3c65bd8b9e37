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

    }
}
