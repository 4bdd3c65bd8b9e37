/*
 * Hosts the transmission trend chart and ties its OxyPlot model to TransmissionTrendViewModel. The
 * constructor hands Chart.Model to the view model, subscribes to ResetTrend and to both axes'
 * change events, then initializes the view model. Y-axis zooms become a min/max range and a
 * zooming flag sent to the view model, while X-axis zooms only retune the tick step.
 * previousYRange keeps the last Y maximum between events and is cleared by NiceView_Click. The
 * menu and button handlers call view model methods, and most of them log exceptions instead of
 * throwing them.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using DevExpress.Mvvm.POCO;
using TELVANOR.TDLControl.UI.ViewModel;
using OxyPlot;
using OxyPlot.Axes;

namespace TELVANOR.TDLControl.UI.View
{
    /// <summary>
    /// TransmissionTrendView.xaml 的互動邏輯
    /// </summary>
    public partial class TransmissionTrendView : UserControl
    {
        public TransmissionTrendView()
        {
            InitializeComponent();
            if (!POCOViewModelExtensions.IsInDesignMode(this))
            {
                this.DataContext = App.Current.Services.GetService(typeof(TransmissionTrendViewModel));
                TransmissionTrendViewModel viewModel = this.DataContext as TransmissionTrendViewModel;
                viewModel.ResetTrend += this.TransmissionTrendView_ResetTrend;
                // The view model receives the chart's own PlotModel reference, so changes it makes
                // to axes or series show in this chart.
                viewModel.PlotModel = Chart.Model;
                // Axes[0] is handled as the X axis and Axes[1] as the Y axis. The handlers below
                // depend on this order.
                Chart.Model.Axes[0].AxisChanged += TransmissionTrendView_XAxisChanged;
                Chart.Model.Axes[1].AxisChanged += TransmissionTrendView_YAxisChanged;

                // Initialize may reset the axes of the PlotModel, so it runs once the model is handed over.
                viewModel.Initialize();
            }
        }

        /// <summary>
        /// A finalizer runs off the UI thread, so the unsubscription is posted to the application
        /// dispatcher.
        /// </summary>
        ~TransmissionTrendView()
        {
            App.Current.Dispatcher.BeginInvoke(new Action(() =>
            {
                TransmissionTrendViewModel viewModel = this.DataContext as TransmissionTrendViewModel;
                viewModel.ResetTrend -= this.TransmissionTrendView_ResetTrend;
                Chart.Model.Axes[0].AxisChanged -= TransmissionTrendView_XAxisChanged;
                Chart.Model.Axes[1].AxisChanged -= TransmissionTrendView_YAxisChanged;
            }));
        }

        /// <summary>
        /// Last Y-axis ActualMaximum seen. While it is 0, a zoom event skips the range logic
        /// entirely.
        /// </summary>
        private double previousYRange;
        private void TransmissionTrendView_ResetTrend(object sender, EventArgs e)
        {
            try
            {
                // Failures are logged with an empty message and are not passed back to whoever
                // raised ResetTrend.
                Chart.ResetAllAxes();
            }
            catch (Exception ex)
            {
                App.Current.ServiceManager.LogMgr.WriteError(string.Empty, ex);
            }
        }

        private void TransmissionTrendView_YAxisChanged(object sender, AxisChangedEventArgs e)
        {
            try
            {
                LinearAxis axis = sender as LinearAxis;
                if (axis != null)
                {
                    TransmissionTrendViewModel viewModel = this.DataContext as TransmissionTrendViewModel;
                    if (e.ChangeType == AxisChangeTypes.Zoom)
                    {
                        if (viewModel != null && previousYRange != 0)
                        {
                            double minimum = axis.ActualMinimum;
                            double maximum = axis.ActualMaximum;
                            double newMinY = 0.0, newMaxY = 0.0;
                            // Example: a zoom to 20..80 gives a span of 60, so MajorStep becomes
                            // 6, about ten major ticks.
                            double currentZoomLevel = maximum - minimum;
                            // The actual bounds were read above, because Reset drops the
                            // interactive zoom.
                            axis.Reset();

                            // With a zero span the existing MajorStep is kept rather than set to
                            // 0.
                            if (currentZoomLevel != 0)
                            {
                                axis.MajorStep = currentZoomLevel / 10;
                            }

                            // Example: with a previous maximum of 100, a zoom to 20..80 fixes the
                            // axis at 20..80. A maximum at or above 100 instead reports the
                            // absolute limits padded by one major step on each side, and leaves
                            // the axis limits as they are.
                            if (maximum < previousYRange)
                            {
                                axis.Maximum = maximum;
                                axis.Minimum = minimum;
                                newMinY = minimum;
                                newMaxY = maximum;
                            }
                            else if (maximum >= previousYRange)
                            {
                                newMinY = axis.AbsoluteMinimum - axis.MajorStep;
                                newMaxY = axis.AbsoluteMaximum + axis.MajorStep;
                            }

                            // Both branches end here: the view model gets the chosen range and
                            // enters zooming state.
                            viewModel.MinRangeYAxis = newMinY;
                            viewModel.MaxRangeYAxis = newMaxY;
                            viewModel.IsInZoomingState = true;
                        }
                    }
                    else if (e.ChangeType == AxisChangeTypes.Reset)
                    {
                        if (viewModel != null)
                        {
                            // After an axis reset, zoom reset is allowed again and zooming state
                            // ends.
                            viewModel.CanResetZoomLevel = true;
                            viewModel.IsInZoomingState = false;
                        }
                    }
                    // This is recorded after every change type, pans included, so the next zoom
                    // compares against the latest maximum.
                    previousYRange = axis.ActualMaximum;
                }
            }
            catch (Exception ex)
            {
                App.Current.ServiceManager.LogMgr.WriteError(string.Empty, ex);
            }
        }

        private void TransmissionTrendView_XAxisChanged(object sender, AxisChangedEventArgs e)
        {
            try
            {
                LinearAxis axis = sender as LinearAxis;
                if (axis != null)
                {
                    TransmissionTrendViewModel viewModel = this.DataContext as TransmissionTrendViewModel;
                    if (e.ChangeType == AxisChangeTypes.Zoom)
                    {
                        if (viewModel != null)
                        {
                            double minimum = axis.ActualMinimum;
                            double maximum = axis.ActualMaximum;
                            double zoomLevel = maximum - minimum;
                            // Only the tick step follows the X zoom, at one tenth of the visible
                            // span. No range is stored.
                            axis.MajorStep = zoomLevel / 10;
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                App.Current.ServiceManager.LogMgr.WriteError(string.Empty, ex);
            }
        }

        private void NiceView_Click(object sender, RoutedEventArgs e)
        {
            TransmissionTrendViewModel viewModel = this.DataContext as TransmissionTrendViewModel;
            if (viewModel != null)
            {
                // Zoom state and the temporary left bounds are cleared before RecalculateAxis. The
                // axes are then reset and previousYRange cleared, so the next Y zoom has no
                // baseline.
                viewModel.IsInZoomingState = false;
                viewModel.TempMinLeft = 0;
                viewModel.TempMaxLeft = 0;
                viewModel?.RecalculateAxis();
            }
            this.ResetView();
            previousYRange = 0;
        }

        private void ResetView()
        {
            this.Chart.ResetAllAxes();
        }

        private void MenuItem_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                (this.DataContext as TransmissionTrendViewModel)?.CopyToClipboard();
                // The axes are reset after copying, and a failure in either step is logged.
                this.Chart.ResetAllAxes();
            }
            catch (Exception ex)
            {
                App.Current.ServiceManager.LogMgr.WriteError(string.Empty, ex);
            }
        }

        /// <summary>
        /// Applies the view model's axis range. Any exception is logged instead of reaching the
        /// click event.
        /// </summary>
        private void AdjAxis_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                (this.DataContext as TransmissionTrendViewModel)?.ApplyAxisRange();
            }
            catch (Exception ex)
            {
                App.Current.ServiceManager.LogMgr.WriteError(string.Empty, ex);
            }
        }
    }
}
