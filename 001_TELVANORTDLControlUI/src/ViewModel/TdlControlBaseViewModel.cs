using System;
using System.ComponentModel;
using CommunityToolkit.Mvvm.ComponentModel;
using CommunityToolkit.Mvvm.Input;
using CommunityToolkit.Mvvm.Messaging;
using mtAnalyzerCom;
using TELVANOR.TDLControl.Common;
using TELVANOR.TDLControl.Common.Localization;
using TELVANOR.TDLControl.UI.Messages;

namespace TELVANOR.TDLControl.UI.ViewModel
{
    /// <summary>
    /// Base of all view models: messenger (the default one, on which the manager sends the device
    /// events), tab selection, user mode, configuration refresh, logging, texts, busy state and disposal.
    /// </summary>
    [CLSCompliant(false)]
    public abstract class TdlControlBaseViewModel : ObservableRecipient, IDisposable
    {
        private bool isBusy;
        private bool isNormalUser = true;
        private bool isExpertUser;
        private bool isServiceUser;

        protected TdlControlBaseViewModel()
        {
            Messenger.Register<TdlControlBaseViewModel, TabItemChangedMessage>(this, (r, m) =>
            {
                r.SelectedTabViewType = m.EnumTabViewType;
                r.TabItemChanged(m);
            });
            Messenger.Register<TdlControlBaseViewModel, ConfigIdEventArgs>(this, (r, m) => r.ScreenAutoRefresh(m));
            Messenger.Register<TdlControlBaseViewModel, UserModeChangedMessage>(this, (r, m) =>
            {
                r.IsNormalUser = m.EnumUserModeType == EnumUserModeTypes.Normal;
                r.IsExpertUser = m.EnumUserModeType == EnumUserModeTypes.Expert;
                r.IsServiceUser = m.EnumUserModeType == EnumUserModeTypes.Service;
                r.UserModeChanged(m);
            });
            LoadedCommand = new RelayCommand(OnLoaded);
            ClosingCommand = new RelayCommand<CancelEventArgs>(OnClosing);
        }

        protected ServiceManager ServiceManager => App.Current.ServiceManager;

        protected ILogManager LogManager => ServiceManager.LogMgr;

        protected LocalizedResources Resources => LocalizationService.Instance.Resources;

        /// <summary>
        /// The tab last selected in the tab section.
        /// </summary>
        public EnumTabViewTypes SelectedTabViewType { get; set; }

        /// <summary>
        /// True until the view model has read its tab once; the first read sets the flash baseline.
        /// </summary>
        protected bool IsTabOpenedFirstTime { get; set; } = true;

        /// <summary>
        /// The user mode flags notify, so views bound to them follow a mode change.
        /// </summary>
        public bool IsNormalUser
        {
            get => isNormalUser;
            set => SetProperty(ref isNormalUser, value);
        }

        public bool IsExpertUser
        {
            get => isExpertUser;
            set => SetProperty(ref isExpertUser, value);
        }

        public bool IsServiceUser
        {
            get => isServiceUser;
            set => SetProperty(ref isServiceUser, value);
        }

        public virtual bool IsBusy
        {
            get => isBusy;
            set => SetProperty(ref isBusy, value);
        }

        /// <summary>
        /// Bound by the view to its Loaded event.
        /// </summary>
        public IRelayCommand LoadedCommand { get; }

        /// <summary>
        /// Bound by a dialog window to its Closing event.
        /// </summary>
        public IRelayCommand<CancelEventArgs> ClosingCommand { get; }

        protected virtual void OnLoaded()
        {
        }

        protected virtual void OnClosing(CancelEventArgs eventArgs)
        {
        }

        protected virtual void TabItemChanged(TabItemChangedMessage message)
        {
        }

        protected virtual void ScreenAutoRefresh(ConfigIdEventArgs message)
        {
        }

        protected virtual void UserModeChanged(UserModeChangedMessage message)
        {
        }

        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }

        /// <summary>
        /// The base holds nothing to release: the default messenger keeps its recipients weakly.
        /// </summary>
        protected virtual void Dispose(bool disposing)
        {
        }
    }
}
