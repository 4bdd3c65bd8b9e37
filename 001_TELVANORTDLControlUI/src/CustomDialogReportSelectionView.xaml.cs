using System.Windows;
using System.Windows.Input;

namespace TELVANOR.TDLControl.UI
{
    /// <summary>
    /// Shows the data in the Model using a DevExpress window with various editors.
    /// </summary>
    public partial class CustomDialogReportSelectionView : DevExpress.Xpf.Core.ThemedWindow, IDialog
    {
        /// <summary>
        /// Initialize objects and properties.
        /// </summary>
        public CustomDialogReportSelectionView()
        {
            InitializeComponent();
        }

        /// <summary>
        /// DragMove throws when the left button is not down, so other buttons must not reach it.
        /// Left-click dragging moves the window.
        /// </summary>
        private void ThemedWindow_MouseDown(object sender, MouseButtonEventArgs e)
        {
            if (e.ChangedButton == MouseButton.Left)
                DragMove();
        }
    }
}
