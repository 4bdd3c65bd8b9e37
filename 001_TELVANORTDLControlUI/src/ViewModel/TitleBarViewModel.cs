using System;
using System.Globalization;
using CommunityToolkit.Mvvm.Input;
using CommunityToolkit.Mvvm.Messaging;
using mtAnalyzerCom;
using TELVANOR.TDLControl.BusinessLayer;
using TELVANOR.TDLControl.Common;
using TELVANOR.TDLControl.UI.Messages;

namespace TELVANOR.TDLControl.UI.ViewModel
{
    /// <summary>
    /// Title bar: the connected device's title, kept in the manager's title bar model; the user
    /// mode, unlocked with a key for Expert and Service; the device's gas, pressure and
    /// temperature units.
    /// </summary>
    [CLSCompliant(false)]
    public class TitleBarViewModel : TdlControlBaseViewModel, IRecipient<ConnectEventArgs>
    {
        private MtAnalyzerComManager mtAnalyzerComManager;
        private IDialogService dialogService;
        private CustomDialogueOkCancelViewModel customDialogueOkCancelViewModel;

        private MtAnalyzerComManager MtAnalyzerComManager =>
            mtAnalyzerComManager ??= App.Current.Services.GetService(typeof(MtAnalyzerComManager)) as MtAnalyzerComManager;

        private CustomDialogueOkCancelViewModel CustomDialogueOkCancelViewModel =>
            customDialogueOkCancelViewModel ??= App.Current.Services.GetService(typeof(CustomDialogueOkCancelViewModel)) as CustomDialogueOkCancelViewModel;

        /// <summary>
        /// Resolved when the key dialog is first shown, which registers the dialog there.
        /// </summary>
        private IDialogService DialogService
        {
            get
            {
                if (dialogService == null)
                {
                    dialogService = App.Current.Services.GetService(typeof(IDialogService)) as IDialogService;
                    dialogService?.Register<CustomDialogueOkCancelViewModel, CustomDialogueOkCancelView>();
                }
                return dialogService;
            }
        }

        public TitleBarViewModel()
        {
            Messenger.Register<ConnectEventArgs>(this);
            ChangeUserModeCommand = new RelayCommand<EnumUserModeTypes>(ChangeUserMode);
            ChangeGasUnitCommand = new RelayCommand<object>(ChangeGasUnit);
            ChangePressureUnitCommand = new RelayCommand<object>(ChangePressureUnit);
            ChangeTemperatureUnitCommand = new RelayCommand<object>(ChangeTemperatureUnit);
        }

        public bool ConnectionState => MtAnalyzerComManager?.ConnectionState == true;

        /// <summary>
        /// The connected title while connected, else the disconnected one.
        /// </summary>
        public string ConnectedTitle => string.IsNullOrEmpty(MtAnalyzerComManager?.ConnectedTitle) ? Resources.DisconnectedTitle : MtAnalyzerComManager.ConnectedTitle;

        /// <summary>
        /// Normal switches at once; Expert and Service need a key that TDLKeyValidation accepts.
        /// </summary>
        public IRelayCommand<EnumUserModeTypes> ChangeUserModeCommand { get; }

        /// <summary>
        /// The parameter is the unit code: the index into Constants.GasUnits (0 %, 1 ppm, 2 ppb).
        /// </summary>
        public IRelayCommand<object> ChangeGasUnitCommand { get; }

        /// <summary>
        /// The parameter is an EnumPressureType.
        /// </summary>
        public IRelayCommand<object> ChangePressureUnitCommand { get; }

        /// <summary>
        /// The parameter is an EnumTemperatureType.
        /// </summary>
        public IRelayCommand<object> ChangeTemperatureUnitCommand { get; }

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

        /// <summary>
        /// The key dialog is shown again with a hint until the key passes or the user cancels; the
        /// mode changes only after the key passed.
        /// </summary>
        private void ChangeUserMode(EnumUserModeTypes userMode)
        {
            try
            {
                if (userMode != EnumUserModeTypes.Normal)
                {
                    var keyDialog = CustomDialogueOkCancelViewModel;
                    if (keyDialog == null || DialogService == null)
                    {
                        return;
                    }

                    keyDialog.TitleText = Resources.EnterKey;
                    keyDialog.Key = string.Empty;
                    keyDialog.UserMessage = string.Empty;
                    keyDialog.IsPasswordButtonPressed = false;
                    while (true)
                    {
                        if (DialogService.ShowDialog(keyDialog) != true)
                        {
                            return;
                        }

                        if (IsKeyValid(keyDialog.Key ?? string.Empty, userMode))
                        {
                            break;
                        }

                        keyDialog.UserMessage = Resources.EnterValidKey;
                    }
                }

                Messenger.Send(new UserModeChangedMessage(userMode));
            }
            catch (Exception ex)
            {
                LogManager.WriteError(string.Empty, ex);
            }
        }

        /// <summary>
        /// A key too short for the check's parts throws there; it is refused like any other.
        /// </summary>
        private bool IsKeyValid(string key, EnumUserModeTypes userMode)
        {
            try
            {
                return TDLKeyValidation.ValidateKey(key, userMode).Item1;
            }
            catch (ArgumentException ex)
            {
                LogManager.WriteError(string.Empty, ex);
                return false;
            }
        }

        private void ChangeGasUnit(object unit)
        {
            ChangeUnit(Constants.GasUnitParamName, unit,
                () => MtAnalyzerComManager.DeviceMetaData.GasType,
                value => MtAnalyzerComManager.DeviceMetaData.GasType = value,
                () => Messenger.Send(new GasTypeChangingMessage()),
                (value, previous) => Messenger.Send(new GasTypeChangedMessage(value, previous)));
        }

        private void ChangePressureUnit(object unit)
        {
            ChangeUnit(Constants.PressureUnitParamName, unit,
                () => MtAnalyzerComManager.DeviceMetaData.PressureType,
                value => MtAnalyzerComManager.DeviceMetaData.PressureType = value,
                () => Messenger.Send(new PressureTypeChangingMessage()),
                (value, previous) => Messenger.Send(new PressureTypeChangedMessage(value, previous)));
        }

        private void ChangeTemperatureUnit(object unit)
        {
            ChangeUnit(Constants.TemperatureUnitParamName, unit,
                () => MtAnalyzerComManager.DeviceMetaData.TemperatureType,
                value => MtAnalyzerComManager.DeviceMetaData.TemperatureType = value,
                () => Messenger.Send(new TemperatureTypeChangingMessage()),
                (value, previous) => Messenger.Send(new TemperatureTypeChangedMessage(value, previous)));
        }

        /// <summary>
        /// Changing stops the trends from taking samples; the unit is written to the device
        /// (temporarily, like the other parameters, until flashed) and, once written, becomes the
        /// unit new samples are converted to; Changed then converts the trend points from the
        /// previous unit to the current one and lets samples in again. A failed write leaves the
        /// unit as it was, so Changed converts nothing.
        /// </summary>
        private void ChangeUnit(string paramName, object unit, Func<int> current, Action<int> store, Action sendChanging, Action<int, int> sendChanged)
        {
            try
            {
                int value = Convert.ToInt32(unit, CultureInfo.InvariantCulture);
                int previous = current();
                if (!ConnectionState || value == previous)
                {
                    return;
                }

                sendChanging();
                try
                {
                    if (MtAnalyzerComManager.SetTDLParam_long(paramName, ref value, false))
                    {
                        store(value);
                    }
                }
                finally
                {
                    sendChanged(current(), previous);
                }
            }
            catch (Exception ex)
            {
                LogManager.WriteError(string.Empty, ex);
            }
        }
    }
}
