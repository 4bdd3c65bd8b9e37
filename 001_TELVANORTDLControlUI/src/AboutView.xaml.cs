using TELVANOR.TDLControl.Common.Localization;

namespace TELVANOR.TDLControl.UI
{
    /// <summary>
    /// About: application name, version and copyright; opens the licence agreement.
    /// </summary>
    public partial class AboutView : DevExpress.Xpf.Core.ThemedWindow, IDialog
    {
        public AboutView()
        {
            InitializeComponent();
            // AboutViewModel finds the window by this title.
            Title = LocalizationService.Instance?.Resources.About + " " + LocalizationService.Instance?.Resources.ApplicationName;
        }
    }
}
