/*
 * Exposes analyzer measurement readings to bindings without storing any of them itself: every
 * property reads from and writes to an MtAnalyzerComManager fetched lazily from the application's
 * service container. The constructor subscribes the instance to EnvEventArgs2 messages, and each
 * message queues a refresh on the UI dispatcher that raises PropertyChanged for every exposed
 * property, so bindings re-read the current values from the manager. Setters write through to the
 * manager and notify only when it is available. Without a manager, getters return null or 0 and
 * setters do nothing. Whether a second gas component exists is derived from its label, not stored.
 */
using System;
using System.Collections.ObjectModel;
using System.Windows;
using TELVANOR.TDLControl.Common;
using CommunityToolkit.Mvvm.Input;
using CommunityToolkit.Mvvm.Messaging;
using mtAnalyzerCom;
using TELVANOR.TDLControl.Common.AnalysisMode;

namespace TELVANOR.TDLControl.UI.ViewModel
{
    /// <summary>
    /// Holds no measurement state of its own; all values live on the manager, so several readers of
    /// that manager observe the same figures, and this class only relays changes to bindings.
    /// </summary>
    [CLSCompliant(false)]
    public class InstallationHelperDataViewModel : TdlControlBaseViewModel, IRecipient<EnvEventArgs2>
    {
        /// <summary>
        /// MtAnalyzerComManagerInstance
        /// </summary>
        MtAnalyzerComManager? mtAnalyzerComManager;

        /// <summary>
        /// MtAnalyzerComManagerInstance
        /// </summary>
        private MtAnalyzerComManager? MtAnalyzerComManager
        {
            get
            {
                if (mtAnalyzerComManager == null)
                {
                    // The lookup repeats on every access while it returns null, so properties read
                    // before the service is registered simply report null or 0 and begin working
                    // once it is available.
                    mtAnalyzerComManager = App.Current.Services.GetService(typeof(MtAnalyzerComManager)) as MtAnalyzerComManager;
                }
                return mtAnalyzerComManager;
            }
        }

        /// <summary>
        /// コンストラクタ
        /// </summary>
        public InstallationHelperDataViewModel() : base()
        {
            // メッセージを受信するように登録
            Messenger.Register<EnvEventArgs2>(this);
        }

        /// <summary>
        /// 1成分構成か判定するフラグ
        /// </summary>
        public bool IsSingleGasDevice
        {
            get
            {
                // A null or empty second label counts as single component: with Gas2Label "" or
                // null this is true, with any non-empty label it is false. The value changes only
                // through Gas2Label, which is why that setter and the refresh both notify it.
                return string.IsNullOrEmpty(Gas2Label);
            }
        }

        /// <summary>
        /// 成分1名称
        /// </summary>
        public string? Gas1Label
        {
            get
            {
                return MtAnalyzerComManager?.MeasurementDataGas1Label;
            }
            set
            {
                if (MtAnalyzerComManager != null)
                {
                    MtAnalyzerComManager.MeasurementDataGas1Label = value;
                    OnPropertyChanged(nameof(Gas1Label));
                }
            }
        }

        /// <summary>
        /// 成分1値
        /// </summary>
        public float Gas1Concentration
        {
            get
            {
                // Zero is the fallback when no manager can be resolved, so a binding shows 0
                // rather than failing; the same rule holds for every numeric property below.
                if (MtAnalyzerComManager == null) return 0;
                return MtAnalyzerComManager.MeasurementDataGas1Concentration;
            }
            set
            {
                if (MtAnalyzerComManager != null)
                {
                    // The write goes to the manager, and the notification is raised only after it
                    // succeeds, so bindings never see a change that was not stored.
                    MtAnalyzerComManager.MeasurementDataGas1Concentration = value;
                    OnPropertyChanged(nameof(Gas1Concentration));
                }
            }
        }

        /// <summary>
        /// 成分2名称
        /// </summary>
        public string? Gas2Label
        {
            get
            {
                return MtAnalyzerComManager?.MeasurementDataGas2Label;
            }
            set
            {
                if (MtAnalyzerComManager != null)
                {
                    MtAnalyzerComManager.MeasurementDataGas2Label = value;
                    // IsSingleGasDevice is notified before Gas2Label because it is computed from
                    // this label and has no setter of its own to raise the event.
                    OnPropertyChanged(nameof(IsSingleGasDevice));
                    OnPropertyChanged(nameof(Gas2Label));
                }
            }
        }

        /// <summary>
        /// 成分2値
        /// </summary>
        public float Gas2Concentration
        {
            get
            {
                if (MtAnalyzerComManager == null) return 0;
                return MtAnalyzerComManager.MeasurementDataGas2Concentration;
            }
            set
            {
                if (MtAnalyzerComManager != null)
                {
                    MtAnalyzerComManager.MeasurementDataGas2Concentration = value;
                    OnPropertyChanged(nameof(Gas2Concentration));
                }
            }
        }

        /// <summary>
        /// 透過率%
        /// </summary>
        public float TransmissionPercent
        {
            get
            {
                if (MtAnalyzerComManager == null) return 0;
                // Each read goes straight to the manager, so the value is only as current as the
                // manager's data; bindings update when a message triggers the refresh below.
                return MtAnalyzerComManager.MeasurementDataTransmissionPercent;
            }
            set
            {
                if (MtAnalyzerComManager != null)
                {
                    MtAnalyzerComManager.MeasurementDataTransmissionPercent = value;
                    OnPropertyChanged(nameof(TransmissionPercent));
                }
            }
        }

        /// <summary>
        /// ＳＮレベル
        /// </summary>
        public float SignalToNoiseRatio
        {
            get
            {
                if (MtAnalyzerComManager == null) return 0;
                return MtAnalyzerComManager.MeasurementDataSignalToNoiseRatio;
            }
            set
            {
                if (MtAnalyzerComManager != null)
                {
                    MtAnalyzerComManager.MeasurementDataSignalToNoiseRatio = value;
                    OnPropertyChanged(nameof(SignalToNoiseRatio));
                }
            }
        }

        /// <summary>
        /// ノイズ
        /// </summary>
        public float NoiseLevel
        {
            get
            {
                if (MtAnalyzerComManager == null) return 0;
                return MtAnalyzerComManager.MeasurementDataNoiseLevel;
            }
            set
            {
                if (MtAnalyzerComManager != null)
                {
                    MtAnalyzerComManager.MeasurementDataNoiseLevel = value;
                    OnPropertyChanged(nameof(NoiseLevel));
                }
            }
        }

        /// <summary>
        /// 温度ラベル
        /// </summary>
        public string? TemperatureLabel
        {
            get
            {
                return MtAnalyzerComManager?.MeasurementDataTemperatureLabel;
            }
            set
            {
                if (MtAnalyzerComManager != null)
                {
                    MtAnalyzerComManager.MeasurementDataTemperatureLabel = value;
                    OnPropertyChanged(nameof(TemperatureLabel));
                }
            }
        }

        /// <summary>
        /// 温度値
        /// </summary>
        public float TemperatureValue
        {
            get
            {
                if (MtAnalyzerComManager == null) return 0;
                return MtAnalyzerComManager.MeasurementDataTemperatureValue;
            }
            set
            {
                if (MtAnalyzerComManager != null)
                {
                    MtAnalyzerComManager.MeasurementDataTemperatureValue = value;
                    OnPropertyChanged(nameof(TemperatureValue));
                }
            }
        }

        /// <summary>
        /// 圧力ラベル
        /// </summary>
        public string? PressureLabel
        {
            get
            {
                return MtAnalyzerComManager?.MeasurementDataPressureLabel;
            }
            set
            {
                if (MtAnalyzerComManager != null)
                {
                    MtAnalyzerComManager.MeasurementDataPressureLabel = value;
                    OnPropertyChanged(nameof(PressureLabel));
                }
            }
        }
        /// <summary>
        /// 圧力値
        /// </summary>
        public float PressureValue
        {
            get
            {
                if (MtAnalyzerComManager == null) return 0;
                return MtAnalyzerComManager.MeasurementDataPressureValue;
            }
            set
            {
                if (MtAnalyzerComManager != null)
                {
                    MtAnalyzerComManager.MeasurementDataPressureValue = value;
                    OnPropertyChanged(nameof(PressureValue));
                }
            }
        }

        /// <summary>
        /// 裏メニューテストのエラー表示
        /// </summary>
        public ObservableCollection<DisplayErrorMode>? AnalysisModeWithDetailedStatus
        {
            get 
            {
                // The collection instance itself comes from the manager; replacing it through the
                // setter swaps the manager's reference, while item changes inside it reach
                // bindings through the collection's own notifications.
                return MtAnalyzerComManager?.AnalysisModeWithDetailedStatus;
            }
            set
            {
                if (MtAnalyzerComManager != null)
                {
                    // Assigning null is passed through unchanged, after which the getter returns
                    // null even though a manager exists.
                    MtAnalyzerComManager.AnalysisModeWithDetailedStatus = value;
                    OnPropertyChanged(nameof(AnalysisModeWithDetailedStatus));
                }
            }
        }

        /// <summary>
        /// 受信したメッセージを処理する
        /// </summary>
        /// <param name="message"></param>
        public void Receive(EnvEventArgs2 message)
        {
            // UIのディスパッチャーを使用して、即応答
            App.Current.Dispatcher.BeginInvoke(() =>
            {
                // ここではUIのプロパティを変更するなどの処理が可能
                NotifyAllPropertyChanged();
            });
        }

        /// <summary>
        /// 全体のPropertyChangedイベントを発行するメソッド
        /// </summary>
        private void NotifyAllPropertyChanged()
        {
            // Called by Receive through Dispatcher.BeginInvoke, which queues the work and returns
            // at once, so the message sender is not held up and these events are raised on the UI
            // thread. Any new bound property must be added here, otherwise it will not refresh
            // when a message arrives.
            OnPropertyChanged(nameof(Gas1Label));
            OnPropertyChanged(nameof(Gas1Concentration));
            OnPropertyChanged(nameof(Gas2Label));
            OnPropertyChanged(nameof(Gas2Concentration));
            // Raised with the labels because a received message may have changed Gas2Label
            // directly on the manager, bypassing the setter that would otherwise notify this
            // derived flag.
            OnPropertyChanged(nameof(IsSingleGasDevice));
            OnPropertyChanged(nameof(TransmissionPercent));
            OnPropertyChanged(nameof(SignalToNoiseRatio));
            OnPropertyChanged(nameof(NoiseLevel));
            OnPropertyChanged(nameof(TemperatureLabel));
            OnPropertyChanged(nameof(TemperatureValue));
            OnPropertyChanged(nameof(PressureLabel));
            OnPropertyChanged(nameof(PressureValue));
            OnPropertyChanged(nameof(AnalysisModeWithDetailedStatus));
        }
    }
}
