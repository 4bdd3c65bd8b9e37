/*
 * Drives an OxyPlot trend chart with one X axis and two Y axes, bound to a PpmTrendViewModel
 * resolved from the application's service provider. The constructor hands the chart's model to the
 * view model, subscribes to the view model's ResetTrend event and to the change events of the
 * three axes by position, then initializes the view model. The Y-axis handlers turn a zoom gesture
 * into fixed axis limits or into widened absolute limits, and copy the result to the view model's
 * per-gas range properties. Each Y handler records the axis's visible maximum after every change.
 * The Nice View button clears those records, so the next zoom on each Y axis only stores its
 * maximum. The event handlers catch and log exceptions rather than rethrowing them.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using DevExpress.Mvvm.POCO;
using TELVANOR.TDLControl.UI.ViewModel;
using OxyPlot.Axes;

namespace TELVANOR.TDLControl.UI.View
{
    /// <summary>
    /// Interaction logic for PpmTrendView.xaml
    /// </summary>
    public partial class PpmTrendView : UserControl
    {
        /// <summary>
        /// Visible maximum of axis 1 after its last change event. While it is zero, a zoom on that
        /// axis is only recorded, not applied. The Nice View button clears it.
        /// </summary>
        private double previousYRange;
        /// <summary>
        /// Same role as previousYRange, for axis 2.
        /// </summary>
        private double previousY1Range;
        public PpmTrendView()
        {
            this.InitializeComponent();

            // In the designer no view model is resolved and no events are wired, so the control
            // renders without a data context.
            if (!POCOViewModelExtensions.IsInDesignMode(this))
            {
                // The casts that follow require the service provider to return a
                // PpmTrendViewModel; with null, the first member access throws inside the
                // constructor.
                this.DataContext = App.Current.Services.GetService(typeof(PpmTrendViewModel));

                ((PpmTrendViewModel)this.DataContext).PlotModel = Chart.Model;
                ((PpmTrendViewModel)this.DataContext).ResetTrend += PpmTrendView_ResetTrends;
                
                ((PpmTrendViewModel)this.DataContext).PlotModel = Chart.Model;

                // Axes are taken by position, so the model needs at least three axes: index 0
                // feeds the X handler, index 1 the Gas1 handler and index 2 the Gas2 handler.
                Chart.Model.Axes[0].AxisChanged += PpmTrendView_XAxisChanged;
                Chart.Model.Axes[1].AxisChanged += PpmTrendView_YAxisChanged;
                Chart.Model.Axes[2].AxisChanged += PpmTrendView_Y1AxisChanged;

                // Initialize may reset the axes of the PlotModel, so it runs once the model is handed over.
                ((PpmTrendViewModel)this.DataContext).Initialize();
            }
        }

        /// <summary>
        /// Detaching is posted to the application dispatcher, so it runs later on the UI thread
        /// rather than on the finalizer thread that calls this.
        /// </summary>
        ~PpmTrendView()
        {
            App.Current.Dispatcher.BeginInvoke(() =>
            {
                ((PpmTrendViewModel)this.DataContext).ResetTrend -= PpmTrendView_ResetTrends;
                Chart.Model.Axes[0].AxisChanged -= PpmTrendView_XAxisChanged;
                Chart.Model.Axes[1].AxisChanged -= PpmTrendView_YAxisChanged;
                Chart.Model.Axes[2].AxisChanged -= PpmTrendView_Y1AxisChanged;
            });
        }

        /// <summary>
        /// Raised by the view model's ResetTrend event; restores every chart axis to its automatic
        /// range and logs any failure with an empty message.
        /// </summary>
        private void PpmTrendView_ResetTrends(object sender, EventArgs e)
        {
            try
            {
                Chart.ResetAllAxes();
            }
            catch (Exception err)
            {
                App.Current.ServiceManager.LogMgr.WriteError(string.Empty, err);
            }
        }

        /// <summary>
        /// Custom action when the OxyPlot chart's X axis changed event is triggered.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void PpmTrendView_XAxisChanged(object sender, AxisChangedEventArgs e)
        {
            try
            {
                // Only linear axes are handled; any other sender type is ignored without error.
                LinearAxis axis = sender as LinearAxis;

                if (axis != null)
                {
                    PpmTrendViewModel viewModel = this.DataContext as PpmTrendViewModel;

                    // On zoom, with a view model present, the step becomes a tenth of the visible
                    // span, so about ten major ticks stay visible. For example, a window from 0 to
                    // 500 gets a step of 50. Other change types leave the step as it is.
                    if (e.ChangeType == AxisChangeTypes.Zoom && viewModel != null)
                    {
                        double min = axis.ActualMinimum;
                        double max = axis.ActualMaximum;
                        axis.MajorStep = (max - min) / 10d;
                    }
                    
                }
            }
            catch (Exception error)
            {
                App.Current.ServiceManager.LogMgr.WriteError(string.Empty, error);
            }
        }
        
        private void PpmTrendView_Y1AxisChanged(object sender, AxisChangedEventArgs e)
        {
            try
            {
                LinearAxis axis = sender as LinearAxis;

                if (axis != null)
                {
                    PpmTrendViewModel viewModel = this.DataContext as PpmTrendViewModel;

                    // The zoom is applied only once an earlier change on this axis has recorded a
                    // non-zero maximum. The first zoom after construction or Nice View only
                    // records the maximum at the end of the method.
                    if (e.ChangeType == AxisChangeTypes.Zoom && viewModel != null && previousY1Range != 0)
                    {
                        
                        // The visible window is read before Reset, because Reset discards the zoom
                        // that produced it.
                        double actualMinimum = axis.ActualMinimum;
                        double actualMaximum = axis.ActualMaximum;
                        double minRange = 0;
                        double maxRange = 0; 
                        double step = actualMaximum - actualMinimum;

                        axis.Reset();  // this will remove the current zoom or panning

                        // With a zero-width window the old MajorStep is kept, and the widening
                        // branch below then uses it.
                        if (step != 0)
                        {
                            axis.MajorStep = step / 10;
                        }
                        // A new maximum below the recorded one pins the axis to the zoomed window.
                        // Otherwise the reported range is the absolute limits widened by one major
                        // step on each side. Example: with a recorded maximum of 100, zooming to
                        // 20..80 gives a step of 6 and fixed limits 20..80. Zooming to 0..150
                        // gives a step of 15 and reports AbsoluteMinimum − 15 to AbsoluteMaximum +
                        // 15 without fixing limits.
                        if (actualMaximum < previousY1Range)
                        {
                            axis.Maximum = actualMaximum;
                            axis.Minimum = actualMinimum;
                            minRange = actualMinimum;
                            maxRange = actualMaximum;
                        }
                        else if (actualMaximum >= previousY1Range)
                        {
                            minRange = axis.AbsoluteMinimum - axis.MajorStep;
                            maxRange = axis.AbsoluteMaximum + axis.MajorStep;
                        }

                        // The second Y axis reports into the Gas2 range properties and marks the
                        // view model as zoomed.
                        viewModel.MinRangeGas2 = minRange;
                        viewModel.MaxRangeGas2 = maxRange;
                        viewModel.IsInZoomingState = true;
                    }
                    else if (e.ChangeType == AxisChangeTypes.Reset && viewModel != null)
                    {
                        // A reset event lets the user reset the zoom level again and leaves the
                        // zooming state.
                        viewModel.CanResetZoomLevel = true;
                        viewModel.IsInZoomingState = false;
                    }

                    // Recorded after every change type, including pans and resets, and becomes the
                    // reference for the next zoom.
                    this.previousY1Range = axis.ActualMaximum;
                }
            }
            catch (Exception error)
            {
                App.Current.ServiceManager.LogMgr.WriteError(string.Empty, error);
            }
        }

        /// <summary>
        /// Custom action when the OxyPlot chart's Y axis changed event is triggered.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void PpmTrendView_YAxisChanged(object sender, AxisChangedEventArgs e)
        {
            try
            {
                LinearAxis axis = sender as LinearAxis;

                if (axis != null)
                {
                    PpmTrendViewModel viewModel = this.DataContext as PpmTrendViewModel;

                    // Same algorithm as the axis 2 handler, driven by previousYRange and reporting
                    // into the Gas1 range properties; the worked example there applies unchanged.
                    if (e.ChangeType == AxisChangeTypes.Zoom && viewModel != null && previousYRange != 0)
                    {
                        
                        double actualMinimum = axis.ActualMinimum;
                        double actualMaximum = axis.ActualMaximum;

                        double minRange = 0;
                        double maxRange = 0; 
                        double step = actualMaximum - actualMinimum;

                        axis.Reset();  // this will remove the current zoom or panning

                        if (step != 0)
                        {
                            axis.MajorStep = step / 10;
                        }

                        if (actualMaximum < previousYRange)
                        {
                            axis.Maximum = actualMaximum;
                            axis.Minimum = actualMinimum;
                            minRange = actualMinimum;
                            maxRange = actualMaximum;
                        }
                        else if (actualMaximum >= previousYRange)
                        {
                            minRange = axis.AbsoluteMinimum - axis.MajorStep;
                            maxRange = axis.AbsoluteMaximum + axis.MajorStep;
                        }

                        viewModel.MinRangeGas1 = minRange;
                        viewModel.MaxRangeGas1 = maxRange; ;
                        viewModel.IsInZoomingState = true;
                    }
                    else if (e.ChangeType == AxisChangeTypes.Reset && viewModel != null)
                    {
                        viewModel.CanResetZoomLevel = true;
                        viewModel.IsInZoomingState = false;
                    }

                    // Reference maximum for the next zoom on this axis, stored for any change
                    // type.
                    this.previousYRange = axis.ActualMaximum;
                }
            }
            catch (Exception error)
            {
                App.Current.ServiceManager.LogMgr.WriteError(string.Empty, error);
            }
        }

        /// <summary>
        /// The view model's zoom flag and temporary left and right limits are cleared, and its axes
        /// recalculated, before the chart resets. The recorded maxima are zeroed last, so a value
        /// stored by the axis handlers during the reset does not survive.
        /// </summary>
        private void NiceView_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                PpmTrendViewModel viewModel = this.DataContext as PpmTrendViewModel;
                if(viewModel !=null)
                {
                    viewModel.IsInZoomingState = false;
                    viewModel.TempMinLeft = 0;
                    viewModel.TempMaxLeft = 0;
                    viewModel.TempMinRight = 0;
                    viewModel.TempMaxRight = 0;

                    viewModel?.ResetCustomDialogAdjustAxis();
                    viewModel?.RecalculateAxis();
                }

                Chart.ResetAllAxes();

                this.previousYRange  = 0;
                this.previousY1Range = 0;
            }
            catch (Exception error)
            {
                App.Current.ServiceManager.LogMgr.WriteError(string.Empty, error);
            }
        }
        
        /// <summary>
        /// Copies the chart through the view model, then resets all axes even when no view model is
        /// set.
        /// </summary>
        private void MenuItem_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                if (this.DataContext is PpmTrendViewModel viewModel)
                    viewModel.CopyToClipboard();

                Chart.ResetAllAxes();
            }
            catch (Exception error)
            {
                App.Current.ServiceManager.LogMgr.WriteError(string.Empty, error);
            }
        }

        /// <summary>
        /// Applies the axis range held by the view model; without a PpmTrendViewModel context
        /// nothing happens.
        /// </summary>
        private void AdjAxis_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                if (this.DataContext is PpmTrendViewModel viewModel)
                    viewModel.ApplyAxisRange();
            }
            catch (Exception error)
            {
                App.Current.ServiceManager.LogMgr.WriteError(string.Empty, error);
            }
        }
    }
}
