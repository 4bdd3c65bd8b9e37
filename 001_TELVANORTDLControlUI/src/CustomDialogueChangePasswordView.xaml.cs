/*
 * A password-change WPF window that implements IDialog by forwarding each interface member to its
 * own Window member, so code holding an IDialog can set its data context and owner, show it, and
 * read its result.
 */
using TELVANOR.TDLControl.BusinessLayer;
using System.Windows;

namespace TELVANOR.TDLControl.UI
{
    public partial class CustomDialogueChangePasswordView : Window, IDialog
    {
        public CustomDialogueChangePasswordView()
        {
            InitializeComponent();
        }

        /// <summary>
        /// These members are reachable only through an IDialog reference.
        /// </summary>
        object IDialog.DataContext
        {
            get => DataContext;
            set => DataContext = value;
        }
        bool? IDialog.DialogResult
        {
            get => DialogResult;
            set => DialogResult = value;
        }
        Window IDialog.Owner
        {
            get => Owner;
            set => Owner = value;
        }

        void IDialog.Close() => Close();
        bool? IDialog.ShowDialog() => ShowDialog();
        void IDialog.Show() => Show();
    }
}
