/*
 * Shows the laser ramp stimulus chart and keeps its view model in step with the user's zooming.
 * The constructor resolves the view model, passes it the chart's plot model and subscribes to the
 * first two axes, which the handlers treat as X and Y. Zooming the Y axis pushes the visible range
 * and a zoom flag into the view model, and a reset clears that flag. The buttons and the menu item
 * call into the view model and reset the chart axes. Each handler logs its exceptions and swallows
 * them.
 */
using TELVANOR.TDLControl.UI.ViewModel;
using OxyPlot.Axes;
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;

namespace TELVANOR.TDLControl.UI.View
{
    /// <summary>
    /// Interaction logic for LaserRampStimulusView.xaml
    /// </summary>
    public partial class LaserRampStimulusView : UserControl
    {
        /// <summary>
        /// Actual maximum of the Y axis after the last change of any kind. It starts at 0 and
        /// decides whether the next zoom counts as zooming in.
        /// </summary>
        private double previousYRange;

        public LaserRampStimulusView()
        {
            InitializeComponent();
            if (!DevExpress.Mvvm.POCO.POCOViewModelExtensions.IsInDesignMode(this))
            {
                DataContext = App.Current.Services.GetService(typeof(LaserRampStimulusViewModel));
                ((LaserRampStimulusViewModel)DataContext).PlotModel = Chart.Model;
                Chart.Model.Axes[0].AxisChanged += LaserRampStimulusView_XAxisChanged;
                Chart.Model.Axes[1].AxisChanged += LaserRampStimulusView_YAxisChanged;
            }
        }

        ~LaserRampStimulusView()
        {
            // A finalizer runs on its own thread, so removing the handlers is queued onto the
            // application dispatcher.
            App.Current.Dispatcher.BeginInvoke(new Action(() =>
            {
                Chart.Model.Axes[0].AxisChanged -= LaserRampStimulusView_XAxisChanged;
                Chart.Model.Axes[1].AxisChanged -= LaserRampStimulusView_YAxisChanged;
            }));
        }

        private void LaserRampStimulusView_XAxisChanged(object sender, AxisChangedEventArgs e)
        {
            try
            {
                if (sender is LinearAxis xAxis)
                {
                    LaserRampStimulusViewModel model = DataContext as LaserRampStimulusViewModel;
                    if (e.ChangeType == AxisChangeTypes.Zoom && model != null)
                    {
                        double tempXmin = xAxis.ActualMinimum;
                        double tempXmax = xAxis.ActualMaximum;
                        // The visible span is split into ten major steps. For example, zooming to
                        // 0..50 gives a step of 5.
                        xAxis.MajorStep = (tempXmax - tempXmin) / 10;
                    }
                }
            }
            catch (Exception ex)
            {
                App.Current.ServiceManager.LogMgr.WriteError(string.Empty, ex);
            }
        }

        private void LaserRampStimulusView_YAxisChanged(object sender, AxisChangedEventArgs e)
        {
            try
            {
                if (sender is LinearAxis yAxis)
                {
                    LaserRampStimulusViewModel model = DataContext as LaserRampStimulusViewModel;
                    if (e.ChangeType == AxisChangeTypes.Zoom && model != null)
                    {
                        double tempYmin = yAxis.ActualMinimum;
                        double tempYmax = yAxis.ActualMaximum;
                        double tempMinvalue = 0;
                        double tempMaxvalue = 0;
                        double tempdifference = tempYmax - tempYmin;
                        // The zoomed bounds are read before Reset clears the axis view, so they
                        // survive to be reapplied below.
                        yAxis.Reset();

                        // This check keeps the step from becoming zero when the zoomed span
                        // collapses to a single value.
                        if (tempdifference != 0)
                        {
                            yAxis.MajorStep = tempdifference / 10;
                        }
                        // A lower maximum than before counts as zooming in. With a previous
                        // maximum of 100 and a zoom to 20..60, the step becomes 4, the axis is
                        // pinned to 20..60 and the view model receives 20 and 60. Because the
                        // field starts at 0, a first zoom with a positive maximum takes the other
                        // branch.
                        if (tempYmax < previousYRange)
                        {
                            yAxis.Maximum = tempYmax;
                            yAxis.Minimum = tempYmin;
                            tempMinvalue = tempYmin;
                            tempMaxvalue = tempYmax;
                        }
                        else if (tempYmax >= previousYRange)
                        {
                            // Otherwise the view model gets the absolute bounds, widened by one
                            // major step on each side.
                            tempMinvalue = yAxis.AbsoluteMinimum - yAxis.MajorStep;
                            tempMaxvalue = yAxis.AbsoluteMaximum + yAxis.MajorStep;
                        }
                        model.MinRangeYAxis = tempMinvalue;
                        model.MaxRangeYAxis = tempMaxvalue;
                        model.IsInZoomingState = true;
                    }
                    else if (e.ChangeType == AxisChangeTypes.Reset && model != null)
                    {
                        model.CanResetZoomLevel = true;
                        model.IsInZoomingState = false;
                    }
                    // This runs for every change type, including pans and resets, not only for
                    // zooms.
                    previousYRange = yAxis.ActualMaximum;
                }
            }
            catch (Exception ex)
            {
                App.Current.ServiceManager.LogMgr.WriteError(string.Empty, ex);
            }
        }

        private void NiceView_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                LaserRampStimulusViewModel model = DataContext as LaserRampStimulusViewModel;
                if (model != null)
                {
                    // The zoom flag and the temporary left limits are cleared before the view
                    // model recalculates. ResetView then recomputes the graph range before the
                    // chart axes are reset.
                    model.IsInZoomingState = false;
                    model.TempMinLeft = 0;
                    model.TempMaxLeft = 0;
                    model?.RecalculateAxis();
                }
                ResetView();
            }
            catch (Exception ex)
            {
                App.Current.ServiceManager.LogMgr.WriteError(string.Empty, ex);
            }
        }

        private void ResetView()
        {
            try
            {
                LaserRampStimulusViewModel model = DataContext as LaserRampStimulusViewModel;
                if (model != null)
                {
                    model.CalculateGraphRange();
                }
                Chart.ResetAllAxes();
            }
            catch (Exception ex)
            {
                App.Current.ServiceManager.LogMgr.WriteError(string.Empty, ex);
            }
        }

        private void Grid_PreviewKeyDown(object sender, KeyEventArgs e)
        {
            try
            {
                DevExpress.Xpf.Editors.SpinEdit spinedit = e.Source as DevExpress.Xpf.Editors.SpinEdit;
                // Return in a spin editor moves focus to the next control. The preview event
                // reaches the grid before the editor handles the key itself.
                if (spinedit != null)
                {
                    if (e.Key == Key.Return)
                    {
                        spinedit.MoveFocus(new TraversalRequest(FocusNavigationDirection.Next));
                    }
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
                LaserRampStimulusViewModel laserRampStimulusViewModel = DataContext as LaserRampStimulusViewModel;
                // Once the view model has copied to the clipboard, the chart axes are reset.
                laserRampStimulusViewModel?.CopyToClipboard();
                Chart.ResetAllAxes();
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
                LaserRampStimulusViewModel laserRampStimmulusViewModel = DataContext as LaserRampStimulusViewModel;
                // Nothing happens when the data context is not a LaserRampStimulusViewModel.
                laserRampStimmulusViewModel?.ApplyAxisRange();
            }
            catch (Exception ex)
            {
                App.Current.ServiceManager.LogMgr.WriteError(string.Empty, ex);
            }
        }
    }
}
