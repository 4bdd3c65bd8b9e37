// Stand-in for DevExpress.Drawing.DXSolidBrush and DXBrushes: the solid colours the report text uses.
using PdfSharp.Drawing;

namespace DevExpress.Drawing
{
    public class DXSolidBrush
    {
        internal DXSolidBrush(XBrush brush)
        {
            Brush = brush;
        }

        internal XBrush Brush { get; }
    }

    public static class DXBrushes
    {
        public static DXSolidBrush Black { get; } = new DXSolidBrush(XBrushes.Black);
        public static DXSolidBrush Blue { get; } = new DXSolidBrush(XBrushes.Blue);
        public static DXSolidBrush Red { get; } = new DXSolidBrush(XBrushes.Red);
    }
}
