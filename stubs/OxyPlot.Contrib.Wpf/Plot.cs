// Stand-in for OxyPlot.Wpf.Plot, OxyPlot.Wpf.LinearAxis and OxyPlot.Wpf.LineSeries from OxyPlot.Contrib.Wpf: a WPF
// element holding an OxyPlot.Core PlotModel whose axes and series are the core axes and series of the XAML
// LinearAxis and LineSeries elements, in declaration order. Axes and series are logical children of the plot, so
// they inherit its DataContext and their properties can be bound. The plot is the model's IPlotView: the model's
// InvalidatePlot, and a change of an axis, a series or a series' items, redraw it; OnRender draws the model at the
// element's size as a PNG from OxyPlot.SkiaSharp. The IPlotView members nothing needs (controller, tracker, zoom
// rectangle, cursor, clipboard) are empty.
using System;
using System.Collections;
using System.Collections.ObjectModel;
using System.Collections.Specialized;
using System.IO;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;
using System.Windows.Media.Imaging;
using OxyPlot.Axes;

namespace OxyPlot.Wpf
{
    public class Plot : Control, IPlotView
    {
        public Plot()
        {
            ((IPlotModel)Model).AttachPlotView(this);
            Axes.CollectionChanged += (s, e) =>
            {
                Model.Axes.Clear();
                foreach (LinearAxis axis in Axes)
                {
                    Model.Axes.Add(axis.InternalAxis);
                }
                Adopt(e);
            };
            Series.CollectionChanged += (s, e) =>
            {
                foreach (LineSeries series in e.NewItems ?? new object[0])
                {
                    Model.Series.Add(series.InternalSeries);
                }
                Adopt(e);
            };
        }

        public PlotModel Model { get; } = new PlotModel();

        public ObservableCollection<LinearAxis> Axes { get; } = new ObservableCollection<LinearAxis>();

        public ObservableCollection<LineSeries> Series { get; } = new ObservableCollection<LineSeries>();

        protected override IEnumerator LogicalChildren => Axes.Cast<object>().Concat(Series).GetEnumerator();

        public void InvalidatePlot(bool updateData = true) => Model.InvalidatePlot(updateData);

        // The exporter updates the model's data before it renders, so updateData needs nothing more here.
        void IPlotView.InvalidatePlot(bool updateData) => Dispatcher.BeginInvoke(new Action(InvalidateVisual));

        protected override void OnRender(DrawingContext drawingContext)
        {
            if (ActualWidth >= 1 && ActualHeight >= 1)
            {
                using (MemoryStream stream = new MemoryStream())
                {
                    SkiaSharp.PngExporter.Export(Model, stream, (int)ActualWidth, (int)ActualHeight);
                    stream.Position = 0;
                    BitmapFrame image = BitmapFrame.Create(stream, BitmapCreateOptions.None, BitmapCacheOption.OnLoad);
                    drawingContext.DrawImage(image, new Rect(0, 0, (int)ActualWidth, (int)ActualHeight));
                }
            }
        }

        PlotModel IPlotView.ActualModel => Model;

        Model IView.ActualModel => Model;

        IController IView.ActualController => null;

        OxyRect IView.ClientArea => new OxyRect(0, 0, ActualWidth, ActualHeight);

        void IPlotView.HideTracker() { }

        void IPlotView.ShowTracker(TrackerHitResult trackerHitResult) { }

        void IPlotView.SetClipboardText(string text) { }

        void IView.HideZoomRectangle() { }

        void IView.ShowZoomRectangle(OxyRect rectangle) { }

        void IView.SetCursorType(CursorType cursorType) { }

        /// <summary>
        /// Resets every axis of Model to its full range; each axis raises AxisChanged with AxisChangeTypes.Reset.
        /// </summary>
        public void ResetAllAxes()
        {
            Model.ResetAllAxes();
            InvalidatePlot(false);
        }

        private void Adopt(NotifyCollectionChangedEventArgs e)
        {
            foreach (object item in e.NewItems ?? new object[0])
            {
                AddLogicalChild(item);
            }
        }
    }

    /// <summary>
    /// Holds a core OxyPlot.Axes.LinearAxis (the sender of its AxisChanged events); the properties set it, and the
    /// axis is visible while Visibility is Visible.
    /// </summary>
    public class LinearAxis : FrameworkElement
    {
        public static readonly DependencyProperty MinimumProperty = Register(nameof(Minimum), double.NaN, (a, v) => a.Minimum = (double)v);

        public static readonly DependencyProperty MaximumProperty = Register(nameof(Maximum), double.NaN, (a, v) => a.Maximum = (double)v);

        public static readonly DependencyProperty MajorStepProperty = Register(nameof(MajorStep), double.NaN, (a, v) => a.MajorStep = (double)v);

        public static readonly DependencyProperty TitleProperty = Register<string>(nameof(Title), null, (a, v) => a.Title = (string)v);

        public static readonly DependencyProperty TickStyleProperty = Register(nameof(TickStyle), TickStyle.Outside, (a, v) => a.TickStyle = (TickStyle)v);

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

        public double Minimum
        {
            get => (double)GetValue(MinimumProperty);
            set => SetValue(MinimumProperty, value);
        }

        public double Maximum
        {
            get => (double)GetValue(MaximumProperty);
            set => SetValue(MaximumProperty, value);
        }

        public double MajorStep
        {
            get => (double)GetValue(MajorStepProperty);
            set => SetValue(MajorStepProperty, value);
        }

        public string Title
        {
            get => (string)GetValue(TitleProperty);
            set => SetValue(TitleProperty, value);
        }

        public TickStyle TickStyle
        {
            get => (TickStyle)GetValue(TickStyleProperty);
            set => SetValue(TickStyleProperty, value);
        }

        protected override void OnPropertyChanged(DependencyPropertyChangedEventArgs e)
        {
            base.OnPropertyChanged(e);
            if (e.Property == VisibilityProperty)
            {
                InternalAxis.IsAxisVisible = (Visibility)e.NewValue == Visibility.Visible;
            }
            (Parent as Plot)?.InvalidatePlot(false);
        }

        private static DependencyProperty Register<T>(string name, T defaultValue, System.Action<OxyPlot.Axes.LinearAxis, object> apply)
        {
            return DependencyProperty.Register(name, typeof(T), typeof(LinearAxis),
                new PropertyMetadata(defaultValue, (d, e) => apply(((LinearAxis)d).InternalAxis, e.NewValue)));
        }
    }

    /// <summary>
    /// Holds a core OxyPlot.Series.LineSeries: ItemsSource (DataPoint items), Title and YAxisKey set it, and the
    /// series is visible while Visibility is Visible. A change of ItemsSource's items redraws the plot.
    /// </summary>
    public class LineSeries : FrameworkElement
    {
        public static readonly DependencyProperty ItemsSourceProperty = DependencyProperty.Register(
            nameof(ItemsSource), typeof(IEnumerable), typeof(LineSeries),
            new PropertyMetadata(null, (d, e) => ((LineSeries)d).OnItemsSourceChanged(e)));

        public static readonly DependencyProperty TitleProperty = DependencyProperty.Register(
            nameof(Title), typeof(string), typeof(LineSeries),
            new PropertyMetadata(null, (d, e) => ((LineSeries)d).InternalSeries.Title = (string)e.NewValue));

        internal OxyPlot.Series.LineSeries InternalSeries { get; } = new OxyPlot.Series.LineSeries();

        public IEnumerable ItemsSource
        {
            get => (IEnumerable)GetValue(ItemsSourceProperty);
            set => SetValue(ItemsSourceProperty, value);
        }

        public string Title
        {
            get => (string)GetValue(TitleProperty);
            set => SetValue(TitleProperty, value);
        }

        public string YAxisKey
        {
            get => InternalSeries.YAxisKey;
            set => InternalSeries.YAxisKey = value;
        }

        protected override void OnPropertyChanged(DependencyPropertyChangedEventArgs e)
        {
            base.OnPropertyChanged(e);
            if (e.Property == VisibilityProperty)
            {
                InternalSeries.IsVisible = (Visibility)e.NewValue == Visibility.Visible;
            }
            (Parent as Plot)?.InvalidatePlot();
        }

        private void OnItemsSourceChanged(DependencyPropertyChangedEventArgs e)
        {
            InternalSeries.ItemsSource = (IEnumerable)e.NewValue;
            if (e.OldValue is INotifyCollectionChanged oldItems)
            {
                CollectionChangedEventManager.RemoveHandler(oldItems, ItemsChanged);
            }
            if (e.NewValue is INotifyCollectionChanged newItems)
            {
                CollectionChangedEventManager.AddHandler(newItems, ItemsChanged);
            }
        }

        private void ItemsChanged(object sender, NotifyCollectionChangedEventArgs e) => (Parent as Plot)?.InvalidatePlot();
    }
}
