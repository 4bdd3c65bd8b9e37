namespace TELVANOR.TDLControl.UI
{
    /// <summary>
    /// Shows the data in the Model using a DevExpress window with various editors.
    /// </summary>
    public partial class CustomDialogTDLThreeView : DevExpress.Xpf.Core.ThemedWindow, IDialog
    {
        /// <summary>
        /// Initialize objects and properties.
        /// </summary>
        public CustomDialogTDLThreeView()
        {
            // Loads the XAML; TitleText and CollectTime exist only after this call.
            InitializeComponent();
        }
    }
}
