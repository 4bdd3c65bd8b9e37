/*
 * Parent view model of the laser ramp tab. It exposes the busy state of the shared
 * LaserRampStimulusViewModel and re-raises IsBusy on environment and tab-change messages while the
 * tab is shown or a diagnostic file is being created.
 */
using CommunityToolkit.Mvvm.Messaging;
using TELVANOR.TDLControl.Common;
using TELVANOR.TDLControl.UI.Messages;
using mtAnalyzerCom;
using System;

namespace TELVANOR.TDLControl.UI.ViewModel
{
    [CLSCompliant(false)]
    public sealed class LaserRampViewModel : TdlControlBaseViewModel,
        IRecipient<EnvEventArgs2>
    {

        #region -- Variables Declarations --
        private LaserRampStimulusViewModel laserRampStimulusViewModel;
        #endregion
        #region -- Constructors --
        [CLSCompliant(false)]
        public LaserRampViewModel()
        {
            Messenger.Register<EnvEventArgs2>(this);
        }

        #endregion

        #region -- Properties --

        /// <summary>
        /// Resolved from the service container on first use; when nothing is registered it stays
        /// null and IsBusy reads false.
        /// </summary>
        private LaserRampStimulusViewModel LaserRampStimulusViewModel
        {
            get
            {
                if (laserRampStimulusViewModel == null)
                {
                    laserRampStimulusViewModel = (LaserRampStimulusViewModel)App.Current.Services.GetService(typeof(LaserRampStimulusViewModel));
                }
                return laserRampStimulusViewModel;
            }
        }

        public override bool IsBusy
        {
            get
            {
                return LaserRampStimulusViewModel != null && LaserRampStimulusViewModel.IsBusy;
            }
        }


        #endregion

        #region -- Public Methods --

        /// <summary>
        /// Only re-raises IsBusy; the value itself is read from the stimulus view model on each
        /// access.
        /// </summary>
        public void Receive(EnvEventArgs2 message)
        {
            if (SelectedTabViewType == EnumTabViewTypes.View_LaserRampStimulusTab || App.CreatingDiagnosticFile)
            {
                OnPropertyChanged(nameof(IsBusy));
            }
        }

        #endregion

        #region -- Override Methods --

        protected override void TabItemChanged(TabItemChangedMessage message)
        {
            if (SelectedTabViewType == EnumTabViewTypes.View_LaserRampStimulusTab || App.CreatingDiagnosticFile)
            {
                OnPropertyChanged(nameof(IsBusy));
            }
        }

        protected override void Dispose(bool disposing)
        {
            // Disposes the child only if it was resolved earlier.
            laserRampStimulusViewModel?.Dispose();
            base.Dispose(disposing);
            GC.Collect();
        }

        #endregion

    }
}
