using System.IO;
using System.Windows;
using System.Windows.Documents;
using TELVANOR.TDLControl.Common.Localization;
using TELVANOR.TDLControl.UI.ViewModel;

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

        /// <summary>
        /// Shows the RTF file that the view model names. The view model sets the path in its
        /// OnLoaded, which the application's class handler runs before this instance handler.
        /// </summary>
        private void EulaView_Loaded(object sender, RoutedEventArgs e)
        {
            string path = (DataContext as EulaViewModel)?.EulaPath;
            if (File.Exists(path))
            {
                using (FileStream stream = File.OpenRead(path))
                {
                    new TextRange(LicenseText.Document.ContentStart, LicenseText.Document.ContentEnd).Load(stream, DataFormats.Rtf);
                }
            }
        }

        private void OkButton_Click(object sender, RoutedEventArgs e)
        {
            Close();
        }
    }
}
