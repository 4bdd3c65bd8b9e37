/*
 * Hosts the result-trend OxyPlot chart and keeps its zoom state in step with the view model. Setup
 * follows the same order as the raw-data chart: resolve the view model, subscribe to its
 * ResetTrend event, hand over the PlotModel, attach to the first two axes, then call Initialize.
 * Unlike the raw-data chart, a Y zoom always pins the zoomed bounds and sends them to the view
 * model, with no previous-maximum check. An X zoom only changes the step, and an X reset is not
 * handled.
 */
using DevExpress.Mvvm.POCO;
using TELVANOR.TDLControl.UI.ViewModel;
using OxyPlot.Axes;
using System;
using System.Windows;
using System.Windows.Controls;

namespace TELVANOR.TDLControl.UI.View
{
    /// <summary>
    /// Interaction logic for RawResultGraphView.xaml
    /// </summary>
    public partial class RawResultGraphView : UserControl
    {
        public RawResultGraphView()
        {
            InitializeComponent();

            if (!this.IsInDesignMode())
            {
                this.DataContext = App.Current.Services.GetService(typeof(RawResultGraphViewModel));

                RawResultGraphViewModel vm = (RawResultGraphViewModel)this.DataContext;
                // The direct cast requires the service to return exactly this view model type.
                vm!.ResetTrend += this.RawResultGraphView_ResetTrend;

                (this.DataContext as RawResultGraphViewModel).PlotModel = this.Chart.Model;

                // Axes[0] is handled as X and Axes[1] as Y.
                this.Chart.Model.Axes[0].AxisChanged += this.RawResultGraphView_XAxisChanged;
                this.Chart.Model.Axes[1].AxisChanged += this.RawResultGraphView_YAxisChanged;

                // Initialize may reset the axes of the PlotModel, so it runs once the model is handed over.
                vm.Initialize();
            }
        }

        /// <summary>
        /// The detach steps are queued to the dispatcher because a finalizer runs off the UI
        /// thread.
        /// </summary>
        ~RawResultGraphView()
        {
            App.Current.Dispatcher.BeginInvoke(new Action(() =>
            {
                RawResultGraphViewModel vm = (RawResultGraphViewModel)this.DataContext;
                vm!.ResetTrend -= this.RawResultGraphView_ResetTrend;

                this.Chart.Model.Axes[0].AxisChanged -= this.RawResultGraphView_XAxisChanged;
                this.Chart.Model.Axes[1].AxisChanged -= this.RawResultGraphView_YAxisChanged;
            }));
        }

        /// <summary>
        /// Lets the view model return every axis to its unzoomed range; each axis then raises its
        /// Reset change.
        /// </summary>
        private void RawResultGraphView_ResetTrend(object? sender, EventArgs e)
        {
            try
            {
                this.Chart.ResetAllAxes();
            }
            catch (Exception ex)
            {
                App.Current.ServiceManager.LogMgr.WriteError(string.Empty, ex);
            }
        }

        private void RawResultGraphView_YAxisChanged(object? sender, AxisChangedEventArgs e)
        {
            try
            {
                if (sender is LinearAxis axis)
                {
                    if (this.DataContext is RawResultGraphViewModel vm)
                    {
                        if (e.ChangeType == OxyPlot.Axes.AxisChangeTypes.Zoom)
                        {
                            // No Reset call is made here: the zoomed bounds are pinned as they
                            // are. For example, a zoom to 2..12 gives a step of 1, and the view
                            // model gets 2 and 12.
                            double minY = axis.ActualMinimum;
                            double maxY = axis.ActualMaximum;

                            // A zero span is not guarded and gives a step of 0.
                            axis.MajorStep = (maxY - minY) / 10;
                            axis.Maximum = maxY;
                            axis.Minimum = minY;

                            vm.MaxRangeYAxis = maxY;
                            vm.MinRangeYAxis = minY;

                            vm.IsInZoomingState = true;
                        }
                        else if (e.ChangeType == OxyPlot.Axes.AxisChangeTypes.Reset)
                        {
                            // A reset only updates the flags; the pinned Y bounds stay until the
                            // view model recalculates the axes.
                            vm.CanResetZoomLevel = true;
                            vm.IsInZoomingState = false;
                        }
                    }

                }
            }
            catch (Exception ex)
            {
                App.Current.ServiceManager.LogMgr.WriteError(string.Empty, ex);
            }
        }

        private void RawResultGraphView_XAxisChanged(object? sender, AxisChangedEventArgs e)
        {
            try
            {
                if (sender is LinearAxis axis)
                {
                    if (this.DataContext is RawResultGraphViewModel vm)
                    {
                        if (e.ChangeType == OxyPlot.Axes.AxisChangeTypes.Zoom)
                        {
                            // Only the major step follows the zoom. The X bounds are left to
                            // OxyPlot's own zoom and are not sent to the view model.
                            double minY = axis.ActualMinimum;
                            double maxY = axis.ActualMaximum;
                            axis.MajorStep = (maxY - minY) / 10;
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                App.Current.ServiceManager.LogMgr.WriteError(string.Empty, ex);
            }
        }

        /// <summary>
        /// Called when [chart bound data changed].
        /// </summary>
        /// <param name="sender">The sender.</param>
        /// <param name="e">The e.</param>
        private void ChartBoundDataChanged(object sender, RoutedEventArgs e)
        {
        }

        /// <summary>
        /// Clears the zoom state and the temporary left-axis bounds, recalculates the axes in the
        /// view model, then resets every axis, which raises the Reset branch of the Y handler.
        /// </summary>
        private void NiceView_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                RawResultGraphViewModel? vm = this.DataContext as RawResultGraphViewModel;
                if (vm != null)
                {
                    vm.IsInZoomingState = false;
                    vm.TempMinLeft = 0;
                    vm.TempMaxLeft = 0;
                    vm?.RecalculateAxis();
                }   
                // This runs even when DataContext is not the view model.
                this.Chart.ResetAllAxes();
            }
            catch (Exception ex)
            {
                App.Current.ServiceManager.LogMgr.WriteError(string.Empty, ex);
            }
        }

        /// <summary>
        /// Copies the chart through the view model, then resets all axes, whatever the DataContext.
        /// </summary>
        private void MenuItem_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                (this.DataContext as RawResultGraphViewModel)?.CopyToClipboard();
                this.Chart.ResetAllAxes();
            }
            catch (Exception ex)
            {
                App.Current.ServiceManager.LogMgr.WriteError(string.Empty, ex);
            }
        }

        /// <summary>
        /// Applies the view model's axis range; any exception from it is logged.
        /// </summary>
        private void AdjAxis_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                (this.DataContext as RawResultGraphViewModel)?.ApplyAxisRange();
            }
            catch (Exception ex)
            {
                App.Current.ServiceManager.LogMgr.WriteError(string.Empty, ex);
            }

        }
    }
}
