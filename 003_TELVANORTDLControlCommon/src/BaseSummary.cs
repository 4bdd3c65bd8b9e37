/*
 * Draws the shared parts of PDF summary pages with DevExpress PdfGraphics: a page header, shaded
 * section headings, ruled headings and page footers that mirror their layout on odd and even
 * pages. The constructor registers a font with DXFontRepository and builds every DXFont from the
 * first font the repository returns, so drawing needs a constructed instance. Derived classes
 * share the static localized resources, the brushes and the format strings.
 */
using TELVANOR.TDLControl.Common.Localization;
using TELVANOR.TDLControl.Common.Utilities;
using DevExpress.Drawing;
using DevExpress.Pdf;
using System;
using System.Drawing;
using System.Globalization;
using System.Linq;



namespace TELVANOR.TDLControl.Common
{
    internal class BaseSummary
    {
        protected static readonly LocalizedResources resources = LocalizationService.Instance.Resources;
        protected static string PDFFileNamePrefix = "GPro500_";

        /// <summary>
        /// Starts with a backslash because AddHeaderString appends it directly to
        /// FilePathAdapter.BaseClientPath instead of combining the two as paths.
        /// </summary>
        private readonly string mtHeaderWordmarkBlue = @"\Images\MT_Wordmark_Blue.png";


        /// <summary>
        /// Pack URI whose bytes the constructor reads through FileUtility.GetFontResourceFileData
        /// and registers with DXFontRepository.
        /// </summary>
        private readonly string mtFontPath = @"pack://application:,,,/Fonts/AvantGardeforMTBk.ttf";

        protected readonly string ItemSourceX = "X";
        protected readonly string ItemSourceY = "Y";
        protected readonly string ItemSourceY1 = "Y1";
        protected readonly string DisplaySevenDigitFormat = "{V:F7}";
        protected readonly string DisplayFourDigitFormat = "G4";
        protected readonly string DisplayTwoDigitFormat = "F2";
        protected readonly string DisplayOneDigitFormat = "F1";
        protected readonly string DisplayZeroDigitFormat = "F0";

        protected readonly DXSolidBrush borderBrush = DXBrushes.Black;
        protected readonly DXSolidBrush borderBrushBlue = DXBrushes.Blue;
        protected readonly DXSolidBrush borderBrushRed = DXBrushes.Red;

        protected DXFont fontSmall;
        protected DXFont fontSmallBold;
        protected DXFont fontNormalBold;
        protected DXFont fontNormal;
        protected DXFont fontHeader;
        protected DXFont fontSideHeader;
        protected DXFont fontFooterAssurance;
        protected DXFont fontFooterAssuranceBold;
        public string Gas1
        {
            get { return gas1; }
            set { gas1 = value; }
        }
        public string Gas2
        {
            get { return gas2; }
            set { gas2 = value; }
        }

        /// <summary>
        /// The first page draws four address lines at x 50, y 40 to 100 in steps of 20. Other pages
        /// draw the analyzer title at y 50 and a 2-point rule along y 75 from x 50 to 760. Both
        /// cases then draw the wordmark at 550,40, sized 216 by 25.
        /// </summary>
        protected void AddHeaderString
        (PdfGraphics pdfGraphics, bool isFirstPage = false)
        {
            if (isFirstPage)
            {
                pdfGraphics.DrawString(resources.PDFLastPageAddressCompany, fontNormal, borderBrush, 50, 40);
                pdfGraphics.DrawString(resources.PDFLastPageAddress1, fontNormal, borderBrush, 50, 60);
                pdfGraphics.DrawString(resources.PDFLastPageAddress2, fontNormal, borderBrush, 50, 80);
                pdfGraphics.DrawString(resources.PDFLastPageContactWebAddress, fontNormal, borderBrush, 50, 100);

            }
            else
            {
                pdfGraphics.DrawString(resources.MTGProAnalyzer, fontNormal, borderBrush, 50, 50);
                using (Pen p = new Pen(Color.Black, 2))
                {
                    pdfGraphics.DrawLine(p, 50, 75, 760, 75);
                }
            }

            // The wordmark is read from disk on every call and disposed right after drawing.
            // Image.FromFile throws if the file is missing.
            using (Image image = Image.FromFile(FilePathAdapter.BaseClientPath + mtHeaderWordmarkBlue))
            {
                pdfGraphics.DrawImage(image, new RectangleF(550, 40, 216, 25));
            }
        }

        protected void AddHeadingSection
            (PdfGraphics pdfGraphics, string headerText, float x, float y)
        {
            // The band is drawn first so the text drawn after it at the same origin sits on top. A
            // 15-point pen around a 15-high rectangle gives a thick strip 700 wide.
            using (Pen p = new Pen(Color.DeepSkyBlue, 15))
            {
                pdfGraphics.DrawRectangle(p, new RectangleF(x, y + 20, 700, 15));
            }
            pdfGraphics.DrawString(headerText, fontNormal, borderBrush, x, y + 20);
        }

        protected void AddHeadingCenter
            (PdfGraphics pdfGraphics, string headerText, float x, float y)
        {
            pdfGraphics.DrawString(headerText, fontFooterAssuranceBold, borderBrush, x, y);
            // Only the text uses x. The 2-point rule always spans x 50 to 760, 35 below y.
            using (Pen p = new Pen(Color.Black, 2))
            {
                pdfGraphics.DrawLine(p, 50, y + 35, 760, y + 35);
            }
        }

        protected void AddFooterString
            (PdfGraphics pdfGraphics, string footerString, int pageNumber)
        {
            int x = 50;
            using (Pen p = new Pen(Color.Black, 2))
            {
                pdfGraphics.DrawLine(p, x, 1075, 760, 1075);
                // Odd pages put the footer text on the left and the page number on the right, and
                // even pages mirror this. Example: page 4 gives 0, so the number goes at x 50, the
                // divider at 70 and the company at 80. Zero takes the even branch, and a negative
                // odd number gives -1, so it still takes the odd branch.
                if (pageNumber % 2 != 0)
                {
                    pdfGraphics.DrawString(footerString, fontNormal, borderBrush, x, 1080);
                    pdfGraphics.DrawString(resources.PDFCompanyName, fontNormal, borderBrush, 595, 1080);
                    using (Pen p1 = new Pen(Color.Black, 0.15f))
                    {
                        pdfGraphics.DrawLine(p1, 735, 1075, 735, 1150);
                    }
                    pdfGraphics.DrawString(pageNumber.ToString(CultureInfo.InvariantCulture), fontNormal, borderBrush, 740, 1080);
                }
                else
                {
                    pdfGraphics.DrawString(pageNumber.ToString(CultureInfo.InvariantCulture), fontNormal, borderBrush, x, 1080);
                    using (Pen p1 = new Pen(Color.Black, 0.15f))
                    {
                        pdfGraphics.DrawLine(p1, x + 20, 1075, x + 20, 1150);
                    }

                    pdfGraphics.DrawString(resources.PDFCompanyName, fontNormal, borderBrush, x + 30, 1080);
                    // The null check keeps Equals from being called on null. A matching report
                    // name moves the text to x 655 instead of 615.
                    if (footerString != null && footerString.Equals(resources.PDFServiceReport, System.StringComparison.OrdinalIgnoreCase))
                        pdfGraphics.DrawString(footerString, fontNormal, borderBrush, 655, 1080);
                    else
                        pdfGraphics.DrawString(footerString, fontNormal, borderBrush, 615, 1080);
                }

            }
        }

        /// <summary>
        /// Both gas fields start empty, so Gas1 and Gas2 read as empty strings until they are set.
        /// </summary>
        private string gas1 = string.Empty;

        private string gas2 = string.Empty;

        public BaseSummary()
        {
            byte[] file = FileUtility.GetFontResourceFileData(mtFontPath);
            DXFontRepository.Instance.AddFont(file);
            // Takes the first font the repository returns, which need not be the one just added.
            // defaultFont is used without a null check, so the repository must return at least one
            // font. Each construction adds the font file again.
            DXFontData defaultFont = DXFontRepository.Instance.GetFonts().FirstOrDefault();
            fontNormal = new DXFont(defaultFont.Name, 10);
            fontHeader = new DXFont(defaultFont.Name, 24, DXFontStyle.Bold);
            fontSideHeader = new DXFont(defaultFont.Name, 30, DXFontStyle.Bold);
            fontSmall = new DXFont(defaultFont.Name, 8);
            fontSmallBold = new DXFont(defaultFont.Name, 8, DXFontStyle.Bold);
            fontNormalBold = new DXFont(defaultFont.Name, 10, DXFontStyle.Bold);
            fontFooterAssurance = new DXFont(defaultFont.Name, 18);
            fontFooterAssuranceBold = new DXFont(defaultFont.Name, 18, DXFontStyle.Bold);
        }
    }
}
