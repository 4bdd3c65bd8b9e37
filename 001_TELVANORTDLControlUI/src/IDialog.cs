using System;
using System.Windows;

namespace TELVANOR.TDLControl.UI
{
    /// <summary>
    /// Dialog view models raise CloseRequested to ask the hosting dialog to close.
    /// </summary>
    public interface IDialogRequestClose
    {
        event EventHandler<DialogCloseRequestedEventArgs> CloseRequested;
    }

    /// <summary>
    /// Members match those of Window, so a Window subclass can implement this directly.
    /// </summary>
    public interface IDialog
    {
        object DataContext { get; set; }
        bool? DialogResult { get; set; }
        Window Owner { get; set; }

        /// <summary>
        /// Open the dialog box without blocking the calling thread
        /// </summary>
        void Show();

        /// <summary>
        /// Open the dialog box modally
        /// </summary>
        bool? ShowDialog();

        /// <summary>
        /// Close the dialog
        /// </summary>
        void Close();
    }

    /// <summary>
    /// Register maps a view model type to its dialog type. Show opens without blocking; ShowDialog
    /// blocks and returns the dialog result.
    /// </summary>
    public interface IDialogService
    {
        /// <summary>
        /// Register a dialog type, where TView is the dialog type (i.e. Window) and TViewModel is the ViewModel type
        /// </summary>
        /// <typeparam name="TViewModel">Dialog ViewModel type</typeparam>
        /// <typeparam name="TView">Dialog type</typeparam>
        void Register<TViewModel, TView>() where TViewModel : IDialogRequestClose where TView : IDialog;

        /// <summary>
        /// Open a dialog window with a ViewModel
        /// </summary>
        /// <typeparam name="TViewModel">Dialog ViewModel type</typeparam>
        /// <param name="viewModel">Instance of the dialog ViewModel</param>
        bool? ShowDialog<TViewModel>(TViewModel viewModel) where TViewModel : IDialogRequestClose;

        /// <summary>
        /// Open a dialog window without blocking the calling thread
        /// </summary>
        /// <typeparam name="TViewModel">Dialog ViewModel type</typeparam>
        void Show<TViewModel>(TViewModel viewModel) where TViewModel : IDialogRequestClose;

    }
}
