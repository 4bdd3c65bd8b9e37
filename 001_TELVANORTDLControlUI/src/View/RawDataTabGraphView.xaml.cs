/*
 * Hosts the raw-data OxyPlot chart and keeps its zoom state in step with the view model. The
 * constructor fetches the view model from the service container, hands it the chart's own
 * PlotModel, subscribes to its peak-annotation event and to the change events of the first two
 * axes, then calls Initialize. A zoom on either axis makes the major step a tenth of the visible
 * span and sets IsInZoomingState. A reset clears that flag and sets CanResetZoomLevel. The field
 * previousYRange is shared by the Y handler and the Nice view button: it holds the last Y maximum
 * seen and decides how the next Y zoom is applied.
 */
using DevExpress.Mvvm.POCO;
using TELVANOR.TDLControl.Common.Chart;
using TELVANOR.TDLControl.UI.ViewModel;
using OxyPlot.Annotations;
using OxyPlot.Axes;
using System;
using System.Windows;
using System.Windows.Controls;
using Panel = System.Windows.Controls.Panel;

namespace TELVANOR.TDLControl.UI.View
{
    /// <summary>
    /// Interaction logic for RawDataTabGraphView.xaml
    /// </summary>
    public partial class RawDataTabGraphView : UserControl
    {
        /// <summary>
        /// Holds the Y axis ActualMaximum from the last Y change event. A later zoom whose maximum
        /// falls below it pins the zoomed bounds; otherwise the range is widened. Nice view sets it
        /// back to 0.
        /// </summary>
        private double previousYRange;

        public RawDataTabGraphView()
        {
            InitializeComponent();

            // In the designer the service container is not available, so no view model or event
            // wiring is set up there.
            if (!this.IsInDesignMode())
            {
                // The view model gets this chart's PlotModel before Initialize runs, so Initialize
                // and later recalculations act on the model drawn here.
                this.DataContext = App.Current.Services.GetService(typeof(RawDataTabGraphViewModel));
                (this.DataContext as RawDataTabGraphViewModel).PlotModel = this.Chart.Model;
                (this.DataContext as RawDataTabGraphViewModel).UpdatePeakAnnotation += this.RawDataTabGraphView_UpdatePeakAnnotation;

                // Axes[0] is handled as X and Axes[1] as Y, so the order of axes in the chart
                // model must match.
                this.Chart.Model.Axes[0].AxisChanged += this.RawDataTabGraphView_XAxisChanged;
                this.Chart.Model.Axes[1].AxisChanged += this.RawDataTabGraphView_YAxisChanged;

                (this.DataContext as RawDataTabGraphViewModel).Initialize();
            }
        }

        /// <summary>
        /// A finalizer does not run on the UI thread, so the detach steps are queued to the
        /// application dispatcher, where DataContext and the chart can be read.
        /// </summary>
        ~RawDataTabGraphView()
        {
            App.Current.Dispatcher.BeginInvoke(new Action(() =>
            {
                (this.DataContext as RawDataTabGraphViewModel).UpdatePeakAnnotation -= this.RawDataTabGraphView_UpdatePeakAnnotation;
                this.Chart.Model.Axes[0].AxisChanged -= this.RawDataTabGraphView_XAxisChanged;
                this.Chart.Model.Axes[1].AxisChanged -= this.RawDataTabGraphView_YAxisChanged;
            }));
        }

        /// <summary>
        /// On a Y zoom, recomputes ten major steps over the visible span and passes the resulting
        /// range to the view model; Reset only clears the zoom flag.
        /// </summary>
        private void RawDataTabGraphView_YAxisChanged(object? sender, AxisChangedEventArgs e)
        {
            try
            {
                if (sender is LinearAxis axis)
                {
                    if (this.DataContext is RawDataTabGraphViewModel vm)
                    {
                        if (e.ChangeType == OxyPlot.Axes.AxisChangeTypes.Zoom)
                        {
                            // The actual bounds are read before Reset, because Reset drops the
                            // zoom and the actual values would then no longer show it.
                            double minY = axis.ActualMinimum;
                            double maxY = axis.ActualMaximum;
                            double diff = maxY - minY;

                            // Reset also raises a Reset change on this axis, which runs the Reset
                            // branch below before the zoom state is set again.
                            axis.Reset();

                            // With a zero span the step would be 0, so the previous step is kept
                            // instead. For example, a zoom to 20..70 gives a diff of 50 and a step
                            // of 5.
                            if (diff != 0)
                            {
                                axis.MajorStep = diff / 10;
                            }


                            // If maxY is NaN, neither comparison below holds, and the view model
                            // gets 0 and 0.
                            double minRange = 0;
                            double maxRange = 0;

                            // A maximum lower than the last one seen counts as zooming in: the
                            // zoomed bounds are pinned on the axis and sent as the range.
                            if (maxY < this.previousYRange)
                            {
                                axis.Maximum = maxY;
                                axis.Minimum = minY;

                                minRange = minY;
                                maxRange = maxY;
                            }
                            else if (maxY >= this.previousYRange)
                            {
                                // Otherwise the axis stays on its reset range, and the view model
                                // gets the absolute bounds widened by one step. For example,
                                // absolute 0..100 with step 5 sends -5..105.
                                minRange = axis.AbsoluteMinimum - axis.MajorStep;
                                maxRange = axis.AbsoluteMaximum + axis.MajorStep;
                            }

                            vm.MinRangeYAxis = minRange;
                            vm.MaxRangeYAxis = maxRange;

                            vm.IsInZoomingState = true;
                        }
                        else if (e.ChangeType == OxyPlot.Axes.AxisChangeTypes.Reset)
                        {
                            vm.CanResetZoomLevel = true;
                            vm.IsInZoomingState = false;
                        }
                    }

                    // This runs for every change type, including pans and resets, so the next zoom
                    // compares against the maximum seen at this event.
                    this.previousYRange = axis.ActualMaximum;
                }
            }
            catch (Exception ex)
            {
                // Errors are logged with an empty message and not rethrown, so an exception never
                // returns into OxyPlot's event dispatch.
                App.Current.ServiceManager.LogMgr.WriteError(string.Empty, ex);
            }
        }

        /// <summary>
        /// On an X zoom, the zoomed range is kept and the major step changes to a tenth of the
        /// visible span; no range goes to the view model.
        /// </summary>
        private void RawDataTabGraphView_XAxisChanged(object? sender, AxisChangedEventArgs e)
        {
            try
            {
                if (sender is LinearAxis axis)
                {
                    if (this.DataContext is RawDataTabGraphViewModel vm)
                    {
                        if (e.ChangeType == OxyPlot.Axes.AxisChangeTypes.Zoom)
                        {
                            // These values are the X bounds, despite the Y names.
                            double minY = axis.ActualMinimum;
                            double maxY = axis.ActualMaximum;

                            axis.Reset();
                            // As in the Y handler, the zoomed bounds are pinned after Reset so the
                            // step fits the visible span. Unlike the Y handler, a zero span is not
                            // guarded here and gives a step of zero.
                            axis.Minimum = minY;
                            axis.Maximum = maxY;
                            // For example, a zoom to 0..500 gives a step of 50.
                            axis.MajorStep = (maxY - minY) / 10;

                            vm.IsInZoomingState = true;
                        }
                        else if (e.ChangeType == OxyPlot.Axes.AxisChangeTypes.Reset)
                        {
                            // A reset returns the X axis to the bound range and step, so Nice
                            // view undoes a pinned zoom.
                            axis.Minimum = vm.MinRangeXAxis;
                            // The maximum comes from TotalXAxisCount rather than from a separate
                            // maximum value.
                            axis.Maximum = vm.TotalXAxisCount;
                            axis.MajorStep = vm.MajorStepX;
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

        /// <summary>
        /// Updates the peak annotation.
        /// </summary>
        /// <param name="sender">The sender.</param>
        /// <param name="e">The e.</param>
        private void RawDataTabGraphView_UpdatePeakAnnotation(object? sender, EventArgs e)
        {
            // Forwards the view model's event to the method that rebuilds the annotations.
            this.UpdatePeakAnnotation();
        }

        /// <summary>
        /// Clears the zoom state and the temporary left-axis bounds and recalculates the view
        /// model's axes. ResetAllAxes then raises Reset on each axis, so the X handler reapplies
        /// the view model's bounds. previousYRange is zeroed so the next Y zoom is compared from 0.
        /// </summary>
        private void NiceView_Click(object sender, RoutedEventArgs e)
        {
            if(this.DataContext is RawDataTabGraphViewModel vm)
            {
                vm.IsInZoomingState = false;
                vm.TempMinLeft = 0;
                vm.TempMaxLeft = 0;
                vm.RecalculateAxis();

                this.previousYRange = 0;
            }

            // This runs even when DataContext is not the view model.
            this.Chart.ResetAllAxes();
        }

        private void NiceViewUpdateChart()
        {
        }

        /// <summary>
        /// Updates the peak annotation.
        /// </summary> 
        private void UpdatePeakAnnotation()
        {
            try
            {
                // When PeakAnnotations is null, the annotations on the chart are left as they are.
                if (this.DataContext is RawDataTabGraphViewModel grdvm && grdvm.PeakAnnotations != null)
                {
                    // Every annotation on the model is removed, not only earlier peak markers, and
                    // then one PointAnnotation is added for each PeakAnnotation.
                    this.Chart.Model.Annotations.Clear();

                    foreach (PeakAnnotation anno in grdvm.PeakAnnotations)
                    {
                        var annotation = new PointAnnotation()
                        {
                            Text = anno.Content,
                            FontSize = 15,
                            X = anno.XValue,
                            Y = anno.YValue,
                            StrokeThickness = 3.5,
                            Stroke = OxyPlot.OxyColors.HotPink,
                            Fill = OxyPlot.OxyColors.Olive,
                            TextColor = OxyPlot.OxyColors.Black,
                            FontWeight = 20,
                            TextVerticalAlignment = OxyPlot.VerticalAlignment.Middle,
                            EdgeRenderingMode = OxyPlot.EdgeRenderingMode.PreferSharpness,
                            TextHorizontalAlignment = OxyPlot.HorizontalAlignment.Right,
                            Shape = OxyPlot.MarkerType.Circle,
                            Size = 4,
                            TextMargin = 5
                        };

                        this.Chart.Model.Annotations.Add(annotation);
                    }

                    this.Chart.BringIntoView();
                    // Passing true also updates the data, so the new annotations are laid out and
                    // drawn.
                    this.Chart.Model.InvalidatePlot(true);
                }
            }
            catch (Exception ex)
            {
                App.Current.ServiceManager.LogMgr.WriteError(string.Empty, ex);
            }
        }

        /// <summary>
        /// Copies the chart through the view model, then resets all axes, which raises the Reset
        /// handlers. The reset also happens when DataContext is not the view model.
        /// </summary>
        private void MenuItem_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                (this.DataContext as RawDataTabGraphViewModel)?.CopyToClipboard();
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
                (this.DataContext as RawDataTabGraphViewModel)?.ApplyAxisRange();
            }
            catch (Exception ex)
            {
                App.Current.ServiceManager.LogMgr.WriteError(string.Empty, ex);
            }

        }
    }
}
