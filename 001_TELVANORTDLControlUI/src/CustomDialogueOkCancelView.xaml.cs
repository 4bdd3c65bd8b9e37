namespace TELVANOR.TDLControl.UI
{
    /// <summary>
    /// Shows the data in the Model using a DevExpress window with various editors.
    /// </summary>
    public partial class CustomDialogueOkCancelView : DevExpress.Xpf.Core.ThemedWindow, IDialog
    {
        /// <summary>
        /// Initialize objects and properties.
        /// </summary>
        public CustomDialogueOkCancelView()
        {
            // Loads the XAML; TitleText, Key and btnEye exist only after this call.
            InitializeComponent();
        }
    }
}
