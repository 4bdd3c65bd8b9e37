namespace TELVANOR.TDLControl.UI
{
    /// <summary>
    /// Shows the data in the Model using a DevExpress window with various editors.
    /// </summary>
    public partial class CustomDialogAdjustMinMaxValueView : DevExpress.Xpf.Core.ThemedWindow, IDialog
    {
        /// <summary>
        /// Initialize objects and properties.
        /// </summary>
        public CustomDialogAdjustMinMaxValueView()
        {
            // Loads the XAML; the min/max spin editors exist only after this call.
            InitializeComponent();
        }
    }
}
