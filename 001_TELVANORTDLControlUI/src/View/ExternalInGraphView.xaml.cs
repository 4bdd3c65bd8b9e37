/*
 * Code-behind for a chart view that hands its OxyPlot model to an ExternalInGraphViewModel and
 * keeps the view model's zoom state in step with the chart. Handlers on the X, Y and Y1 axes
 * re-space the major steps on zoom. The Y handlers also compare each new maximum with the last one
 * seen, to tell zooming in from zooming out, and report the resulting range to the view model.
 * Click handlers reset the view, copy to the clipboard or apply the view model's axis range. The
 * view model can request a full axis reset through its ResetTrend event.
 */
using DevExpress.Mvvm.POCO;
using System;
using System.Windows.Controls;
using TELVANOR.TDLControl.UI.ViewModel;
using OxyPlot.Axes;

namespace TELVANOR.TDLControl.UI.View
{
    /// <summary>
    /// ExternalInGraphView.xaml 的交互逻辑
    /// </summary>
    public partial class ExternalInGraphView : UserControl
    {
        private double previousYRange = 0; // Store the previous range of the Y-axis
        private double previousY1Range = 0; // Store the previous range of the Y-axis

        public ExternalInGraphView()
        {
            InitializeComponent();
            if (!this.IsInDesignMode())
            {
                // The data context is cast directly, so the service provider must return an
                // ExternalInGraphViewModel; anything else throws here, before any handler is
                // attached.
                this.DataContext = App.Current.Services.GetService(typeof(ExternalInGraphViewModel)); 
                ((ExternalInGraphViewModel)this.DataContext).ResetTrend += ExternalInGraphView_ResetTrend;
                ((ExternalInGraphViewModel)this.DataContext).PlotModel = Chart.Model;
                // Axes are taken by index: 0 for X, 1 for Y and 2 for Y1. The chart model
                // therefore needs at least three axes in that order before this runs.
                this.Chart.Model.Axes[0].AxisChanged += ExternalInGraphView_XAxisChanged;
                this.Chart.Model.Axes[1].AxisChanged += ExternalInGraphView_YAxisChanged;
                this.Chart.Model.Axes[2].AxisChanged += ExternalInGraphView_Y1AxisChanged;

                // Initialize may reset the axes of the PlotModel, so it runs once the model is handed over.
                ((ExternalInGraphViewModel)this.DataContext).Initialize();
            }
        }

        ~ExternalInGraphView()
        {
            // A finalizer runs on the finalizer thread, so detaching from the chart's axes is
            // queued to the UI dispatcher instead of being done here.
            App.Current.Dispatcher.BeginInvoke((new System.Action(() =>
            {
                this.Chart.Model.Axes[0].AxisChanged -= ExternalInGraphView_XAxisChanged;
                this.Chart.Model.Axes[1].AxisChanged -= ExternalInGraphView_YAxisChanged;
                this.Chart.Model.Axes[2].AxisChanged -= ExternalInGraphView_Y1AxisChanged;
            })));
        }

        private void ExternalInGraphView_ResetTrend(object sender, EventArgs e)
        {
            try
            {
                // Raised by the view model; it resets every axis of the chart and logs any
                // failure.
                Chart.ResetAllAxes();
            }
            catch (Exception ex)
            {
                App.Current.ServiceManager.LogMgr.WriteError(string.Empty, ex);
            }
        }

        private void ExternalInGraphView_Y1AxisChanged(object sender, OxyPlot.Axes.AxisChangedEventArgs e)
        {
            try
            {
                var axis = sender as LinearAxis;
                if (axis != null)
                {
                    var vm = this.DataContext as ExternalInGraphViewModel;

                    // The first zoom after startup, or after NiceView_Click, finds previousY1Range
                    // at 0 and only records the new maximum below. Example with a last maximum of
                    // 100: zooming to 20..60 gives a range of 40 and a major step of 4. Since 60 <
                    // 100, the axis is pinned to 20..60 and those limits go to the view model.
                    if (e.ChangeType == AxisChangeTypes.Zoom & vm != null && previousY1Range != 0)
                    {
                        double min = axis.ActualMinimum;
                        double max = axis.ActualMaximum;
                        double minRange = 0;
                        double maxRange = 0;

                        double range = max - min;
                        axis.Reset();
                        if (range != 0)
                        {
                            axis.MajorStep = range / 10;
                        }

                        if (max < previousY1Range)
                        {
                            axis.Maximum = max;
                            axis.Minimum = min;
                            minRange = min;
                            maxRange = max;
                        }
                        else if (max >= previousY1Range)
                        {
                            // Zooming out to or past the last maximum sets no Minimum or Maximum
                            // after the reset. Instead it reports the axis's absolute limits
                            // widened by one major step on each side.
                            minRange = axis.AbsoluteMinimum - axis.MajorStep;
                            maxRange = axis.AbsoluteMaximum + axis.MajorStep;
                        }

                        vm.MinRangeY1Axis = minRange;
                        vm.MaxRangeY1Axis = maxRange;
                        vm.IsInZoomingState = true;
                    }
                    else if (e.ChangeType == AxisChangeTypes.Reset && vm != null)
                    {
                        vm.CanResetZoomLevel = true;
                        vm.IsInZoomingState = false;
                    }
                    // Recorded on every change to this axis, zoom or not, as the reference for the
                    // next zoom.
                    previousY1Range = axis.ActualMaximum;
                }
            }
            catch (Exception ex)
            {
                App.Current.ServiceManager.LogMgr.WriteError(string.Empty, ex);
            }
        }

        private void ExternalInGraphView_YAxisChanged(object sender, OxyPlot.Axes.AxisChangedEventArgs e)
        {
            try
            {
                var axis = sender as LinearAxis;
                if (axis != null)
                {
                    var vm = this.DataContext as ExternalInGraphViewModel;

                    // Same steps as the Y1 handler, but compared against previousYRange and
                    // written to the view model's YAxis range properties.
                    if (e.ChangeType == AxisChangeTypes.Zoom & vm != null && previousYRange != 0)
                    {
                        double min = axis.ActualMinimum;
                        double max = axis.ActualMaximum;
                        double minRange = 0;
                        double maxRange = 0;

                        double range = max - min;
                        axis.Reset();
                        if (range != 0)
                        {
                            axis.MajorStep = range / 10;
                        }

                        if (max < previousYRange)
                        {
                            axis.Maximum = max;
                            axis.Minimum = min;
                            minRange = min;
                            maxRange = max;
                        }
                        else if (max >= previousYRange)
                        {
                            minRange = axis.AbsoluteMinimum - axis.MajorStep;
                            maxRange = axis.AbsoluteMaximum + axis.MajorStep;
                        }

                        vm.MinRangeYAxis = minRange;
                        vm.MaxRangeYAxis = maxRange;
                        vm.IsInZoomingState = true;
                    }
                    else if (e.ChangeType == AxisChangeTypes.Reset && vm != null)
                    {
                        vm.CanResetZoomLevel = true;
                        vm.IsInZoomingState = false;
                    }

                    previousYRange = axis.ActualMaximum;
                }
            }
            catch (Exception ex)
            {
                App.Current.ServiceManager.LogMgr.WriteError(string.Empty, ex);
            }
        }

        private void ExternalInGraphView_XAxisChanged(object sender, OxyPlot.Axes.AxisChangedEventArgs e)
        {
            try
            {
                var axis = sender as LinearAxis;
                if (axis != null)
                {
                    var vm = this.DataContext as ExternalInGraphViewModel;
                    // Reset the majorstep
                    if (e.ChangeType == AxisChangeTypes.Zoom & vm != null)
                    {
                        // The major step becomes a tenth of the visible span, so zooming X to
                        // 0..50 gives steps of 5. Unlike the Y handlers, no range is stored.
                        double min = axis.ActualMinimum;
                        double max = axis.ActualMaximum;
                        double calValue = max - min;
                        axis.MajorStep = calValue / 10;
                    }
                }
            }
            catch (Exception ex)
            {
                App.Current.ServiceManager.LogMgr.WriteError(string.Empty, ex);
            }
        }

        private void NiceView_Click(object sender, System.Windows.RoutedEventArgs e)
        {
            try
            {
                var vm = this.DataContext as ExternalInGraphViewModel;
                if (vm != null)
                {
                    // The zoom flag and the four temporary limits are cleared first. Then the view
                    // model's custom axis adjustment is reset and its axes are recalculated, all
                    // before the chart itself resets.
                    vm.IsInZoomingState = false;
                    vm.TempMinLeft = 0;
                    vm.TempMaxLeft = 0;
                    vm.TempMinRight= 0;
                    vm.TempMaxRight= 0;
                    vm.ResetCustomDialogAdjustAxis();
                    vm?.RecalculateAxis();
                }
                Chart.ResetAllAxes();
                // Zeroing both references makes the next zoom on each Y axis only record its
                // maximum, without updating the view model.
                previousYRange = 0;
                previousY1Range = 0;
            }
            catch (Exception ex)
            {
                App.Current.ServiceManager.LogMgr.WriteError(string.Empty, ex);
            }
        }

        private void MenuItem_Click(object sender, System.Windows.RoutedEventArgs e)
        {
            try
            {
                var vm = this.DataContext as ExternalInGraphViewModel;

                vm?.CopyToClipboard();
                // The chart's axes are reset after the copy, even when no view model is present.
                Chart.ResetAllAxes();
            }
            catch (Exception ex)
            {
                App.Current.ServiceManager.LogMgr.WriteError(string.Empty, ex);
            }
        }

        private void AdjAxis_Click(object sender, System.Windows.RoutedEventArgs e)
        {
            try
            {
                var vm = this.DataContext as ExternalInGraphViewModel;

                // Does nothing when the data context is not an ExternalInGraphViewModel.
                vm?.ApplyAxisRange();
            }
            catch (Exception ex)
            {
                App.Current.ServiceManager.LogMgr.WriteError(string.Empty, ex);
            }
        }
    }
}
