/*
 * A themed dialog window for installation help whose code-behind sets no data context.
 */
using DevExpress.Xpf.Core;

namespace TELVANOR.TDLControl.UI.View
{
    /// <summary>
    /// Interaction logic for InstallationHelperView.xaml
    /// </summary>
    public partial class InstallationHelperView : ThemedWindow, IDialog
    {
        public InstallationHelperView()
        {
            InitializeComponent();
        }
    }
}
