using System;
using CommunityToolkit.Mvvm.Messaging;
using mtAnalyzerCom;

namespace TELVANOR.TDLControl.UI.ViewModel
{
    /// <summary>
    /// Title bar: the connected device's title, kept in the manager's title bar model.
    /// </summary>
    [CLSCompliant(false)]
    public class TitleBarViewModel : TdlControlBaseViewModel, IRecipient<ConnectEventArgs>
    {
        private MtAnalyzerComManager mtAnalyzerComManager;

        private MtAnalyzerComManager MtAnalyzerComManager =>
            mtAnalyzerComManager ??= App.Current.Services.GetService(typeof(MtAnalyzerComManager)) as MtAnalyzerComManager;

        public TitleBarViewModel()
        {
            Messenger.Register<ConnectEventArgs>(this);
        }

        public bool ConnectionState => MtAnalyzerComManager?.ConnectionState == true;

        /// <summary>
        /// The connected title while connected, else the disconnected one.
        /// </summary>
        public string ConnectedTitle => MtAnalyzerComManager?.ConnectedTitle ?? Resources.DisconnectedTitle;

        public void Receive(ConnectEventArgs message)
        {
            try
            {
                if (MtAnalyzerComManager != null)
                {
                    MtAnalyzerComManager.ConnectedTitle = message.State ? Resources.ConnectedTitle : Resources.DisconnectedTitle;
                }
                App.Current.Dispatcher.BeginInvoke(new Action(() =>
                {
                    OnPropertyChanged(nameof(ConnectionState));
                    OnPropertyChanged(nameof(ConnectedTitle));
                }));
            }
            catch (Exception ex)
            {
                LogManager.WriteError(string.Empty, ex);
            }
        }
    }
}
