using CommunityToolkit.Mvvm.Input;
using TELVANOR.TDLControl.UI.View;
using System;
using System.ComponentModel;
using System.Reflection;
using System.Windows.Input;

namespace TELVANOR.TDLControl.UI.ViewModel
{
    /// <summary>
    /// AboutViewModelクラス
    /// </summary>
    [CLSCompliant(false)]
    public class AboutViewModel : TdlControlBaseViewModel, IDialogRequestClose
    {
        /// <summary>
        /// 利用許諾画面ViewModel
        /// </summary>
        private EulaViewModel? eulaViewModel;
        
        /// <summary>
        /// クローズリクエスト
        /// </summary>
        public event EventHandler<DialogCloseRequestedEventArgs>? CloseRequested;

        /// <summary>
        /// ダイアログサービス
        /// </summary>
        private IDialogService DialogService { get; set; }

        /// <summary>
        /// EULA画面追加コマンド
        /// </summary>
        public ICommand EulaCommand { get; set; }

        /// <summary>
        /// Closeコマンド
        /// </summary>
        public IRelayCommand CloseCommand { get; }

        /// <summary>
        /// コンストラクタ
        /// </summary>
        /// <param name="dialogService">ダイアログサービス</param>
        public AboutViewModel(IDialogService dialogService)
        {
            EulaCommand = new RelayCommand(EulaCommandExecuted);
            CloseCommand = new RelayCommand(OnClose);
            DialogService = dialogService;
            // The pairing is registered in the constructor, before either command can run, so it
            // is already in place when EulaCommandExecuted first calls ShowDialog.
            DialogService.Register<EulaViewModel, EulaView>();
        }

        /// <summary>
        /// バージョン番号を保有する文字列
        /// </summary>
        public string? ApplicationVersion { get; set; }

        /// <summary>
        /// 知的財産権を保有する文字列
        /// </summary>
        public string? Copyright { get; set; }


        /// <summary>
        /// 利用許諾ダイアログ用のViewModelを取得する
        /// </summary>
        public EulaViewModel EulaViewModel
        {
            get
            {
                if (eulaViewModel == null)
                {
                    // The as-cast yields null when the container has no such service or returns
                    // another type; the field then stays null, so each later read repeats the
                    // lookup until it succeeds.
                    eulaViewModel = App.Current.Services.GetService(typeof(EulaViewModel)) as EulaViewModel;
                }
                return eulaViewModel;
            }
        }

        /// <summary>
        /// ウィンドウが最大化されているかどうかを判断
        /// </summary>
        public bool CanRestoreButtonVisible
        {
            get
            {
                // Evaluated on every read; nothing in this class raises PropertyChanged for it, so
                // a binding sees a new value only when it reads the property again.
                return TELVANOR.TDLControl.UI.Helper.WindowHelper.IsWindowMaximized(Resources.About + " " + Resources.ApplicationName);
            }
        }


        /// <summary>
        ///  EulaCommand実行ハンドラ
        /// </summary>
        private void EulaCommandExecuted()
        {
            try
            {
                // Reading EulaViewModel here is what triggers the lazy lookup on the first click.
                DialogService.ShowDialog(EulaViewModel);
            }
            catch (Exception ex)
            {
                LogManager.WriteError(string.Empty, ex);
            }
        }

        /// <summary>
        /// 画面を閉じる
        /// </summary>
        private void OnClose()
        {
            try
            {
                // The false argument separates this request from the one OnClosing raises with
                // true.
                CloseRequested?.Invoke(this, new DialogCloseRequestedEventArgs(false));
            }
            catch (Exception ex)
            {
                LogManager.WriteError(string.Empty, ex);
            }
        }

        /// <summary>
        /// ロード処理
        /// </summary>
        protected override void OnLoaded()
        {
            try
            {
                Assembly? assembly = Assembly.GetEntryAssembly();
                var version = assembly?.GetName().Version;
                ApplicationVersion = $"{Resources.Version} {version?.Major}.{version?.Minor}.{version?.Build}";
                OnPropertyChanged(nameof(ApplicationVersion));
              
                var copyrightAttribute = assembly?.GetCustomAttributes(typeof(AssemblyCopyrightAttribute), false);
                if (copyrightAttribute != null && copyrightAttribute.Length > 0)
                {
                    Copyright = ((AssemblyCopyrightAttribute)copyrightAttribute[0]).Copyright;
                }
                OnPropertyChanged(nameof(Copyright));
            }
            catch (Exception ex)
            {
                LogManager.WriteError(string.Empty, ex);
            }
        }

        /// <summary>
        /// 終了処理
        /// </summary>
        /// <param name="eventArgs"></param>
        protected override void OnClosing(CancelEventArgs eventArgs)
        {
            try
            {
                base.OnClosing(eventArgs);
                // Raised after the base handling, so whatever base.OnClosing does has finished
                // before listeners react.
                CloseRequested?.Invoke(this, new DialogCloseRequestedEventArgs(true));
            }
            catch (Exception ex)
            {
                LogManager.WriteError(string.Empty, ex);
            }
        }
    }
}
