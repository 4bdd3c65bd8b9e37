/*
 * Hosts an OxyPlot chart and hands its model to a MeasurementGraphViewModel taken from the service
 * container, so the view model and the view work on the same PlotModel. Handlers on the first two
 * axes respond to axis changes. On a zoom they recompute tick spacing and report the Y range and
 * zoom state back to the view model; on a reset they mark the zoom as resettable. When the view
 * model raises UpdatePeakAnnotation, the view rebuilds point annotations from the view model's
 * PeakAnnotations list. Button and menu handlers reset the axes, copy to the clipboard or apply an
 * axis range through the view model, and they log any exception instead of rethrowing it.
 */
using System;
using System.Windows;
using TELVANOR.TDLControl.UI.ViewModel;
using TELVANOR.TDLControl.Common.Chart;
using OxyPlot;
using OxyPlot.Axes;
using System.Windows.Controls;
using DevExpress.Mvvm.Native;
using OxyPlot.Series;
using OxyPlot.Annotations;

namespace TELVANOR.TDLControl.UI.View
{
    /// <summary>
    /// Interaction logic for MeasurementGraphView.xaml
    /// </summary>
    public partial class MeasurementGraphView : System.Windows.Controls.UserControl
    {        
        public MeasurementGraphView()
        {
            this.InitializeComponent();

            if (!DevExpress.Mvvm.POCO.POCOViewModelExtensions.IsInDesignMode(this))
            {
                // The chart exists once InitializeComponent has run, so its model can be handed
                // over here. The subscriptions below index Axes[0] and Axes[1], which throws if
                // the model has fewer than two axes.
                this.DataContext = App.Current.Services.GetService(typeof(MeasurementGraphViewModel));
                ((MeasurementGraphViewModel)this.DataContext).PlotModel = this.Chart.Model;
                ((MeasurementGraphViewModel)this.DataContext).UpdatePeakAnnotation += MeasurementGraphView_UpdatePeakAnnotation;
                // Axes[0] is handled as the X axis and Axes[1] as the Y axis.
                this.Chart.Model.Axes[0].AxisChanged += MeasurementGraphView_XAxisChanged;
                this.Chart.Model.Axes[1].AxisChanged += MeasurementGraphView_YAxisChanged;
            }
        }

        ~MeasurementGraphView()
        {
            // A finalizer runs on the finalizer thread, not the UI thread, so unsubscribing is
            // queued on the UI dispatcher, where DataContext and the chart may be read.
            App.Current.Dispatcher.BeginInvoke(new Action(() =>
            {
                ((MeasurementGraphViewModel)this.DataContext).UpdatePeakAnnotation -= MeasurementGraphView_UpdatePeakAnnotation;
                this.Chart.Model.Axes[0].AxisChanged -= MeasurementGraphView_XAxisChanged;
                this.Chart.Model.Axes[1].AxisChanged -= MeasurementGraphView_YAxisChanged;
            }), null);
        }

        /// <summary>
        /// Clears the zoom flag and zeroes the temporary left-axis bounds in the view model, then
        /// resets every chart axis to its unzoomed range.
        /// </summary>
        private void NiceView_Click(object sender, RoutedEventArgs e)
        {
            if (this.DataContext is MeasurementGraphViewModel viewModel)
            {
                viewModel.IsInZoomingState = false;
                viewModel.TempMinLeft = 0;
                viewModel.TempMaxLeft = 0;
            }
            Chart.ResetAllAxes();
        }

        private void MeasurementGraphView_XAxisChanged(object sender, AxisChangedEventArgs e)
        {
            try
            {
                if (sender is LinearAxis linearAxis)
                {
                    var viewModel = this.DataContext as MeasurementGraphViewModel;
                    if (e.ChangeType is AxisChangeTypes.Zoom && viewModel != null)
                    {
                        var min = linearAxis.ActualMinimum;
                        var max = linearAxis.ActualMaximum;
                        // Keeps ten major steps across the visible range. For example, zooming X
                        // to 20..70 gives a MajorStep of 5.
                        linearAxis.MajorStep = (max - min) / 10;
                    }
                }
            }
            catch (Exception ex)
            {
                // Errors are logged with an empty message and not rethrown, so they do not
                // propagate back into OxyPlot's event raising.
                App.Current.ServiceManager.LogMgr.WriteError(string.Empty, ex);
            }
        }

        private void MeasurementGraphView_YAxisChanged(object sender, AxisChangedEventArgs e)
        {
            try
            {
                if (sender is LinearAxis linearAxis)
                {
                    var viewModel = this.DataContext as MeasurementGraphViewModel;

                    if (e.ChangeType is AxisChangeTypes.Zoom && viewModel != null)
                    {
                        // The bounds are read before Reset, so min and max still hold the zoomed
                        // range that the user selected.
                        var min = linearAxis.ActualMinimum;
                        var max = linearAxis.ActualMaximum;
                        double actualMinimum = 0;
                        double actualMaximum = 0;

                        // Zooming Y to 10..40 gives a range of 30 and a MajorStep of 3.
                        double range = max - min;
                        // Reset discards the user's zoom on this axis. Any explicit Minimum and
                        // Maximum set below then decide what is shown.
                        linearAxis.Reset();

                        // A zero range is skipped, so MajorStep keeps its current value instead of
                        // becoming zero.
                        if (range != 0)
                        {
                            linearAxis.MajorStep = range / 10;
                        }

                        // previousYRange is the ActualMaximum read at the end of the previous Y
                        // axis event. Suppose it was 100 and the zoom now tops out at 80: the axis
                        // is pinned to the zoomed min and max. If the new max is 100 or more, the
                        // axis is left reset, and the reported range is the absolute limits
                        // widened by one major step on each side.
                        if (max < previousYRange)
                        {
                            linearAxis.Maximum = max;
                            linearAxis.Minimum = min;
                            actualMinimum = min;
                            actualMaximum = max;
                        }
                        else if (max >= previousYRange)
                        {
                            actualMinimum = linearAxis.AbsoluteMinimum - linearAxis.MajorStep;
                            actualMaximum = linearAxis.AbsoluteMaximum + linearAxis.MajorStep;
                        }

                        // The view model gets the bounds and the zoom flag after every Y zoom,
                        // whichever branch ran.
                        viewModel.MinRangeYAxis = actualMinimum;
                        viewModel.MaxRangeYAxis = actualMaximum;
                        viewModel.IsInZoomingState = true;
                    }
                    else if (e.ChangeType is AxisChangeTypes.Reset && viewModel != null)
                    {
                        // A reset of the Y axis marks the zoom as resettable and leaves the
                        // zooming state.
                        viewModel.CanResetZoomLevel = true;
                        viewModel.IsInZoomingState = false;
                    }
                    // This is stored after every Y axis change of any type, pans included, so the
                    // next zoom compares against the value read here.
                    previousYRange = linearAxis.ActualMaximum;
                }

            }
            catch (Exception ex)
            {
                App.Current.ServiceManager.LogMgr.WriteError(string.Empty, ex);
            }
        }

        private double previousYRange = 0;

        private void NiceViewUpdateChart()
        {
        }

        private void MeasurementGraphView_UpdatePeakAnnotation(object sender, EventArgs e)
        {
            UpdatePeakAnnotation();
        }

        /// <summary>
        /// Rebuilds the annotations from scratch. Every annotation on the chart model is removed,
        /// not only earlier peak markers, and then one circle marker with a right-aligned label is
        /// added for each PeakAnnotation at its X and Y values.
        /// </summary>
        private void UpdatePeakAnnotation()
        {
            try
            {
                if (this.DataContext is MeasurementGraphViewModel viewModel)
                {
                    Chart.Model.Annotations.Clear();

                    foreach (PeakAnnotation point in viewModel.PeakAnnotations)
                    {
                        PointAnnotation annotation = new PointAnnotation();
                        annotation.Text = point.Content;
                        annotation.FontSize = 15;
                        annotation.X = point.XValue;
                        annotation.Y = point.YValue;
                        annotation.StrokeThickness = 3.5;
                        annotation.Stroke = OxyColors.HotPink;
                        annotation.Fill = OxyColors.Olive;
                        annotation.TextColor = OxyColors.Black;
                        annotation.FontWeight = 20;
                        annotation.TextVerticalAlignment = OxyPlot.VerticalAlignment.Middle;
                        annotation.EdgeRenderingMode = EdgeRenderingMode.PreferSharpness;
                        annotation.TextHorizontalAlignment = OxyPlot.HorizontalAlignment.Right;
                        annotation.Shape = MarkerType.Circle;
                        annotation.Size = 5;
                        annotation.TextMargin = 5;
                        Chart.Model.Annotations.Add(annotation);
                    }
                    Chart.BringIntoView();
                    // InvalidatePlot(true) makes OxyPlot update its data and redraw, so the new
                    // annotation set appears.
                    this.Chart.Model.InvalidatePlot(true);
                }
            }
            catch (Exception ex)
            {
                App.Current.ServiceManager.LogMgr.WriteError(string.Empty, ex);
            }
        }

        private void MenuItem_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                if (this.DataContext is MeasurementGraphViewModel viewModel)
                {
                    // The copy is made first. The axes are then reset, so after the menu action
                    // the chart always shows its full range, even without a view model.
                    viewModel.CopyToClipboard();
                }
                this.Chart.ResetAllAxes();
            }
            catch (Exception ex)
            {
                App.Current.ServiceManager.LogMgr.WriteError(string.Empty, ex);
            }             
        }

        private void AdjAxis_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                if (this.DataContext is MeasurementGraphViewModel viewModel)
                {
                    // Applying the axis range is left to the view model, which holds the
                    // PlotModel; this handler only catches and logs failures.
                    viewModel.ApplyAxisRange();
                }
            }
            catch (Exception ex)
            {
                App.Current.ServiceManager.LogMgr.WriteError(string.Empty, ex);
            }
        }       
    }
}
