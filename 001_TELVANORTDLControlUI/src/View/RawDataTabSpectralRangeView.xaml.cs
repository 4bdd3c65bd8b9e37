using DevExpress.Mvvm.POCO;
using TELVANOR.TDLControl.UI.ViewModel;
using System.Windows.Controls;

namespace TELVANOR.TDLControl.UI.View
{

    /// <summary>
    /// Interaction logic for RawDataTabSpectralRangeView.xaml
    /// </summary>
    public partial class RawDataTabSpectralRangeView : UserControl
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="RawDataTabSpectralRangeView" /> class.
        /// </summary>
        public RawDataTabSpectralRangeView()
        {
            InitializeComponent();

            if (!this.IsInDesignMode())
            {
                // Resolved from the service container outside the designer only.
                this.DataContext = App.Current.Services.GetService(typeof(SpectralRangeViewModel));
            }
        }
    }
}
