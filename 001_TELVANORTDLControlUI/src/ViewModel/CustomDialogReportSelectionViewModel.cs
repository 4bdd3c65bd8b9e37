/*
 * Drives a two-step report questionnaire dialog: the user first picks troubleshooting or service,
 * then fills in a form whose values all live in one QuestionnaireInfo instance that the bound
 * properties read and write through. Next and Back switch CanShowQuestionnaire between the two
 * steps, Save raises CloseRequested with true, and OnClose resets the type choice and raises it
 * with false. Changing either report type flag clears every form field, and most field setters
 * also notify IsSaveButtonEnabled, which recomputes the required-field rules on each read. A
 * user-mode change message puts normal users straight onto the form step and others onto the type
 * selection step.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using CommunityToolkit.Mvvm.Input;
using TELVANOR.TDLControl.Common;
using TELVANOR.TDLControl.Common.Enums;
using TELVANOR.TDLControl.UI.Messages;

namespace TELVANOR.TDLControl.UI.ViewModel
{
    [CLSCompliant(false)]
    public class CustomDialogReportSelectionViewModel : TdlControlBaseViewModel, IDialogRequestClose
    {
        /// <summary>
        /// These limits are passed to the view through the MaxExpectedGasCompositionTextCount,
        /// MaxYesReportFindingTextCount and MaxMultilineTextCount properties.
        /// </summary>
        private const int CONST_MAX_LENGTH_ONE_HUNDRED = 100;
        private const int CONST_MAX_LENGTH_TWO_HUNDRED = 200;
        private const int CONST_MAX_LENGTH_THREE_THOUSAND = 3000;

        /// <summary>
        /// False shows the report type selection step; true shows the questionnaire form.
        /// </summary>
        private bool canShowQuestionnaire;
        /// <summary>
        /// These option lists hold every value of their enum in the order Enum.GetValues returns,
        /// and are filled once in the constructor.
        /// </summary>
        private IList<EnumTemperatureType> temperatureTypes;
        private IList<EnumAnalyzerPlaceType> analyzerPlaceTypes;
        private IList<EnumGProPowerType> gProPowerTypes;
        private IList<EnumPressureType> pressureTypes;
        private string userMessage = string.Empty;
        /// <summary>
        /// The one backing store for the type flags, texts, values and selections; the property
        /// that exposes it has no setter, so this instance is never replaced.
        /// </summary>
        private QuestionnaireInfo questionnaireInfo = new QuestionnaireInfo();
        /// <summary>
        /// Built once in the constructor from a resource string, one line per segment.
        /// </summary>
        private StringBuilder tooltipTroubleshootingMalfunction = new StringBuilder();

        public CustomDialogReportSelectionViewModel(IDialogService dialogService)
        {
            this.CloseCommand = new RelayCommand(this.OnClose);
            this.NextCommand = new RelayCommand(this.Next);
            this.BackCommand = new RelayCommand(this.Back);
            this.SaveCommand = new RelayCommand(this.Save);

            // The resource marks line breaks with a literal backslash followed by n, which is the
            // two-character separator "\\n" here; e.g. a resource reading A\nB becomes the two
            // lines "A" and "B".
            foreach (var line in Resources.TooltipTroubleshootingMalfunction?.Split(new string[] { "\\n" }, StringSplitOptions.None))
            {
                this.TooltipTroubleshootingMalfunction.AppendLine(line);
            }

            // Fills the four option lists that the selection properties pick from.
            this.temperatureTypes = Enum.GetValues(typeof(EnumTemperatureType)).Cast<EnumTemperatureType>().ToList();
            this.analyzerPlaceTypes = Enum.GetValues(typeof(EnumAnalyzerPlaceType)).Cast<EnumAnalyzerPlaceType>().ToList();
            this.gProPowerTypes = Enum.GetValues(typeof(EnumGProPowerType)).Cast<EnumGProPowerType>().ToList();
            this.pressureTypes = Enum.GetValues(typeof(EnumPressureType)).Cast<EnumPressureType>().ToList();
        }

        public string HeaderText
        {
            get
            {
                // Joins the application name and the current group box header with a single space,
                // so it changes whenever the report type changes.
                return Resources.ApplicationName + " " + GroupBoxHeader;
            }
        }

        public string GroupBoxHeader
        {
            get
            {
                // When neither type is selected, the service header is returned.
                if (this.IsTroubleshootSelected)
                {
                    return Resources.TroubleshootingQuestionnaire;
                }

                return Resources.ServiceQuestionnaire;
            }
        }

        public string UserMessage
        {
            get
            {
                return this.userMessage;
            }

            set
            {
                // Only a real change raises a notification.
                if (this.userMessage != value)
                {
                    this.userMessage = value;
                    this.OnPropertyChanged("UserMessage");
                }
            }
        }

        public QuestionnaireInfo QuestionnaireInfo
        {
            get
            {
                return this.questionnaireInfo;
            }
        }

        /// <summary>
        /// This setter does not change IsServiceSelected; the two flags are stored separately in
        /// QuestionnaireInfo.
        /// </summary>
        public bool IsTroubleshootSelected
        {
            get
            {
                return this.QuestionnaireInfo.IsTroubleshootType;
            }

            set
            {
                if (this.QuestionnaireInfo.IsTroubleshootType != value)
                {
                    this.QuestionnaireInfo.IsTroubleshootType = value;
                    // ClearAllFields runs through the public setters, so every cleared field sends
                    // its own change notification before the type-related ones below.
                    this.ClearAllFields();

                    // The headers and the Next button state depend on the type flags, so they are
                    // refreshed together.
                    this.OnPropertyChanged("IsTroubleshootSelected");
                    this.OnPropertyChanged("GroupBoxHeader");
                    this.OnPropertyChanged("IsNextButtonEnabled");
                    this.OnPropertyChanged("HeaderText");
                }
            }
        }

        public bool IsServiceSelected
        {
            get
            {
                return this.QuestionnaireInfo.IsServiceType;
            }

            set
            {
                if (this.QuestionnaireInfo.IsServiceType != value)
                {
                    // Like the troubleshooting flag, this does not touch the other flag, and it
                    // clears the whole form on every change.
                    this.QuestionnaireInfo.IsServiceType = value;
                    this.ClearAllFields();

                    this.OnPropertyChanged("IsServiceSelected");
                    this.OnPropertyChanged("GroupBoxHeader");
                    this.OnPropertyChanged("IsNextButtonEnabled");
                    this.OnPropertyChanged("HeaderText");
                }
            }
        }

        /// <summary>
        /// Switched by Next, Back, OnClose and UserModeChanged to choose which step of the dialog
        /// is visible.
        /// </summary>
        public bool CanShowQuestionnaire
        {
            get
            {
                return this.canShowQuestionnaire;
            }

            set
            {
                if (this.canShowQuestionnaire != value)
                {
                    this.canShowQuestionnaire = value;
                    this.OnPropertyChanged("CanShowQuestionnaire");
                }
            }
        }

        /// <summary>
        /// IsSaveButtonEnabled is notified because it requires this text when troubleshooting is
        /// selected.
        /// </summary>
        public string TroubleshootMalfunctionDescription
        {
            get
            {
                return this.QuestionnaireInfo.TroubleshootMalfunctionDescription;
            }

            set
            {
                if (this.QuestionnaireInfo.TroubleshootMalfunctionDescription != value)
                {
                    this.QuestionnaireInfo.TroubleshootMalfunctionDescription = value;
                    this.OnPropertyChanged("TroubleshootMalfunctionDescription");
                    this.OnPropertyChanged("IsSaveButtonEnabled");
                }
            }
        }

        /// <summary>
        /// Required for saving when the service type is selected.
        /// </summary>
        public string ServicePurposeDescription
        {
            get
            {
                return this.QuestionnaireInfo.ServicePurposeDescription;
            }

            set
            {
                if (this.QuestionnaireInfo.ServicePurposeDescription != value)
                {
                    this.QuestionnaireInfo.ServicePurposeDescription = value;
                    this.OnPropertyChanged("ServicePurposeDescription");
                    this.OnPropertyChanged("IsSaveButtonEnabled");
                }
            }
        }

        /// <summary>
        /// Null means no date has been chosen, which keeps Save disabled for troubleshooting.
        /// </summary>
        public DateTime? StartDateTime
        {
            get
            {
                return this.QuestionnaireInfo.StartDateTime;
            }

            set
            {
                if (this.QuestionnaireInfo.StartDateTime != value)
                {
                    this.QuestionnaireInfo.StartDateTime = value;
                    this.OnPropertyChanged("StartDateTime");
                    this.OnPropertyChanged("IsSaveButtonEnabled");
                }
            }
        }

        /// <summary>
        /// Must not be before StartDateTime or after the current time for troubleshooting to be
        /// saved.
        /// </summary>
        public DateTime? EndDateTime
        {
            get
            {
                return this.QuestionnaireInfo.EndDateTime;
            }

            set
            {
                if (this.QuestionnaireInfo.EndDateTime != value)
                {
                    this.QuestionnaireInfo.EndDateTime = value;
                    this.OnPropertyChanged("EndDateTime");
                    this.OnPropertyChanged("IsSaveButtonEnabled");
                }
            }
        }

        /// <summary>
        /// Read fresh on every access and used as the upper bound for both dates; it raises no
        /// notification, so the Save state only re-evaluates when another property changes.
        /// </summary>
        public DateTime CurrentDateTime
        {
            get
            {
                return DateTime.Now;
            }
        }

        /// <summary>
        /// Required for saving for both report types.
        /// </summary>
        public string ExpectedGasComposition
        {
            get
            {
                return this.QuestionnaireInfo.ExpectedGasComposition;
            }

            set
            {
                if (this.QuestionnaireInfo.ExpectedGasComposition != value)
                {
                    this.QuestionnaireInfo.ExpectedGasComposition = value;
                    this.OnPropertyChanged("ExpectedGasComposition");
                    this.OnPropertyChanged("IsSaveButtonEnabled");
                }
            }
        }

        /// <summary>
        /// IsSaveButtonEnabled treats 0 as not filled in, so a temperature of exactly 0 can never
        /// be saved.
        /// </summary>
        public float TemperatureValue
        {
            get
            {
                return this.QuestionnaireInfo.TemperatureValue;
            }

            set
            {
                if (this.QuestionnaireInfo.TemperatureValue != value)
                {
                    this.QuestionnaireInfo.TemperatureValue = value;
                    this.OnPropertyChanged("TemperatureValue");
                    this.OnPropertyChanged("IsSaveButtonEnabled");
                }
            }
        }

        /// <summary>
        /// The setter raises no notification, so replacing the builder after binding does not
        /// refresh the view.
        /// </summary>
        public StringBuilder TooltipTroubleshootingMalfunction
        {
            get
            {
                return this.tooltipTroubleshootingMalfunction;
            }

            set
            {
                this.tooltipTroubleshootingMalfunction = value;
            }
        }

        /// <summary>
        /// Like TemperatureValue, 0 counts as missing for the Save rules.
        /// </summary>
        public float PressureValue
        {
            get
            {
                return this.QuestionnaireInfo.PressureValue;
            }

            set
            {
                if (this.QuestionnaireInfo.PressureValue != value)
                {
                    this.QuestionnaireInfo.PressureValue = value;
                    this.OnPropertyChanged("PressureValue");
                    this.OnPropertyChanged("IsSaveButtonEnabled");
                }
            }
        }

        public IList<EnumTemperatureType> TemperatureTypes
        {
            get
            {
                return this.temperatureTypes;
            }

            set
            {
                this.temperatureTypes = value;
            }
        }

        /// <summary>
        /// The selection setters do not notify IsSaveButtonEnabled because the Save rules never
        /// read them.
        /// </summary>
        public EnumTemperatureType SelectedTemperatureType
        {
            get
            {
                return this.QuestionnaireInfo.TemperatureType;
            }

            set
            {
                if (this.QuestionnaireInfo.TemperatureType != value)
                {
                    this.QuestionnaireInfo.TemperatureType = value;
                    this.OnPropertyChanged("SelectedTemperatureType");
                }
            }
        }

        public IList<EnumAnalyzerPlaceType> AnalyzerPlaceTypes
        {
            get
            {
                return this.analyzerPlaceTypes;
            }

            set
            {
                this.analyzerPlaceTypes = value;
            }
        }

        public EnumAnalyzerPlaceType SelectedAnalyzerPlaceType
        {
            get
            {
                return this.QuestionnaireInfo.AnalyzerPlaceType;
            }

            set
            {
                if (this.QuestionnaireInfo.AnalyzerPlaceType != value)
                {
                    this.QuestionnaireInfo.AnalyzerPlaceType = value;
                    this.OnPropertyChanged("SelectedAnalyzerPlaceType");
                }
            }
        }

        public IList<EnumGProPowerType> GProPowerTypes
        {
            get
            {
                return this.gProPowerTypes;
            }

            set
            {
                this.gProPowerTypes = value;
            }
        }

        public EnumGProPowerType SelectedGProPowerType
        {
            get
            {
                return this.QuestionnaireInfo.GProPowerType;
            }

            set
            {
                if (this.QuestionnaireInfo.GProPowerType != value)
                {
                    this.QuestionnaireInfo.GProPowerType = value;
                    this.OnPropertyChanged("SelectedGProPowerType");
                }
            }
        }

        public IList<EnumPressureType> PressureTypes
        {
            get
            {
                return this.pressureTypes;
            }

            set
            {
                this.pressureTypes = value;
            }
        }

        public EnumPressureType SelectedPressureType
        {
            get
            {
                return this.QuestionnaireInfo.PressureType;
            }

            set
            {
                if (this.QuestionnaireInfo.PressureType != value)
                {
                    this.QuestionnaireInfo.PressureType = value;
                    this.OnPropertyChanged("SelectedPressureType");
                }
            }
        }

        /// <summary>
        /// Changing this flag can show or hide the finding text input and change which fields Save
        /// requires.
        /// </summary>
        public bool IsInputManuallyChecked
        {
            get
            {
                return this.QuestionnaireInfo.IsInputManuallyChecked;
            }

            set
            {
                if (this.QuestionnaireInfo.IsInputManuallyChecked != value)
                {
                    this.QuestionnaireInfo.IsInputManuallyChecked = value;
                    this.OnPropertyChanged("IsInputManuallyChecked");
                    this.OnPropertyChanged("CanShowYesReportFindingTextButton");
                    this.OnPropertyChanged("IsSaveButtonEnabled");
                    // Runs after the flag is stored, so the finding text is cleared only once both
                    // manual boxes are unchecked.
                    this.ClearYesReportFindingText();
                }
            }
        }

        public bool IsOutputManuallyChecked
        {
            get
            {
                return this.QuestionnaireInfo.IsOutputManuallyChecked;
            }

            set
            {
                if (this.QuestionnaireInfo.IsOutputManuallyChecked != value)
                {
                    this.QuestionnaireInfo.IsOutputManuallyChecked = value;
                    this.OnPropertyChanged("IsOutputManuallyChecked");
                    this.OnPropertyChanged("CanShowYesReportFindingTextButton");
                    this.OnPropertyChanged("IsSaveButtonEnabled");
                    // Same rule as for the input box: unchecking the last of the two boxes empties
                    // the finding text.
                    this.ClearYesReportFindingText();
                }
            }
        }

        /// <summary>
        /// Required, when service is selected, as soon as either manual box is checked.
        /// </summary>
        public string YesReportFindingText
        {
            get
            {
                return this.QuestionnaireInfo.YesReportFindingText;
            }

            set
            {
                if (this.QuestionnaireInfo.YesReportFindingText != value)
                {
                    this.QuestionnaireInfo.YesReportFindingText = value;
                    this.OnPropertyChanged("YesReportFindingText");
                    this.OnPropertyChanged("IsSaveButtonEnabled");
                }
            }
        }

        /// <summary>
        /// Back is disabled for normal users, whom UserModeChanged places directly on the form
        /// step.
        /// </summary>
        public bool IsBackButtonEnabled
        {
            get
            {
                return !this.IsNormalUser;
            }
        }

        public bool CanShowYesReportFindingTextButton
        {
            get
            {
                // E.g. service with the input box checked gives true, while troubleshooting with
                // the same box checked gives false.
                return this.IsServiceSelected && (this.IsInputManuallyChecked || this.IsOutputManuallyChecked);
            }
        }

        public bool IsNextButtonEnabled
        {
            get
            {
                // Next stays disabled until one of the two report types is chosen.
                return this.IsServiceSelected || this.IsTroubleshootSelected;
            }
        }

        /// <summary>
        /// Applies type-specific checks first and then checks shared by both types; when neither
        /// type is selected, only the shared checks apply.
        /// </summary>
        public bool IsSaveButtonEnabled
        {
            get
            {
                var isEnabled = true;
                if (this.IsServiceSelected)
                {
                    // For service, a purpose text is always required, and the finding text is
                    // required only when a manual box is checked.
                    if (string.IsNullOrWhiteSpace(this.ServicePurposeDescription))
                    {
                        isEnabled = false;
                    }
                    else if ((this.IsInputManuallyChecked || this.IsOutputManuallyChecked) && string.IsNullOrWhiteSpace(this.YesReportFindingText))
                    {
                        isEnabled = false;
                    }
                }
                else if (this.IsTroubleshootSelected)
                {
                    // For troubleshooting, the description and both dates are required.
                    if (string.IsNullOrWhiteSpace(this.TroubleshootMalfunctionDescription))
                    {
                        isEnabled = false;
                    }
                    else if (this.StartDateTime == null || this.EndDateTime == null)
                    {
                        // Dates are null after ClearAllFields, so switching to troubleshooting
                        // always starts with Save disabled.
                        isEnabled = false;
                    }
                    else if (this.StartDateTime.Value.Ticks > this.EndDateTime.Value.Ticks ||
                             this.StartDateTime.Value.Ticks > this.CurrentDateTime.Ticks ||
                             this.EndDateTime.Value.Ticks > this.CurrentDateTime.Ticks)
                    {
                        // Rejects reversed or future ranges, e.g. start at 09:00 and end at 08:00
                        // on the same day fails the first comparison.
                        isEnabled = false;
                    }
                }

                // E.g. service with purpose text, no manual boxes, temperature 20, pressure 1 and
                // gas composition text gives true; changing the pressure to 0 gives false.
                return isEnabled &&
                       this.TemperatureValue != 0 &&
                       this.PressureValue != 0 &&
                       !string.IsNullOrWhiteSpace(this.ExpectedGasComposition);
            }
        }

        /// <summary>
        /// Returns the 200-character limit.
        /// </summary>
        public int MaxYesReportFindingTextCount
        {
            get
            {
                return CustomDialogReportSelectionViewModel.CONST_MAX_LENGTH_TWO_HUNDRED;
            }
        }

        /// <summary>
        /// Returns the 100-character limit.
        /// </summary>
        public int MaxExpectedGasCompositionTextCount
        {
            get
            {
                return CustomDialogReportSelectionViewModel.CONST_MAX_LENGTH_ONE_HUNDRED;
            }
        }

        /// <summary>
        /// Returns the 3000-character limit.
        /// </summary>
        public int MaxMultilineTextCount
        {
            get
            {
                return CustomDialogReportSelectionViewModel.CONST_MAX_LENGTH_THREE_THOUSAND;
            }
        }

        /// <summary>
        /// Neither this flag nor IsZyncVersion is read by the Save rules or reset by
        /// ClearAllFields.
        /// </summary>
        public bool IsZeroSignal
        {
            get
            {
                return this.QuestionnaireInfo.IsZeroSignal;
            }

            set
            {
                if (this.QuestionnaireInfo.IsZeroSignal != value)
                {
                    this.QuestionnaireInfo.IsZeroSignal = value;
                    this.OnPropertyChanged("IsZeroSignal");
                }
            }
        }

        public bool IsZyncVersion
        {
            get
            {
                return this.QuestionnaireInfo.IsZyncVersion;
            }

            set
            {
                if (this.QuestionnaireInfo.IsZyncVersion != value)
                {
                    this.QuestionnaireInfo.IsZyncVersion = value;
                    this.OnPropertyChanged("IsZyncVersion");
                }
            }
        }

        public IRelayCommand CloseCommand { get; }

        public IRelayCommand NextCommand { get; }

        public IRelayCommand BackCommand { get; }

        public IRelayCommand SaveCommand { get; }

        public event EventHandler<DialogCloseRequestedEventArgs> CloseRequested;

        /// <summary>
        /// Resets the dialog to the selection step with troubleshooting chosen; fields are cleared
        /// only when one of the two flags actually changes, so values entered while troubleshooting
        /// was already chosen are kept.
        /// </summary>
        private void OnClose()
        {
            try
            {
                this.CanShowQuestionnaire = false;
                this.IsTroubleshootSelected = true;
                this.IsServiceSelected = false;
                // Raised after the reset, with false marking a cancel.
                this.CloseRequested?.Invoke(this, new DialogCloseRequestedEventArgs(false));
            }
            catch (Exception ex)
            {
                LogManager.WriteError(string.Empty, ex);
            }
        }

        private void Next()
        {
            // IsBackButtonEnabled is refreshed here because the user mode may have changed since
            // the dialog was opened.
            this.CanShowQuestionnaire = true;
            this.OnPropertyChanged("IsBackButtonEnabled");
        }

        private void Back()
        {
            this.CanShowQuestionnaire = false;
        }

        /// <summary>
        /// Does not check IsSaveButtonEnabled or reset the form; true marks the questionnaire as
        /// accepted, with its values left in QuestionnaireInfo.
        /// </summary>
        private void Save()
        {
            this.CloseRequested?.Invoke(this, new DialogCloseRequestedEventArgs(true));
        }

        /// <summary>
        /// Every reset goes through a property setter, so each field notifies the view; the two
        /// manual flag setters also call ClearYesReportFindingText on their way.
        /// </summary>
        private void ClearAllFields()
        {
            this.TroubleshootMalfunctionDescription = string.Empty;
            this.ServicePurposeDescription = string.Empty;
            this.ExpectedGasComposition = string.Empty;
            this.TemperatureValue = 0;
            this.PressureValue = 0;
            // Defaults for the selections after a clear: Fixed, Unknown, SL and Celsius.
            this.SelectedAnalyzerPlaceType = EnumAnalyzerPlaceType.Fixed;
            this.SelectedGProPowerType = EnumGProPowerType.Unknown;
            this.SelectedPressureType = EnumPressureType.SL;
            this.SelectedTemperatureType = EnumTemperatureType.Celsius;
            this.IsInputManuallyChecked = false;
            this.IsOutputManuallyChecked = false;
            this.YesReportFindingText = string.Empty;
            // Nulling both dates keeps Save disabled until troubleshooting dates are picked again.
            this.StartDateTime = null;
            this.EndDateTime = null;
        }

        /// <summary>
        /// Finding text is kept as long as either manual box remains checked.
        /// </summary>
        private void ClearYesReportFindingText()
        {
            if (!this.IsInputManuallyChecked && !this.IsOutputManuallyChecked)
            {
                this.YesReportFindingText = string.Empty;
            }
        }

        /// <summary>
        /// Handles the base class user-mode message: normal users go straight to the form step, and
        /// others go back to the type selection step.
        /// </summary>
        protected override void UserModeChanged(UserModeChangedMessage message)
        {
            if (this.IsNormalUser)
            {
                this.CanShowQuestionnaire = true;
            }
            else
            {
                this.CanShowQuestionnaire = false;
            }
        }
    }
}
