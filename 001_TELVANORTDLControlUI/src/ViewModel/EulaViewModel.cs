/*
 * Backs the license agreement window. On load, it points EulaPath at License.rtf under
 * Support\Licenses beside the running assembly. Closing the window raises CloseRequested with true
 * after the base handling. Exceptions in either step are logged instead of rethrown.
 */
using DevExpress.Xpf.RichEdit;
using System;
using System.ComponentModel;
using System.IO;
using System.Reflection;

namespace TELVANOR.TDLControl.UI.ViewModel
{
    [CLSCompliant(false)]
    public class EulaViewModel : TdlControlBaseViewModel, IDialogRequestClose
    {
        public string EulaPath { get; set; }

        /// <summary>
        /// Asks the window helper whether the window identified by Resources.Eula is maximized,
        /// fresh on each read.
        /// </summary>
        public bool CanRestoreButtonVisible
        {
            get
            {
                return Helper.WindowHelper.IsWindowMaximized(Resources.Eula);
            }
        }

        public EulaViewModel()
        {

        }

        public event EventHandler<DialogCloseRequestedEventArgs> CloseRequested;

        protected override void OnLoaded()
        {
            try
            {
                Assembly thisAssembly = System.Reflection.Assembly.GetExecutingAssembly();
                // Path.Combine keeps the relative path under the assembly's folder, whatever the
                // install location.
                EulaPath = Path.Combine(Path.GetDirectoryName(thisAssembly?.Location), "Support\\Licenses\\License.rtf");
                OnPropertyChanged("EulaPath");
            }
            catch (Exception ex)
            {
                LogManager.WriteError(string.Empty, ex);
            }
        }

        protected override void OnClosing(CancelEventArgs eventArgs)
        {
            try
            {
                base.OnClosing(eventArgs);
                CloseRequested?.Invoke(this, new DialogCloseRequestedEventArgs(true));
            }
            catch (Exception ex)
            {
                LogManager.WriteError(string.Empty, ex);
            }
        }
    }
}
