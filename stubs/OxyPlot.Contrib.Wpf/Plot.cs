// Stand-in for OxyPlot.Wpf.Plot and OxyPlot.Wpf.LinearAxis from OxyPlot.Contrib.Wpf: a WPF element holding an
// OxyPlot.Core PlotModel whose axes are the core axes of the XAML LinearAxis elements, in declaration order.
// There is no renderer: the element draws nothing.
using System.Collections.ObjectModel;
using System.Windows;
using System.Windows.Controls;
using OxyPlot.Axes;

namespace OxyPlot.Wpf
{
    public class Plot : Control
    {
        public Plot()
        {
            Axes.CollectionChanged += (s, e) =>
            {
                Model.Axes.Clear();
                foreach (LinearAxis axis in Axes)
                {
                    Model.Axes.Add(axis.InternalAxis);
                }
            };
        }

        public PlotModel Model { get; } = new PlotModel();

        public ObservableCollection<LinearAxis> Axes { get; } = new ObservableCollection<LinearAxis>();

        public void InvalidatePlot(bool updateData = true) => Model.InvalidatePlot(updateData);

        /// <summary>
        /// Resets every axis of Model to its full range; each axis raises AxisChanged with AxisChangeTypes.Reset.
        /// </summary>
        public void ResetAllAxes()
        {
            Model.ResetAllAxes();
            InvalidatePlot(false);
        }
    }

    /// <summary>
    /// Holds a core OxyPlot.Axes.LinearAxis (the sender of its AxisChanged events); Position and Key set it.
    /// </summary>
    public class LinearAxis : FrameworkElement
    {
        internal OxyPlot.Axes.LinearAxis InternalAxis { get; } = new OxyPlot.Axes.LinearAxis();

        public AxisPosition Position
        {
            get => InternalAxis.Position;
            set => InternalAxis.Position = value;
        }

        public string Key
        {
            get => InternalAxis.Key;
            set => InternalAxis.Key = value;
        }
    }
}
