// Stand-in for DevExpress.Pdf.PdfGraphics, PdfStringFormat and PdfStringTrimming: the members the
// report builders call. Callers draw in 1/96-inch units from the top-left corner of the page, with
// font sizes in points; drawing is recorded and put on a page by AddToPageForeground through PDFsharp.
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using DevExpress.Drawing;
using PdfSharp.Drawing;

namespace DevExpress.Pdf
{
    public class PdfGraphics : IDisposable
    {
        private static readonly XGraphics measureContext =
            XGraphics.CreateMeasureContext(new XSize(1000, 1000), XGraphicsUnit.Presentation, XPageDirection.Downwards);

        private readonly List<Action<XGraphics>> commands = new List<Action<XGraphics>>();

        /// <summary>
        /// Draws the text with its top-left corner at (x, y); a null or empty text draws nothing.
        /// </summary>
        public void DrawString(string text, DXFont font, DXSolidBrush brush, float x, float y)
        {
            if (string.IsNullOrEmpty(text))
                return;
            commands.Add(g => g.DrawString(text, font.Font, brush.Brush, x, y, XStringFormats.TopLeft));
        }

        public void DrawString(string text, DXFont font, DXSolidBrush brush, PointF location)
        {
            DrawString(text, font, brush, location.X, location.Y);
        }

        /// <summary>
        /// Word-wraps the text inside the rectangle, one line per line height, as long as lines fit.
        /// </summary>
        public void DrawString(string text, DXFont font, DXSolidBrush brush, RectangleF layout)
        {
            double lineHeight = font.Font.GetHeight();
            List<string> lines = Wrap(text, font.Font, layout.Width);
            for (int i = 0; i < lines.Count && (i + 1) * lineHeight <= layout.Height; i++)
                DrawString(lines[i], font, brush, layout.X, (float)(layout.Y + i * lineHeight));
        }

        /// <summary>
        /// Measures the text word-wrapped as the rectangle DrawString wraps it. The format and
        /// resolution are taken as word trimming at 96 dpi, which is how the callers ask for it.
        /// </summary>
        public SizeF MeasureString(string text, DXFont font, SizeF layoutArea, PdfStringFormat format, double dpiX, double dpiY, out int charactersFitted, out int linesFilled)
        {
            double lineHeight = font.Font.GetHeight();
            List<string> lines = Wrap(text, font.Font, layoutArea.Width);
            linesFilled = Math.Min(lines.Count, (int)(layoutArea.Height / lineHeight));
            charactersFitted = 0;
            double width = 0;
            for (int i = 0; i < linesFilled; i++)
            {
                charactersFitted += lines[i].Length;
                width = Math.Max(width, measureContext.MeasureString(lines[i], font.Font).Width);
            }
            if (linesFilled == lines.Count)
                charactersFitted = text?.Length ?? 0;
            return new SizeF((float)width, (float)(linesFilled * lineHeight));
        }

        public void DrawLine(Pen pen, float x1, float y1, float x2, float y2)
        {
            XPen xPen = ToXPen(pen);
            commands.Add(g => g.DrawLine(xPen, x1, y1, x2, y2));
        }

        public void DrawRectangle(Pen pen, RectangleF rect)
        {
            XPen xPen = ToXPen(pen);
            commands.Add(g => g.DrawRectangle(xPen, rect.X, rect.Y, rect.Width, rect.Height));
        }

        /// <summary>
        /// Scales the image into the bounds. The image is copied now, so the caller may dispose it.
        /// </summary>
        public void DrawImage(Image image, RectangleF bounds)
        {
            MemoryStream stream = new MemoryStream();
            image.Save(stream, image.RawFormat);
            stream.Position = 0;
            XImage xImage = XImage.FromStream(stream);
            commands.Add(g => g.DrawImage(xImage, bounds.X, bounds.Y, bounds.Width, bounds.Height));
        }

        public void SaveGraphicsState()
        {
            commands.Add(g => g.Save());
        }

        public void RestoreGraphicsState()
        {
            commands.Add(g => g.Restore());
        }

        public void TranslateTransform(float dx, float dy)
        {
            commands.Add(g => g.TranslateTransform(dx, dy));
        }

        public void RotateTransform(float degrees)
        {
            commands.Add(g => g.RotateTransform(degrees));
        }

        /// <summary>
        /// Puts what was drawn since the last call on top of the page's content, then starts afresh.
        /// </summary>
        public void AddToPageForeground(PdfPage page)
        {
            using (XGraphics g = XGraphics.FromPdfPage(page.Page, XGraphicsPdfPageOptions.Append, XGraphicsUnit.Presentation))
            {
                foreach (Action<XGraphics> command in commands)
                    command(g);
            }
            commands.Clear();
        }

        public void Dispose()
        {
            commands.Clear();
        }

        private static XPen ToXPen(Pen pen)
        {
            return new XPen(XColor.FromArgb(pen.Color.ToArgb()), pen.Width);
        }

        private static List<string> Wrap(string text, XFont font, double width)
        {
            List<string> lines = new List<string>();
            foreach (string paragraph in (text ?? string.Empty).Replace("\r\n", "\n").Split('\n'))
            {
                string line = null;
                foreach (string word in paragraph.Split(' '))
                {
                    string candidate = line == null ? word : line + " " + word;
                    if (line != null && measureContext.MeasureString(candidate, font).Width > width)
                    {
                        lines.Add(line);
                        candidate = word;
                    }
                    line = candidate;
                }
                lines.Add(line);
            }
            return lines;
        }
    }

    public class PdfStringFormat
    {
        /// <summary>
        /// A new instance each time, as callers change it.
        /// </summary>
        public static PdfStringFormat GenericTypographic => new PdfStringFormat();

        public PdfStringTrimming Trimming { get; set; }
    }

    public enum PdfStringTrimming
    {
        None,
        Word
    }
}
