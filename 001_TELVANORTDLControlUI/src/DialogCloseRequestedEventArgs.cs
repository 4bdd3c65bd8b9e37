using System;

namespace TELVANOR.TDLControl.UI
{
    /// <summary>
    /// Passed <param name="DialogResult">true / false to show dialog.</param>
    /// </summary>
    public class DialogCloseRequestedEventArgs : EventArgs
    {
        /// <summary>
        /// Null asks for a plain close without setting the dialog result.
        /// </summary>
        public bool? DialogResult { get; set; }

        /// <summary>
        /// Passed <param name="DialogResult"/> as bool with nullable.
        /// </summary>
        public DialogCloseRequestedEventArgs(bool? dialogResult)
        {
            DialogResult = dialogResult;
        }
    }
}
