namespace TELVANOR.TDLControl.UI
{
    /// <summary>
    /// Shows the data in the Model using a DevExpress window with various editors.
    /// </summary>
    public partial class CustomDialogChangeIPAddressView : DevExpress.Xpf.Core.ThemedWindow, IDialog
    {
        /// <summary>
        /// Initialize objects and properties.
        /// </summary>
        public CustomDialogChangeIPAddressView()
        {
            // Loads the XAML; named elements such as TitleText are null before this call.
            InitializeComponent();
        }
    }
}
