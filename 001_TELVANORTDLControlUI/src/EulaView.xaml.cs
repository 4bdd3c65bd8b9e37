using TELVANOR.TDLControl.Common.Localization;

namespace TELVANOR.TDLControl.UI
{
    /// <summary>
    /// The licence agreement.
    /// </summary>
    public partial class EulaView : DevExpress.Xpf.Core.ThemedWindow, IDialog
    {
        public EulaView()
        {
            InitializeComponent();
            // WindowHelper finds the window by this title.
            Title = LocalizationService.Instance?.Resources.Eula;
        }
    }
}
