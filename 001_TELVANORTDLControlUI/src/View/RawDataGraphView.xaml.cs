/*
 * Drives an OxyPlot chart of raw data with one X and one Y axis, bound to a RawDataGraphViewModel
 * resolved from the application's service provider. The constructor gives the chart's model to the
 * view model, listens for its UpdatePeakAnnotation event and subscribes to the two axes' change
 * events by position. A Y-axis zoom fixes the axis to the visible window and copies that window to
 * the view model, while an X-axis zoom only rescales tick spacing. When the view model signals new
 * peaks, the chart's annotations are rebuilt from its PeakAnnotations list and the plot is
 * redrawn.
 */
using System;
using System.Windows.Controls;
using System.Windows;
using DevExpress.Mvvm.POCO;
using TELVANOR.TDLControl.UI.ViewModel;
using OxyPlot.Axes;

namespace TELVANOR.TDLControl.UI.View
{
   /// <summary>
   /// Interaction logic for RawDataGraphView.xaml
   /// </summary>
   public partial class RawDataGraphView : UserControl
   {
       public RawDataGraphView()
       {
           this.InitializeComponent();

           // Designer mode skips the view model lookup and all event wiring.
           if (!POCOViewModelExtensions.IsInDesignMode(this))
           {
               this.DataContext = App.Current.Services.GetService(typeof(RawDataGraphViewModel));

               ((RawDataGraphViewModel)this.DataContext).PlotModel = Chart.Model;
               ((RawDataGraphViewModel)this.DataContext).UpdatePeakAnnotation += RawDataGraphView_UpdatePeakAnnotation;

               // Index 0 feeds the X handler and index 1 the Y handler, so the model needs at
               // least two axes in that order.
               Chart.Model.Axes[0].AxisChanged += RawDataGraphView_XAxisChanged;
               Chart.Model.Axes[1].AxisChanged += RawDataGraphView_YAxisChanged;
           }
       }

       /// <summary>
       /// Unsubscribing is queued on the application dispatcher, so it runs on the UI thread
       /// instead of the finalizer thread.
       /// </summary>
       ~RawDataGraphView()
       {
           App.Current.Dispatcher.BeginInvoke(() =>
           {
               ((RawDataGraphViewModel)this.DataContext).UpdatePeakAnnotation -= RawDataGraphView_UpdatePeakAnnotation;
               Chart.Model.Axes[0].AxisChanged -= RawDataGraphView_XAxisChanged;
               Chart.Model.Axes[1].AxisChanged -= RawDataGraphView_YAxisChanged;
           });
       }


       /// <summary>
       /// Custom action when the OxyPlot chart's Y axis changed event is triggered.
       /// </summary>
       /// <param name="sender"></param>
       /// <param name="e"></param>
       private void RawDataGraphView_YAxisChanged(object sender, AxisChangedEventArgs e)
       {
           try
           {
               LinearAxis axis = sender as LinearAxis;

               if (axis != null)
               {
                   RawDataGraphViewModel viewModel = this.DataContext as RawDataGraphViewModel;

                   // A zoom keeps the visible window as the axis's configured limits and spreads
                   // ten major steps across it. For example, 0 to 2000 gives a step of 200,
                   // Minimum 0 and Maximum 2000, and those limits go to the view model's Y range.
                   if (e.ChangeType == AxisChangeTypes.Zoom && viewModel != null)
                   {
                       double min = axis.ActualMinimum;
                       double max = axis.ActualMaximum;
                       axis.MajorStep = (max - min) / 10d;
                       axis.Maximum   = max;
                       axis.Minimum   = min;

                       viewModel.MaxRangeYAxis = max;
                       viewModel.MinRangeYAxis = min;
                       viewModel.IsInZoomingState = true;
                   }
                   else if (e.ChangeType == AxisChangeTypes.Reset && viewModel != null)
                   {
                       // A reset re-enables resetting the zoom level and leaves the zooming state.
                       viewModel.CanResetZoomLevel = true;
                       viewModel.IsInZoomingState  = false;
                   }
               }
           }
           catch (Exception error)
           {
               App.Current.ServiceManager.LogMgr.WriteError(string.Empty, error);
           }
       }
       /// <summary>
       /// Custom action when the OxyPlot chart's X axis changed event is triggered.
       /// </summary>
       /// <param name="sender"></param>
       /// <param name="e"></param>
       private void RawDataGraphView_XAxisChanged(object sender, AxisChangedEventArgs e)
       {
           try
           {
               LinearAxis axis = sender as LinearAxis;

               if (axis != null)
               {
                   RawDataGraphViewModel viewModel = this.DataContext as RawDataGraphViewModel;

                   // Only the tick spacing changes here: it becomes a tenth of the visible span,
                   // and the range itself is left to the zoom.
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

       /// <summary>
       /// Click event on the NiceView button.
       /// </summary>
       /// <param name="sender"></param>
       /// <param name="e"></param>
       private void NiceView_Click(object sender, RoutedEventArgs e)
       {
           try
           {
               RawDataGraphViewModel viewModel = this.DataContext as RawDataGraphViewModel;
               // Clears the zoom flag and temporary left limits and recalculates the view model's
               // axes. The chart axes are then reset, which also happens when no view model is
               // set.
               if(viewModel !=null)
               {
                    viewModel.IsInZoomingState = false;
                    viewModel.TempMinLeft      = 0;
                    viewModel.TempMaxLeft      = 0;

                   viewModel?.RecalculateAxis();
               }

               Chart.ResetAllAxes();
           }
           catch (Exception error)
           {
               App.Current.ServiceManager.LogMgr.WriteError(string.Empty, error);
           }
       }

       private void NiceViewUpdateChart()
       {
       }

       private void RawDataGraphView_UpdatePeakAnnotation(object? sender, EventArgs e)
       {
           UpdatePeakAnnotation();
       }


       /// <summary>
       /// Rebuilds the annotations from scratch. Every existing annotation on the model is removed
       /// first, so an empty PeakAnnotations list leaves the chart with none.
       /// </summary>
       private void UpdatePeakAnnotation()
       {
           try
           {
               RawDataGraphViewModel? viewModel = this.DataContext as RawDataGraphViewModel;

               if (viewModel != null)
               {
                   Chart.Model.Annotations.Clear();

                   foreach (var peakAnnotation in viewModel.PeakAnnotations)
                   {
                       // Each peak becomes a circle marker at its X and Y value, labelled with its
                       // Content.
                       OxyPlot.Annotations.PointAnnotation annotation = new()
                       {
                           Text = peakAnnotation.Content,
                           FontSize = 15,
                           X = peakAnnotation.XValue,
                           Y = peakAnnotation.YValue,
                           StrokeThickness = 3.5,
                           Stroke = OxyPlot.OxyColors.HotPink,
                           Fill = OxyPlot.OxyColors.Olive,
                           TextColor = OxyPlot.OxyColors.Black,
                           FontWeight = 20,
                           TextVerticalAlignment = OxyPlot.VerticalAlignment.Middle,
                           EdgeRenderingMode = OxyPlot.EdgeRenderingMode.PreferSharpness,
                           TextHorizontalAlignment = OxyPlot.HorizontalAlignment.Right,
                           Shape = OxyPlot.MarkerType.Circle,
                           Size = 5,
                           TextMargin = 5
                       };

                       Chart.Model.Annotations.Add(annotation);
                   }

                   Chart.BringIntoView();
                   // Passing true makes OxyPlot update its data before redrawing, so the new
                   // annotations show without waiting for another update.
                   Chart.Model.InvalidatePlot(true);
               }
           }
           catch (Exception error)
           {
               App.Current.ServiceManager.LogMgr.WriteError(string.Empty, error);
           }
       }

       /// <summary>
       /// Copies the chart through the view model, then resets all axes, also when no view model is
       /// set.
       /// </summary>
       private void MenuItem_Click(object sender, RoutedEventArgs e)
       {
           try
           {
               if (this.DataContext is RawDataGraphViewModel viewModel)
                   viewModel.CopyToClipboard();

               Chart.ResetAllAxes();
           }
           catch (Exception error)
           {
               App.Current.ServiceManager.LogMgr.WriteError(string.Empty, error);
           }
       }

       /// <summary>
       /// Applies the axis range held by the view model; other data contexts are ignored.
       /// </summary>
       private void AdjAxis_Click(object sender, RoutedEventArgs e)
       {
           try
           {
               if (this.DataContext is RawDataGraphViewModel viewModel)
                   viewModel.ApplyAxisRange();
           }
           catch (Exception error)
           {
               App.Current.ServiceManager.LogMgr.WriteError(string.Empty, error);
           }
       }
   }
}
