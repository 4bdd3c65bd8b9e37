using System;
using System.Collections.Generic;
using System.Windows;
using TELVANOR.TDLControl.UI.ViewModel;

namespace TELVANOR.TDLControl.UI
{
    /// <summary>
    /// Loads the view registered for a view model and shows it.
    /// Modal dialogs get the owner window passed to the constructor as parent.
    /// </summary>
    public class DialogService : IDialogService
    {
        /// <summary>
        /// Only ShowDialog uses the owner; windows opened by Show get none.
        /// </summary>
        private readonly Window Owner;

        /// <summary>
        /// Maps a view model type to its view type, one view per view model type.
        /// </summary>
        public IDictionary<Type, Type> Mappings { get; }

        /// <summary>
        /// Stores the owner window and creates an empty mapping list.
        /// </summary>
        public DialogService(Window owner)
        {
            Owner = owner;

            Mappings = new Dictionary<Type, Type>();
        }
        #region --> Public Method

        /// <summary>
        /// Passed the <param name="TView" /> and <param name="TViewModel"/> to allow show desire view.
        /// </summary>
        public void Register<TViewModel, TView>()
                    where TViewModel : IDialogRequestClose
                    where TView : IDialog
        {
            // Registering the same pair again does nothing, so each place that shows a dialog may
            // register it; another view for the same view model type throws rather than replacing
            // the first.
            if (Mappings.TryGetValue(typeof(TViewModel), out Type mapped) && mapped == typeof(TView))
                return;
            if (mapped != null)
                throw new ArgumentException(string.Format("Type {0} is already mapped with type {1}", typeof(TViewModel), typeof(TView)));

            Mappings.Add(typeof(TViewModel), typeof(TView));
        }

        /// <summary>
        /// Remove from CloseRequested list.
        /// And, return DialogResult value to events.
        /// </summary>
        /// <param name="viewModel">Its type like <see cref="CustomDialogueOkCancelVM" />,<see cref="CustomDialogYesNoVM"/></param>
        /// <returns> Return <see cref="bool" />with nullable.</returns>
        public bool? ShowDialog<TViewModel>(TViewModel viewModel)
            where TViewModel : IDialogRequestClose
        {
            // The lookup uses the generic type argument, so an unregistered type throws
            // KeyNotFoundException.
            Type targetTypeView = Mappings[typeof(TViewModel)];

            // The view type needs a public parameterless constructor.
            IDialog dialog = (IDialog)Activator.CreateInstance(targetTypeView);

            // Detaches itself first, so one close request is handled at most once. Setting
            // DialogResult closes the modal window; a null result closes it directly.
            void handler(object sender, DialogCloseRequestedEventArgs e)
            {
                viewModel.CloseRequested -= handler;
                if (e.DialogResult.HasValue)
                {
                    dialog.DialogResult = e.DialogResult;
                }
                else
                {
                    dialog.Close();
                }
            }
            // Must be attached before ShowDialog, which blocks until the window closes.
            viewModel.CloseRequested += handler;
            dialog.DataContext = viewModel;
            HandOnClosing(dialog, viewModel);
            // The owner must be set before showing, so the dialog stays above its parent.
            dialog.Owner = Owner;

            bool? result = dialog.ShowDialog();
            // A window closed with its X sent no close request: the handler is detached here, so
            // the next opening's first request reaches its own window.
            viewModel.CloseRequested -= handler;
            return result;
        }

        /// <summary>
        /// Shows the registered view without owner and without waiting for it.
        /// </summary>
        /// <param name="viewModel">View model used as data context of the view.</param>
        public void Show<TViewModel>(TViewModel viewModel)
            where TViewModel : IDialogRequestClose
        {
            Type targetTypeView = Mappings[typeof(TViewModel)];

            IDialog dialog = (IDialog)Activator.CreateInstance(targetTypeView);

            void handler(object sender, DialogCloseRequestedEventArgs e)
            {
                viewModel.CloseRequested -= handler;
                dialog.Close();
            }

            // No owner; a close request from the view model closes this window.
            viewModel.CloseRequested += handler;
            dialog.DataContext = viewModel;
            HandOnClosing(dialog, viewModel);
            // Returns at once, without waiting for the window to close.
            dialog.Show();
        }
        #endregion

        /// <summary>
        /// The window's Closing event goes to the view model's ClosingCommand (OnClosing).
        /// </summary>
        private static void HandOnClosing(IDialog dialog, object viewModel)
        {
            if (dialog is Window window && viewModel is TdlControlBaseViewModel baseViewModel)
            {
                window.Closing += (sender, e) => baseViewModel.ClosingCommand.Execute(e);
            }
        }
    }
}
