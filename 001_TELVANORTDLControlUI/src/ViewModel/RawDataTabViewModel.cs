/*
 * Parent view model of the raw data tab. It reports busy while either the raw data graph or the
 * scan parameter view model is busy, both resolved lazily from the service container, and
 * re-raises IsBusy on environment messages.
 */
using CommunityToolkit.Mvvm.Messaging;
using TELVANOR.TDLControl.Common;
using TELVANOR.TDLControl.UI.ViewModel;
using mtAnalyzerCom;
using System;

namespace TELVANOR.TDLControl.UI.ViewModel
{
    [CLSCompliant(false)]
    public sealed class RawDataTabViewModel : TdlControlBaseViewModel,
        IRecipient<EnvEventArgs2>
    {
        #region -- Variables Declarations --

        private RawDataTabGraphViewModel rawDataTabGraphViewModel;
        private ScanParameterViewModel scanParameterViewModel;

        #endregion

        #region -- Constructor --

        [CLSCompliant(false)]
        public RawDataTabViewModel()
        {
            Messenger.Register<EnvEventArgs2>(this);

        }
        #endregion

        #region -- Properties --

        /// <summary>
        /// Resolved on first use; the direct cast gives null if nothing is registered, and the
        /// lookup repeats on each access until one is.
        /// </summary>
        private RawDataTabGraphViewModel RawDataTabGraphViewModel
        {
            get
            {
                if (rawDataTabGraphViewModel == null)
                {
                    rawDataTabGraphViewModel = (RawDataTabGraphViewModel)App.Current.Services.GetService(typeof(RawDataTabGraphViewModel));
                }

                return rawDataTabGraphViewModel;
            }
        }

        private ScanParameterViewModel ScanParameterViewModel
        {
            get
            {
                if (scanParameterViewModel == null)
                {
                    scanParameterViewModel = (ScanParameterViewModel)App.Current.Services.GetService(typeof(ScanParameterViewModel));
                }
                return scanParameterViewModel;
            }
        }

        public override bool IsBusy
        {
            get
            {
                // The || short-circuits, so the scan parameter view model is resolved and checked
                // only when the graph is not busy.
                return (RawDataTabGraphViewModel != null && RawDataTabGraphViewModel.IsBusy) ||
                       (ScanParameterViewModel != null && ScanParameterViewModel.IsBusy);
            }
        }

        #endregion

        #region -- Public Methods --

        public void Receive(EnvEventArgs2 message)
        {
            // Only the visible tab (or one of its nested parts) or a diagnostic-file run needs the busy state re-read.
            if (SelectedTabViewType == EnumTabViewTypes.View_RawDataTab || SelectedTabViewType == EnumTabViewTypes.RawDataTab
                || SelectedTabViewType == EnumTabViewTypes.ViewScanParameters || App.CreatingDiagnosticFile)
            {
                OnPropertyChanged(nameof(IsBusy));
            }
        }

        #endregion

        #region -- Override Methods --

        /// <summary>
        /// Disposes only the children that were resolved; those never accessed stay null.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            rawDataTabGraphViewModel?.Dispose();
            scanParameterViewModel?.Dispose();
            base.Dispose(disposing);
            GC.Collect();
        }

        #endregion

    }
}
