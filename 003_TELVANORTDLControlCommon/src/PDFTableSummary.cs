/*
 * Draws report pages with DevExpress PDF graphics. CreateSummary merges the property-check results
 * with the graph-check results and draws a table of error code and message, with a version footer.
 * CreateTable lays out labelled key/value rows grouped by section, moving to a new A4 page once a
 * row's top reaches 990. It then draws the peak history under the last row, and finally calls
 * CreateCalibrationHistory, which adds the calibration history on a new page. The fonts, brushes,
 * number formats, header, heading and footer helpers all come from BaseSummary.
 */
using DevExpress.Pdf;
using DevExpress.Drawing;
using TELVANOR.Localization.WPF;
using TELVANOR.TDLControl.Common.Chart;
using TELVANOR.TDLControl.Common.Enums;
using TELVANOR.TDLControl.Common.Localization;
using System.Collections.Generic;
using System.Linq;
using System.Linq.Expressions;
using System.Reflection;

namespace TELVANOR.TDLControl.Common
{
    internal sealed class PDFTableSummary : BaseSummary
    {
        /// <summary>
        /// Put in front of the assembly version in the summary footer, giving text such as "&lt;app
        /// name&gt; v&lt;version&gt;".
        /// </summary>
        private readonly string versionString = "v";
        public void CreateSummary(PdfDocumentProcessor pdfProcessor, IList<DisplayPDFData> displayPDFData, IList<PDFChartData> chartData, string reportType)
        {
            // Property results are added before graph results, so they fill the top rows of the
            // table.
            var validations = new List<PDFValidationResponse>();
            var propertyValidation = PDFPropertyValidation.GetSummaryDetails(displayPDFData);
            var graphValidation = PDFGraphValidation.GetSummaryDetails(chartData);

            validations.AddRange(propertyValidation);
            validations.AddRange(graphValidation);
            // The summary always starts on a new page appended after any pages already in the
            // processor.
            PdfPage page = pdfProcessor.AddNewPage(PdfPaperSize.A4);
            using PdfGraphics graphics = pdfProcessor.CreateGraphics();

            AddHeaderString(graphics, true);
            int errorSummaryRowCount = validations.Count;
            // These two widths make a 700-unit table. It starts at x = 60 and ends at x = 760.
            int[] errorTableColumnWidths = {100, 600 };
            string[] columnHeaders = { resources.PDFErrorCode, resources.PDFActionRequired };
            int rowHeight = 25;
            int padding = 5;
            // tableTopPadding is used both as the table's left edge and as the gap above it. The
            // heading is drawn at y = 180 - 60 = 120.
            int tableTopPadding = 60;
            int headerTopPadding = 180;
            AddHeadingCenter(graphics, $"{reportType} {resources.PDFSummary}", 260, headerTopPadding - tableTopPadding);
            int startY = headerTopPadding;
            int tableWidth = errorTableColumnWidths.Sum();
            // Draws count + 2 horizontal rules, one above the header row and one under each of the
            // count + 1 rows. With 3 results they fall at y = 180, 205, 230, 255 and 280.
            for (int i = 0; i <= (errorSummaryRowCount) + 1; i++)
            {
                using (System.Drawing.Pen blackPen = new System.Drawing.Pen(System.Drawing.Color.Black, 1))
                {
                    graphics.DrawLine(blackPen, tableTopPadding, startY, tableTopPadding + tableWidth, startY);
                }
                startY += rowHeight;
            }
            int x = tableTopPadding;
            // This is the y of the last horizontal rule, so the vertical lines end exactly on it.
            // With 3 results: 180 + 4 * 25 = 280.
            int tableEndY = headerTopPadding + (errorSummaryRowCount + 1) * rowHeight;
            // Runs one more time than there are columns, drawing the left edge, the divider and
            // the right edge at x = 60, 160 and 760.
            for (int i = 0; i <= columnHeaders.Length; i++)
            {
                if (i > 0)
                {
                    x += errorTableColumnWidths[i - 1];
                }
                using (System.Drawing.Pen blackPen = new System.Drawing.Pen(System.Drawing.Color.Black, 1))
                {
                    graphics.DrawLine(blackPen, x, headerTopPadding, x, tableEndY);
                }
            }
            for (int i = 0; i < columnHeaders.Length; i++)
            {
                // With two columns this gives x = 60 for the code header and 60 + 100 = 160 for
                // the message header.
                int columnX = tableTopPadding + (i == 0 ? 0 : errorTableColumnWidths[i - 1]);
                graphics.DrawString(columnHeaders[i], fontNormalBold, borderBrush, new System.Drawing.PointF(columnX, headerTopPadding));
            }
            // From here on, headerTopPadding marks the top of the first data row, at y = 205.
            headerTopPadding += rowHeight;
            for (int i = 0; i < errorSummaryRowCount; i++)
            {
                // Row i is drawn at 205 + 25 * i + 5. For example, the third result (i = 2) is
                // drawn at y = 260.
                int currentY = headerTopPadding + (i * rowHeight) + padding;
                int currentX = tableTopPadding;
                for (int j = 0; j < columnHeaders.Length; j++)
                {
                    var text = j == 0 ? validations[i].ErrorCode : validations[i].Message;
                    // The code column is drawn at x = 60 and the message column at 60 + 100 + 5 =
                    // 165.
                    currentX += j == 0 ? 0 : errorTableColumnWidths[j - 1] + padding;
                    DXSolidBrush brush = borderBrush;
                    if (j == 1)
                    {
                        // Only the message column is coloured: red when IsError is set, blue
                        // otherwise. The code column stays in the normal brush.
                        brush = validations[i].IsError ? borderBrushRed : borderBrushBlue;
                    }
                    graphics.DrawString(text, fontNormal, brush, new System.Drawing.PointF(currentX, currentY));
                }
            }
            string currentVersionString = AssemblyVersionUtility.GetAssemblyVersion();
            string footerText = $"{resources.ApplicationName} {versionString + currentVersionString}";
            using (System.Drawing.Pen blackPen = new System.Drawing.Pen(System.Drawing.Color.Black, 2))
            {
                // The footer rule is drawn 5 units above the footer text, from x = 50 to x = 760,
                // with a 2-unit pen.
                graphics.DrawLine(blackPen, 50, 1080 - padding, 50 + 710, 1080 - padding);
            }
            graphics.DrawString(footerText, fontNormal, borderBrush, 50, 1080);
            // Nothing drawn through graphics shows on the page until this call.
            graphics.AddToPageForeground(page);
        }
        /// <summary>
        /// Uses one running y for the current page. The local y holds the section-heading offsets,
        /// while rowCount and pageRowCount count row advances since the last page break. Each page
        /// is committed with a numbered footer before the next one is created, and the final page
        /// is committed before the calibration history is added.
        /// </summary>
        public void CreateTable(PdfDocumentProcessor pdfProcessor, IList<DisplayPDFData> displayPDFData, IList<PeakHistory> peakHistory, IList<CalibrationHistory.CalibrationHistoryTableData> calibrationHistory, string reportType)
        {
            PdfPage page = pdfProcessor.AddNewPage(PdfPaperSize.A4);
            // Not wrapped in a using block, because this variable is replaced with a new graphics
            // object at every page break.
            PdfGraphics graphics = pdfProcessor.CreateGraphics();

            AddHeaderString(graphics, true);
            AddHeadingCenter(graphics, reportType, 300, 110);

            // Starts below the heading drawn at y = 110 and grows by 50 for every section heading
            // on the page.
            float y = 150;
            int rowCount = 0;
            int pageRowCount = 0;
            string section = string.Empty;
            float currentY = 0;
            for (int i = 0; i < displayPDFData.Count; i++)
            {
                float x = 50; // X-coordinate for labels
                // Plain rows advance 20 each. Multi-line values add lineFilled to both counters,
                // so each wrapped line advances 20 - 4.15 = 15.85. Example: y = 200, rowCount = 3,
                // pageRowCount = 2 gives 200 + 60 - 8.3 = 251.7.
                float rowTopPadding = y + (rowCount * 20) - (pageRowCount * 4.15f); // Y-coordinate for each label

                // A change of Section starts a heading at x = 60. The +50 is added to y, so it
                // also shifts every later row on this page.
                if (i == 0 || section != displayPDFData[i].Section) // Add section name for the first item.
                {
                    section = displayPDFData[i].Section;
                    AddHeadingSection(graphics, displayPDFData[i].DisplaySection, x + 10, rowTopPadding);
                    y += 50;
                    rowTopPadding += 50;
                }
                if (displayPDFData[i].IsMultiLine)
                {
                    // The value box starts at x = 225. Its width is the paper width scaled by
                    // 96/72 minus 250, and its height is the full scaled page height, so only the
                    // width limits wrapping.
                    System.Drawing.RectangleF rectangle = new System.Drawing.RectangleF(225, rowTopPadding, (float)(PdfPaperSize.A4.Width / 72.0 * 96) - 250, (float)PdfPaperSize.A4.Height / 72f * 96);

                    PdfStringFormat format = PdfStringFormat.GenericTypographic;
                    format.Trimming = PdfStringTrimming.Word;
                    graphics.DrawString(displayPDFData[i].Key, fontNormal, borderBrush, new System.Drawing.PointF(x + 10, rowTopPadding));
                    // Measures how many characters of the value fit the box width with word
                    // trimming, and over how many lines.
                    graphics.MeasureString(displayPDFData[i].Value, fontNormal, rectangle.Size, format, 96, 96, out int charactersFitted, out int lineFilled);
                    // The value is drawn only when it fits completely. Otherwise only the key is
                    // drawn, but the row counters still advance by lineFilled.
                    if (charactersFitted == displayPDFData[i].Value.Length)
                    {
                        graphics.DrawString(displayPDFData[i].Value, fontNormal, borderBrush, rectangle);
                        // Draws one underline per wrapped line, 15.85 apart from x = 225 to x =
                        // 760. This matches the 15.85 advance per line built into the row
                        // position.
                        for (int lineNo = 0; lineNo < lineFilled; lineNo++)
                        {
                            rowTopPadding += 15.85f;
                            graphics.DrawLine(System.Drawing.Pens.Black, 225, rowTopPadding, 760, rowTopPadding);
                        }
                    }
                    pageRowCount += lineFilled;
                    rowCount += lineFilled;
                }
                else
                {
                    // Mean/deviation rows put the key at x = 60, the mean at 235 with a rule from
                    // 225 to 495, and the deviation at 515 with a rule from 515 to 760.
                    if (displayPDFData[i].IsStandardDeviation && !string.IsNullOrEmpty(displayPDFData[i].Key))
                    {
                        graphics.DrawString(displayPDFData[i].Key, fontNormal, borderBrush, new System.Drawing.PointF(x + 10, rowTopPadding));
                        x += 180;
                        graphics.DrawString(displayPDFData[i].Mean, fontNormal, borderBrush, new System.Drawing.PointF(x + 5, rowTopPadding));
                        graphics.DrawLine(System.Drawing.Pens.Black, x - 5, rowTopPadding + 20, x + 265, rowTopPadding + 20);
                        x += 265;
                        graphics.DrawString(displayPDFData[i].StandardDeviation, fontNormal, borderBrush, new System.Drawing.PointF(x + 20, rowTopPadding));
                        graphics.DrawLine(System.Drawing.Pens.Black, x + 20, rowTopPadding + 20, x + 265, rowTopPadding + 20);
                    }
                    else
                    {
                        // A plain pair puts the key at x = 60 and the value at 225, underlined
                        // from 225 to 405. x is left at 400 for a possible second pair.
                        if (!string.IsNullOrEmpty(displayPDFData[i].Key))
                        {
                            graphics.DrawString(displayPDFData[i].Key, fontNormal, borderBrush, new System.Drawing.PointF(x + 10, rowTopPadding));
                            x += 180;
                            graphics.DrawString(displayPDFData[i].Value, fontNormal, borderBrush, new System.Drawing.PointF(x - 5, rowTopPadding));
                            graphics.DrawLine(System.Drawing.Pens.Black, x - 5, rowTopPadding + 20, x + 170 + 5, rowTopPadding + 20);
                            x += 170;
                        }
                        // Two consecutive plain items of the same section share one line. The i++
                        // consumes the second one, so the loop does not draw it again. The second
                        // pair's key goes at x = 420 and its value at 575, underlined up to 760.
                        if (i + 1 < displayPDFData.Count && !displayPDFData[i + 1].IsMultiLine && !displayPDFData[i + 1].IsStandardDeviation && section == displayPDFData[i + 1].Section) // Check corresponding key value under the same section and display in the same line
                        {
                            if (!string.IsNullOrEmpty(displayPDFData[i + 1].Key))
                            {
                                i++;
                                graphics.DrawString(displayPDFData[i].Key, fontNormal, borderBrush, new System.Drawing.PointF(x + 20, rowTopPadding));
                                x += 180;
                                graphics.DrawString(displayPDFData[i].Value, fontNormal, borderBrush, new System.Drawing.PointF(x - 5, rowTopPadding));
                                graphics.DrawLine(System.Drawing.Pens.Black, x - 5, rowTopPadding + 20, x + 170 + 10, rowTopPadding + 20);
                            }
                        }
                    }
                    // A row counts once here whether it holds one pair or two.
                    rowCount++;
                }
                // Keeps the top of the last row drawn, so the peak table can be placed below it.
                currentY = rowTopPadding;

                // The break is decided after a row is drawn, so the row that crosses 990 stays on
                // the old page. The new page restarts at y = 80, with the counters cleared and a
                // header without the first-page flag.
                if (rowTopPadding >= 990)
                {
                    int currentPageNumber = page.GetPageIndex() + 1;
                    AddFooterString(graphics, reportType, currentPageNumber);
                    graphics.AddToPageForeground(page);
                    page = pdfProcessor.AddNewPage(PdfPaperSize.A4);
                    graphics = pdfProcessor.CreateGraphics();
                    AddHeaderString(graphics, false);
                    graphics.AddToPageForeground(page);
                    rowCount = 0;
                    pageRowCount = 0;
                    y = 80;
                    currentY = 80;
                }
            }

            // The peak heading goes 20 below the last row, and the column titles go 70 below it.
            // The six columns sit at x = 75, 200, 325, 450, 575 and 700.
            if (peakHistory != null && peakHistory.Count > 0)
            {
                AddHeadingSection(graphics, "Peak", 60, currentY + 20);
                float peakOffSetY = currentY + 70;
                float xPositionColumnStart = 75;
                float xPositionColumnOffset = 125;

                graphics.DrawString("Name", fontNormal, borderBrush, new System.Drawing.PointF(xPositionColumnStart, peakOffSetY));
                graphics.DrawString("DisplayName", fontNormal, borderBrush, new System.Drawing.PointF(xPositionColumnStart + (1 * xPositionColumnOffset), peakOffSetY));
                graphics.DrawString("Pos_nm", fontNormal, borderBrush, new System.Drawing.PointF(xPositionColumnStart + (2 * xPositionColumnOffset), peakOffSetY));
                graphics.DrawString("Amplitude", fontNormal, borderBrush, new System.Drawing.PointF(xPositionColumnStart + (3 * xPositionColumnOffset), peakOffSetY));
                graphics.DrawString("Pos_cm", fontNormal, borderBrush, new System.Drawing.PointF(xPositionColumnStart + (4 * xPositionColumnOffset), peakOffSetY));
                graphics.DrawString("Scan_Pos", fontNormal, borderBrush, new System.Drawing.PointF(xPositionColumnStart + (5 * xPositionColumnOffset), peakOffSetY));
                graphics.DrawLine(System.Drawing.Pens.Black, 70, peakOffSetY + 20, 755, peakOffSetY + 20);
                // The first peak row is drawn on the y of the underline under the column titles.
                // Each following row is 20 lower.
                peakOffSetY += 20;

                foreach (PeakHistory peak in peakHistory)
                {
                    graphics.DrawString(peak.Name, fontNormal, borderBrush, new System.Drawing.PointF(xPositionColumnStart, peakOffSetY));
                    graphics.DrawString(peak.DisplayName, fontNormal, borderBrush, new System.Drawing.PointF(xPositionColumnStart + (1 * xPositionColumnOffset), peakOffSetY));
                    // InvariantCulture keeps a dot as the decimal separator whatever the machine's
                    // locale is.
                    graphics.DrawString(peak.Pos_nm.ToString(System.Globalization.CultureInfo.InvariantCulture), fontNormal, borderBrush, new System.Drawing.PointF(xPositionColumnStart + (2 * xPositionColumnOffset), peakOffSetY));
                    graphics.DrawString(peak.Amplitude.ToString(System.Globalization.CultureInfo.InvariantCulture), fontNormal, borderBrush, new System.Drawing.PointF(xPositionColumnStart + (3 * xPositionColumnOffset), peakOffSetY));
                    graphics.DrawString(peak.Pos_cm.ToString(System.Globalization.CultureInfo.InvariantCulture), fontNormal, borderBrush, new System.Drawing.PointF(xPositionColumnStart + (4 * xPositionColumnOffset), peakOffSetY));
                    graphics.DrawString(peak.Scan_Pos.ToString(System.Globalization.CultureInfo.InvariantCulture), fontNormal, borderBrush, new System.Drawing.PointF(xPositionColumnStart + (5 * xPositionColumnOffset), peakOffSetY));
                    peakOffSetY += 20;

                    // Uses the same 990 break as the key/value rows. Rows continue at y = 80 on
                    // the new page, and the column titles are not drawn again.
                    if (peakOffSetY >= 990)
                    {
                        int currentPageNumber = page.GetPageIndex() + 1;
                        AddFooterString(graphics, reportType, currentPageNumber);
                        graphics.AddToPageForeground(page);
                        page = pdfProcessor.AddNewPage(PdfPaperSize.A4);
                        graphics = pdfProcessor.CreateGraphics();
                        AddHeaderString(graphics, false);
                        graphics.AddToPageForeground(page);

                        peakOffSetY = 80;
                    }
                }
            }
            // The footer uses the 1-based index of whichever page the table ended on.
            int currentPageIndex = page.GetPageIndex() + 1;
            AddFooterString(graphics, reportType, currentPageIndex);
            graphics.AddToPageForeground(page);
            // Called after the current page is committed, so calibration history always starts on
            // a page of its own.
            CreateCalibrationHistory(calibrationHistory, pdfProcessor, reportType);
        }

        /// <summary>
        /// Does nothing for a null or empty list. Otherwise it draws one new page with a header, a
        /// rotated title row and one line per entry, 20 apart from y = 260.
        /// </summary>
        private void CreateCalibrationHistory(IList<CalibrationHistory.CalibrationHistoryTableData> calibrationHistory, PdfDocumentProcessor pdfProcessor, string reportType)
        {
            if (calibrationHistory != null && calibrationHistory.Count > 0)
            {
                PdfPage page = pdfProcessor.AddNewPage(PdfPaperSize.A4);
                PdfGraphics graphics = pdfProcessor.CreateGraphics();

                AddHeaderString(graphics, false);
                AddHeadingSection(graphics, resources.PDFCalibrationHistory, 60, 90);

                int rowOffSetY = 240;
                int xPositionColumnOffset = 70;
                int count = 0;
                int xPostionInitialOffSet = 85;
                int xPositionColumnStart = 75;
                // Column titles come from the public properties of the first entry's runtime type.
                PropertyInfo[] properties = calibrationHistory.FirstOrDefault().GetType().GetProperties();
                foreach (PropertyInfo prop in properties)
                {
                    PropertyDescriptionAttribute resourceAttribute = prop.GetCustomAttributes<PropertyDescriptionAttribute>().FirstOrDefault();
                    // Only properties marked visible through the attribute get a title. count
                    // places them side by side at x = 85 + 70 * count.
                    if (resourceAttribute != null && resourceAttribute.IsVisible)
                    {
                        int xPosition = xPostionInitialOffSet + (count * xPositionColumnOffset);
                        // Saving and restoring the state limits the translate and rotate steps to
                        // this one title, so later text is drawn unrotated.
                        graphics.SaveGraphicsState();
                        graphics.TranslateTransform(xPosition, rowOffSetY);
                        // Rotating by -90 degrees runs the title upward from the baseline at y =
                        // 240.
                        graphics.RotateTransform(-90);
                        graphics.DrawString(resourceAttribute.Description, fontNormalBold, borderBrush, 0, 0);
                        graphics.RestoreGraphicsState();
                        count++;
                    }
                }
                graphics.AddToPageForeground(page);
                // The rule under the titles is drawn at y = 250, from x = 70 to x = 755.
                graphics.DrawLine(System.Drawing.Pens.Black, xPositionColumnOffset, rowOffSetY + 10, 755, rowOffSetY + 10);
                rowOffSetY += 20;

                foreach (CalibrationHistory.CalibrationHistoryTableData history in calibrationHistory)
                {
                    graphics.DrawString(history.Date, fontNormal, borderBrush, new System.Drawing.PointF(xPositionColumnStart, rowOffSetY));
                    graphics.DrawString(history.Time, fontNormal, borderBrush, new System.Drawing.PointF(xPositionColumnStart + xPositionColumnOffset, rowOffSetY));
                    // The adjusted selector is shown as its integer value after the plain
                    // selector, for example "<selector> - 2".
                    graphics.DrawString($"{history.CalSelector} - {(int)history.AdjCalSelector}", fontNormal, borderBrush, new System.Drawing.PointF(xPositionColumnStart + (2 * xPositionColumnOffset), rowOffSetY));
                    // The ten row values use fixed x positions at 75 + 70 * k for k = 0 to 9.
                    // Nullable numbers are formatted with the BaseSummary digit formats only when
                    // present.
                    graphics.DrawString(history.Slope?.ToString(DisplayFourDigitFormat, System.Globalization.CultureInfo.InvariantCulture), fontNormal, borderBrush, new System.Drawing.PointF(xPositionColumnStart + (3 * xPositionColumnOffset), rowOffSetY));
                    graphics.DrawString(history.Transmission?.ToString(DisplayTwoDigitFormat, System.Globalization.CultureInfo.InvariantCulture), fontNormal, borderBrush, new System.Drawing.PointF(xPositionColumnStart + (4 * xPositionColumnOffset), rowOffSetY));
                    graphics.DrawString(history.PressureMBar?.ToString(DisplayZeroDigitFormat, System.Globalization.CultureInfo.InvariantCulture), fontNormal, borderBrush, new System.Drawing.PointF(xPositionColumnStart + (5 * xPositionColumnOffset), rowOffSetY));
                    graphics.DrawString(history.TemperatureC?.ToString(DisplayOneDigitFormat, System.Globalization.CultureInfo.InvariantCulture), fontNormal, borderBrush, new System.Drawing.PointF(xPositionColumnStart + (6 * xPositionColumnOffset), rowOffSetY));
                    graphics.DrawString(history.Pathlength?.ToString(DisplayOneDigitFormat, System.Globalization.CultureInfo.InvariantCulture), fontNormal, borderBrush, new System.Drawing.PointF(xPositionColumnStart + (7 * xPositionColumnOffset), rowOffSetY));
                    graphics.DrawString(history.GasPPM?.ToString(DisplayFourDigitFormat, System.Globalization.CultureInfo.InvariantCulture), fontNormal, borderBrush, new System.Drawing.PointF(xPositionColumnStart + (8 * xPositionColumnOffset), rowOffSetY));
                    graphics.DrawString(history.RefPPM?.ToString(DisplayFourDigitFormat, System.Globalization.CultureInfo.InvariantCulture), fontNormal, borderBrush, new System.Drawing.PointF(xPositionColumnStart + (9 * xPositionColumnOffset), rowOffSetY));
                    rowOffSetY += 20;
                }

                int currentPageNumber = page.GetPageIndex() + 1;
                AddFooterString(graphics, reportType, currentPageNumber);
                graphics.AddToPageForeground(page);
            }
        }
    }
}
