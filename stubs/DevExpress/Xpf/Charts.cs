// Stand-in for DevExpress.Xpf.Charts (DevExpress WPF charts): the chart, diagram, pane, axis and series types
// are plain elements that hold what they are given; the diagram and its series are logical children of the chart, so
// they inherit its DataContext and a series' DataSource can be bound. ChartControl draws a simple chart (title, frame,
// one polyline per visible series, legend) on screen, redrawn when a series' DataSource, its items or its Visibility
// change, and ChartControl.ExportToImage writes the same drawing as a JPEG to the path given.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Collections.Specialized;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Markup;
using System.Windows.Media;
using System.Windows.Media.Imaging;

namespace DevExpress.Xpf.Charts
{
    /// <summary>
    /// Both ExportToImage and OnRender pass a size to Draw, so the file and the screen share one
    /// layout: titles stack down from y = 10, and the plot box keeps 110 units on each side and 60
    /// below. For example, an 800 x 600 chart with one title 20 high gets a plot at (110, 40) of
    /// 580 x 510. Each visible SplineSeries2D reads its points by reflection on ArgumentDataMember
    /// and ValueDataMember. Range maps them into that box, using the range set by SetMinMaxValues
    /// or else the data's; a flat range such as 5..5 becomes 4..6. Y labels go left, or right for a
    /// SecondaryAxisY2D, and only the first series draws X labels. Redraw reaches the chart through
    /// two logical parents, the series' diagram and then its chart, which are set by the Diagram
    /// setter and the Series CollectionChanged handler; so a series redraws nothing until it is in
    /// a diagram that is in a chart.
    /// </summary>
    public enum ScaleType { Numerical }

    public enum VerticalPosition { Bottom }

    public enum AxisAlignment { Zero }

    public enum PrintSizeMode { None }

    [ContentProperty("Diagram")]
    public class ChartControl : Control
    {
        private Diagram diagram;

        public Diagram Diagram
        {
            get => diagram;
            set
            {
                RemoveLogicalChild(diagram);
                diagram = value;
                AddLogicalChild(value);
            }
        }

        protected override IEnumerator LogicalChildren => new object[] { diagram }.Where(d => d != null).GetEnumerator();

        public Collection<Legend> Legends { get; } = new Collection<Legend>();

        public Collection<Title> Titles { get; } = new Collection<Title>();

        /// <summary>
        /// Writes a Width x Height JPEG of the chart to filePath, and no other file. The mode is not used.
        /// </summary>
        public void ExportToImage(string filePath, PrintSizeMode mode)
        {
            int width = (int)Width, height = (int)Height;
            DrawingVisual visual = new DrawingVisual();
            using (DrawingContext dc = visual.RenderOpen())
            {
                Draw(dc, new Size(width, height));
            }

            RenderTargetBitmap bitmap = new RenderTargetBitmap(width, height, 96, 96, PixelFormats.Pbgra32);
            bitmap.Render(visual);
            JpegBitmapEncoder encoder = new JpegBitmapEncoder();
            encoder.Frames.Add(BitmapFrame.Create(bitmap));
            using (FileStream stream = File.Create(filePath))
            {
                encoder.Save(stream);
            }
        }

        protected override void OnRender(DrawingContext drawingContext)
        {
            Draw(drawingContext, new Size(ActualWidth, ActualHeight));
        }

        // Draws the title, frame, one polyline per visible series and legend in a chart of the size given.
        private void Draw(DrawingContext dc, Size size)
        {
            double width = size.Width, height = size.Height;
            XYDiagram2D diagram = Diagram as XYDiagram2D;
            List<SplineSeries2D> series = diagram?.Series.OfType<SplineSeries2D>()
                .Where(s => s.Visibility == Visibility.Visible).ToList() ?? new List<SplineSeries2D>();

            dc.DrawRectangle(Brushes.White, null, new Rect(0, 0, width, height));
            double top = 10;
            foreach (Title title in Titles)
            {
                FormattedText text = Text(title.Content, title.FontSize, Brushes.Black);
                dc.DrawText(text, new Point((width - text.Width) / 2, top));
                top += text.Height;
            }

            Rect plot = new Rect(110, top + 10, Math.Max(width - 220, 1), Math.Max(height - top - 60, 1));
            dc.DrawRectangle(null, new Pen(Brushes.Gray, 1), plot);
            double legendX = plot.Left;
            foreach (SplineSeries2D s in series)
            {
                List<Point> points = s.GetPoints();
                Axis2D axisY = s.AxisY ?? diagram.ActualAxisY;
                (double minX, double maxX) = Range(diagram.ActualAxisX, points.Select(p => p.X));
                (double minY, double maxY) = Range(axisY, points.Select(p => p.Y));
                Brush brush = s.Brush ?? Brushes.Blue;

                StreamGeometry line = new StreamGeometry();
                using (StreamGeometryContext g = line.Open())
                {
                    IEnumerable<Point> scaled = points.Select(p => new Point(
                        plot.Left + (p.X - minX) / (maxX - minX) * plot.Width,
                        plot.Bottom - (p.Y - minY) / (maxY - minY) * plot.Height));
                    g.BeginFigure(scaled.FirstOrDefault(), false, false);
                    g.PolyLineTo(scaled.Skip(1).ToList(), true, false);
                }
                dc.PushClip(new RectangleGeometry(plot));
                dc.DrawGeometry(null, new Pen(brush, s.LineStyle?.Thickness ?? 1), line);
                dc.Pop();

                double labelX = axisY is SecondaryAxisY2D ? plot.Right + 5 : 5;
                dc.DrawText(Text(Label(axisY, maxY), 11, brush), new Point(labelX, plot.Top));
                dc.DrawText(Text(Label(axisY, minY), 11, brush), new Point(labelX, plot.Bottom - 14));
                if (s == series[0])
                {
                    dc.DrawText(Text(Label(diagram.ActualAxisX, minX), 11, Brushes.Black), new Point(plot.Left, plot.Bottom + 2));
                    FormattedText max = Text(Label(diagram.ActualAxisX, maxX), 11, Brushes.Black);
                    dc.DrawText(max, new Point(plot.Right - max.Width, plot.Bottom + 2));
                }

                FormattedText name = Text(s.DisplayName, 14, brush);
                dc.DrawText(name, new Point(legendX, height - 30));
                legendX += name.Width + 30;
            }
        }

        private static FormattedText Text(object text, double size, Brush brush)
        {
            return new FormattedText(text?.ToString() ?? string.Empty, CultureInfo.CurrentCulture, FlowDirection.LeftToRight,
                new Typeface("Arial"), size, brush, 1.0);
        }

        // The axis range when one was set, else the data range; an empty range is widened by 1 on each side.
        private static (double, double) Range(Axis2D axis, IEnumerable<double> values)
        {
            double min = axis.ActualWholeRange.Min ?? (values.Any() ? values.Min() : 0);
            double max = axis.ActualWholeRange.Max ?? (values.Any() ? values.Max() : 0);
            return max > min ? (min, max) : (min - 1, max + 1);
        }

        // TextPattern "{V:F7}" formats the value V as F7.
        private static string Label(Axis2D axis, double value)
        {
            string pattern = string.IsNullOrEmpty(axis.ActualLabel.TextPattern) ? "{V}" : axis.ActualLabel.TextPattern;
            return string.Format(CultureInfo.CurrentCulture, pattern.Replace("{V", "{0"), value);
        }
    }

    public abstract class Diagram : Control
    {
    }

    public class XYDiagram2D : Diagram
    {
        public XYDiagram2D()
        {
            Series.CollectionChanged += (s, e) =>
            {
                foreach (object series in e.NewItems ?? new object[0])
                {
                    AddLogicalChild(series);
                }
            };
        }

        public ObservableCollection<Series> Series { get; } = new ObservableCollection<Series>();

        protected override IEnumerator LogicalChildren => Series.GetEnumerator();

        public Collection<SecondaryAxisY2D> SecondaryAxesY { get; } = new Collection<SecondaryAxisY2D>();

        public Pane DefaultPane { get; set; } = new Pane();

        public AxisX2D AxisX { get; set; } = new AxisX2D();

        public AxisY2D AxisY { get; set; } = new AxisY2D();

        public AxisX2D ActualAxisX => AxisX;

        public AxisY2D ActualAxisY => AxisY;

        /// <summary>
        /// The chart is never zoomed (it shows the axis ranges set, else the data ranges): nothing to zoom out.
        /// </summary>
        public void ZoomOut(Point? zoomingPoint)
        {
        }
    }

    public class Pane : Control
    {
    }

    public abstract class Axis2D : Control
    {
        public NumericScaleOptionsBase NumericScaleOptions { get; set; }

        public AxisTitle Title { get; set; }

        public AxisLabel ActualLabel { get; } = new AxisLabel();

        public WholeAxisRange ActualWholeRange { get; } = new WholeAxisRange();

        public bool TickmarksVisible { get; set; } = true;

        public AxisAlignment Alignment { get; set; }

        public bool Interlaced { get; set; }

        public Brush InterlacedBrush { get; set; }
    }

    public class AxisX2D : Axis2D
    {
    }

    public class AxisY2D : Axis2D
    {
    }

    public class SecondaryAxisY2D : AxisY2D
    {
    }

    public class AxisLabel : Control
    {
        public string TextPattern { get; set; }
    }

    public class AxisTitle : ContentControl
    {
    }

    public class WholeAxisRange
    {
        internal double? Min { get; private set; }

        internal double? Max { get; private set; }

        public double SideMarginsValue { get; set; }

        /// <summary>
        /// Sets the range; the two values may come in either order.
        /// </summary>
        public void SetMinMaxValues(object minValue, object maxValue)
        {
            double a = Convert.ToDouble(minValue, CultureInfo.InvariantCulture);
            double b = Convert.ToDouble(maxValue, CultureInfo.InvariantCulture);
            Min = Math.Min(a, b);
            Max = Math.Max(a, b);
        }
    }

    public abstract class NumericScaleOptionsBase
    {
        public bool AutoGrid { get; set; }

        public double MinGridSpacingLength { get; set; }
    }

    public class ContinuousNumericScaleOptions : NumericScaleOptionsBase
    {
    }

    public class ManualNumericScaleOptions : NumericScaleOptionsBase
    {
    }

    public abstract class Series : Control
    {
    }

    public class SplineSeries2D : Series
    {
        public ScaleType ArgumentScaleType { get; set; }

        public static readonly DependencyProperty DataSourceProperty = DependencyProperty.Register(
            nameof(DataSource), typeof(object), typeof(SplineSeries2D),
            new PropertyMetadata(null, (d, e) => ((SplineSeries2D)d).OnDataSourceChanged(e)));

        /// <summary>
        /// The items; each item's ArgumentDataMember and ValueDataMember properties give a point. A change of the
        /// items redraws the chart.
        /// </summary>
        public object DataSource
        {
            get => GetValue(DataSourceProperty);
            set => SetValue(DataSourceProperty, value);
        }

        public string ArgumentDataMember { get; set; }

        public string ValueDataMember { get; set; }

        public string DisplayName { get; set; }

        public LineStyle LineStyle { get; set; }

        public Brush Brush { get; set; }

        public AxisY2D AxisY { get; set; }

        protected override void OnPropertyChanged(DependencyPropertyChangedEventArgs e)
        {
            base.OnPropertyChanged(e);
            if (e.Property == VisibilityProperty)
            {
                Redraw();
            }
        }

        private void OnDataSourceChanged(DependencyPropertyChangedEventArgs e)
        {
            if (e.OldValue is INotifyCollectionChanged oldItems)
            {
                CollectionChangedEventManager.RemoveHandler(oldItems, ItemsChanged);
            }
            if (e.NewValue is INotifyCollectionChanged newItems)
            {
                CollectionChangedEventManager.AddHandler(newItems, ItemsChanged);
            }
            Redraw();
        }

        private void ItemsChanged(object sender, NotifyCollectionChangedEventArgs e) => Redraw();

        // The series' logical parent is its diagram, whose logical parent is the chart.
        private void Redraw()
        {
            Dispatcher.BeginInvoke(new Action(() => ((Parent as FrameworkElement)?.Parent as ChartControl)?.InvalidateVisual()));
        }

        internal List<Point> GetPoints()
        {
            List<Point> points = new List<Point>();
            foreach (object item in DataSource as IEnumerable ?? new object[0])
            {
                points.Add(new Point(Member(item, ArgumentDataMember), Member(item, ValueDataMember)));
            }
            return points;
        }

        private static double Member(object item, string name)
        {
            return Convert.ToDouble(item.GetType().GetProperty(name).GetValue(item), CultureInfo.InvariantCulture);
        }
    }

    public class LineStyle
    {
        public int Thickness { get; set; }
    }

    public class Legend : Control
    {
        public VerticalPosition VerticalPosition { get; set; }
    }

    public class Title : ContentControl
    {
        public Dock Dock { get; set; }
    }
}
