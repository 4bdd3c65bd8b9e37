namespace TELVANOR.TDLControl.UI
{
    /// <summary>
    /// Shows the data in the Model using a DevExpress window with various editors.
    /// </summary>
    public partial class CustomDialogYesNoView : DevExpress.Xpf.Core.ThemedWindow, IDialog
    {
        /// <summary>
        /// Initialize objects and properties.
        /// </summary>
        public CustomDialogYesNoView()
        {
            // Loads the XAML; TitleText exists only after this call.
            InitializeComponent();
        }
    }
}
