// Stand-in for DevExpress.Pdf.PdfDocumentProcessor, PdfPage, PdfRectangle and PdfPaperSize:
// the members the report builders call, writing the document through PDFsharp.
using System;

namespace DevExpress.Pdf
{
    public class PdfDocumentProcessor : IDisposable
    {
        private PdfSharp.Pdf.PdfDocument document;

        public void CreateEmptyDocument()
        {
            document?.Dispose();
            document = new PdfSharp.Pdf.PdfDocument();
        }

        /// <summary>
        /// Appends a page of the given size (in points) at the end of the document.
        /// </summary>
        public PdfPage AddNewPage(PdfRectangle mediaBox)
        {
            PdfSharp.Pdf.PdfPage page = document.AddPage();
            page.Width = PdfSharp.Drawing.XUnit.FromPoint(mediaBox.Width);
            page.Height = PdfSharp.Drawing.XUnit.FromPoint(mediaBox.Height);
            return new PdfPage(page, document.PageCount - 1);
        }

        /// <summary>
        /// A recorder that is bound to a page only by AddToPageForeground.
        /// </summary>
        public PdfGraphics CreateGraphics()
        {
            return new PdfGraphics();
        }

        public void SaveDocument(string path)
        {
            document.Save(path);
        }

        public void Dispose()
        {
            document?.Dispose();
            document = null;
        }
    }

    public class PdfPage
    {
        private readonly int index;

        internal PdfPage(PdfSharp.Pdf.PdfPage page, int index)
        {
            Page = page;
            this.index = index;
        }

        internal PdfSharp.Pdf.PdfPage Page { get; }

        /// <summary>
        /// Zero-based position of the page in the document.
        /// </summary>
        public int GetPageIndex()
        {
            return index;
        }
    }

    /// <summary>
    /// A page size in points (1/72 inch).
    /// </summary>
    public class PdfRectangle
    {
        internal PdfRectangle(double width, double height)
        {
            Width = width;
            Height = height;
        }

        public double Width { get; }
        public double Height { get; }
    }

    public static class PdfPaperSize
    {
        public static PdfRectangle A4 { get; } = new PdfRectangle(595.276, 841.89);
    }
}
