/*
 * View model for a dialog in which the user picks the left or right chart axis and enters its
 * minimum and maximum. The two CanShow flags decide which axes appear in the axis list. Each flag
 * change rebuilds that list and reselects its first entry. Apply closes the dialog with a true
 * result only when the selected axis has a maximum strictly above its minimum; otherwise it shows
 * a message. Any later edit to a bound or to the axis choice clears that message, and Close always
 * reports a false result.
 */
using CommunityToolkit.Mvvm.Input;
using DevExpress.Mvvm;
using TELVANOR.TDLControl.Common;
using TELVANOR.TDLControl.Common.Enums;
using TELVANOR.TDLControl.UI;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;

namespace TELVANOR.TDLControl.UI.ViewModel
{
    [CLSCompliant(false)]
    public class CustomDialogAdjustMinMaxValueViewModel : TdlControlBaseViewModel, IDialogRequestClose
    {
        /// <summary>
        /// Both axes keep their own bounds, but only the selected axis's pair is validated on
        /// Apply.
        /// </summary>
        private double minLeft, maxLeft, minRight, maxRight;
        private bool canShowLeftAxis;
        private bool canShowRightAxis;
        /// <summary>
        /// Stays null until a CanShow flag first changes, because only ReloadAxisType assigns it.
        /// </summary>
        private IList<EnumAxisType> enumAxisTypes;
        private EnumAxisType selectedEnumAxisType;
        private string userMessage = string.Empty;

        /// <summary>
        /// Decides the number of decimals in StringFormat.
        /// </summary>
        public int DecimalPlacesToDisplay { get; set; } = 4;

        public CustomDialogAdjustMinMaxValueViewModel(IDialogService dialogService)
        {
            CloseCommand = new RelayCommand(OnClose);
            ApplyCommand = new RelayCommand(ApplyAxisRange);

            // Every chart that shows this dialog resolves it first, so registering here does not
            // depend on which chart was built first.
            dialogService?.Register<CustomDialogAdjustMinMaxValueViewModel, CustomDialogAdjustMinMaxValueView>();
        }

        public string UserMessage
        {
            get { return userMessage; }
            set
            {
                userMessage = value;
                OnPropertyChanged("UserMessage");
                // HasUserMessage is computed from UserMessage, so the view must be told it may
                // have changed too.
                OnPropertyChanged("HasUserMessage");
            }
        }

        public bool HasUserMessage
        {
            get { return !string.IsNullOrEmpty(UserMessage); }
        }

        public double MinLeft
        {
            get
            { return minLeft; }
            set
            {
                minLeft = value;
                // Editing a bound removes any earlier invalid-range message, so the error shows
                // only until the user changes the input.
                UserMessage = "";
                OnPropertyChanged("MinLeft");
            }
        }
        public double MaxLeft
        {
            get { return maxLeft; }
            set
            {
                maxLeft = value;
                UserMessage = "";
                OnPropertyChanged("MaxLeft");
            }
        }

        public double MinRight
        {
            get { return minRight; }
            set
            {
                minRight = value;
                UserMessage = "";
                OnPropertyChanged("MinRight");
            }
        }
        public double MaxRight
        {
            get { return maxRight; }
            set
            {
                maxRight = value;
                UserMessage = "";
                OnPropertyChanged("MaxRight");
            }
        }

        public bool CanShowLeftAxis
        {
            get { return canShowLeftAxis; }
            set
            {
                // The flags start false, so setting false first changes nothing and leaves the
                // axis list unbuilt.
                if (canShowLeftAxis != value)
                {
                    canShowLeftAxis = value;
                    ReloadAxisType();
                    OnPropertyChanged("CanShowLeftAxis");
                }
            }
        }

        public bool CanShowRightAxis
        {
            get { return canShowRightAxis; }
            set
            {
                if (canShowRightAxis != value)
                {
                    canShowRightAxis = value;
                    ReloadAxisType();
                    OnPropertyChanged("CanShowRightAxis");
                }
            }
        }

        public IList<EnumAxisType> EnumAxisTypes
        {
            get { return enumAxisTypes; }
        }

        public EnumAxisType SelectedEnumAxisType
        {
            get { return selectedEnumAxisType; }
            set
            {
                // Changing the axis also clears the message and raises change notices for the
                // per-axis enable flags, because those depend on this choice.
                selectedEnumAxisType = value;
                UserMessage = "";
                OnPropertyChanged("SelectedEnumAxisType");
                OnPropertyChanged("CanShowAxisRange");
                OnPropertyChanged("EnableLeftAxis");
                OnPropertyChanged("EnableRightAxis");
            }
        }

        public IRelayCommand CloseCommand { get; }
        public IRelayCommand ApplyCommand { get; }

        public event EventHandler<DialogCloseRequestedEventArgs> CloseRequested;

        public bool IsMinMaxValid
        {
            get
            {
                // Strict comparison: with MinLeft 10 and MaxLeft 10 this returns false, so equal
                // bounds are rejected for the selected axis.
                if (SelectedEnumAxisType == EnumAxisType.Left)
                {
                    return MaxLeft > MinLeft;
                }
                else if (SelectedEnumAxisType == EnumAxisType.Right)
                {
                    return MaxRight > MinRight;
                }
                // Any other selected value counts as invalid, so Apply never closes the dialog for
                // it.
                return false;
            }
        }

        /// <summary>
        /// False when the left bounds are equal and non-zero, which would give a zero span; 0 to 0
        /// means no manual range. Checked for the axis not selected, which IsMinMaxValid skips.
        /// </summary>
        public bool IsLeftRangeUsable
        {
            get { return MinLeft != MaxLeft || MaxLeft == 0; }
        }

        /// <summary>
        /// As IsLeftRangeUsable, for the right bounds.
        /// </summary>
        public bool IsRightRangeUsable
        {
            get { return MinRight != MaxRight || MaxRight == 0; }
        }

        public bool EnableLeftAxis
        {
            get
            {
                if (SelectedEnumAxisType == EnumAxisType.Left)
                {
                    return true;
                }
                return false;
            }
        }

        public bool EnableRightAxis
        {
            get
            {
                if (SelectedEnumAxisType == EnumAxisType.Right)
                {
                    return true;
                }
                return false;
            }
        }

        public string StringFormat
        {
            // With the default of 4 this gives "F4", a fixed-point format that shows 2.5 as
            // 2.5000.
            get { return string.Format("F{0}", DecimalPlacesToDisplay); }
        }

        private void ReloadAxisType()
        {
            // Built from all enum values every time, so an axis that was hidden comes back once
            // its flag is set again.
            enumAxisTypes = Enum.GetValues(typeof(EnumAxisType)).Cast<EnumAxisType>().ToList();
            if (!canShowLeftAxis)
            {
                enumAxisTypes.Remove(EnumAxisType.Left);
            }
            if (!canShowRightAxis)
            {
                enumAxisTypes.Remove(EnumAxisType.Right);
            }
            // The list change is raised before the new selection is set, so the view has the new
            // items when the selection changes.
            OnPropertyChanged("EnumAxisTypes");
            // Resets the choice to the first allowed axis. If both axes are hidden, FirstOrDefault
            // gives the enum's default value.
            SelectedEnumAxisType = enumAxisTypes.FirstOrDefault();
        }

        private void OnClose()
        {
            try
            {
                // False tells the listener the dialog was dismissed without applying a range.
                CloseRequested?.Invoke(this, new DialogCloseRequestedEventArgs(false));
            }
            catch (Exception ex)
            {
                // An exception from a CloseRequested handler is logged here rather than passed up
                // the command.
                LogManager.WriteError(string.Empty, ex);
            }
        }
        public void ApplyAxisRange()
        {
            if (IsMinMaxValid)
            {
                UserMessage = "";
                // True tells the listener to read the bounds of the selected axis.
                CloseRequested?.Invoke(this, new DialogCloseRequestedEventArgs(true));
            }
            else
            {
                // This message stays visible until a bound or the axis selection is changed.
                UserMessage = Resources.MsgInvalidRange;
            }
        }
    }
}
