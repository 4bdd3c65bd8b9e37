using TELVANOR.TDLControl.Common.Localization;

namespace TELVANOR.TDLControl.UI
{
    /// <summary>
    /// Flash settings: the parameters changed on the device, to be written permanently.
    /// </summary>
    public partial class FlashSettingsView : DevExpress.Xpf.Core.ThemedWindow, IDialog
    {
        public FlashSettingsView()
        {
            InitializeComponent();
            // WindowHelper finds the window by this title.
            Title = LocalizationService.Instance?.Resources.FlashTitle;
        }
    }
}
