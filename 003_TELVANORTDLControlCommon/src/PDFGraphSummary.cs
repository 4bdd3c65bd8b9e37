/*
 * Renders scan data into chart images and lays them out two to an A4 page in a PDF. CreateGraphs
 * groups the chart points by section name and works out a signal quality figure for three
 * sections. It then renders one JPEG per section into a ChartImages folder under the temporary
 * path, with the section name as the file name. AddChartImagesInPDF reads every non-PNG file in
 * that folder, gets the section name back from the file name, and draws the image, an optional
 * quality line, a header and a footer. The folder carries the images from the first stage to the
 * second and the dictionary carries the quality figures, so all images must be rendered before the
 * layout starts.
 */
using DevExpress.Pdf;
using DevExpress.Xpf.Charts;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Windows;
using System.Windows.Media;
using TELVANOR.TDLControl.Common.Chart;
using TELVANOR.TDLControl.Common.PDF.EventArgs;
using Brushes = System.Windows.Media.Brushes;
using Color = System.Windows.Media.Color;
using Point = System.Windows.Point;

namespace TELVANOR.TDLControl.Common
{
    /// <summary>
    ///     Generates pdf report from Scan Summary.
    /// </summary>
    internal sealed class PDFGraphSummary : BaseSummary
    {
        /// <summary>
        /// Number of samples dropped from each end of the ignore section's window; the length
        /// shrinks by twice this, so a 1000-sample window starting at 0 becomes 800 samples
        /// starting at 100.
        /// </summary>
        private const int IgnoreLastHundredSamples = 100;

        /// <summary>
        /// To create PDF charts based on Indication.
        /// </summary>
        /// <param name="pdfProcessor"></param>
        /// <param name="graphDataList"></param>
        /// <param name="isZeroSignal"></param>
        /// <param name="reportType"></param>
        /// <param name="graphCollectionIgnoreArgs"></param>
        public void CreateGraphs(PdfDocumentProcessor? pdfProcessor, IList<PDFChartData> graphDataList, bool isZeroSignal, string reportType,
            GraphCollectionIgnoreArgs graphCollectionIgnoreArgs)
        {
            // Holds the signal quality figure per section; these three keys are the only sections
            // that get one, and a key keeps 0, which is then printed, when its computed value is
            // not positive.
            Dictionary<string, double>? displayChartProperty = new Dictionary<string, double>
            {
                { "RawSignalAndMeasurementVectorIgnore", 0 },
                { "AbsorptionSignal", 0 },
                { "AbsorptionSignalMean", 0 }
            };

            if (graphDataList != null && graphDataList.Count > 0)
            {
                // Each distinct section yields one chart image named after it, so a section whose
                // points are spread through the list is still drawn once with all of them.
                List<string> listForSectionNames = graphDataList.Select(x => x.Section).Distinct().ToList();

                foreach (string sectionName in listForSectionNames)
                {
                    IList<PDFChartData>? graphData = graphDataList.Where(x => x.Section == sectionName).ToList();

                    if (displayChartProperty.ContainsKey(sectionName))
                    {
                        // This mutates the shared args object in place. Only the ignore section
                        // changes it, and the original window is put back after reading it, so
                        // later sections use the unshifted window.
                        int originalStartIndex = graphCollectionIgnoreArgs.StartIndex;
                        int originalIndexLength = graphCollectionIgnoreArgs.IndexLength;
                        // Only the ignore section gets a shifted and narrowed window; for the
                        // other two keyed sections the values read back equal the caller's.
                        RecalculateStartIndexAndIndexLength(sectionName, graphCollectionIgnoreArgs);
                        int ignoreStartIndex = graphCollectionIgnoreArgs.StartIndex;
                        // This holds the window length, which CalculateNoiseValue adds to the
                        // start to get the upper X bound.
                        int ignoreEndIndex = graphCollectionIgnoreArgs.IndexLength;
                        graphCollectionIgnoreArgs.StartIndex = originalStartIndex;
                        graphCollectionIgnoreArgs.IndexLength = originalIndexLength;

                        // Noise is computed from this section's points only, filtered to the
                        // window read above.
                        double noiseValue = CalculateNoiseValue(graphData, ignoreStartIndex, ignoreEndIndex);

                        // A flat window gives a standard deviation of 0 and a result of negative
                        // infinity, and any deviation at or below 1e-6 gives a figure of 0 or
                        // less; these fail this test and leave the key at 0.
                        if(noiseValue > 0)
                        {
                            displayChartProperty[sectionName] = noiseValue;
                        }
                    }

                    // Runs for every section, keyed or not, and writes the JPEG that the PDF stage
                    // later reads back.
                    CreateGraphImages(graphData, sectionName);
                }

                // Called once, after every image exists, because the layout step enumerates the
                // folder rather than the list.
                AddChartImagesInPDF(pdfProcessor, reportType, displayChartProperty, isZeroSignal);
            }
        }

        /// <summary>
        /// To re-calculate the Start Index and Index Length. For the ignore section the first and last hundred samples
        /// are left out while pushing to PDF.
        /// </summary>
        /// <param name="sectionName"></param>
        /// <param name="graphCollectionIgnoreArgs"></param>
        private void RecalculateStartIndexAndIndexLength(string sectionName, GraphCollectionIgnoreArgs graphCollectionIgnoreArgs)
        {
            // Changes the passed object in place; a null object is ignored, and for any section
            // other than the ignore section the values stay as they were.
            if (graphCollectionIgnoreArgs != null)
            {
                int startIndex = graphCollectionIgnoreArgs.StartIndex;
                int indexLength = graphCollectionIgnoreArgs.IndexLength;

                // Matched case-insensitively, whereas the dictionary lookup in CreateGraphs uses
                // the default case-sensitive comparer.
                if (sectionName.Equals("RawSignalAndMeasurementVectorIgnore", StringComparison.OrdinalIgnoreCase))
                {
                    // Example: StartIndex 50 and IndexLength 1000 become 150 and 800, so the noise
                    // window covers X in (150, 950].
                    graphCollectionIgnoreArgs.StartIndex = startIndex + IgnoreLastHundredSamples;
                    graphCollectionIgnoreArgs.IndexLength = indexLength - (IgnoreLastHundredSamples * 2);
                }
            }
        }

        private double CalculateNoiseValue(IList<PDFChartData> chartData, int ignoreStartIndex, int ignoreEndIndex)
        {
            // Keeps points whose X lies in the range (start, start + length], so a point with X
            // equal to start is left out; X is compared by value, not by position in the list.
            double[] yValues = chartData
                .Where(x => x.X > ignoreStartIndex && x.X <= (ignoreStartIndex + ignoreEndIndex))
                .Select(x => x.Y)
                .ToArray();

            // Average throws InvalidOperationException when no point falls inside the window.
            double mean = yValues.Average();
            double sumOfSquares = yValues.Sum(v => Math.Pow(v - mean, 2));
            // Population standard deviation, dividing by the count rather than by the count minus
            // one.
            double standardDeviation = Math.Sqrt(sumOfSquares / yValues.Length);

            // Converts the deviation to decibels offset by 120: a deviation of 0.001 gives 120 +
            // 20 × (-3) = 60, and a deviation of 1 gives 120.
            return 120 + 20 * Math.Log10(standardDeviation);
        }

        private bool IsBipolarGraph(string sectionName)
        {
            // A suffix test, so any section name ending in either string counts; the second test
            // is needed because the ignore name does not end with the shorter name.
            bool isBipolar = false;

            if (sectionName.EndsWith("RawSignalAndMeasurementVector") || sectionName.EndsWith("RawSignalAndMeasurementVectorIgnore"))
            {
                isBipolar = true;
            }

            return isBipolar;
        }

        private void CreateGraphImages(IList<PDFChartData>? graphDataList, string sectionName)
        {
            // Does nothing for a null or empty list, so such a section leaves no image and takes
            // no page slot.
            if (graphDataList != null && graphDataList.Count > 0)
            {
                // The control is not placed in any window here; it is built only to be exported to
                // an image file.
                ChartControl? chartControl = new ChartControl { Width = 900, Height = 500 };
                // The primary series always plots Y against X; Y1 gets a series only when its
                // maximum is non-zero.
                SplineSeries2D? primarySeriesY = CreateLineSeries(graphDataList, sectionName, false);

                XYDiagram2D? xyDiagramY = new XYDiagram2D();
                xyDiagramY.Series.Add(primarySeriesY);

                // Dual Axis Chart
                if (graphDataList.Max(x => x.Y1) != 0)
                {
                    // The trigger is a non-zero maximum, so a section whose Y1 values are all zero
                    // gets no second series, while one whose Y1 values are all negative still gets
                    // it.
                    SplineSeries2D? primarySeriesY1 = CreateLineSeries(graphDataList, sectionName, true);
                    xyDiagramY.Series.Add(primarySeriesY1);

                    // Sections whose name contains Diagram keep both series on one Y axis, which
                    // SetAxisMinAndMaxValues widens to cover Y1 as well; every other dual-series
                    // section puts Y1 on its own secondary axis.
                    if(!sectionName.Contains("Diagram"))
                    {
                        SecondaryAxisY2D? axisY2 = new SecondaryAxisY2D
                        {
                            NumericScaleOptions = new ContinuousNumericScaleOptions { AutoGrid = true, MinGridSpacingLength = 10 },
                            Title = new AxisTitle
                            {
                                Content = GetAxisTitle(sectionName, false),
                                Foreground = Brushes.Black,
                                FontSize = 16
                            }
                        };
                        axisY2.ActualLabel.TextPattern = DisplaySevenDigitFormat;
                        xyDiagramY.SecondaryAxesY.Add(axisY2);
                        // SetAxisMinAndMaxValues scales the secondary axis only when one was added
                        // here, which it detects through SecondaryAxesY.Count.
                        primarySeriesY1.AxisY = axisY2;
                    }                    
                }

                // Ranges are set after the series and any secondary axis exist, because the
                // secondary range step looks up the axis added above.
                xyDiagramY = SetAxisMinAndMaxValues(sectionName, graphDataList, xyDiagramY);
                SetChartMiscellaneous(sectionName, chartControl, xyDiagramY);

                chartControl.Diagram = xyDiagramY;

                // Same folder that AddChartImagesInPDF reads; the section name becomes the file
                // name so that the PDF stage can recover it.
                string path = FilePathAdapter.TempTDLPath + @"\ChartImages";
                // CreateDirectory does nothing when the folder already exists.
                Directory.CreateDirectory(path);
                string imgToSave = path + $@"\{sectionName}.jpg";
                chartControl.ExportToImage(imgToSave, PrintSizeMode.None);
            }
        }

        private void SetChartMiscellaneous(string sectionName, ChartControl? chartControl, XYDiagram2D? chartDiagram2D)
        {
            // Bipolar charts draw the X axis through Y = 0, without tick marks or a label
            // background, so it runs across the middle of the symmetric range; other charts get a
            // sample-index title on the X axis instead.
            if (IsBipolarGraph(sectionName))
            {
                chartDiagram2D.ActualAxisX.TickmarksVisible = false;
                chartDiagram2D.ActualAxisX.Alignment = AxisAlignment.Zero;
                chartDiagram2D.ActualAxisX.ActualLabel.Background = new SolidColorBrush(Colors.Transparent);
            }
            else
            {
                chartDiagram2D.ActualAxisX.Title = new AxisTitle
                {
                    Content = resources.GraphAxisTitleSampleIndex,
                    Foreground = Brushes.Black,
                    FontSize = 16
                };
                
            }

            // Applied to both kinds of chart: seven-digit Y labels and white interlacing on both
            // axes.
            chartDiagram2D.ActualAxisY.ActualLabel.TextPattern = DisplaySevenDigitFormat;
            chartDiagram2D.ActualAxisX.Interlaced = true;
            chartDiagram2D.ActualAxisY.Interlaced = true;
            chartDiagram2D.ActualAxisX.InterlacedBrush = Brushes.White;
            chartDiagram2D.ActualAxisY.InterlacedBrush = Brushes.White;

            // The title text comes from GetGraphTitle and is empty for a section it does not map.
            chartControl.Legends.Add(new Legend { VerticalPosition = (DevExpress.Xpf.Charts.VerticalPosition)VerticalPosition.Bottom });
            chartControl.Titles.Add(new Title { Content = GetGraphTitle(sectionName), FontSize = 18, Dock = System.Windows.Controls.Dock.Top, HorizontalAlignment = System.Windows.HorizontalAlignment.Center });
        }

        private XYDiagram2D SetAxisMinAndMaxValues(string sectionName, IList<PDFChartData> graphDataList, XYDiagram2D diagram)
        {
            // All six extremes come from the full list; for a Diagram section with no Y1 data, the
            // zero Y1 values pull the merged Y range out to include 0.
            double minValue = graphDataList.Min(x => x.X);
            double maxValue = graphDataList.Max(x => x.X);

            double minYValue = graphDataList.Min(x => x.Y);
            double maxYValue = graphDataList.Max(x => x.Y);

            double minY1Value = graphDataList.Min(x => x.Y1);
            double maxY1Value = graphDataList.Max(x => x.Y1);

            // Y and Y1 are having same range
            if (sectionName.Contains("Diagram"))
            {
                minYValue = minY1Value < minYValue ? minY1Value : minYValue;
                maxYValue = maxY1Value > maxYValue ? maxY1Value : maxYValue;
            }

            // Works on, and returns, the same instance that was passed in.
            XYDiagram2D xyDiagram = diagram;
            // Arguments are passed as (min, max), matching the Y axes.
            xyDiagram.ActualAxisX.ActualWholeRange.SetMinMaxValues(minValue, maxValue);

            // Pads each Y bound by 5% of its own magnitude, away from the data: min 2 and max 10
            // become 1.9 and 10.5, min -4 becomes -4.2, and max -1 becomes -0.95; a bound of
            // exactly 0 stays 0.
            double minYValueToPlot = minYValue;
            double maxYValueToPlot = 0;

            if (minYValue > 0)
            {
                minYValueToPlot = minYValue != 0 ? (minYValue - (minYValue * 0.05)) : minYValue;
            }
            else
            {
                minYValueToPlot = minYValue != 0 ? (minYValue + (minYValue * 0.05)) : minYValue;
            }

            if (maxYValue > 0)
            {
                maxYValueToPlot = maxYValue + (maxYValue * 0.05);
            }
            else
            {
                maxYValueToPlot = maxYValue - (maxYValue * 0.05);
            }

            // Makes bipolar charts symmetric about zero using the larger padded magnitude, so -4.2
            // and 10.5 become -10.5 and 10.5; this runs only when the padded minimum is negative.
            if (IsBipolarGraph(sectionName) && minYValueToPlot < 0)
            {
                if ((minYValueToPlot * -1) > maxYValueToPlot)
                {
                    maxYValueToPlot = minYValueToPlot * -1;
                }
                else
                {
                    minYValueToPlot = maxYValueToPlot * -1;
                }
            }

            // Set after padding and symmetry, so the axis shows the adjusted range rather than the
            // raw extremes.
            xyDiagram.ActualAxisY.ActualWholeRange.SetMinMaxValues(minYValueToPlot, maxYValueToPlot);

            if (xyDiagram.SecondaryAxesY.Count > 0)
            {
                // Applies the same padding and symmetry rules as the primary axis to Y1, on the
                // first secondary axis only.
                double minY1ValueToPlot = minY1Value;
                double maxY1ValueToPlot = 0;

                if (minY1Value > 0)
                {
                    minY1ValueToPlot = minY1Value != 0 ? (minY1Value - (minY1Value * 0.05)) : minY1Value;
                }
                else
                {
                    minY1ValueToPlot = minY1Value != 0 ? (minY1Value + (minY1Value * 0.05)) : minY1Value;
                }

                if (maxY1Value > 0)
                {
                    maxY1ValueToPlot = maxY1Value + (maxY1Value * 0.05);
                }
                else
                {
                    maxY1ValueToPlot = maxY1Value - (maxY1Value * 0.05);
                }

                if (IsBipolarGraph(sectionName) && minY1ValueToPlot < 0)
                {
                    if ((minY1ValueToPlot * -1) > maxY1ValueToPlot)
                    {
                        maxY1ValueToPlot = minY1ValueToPlot * -1;
                    }
                    else
                    {
                        minY1ValueToPlot = maxY1ValueToPlot * -1;
                    }
                }

                xyDiagram.SecondaryAxesY[0].ActualWholeRange.SetMinMaxValues(minY1ValueToPlot, maxY1ValueToPlot);
            }

            // When every Y is equal, side margins are set on the axes; the test looks only at the
            // primary Y extremes, merged with Y1 for Diagram sections, and not at Y1 on its own.
            if (minYValue == maxYValue)
            {
                xyDiagram.ActualAxisY.ActualWholeRange.SideMarginsValue = 1;

                if (xyDiagram.SecondaryAxesY.Count > 0)
                {
                    xyDiagram.SecondaryAxesY[0].ActualWholeRange.SideMarginsValue = -1;
                }
            }

            // A largest X of exactly 0 keeps the default X scale options; otherwise the grid is
            // set manually with AutoGrid off.
            if (maxValue != 0)
            {
                ManualNumericScaleOptions xNumericOption = new ManualNumericScaleOptions { AutoGrid = false, MinGridSpacingLength = 10 };
                xyDiagram.ActualAxisX.NumericScaleOptions = xNumericOption;
            }

            // When the largest Y is exactly 0, neither the Y scale options nor the Y axis title
            // are set, so such a chart shows no Y title.
            if (maxYValue != 0)
            {
                ContinuousNumericScaleOptions yNumericOption = new ContinuousNumericScaleOptions { AutoGrid = true, MinGridSpacingLength = 10 };
                xyDiagram.ActualAxisY.NumericScaleOptions = yNumericOption;
                xyDiagram.ActualAxisY.Title = new AxisTitle
                {
                    Content = GetAxisTitle(sectionName, true),
                    Foreground = Brushes.Black,
                    FontSize = 16
                };
            }

            return xyDiagram;
        }

        private SplineSeries2D CreateLineSeries(IList<PDFChartData>? graphDataList, string sectionName, bool bIsY1Axis)
        {
            // Binding reads each point through the property names held in ItemSourceX, ItemSourceY
            // and ItemSourceY1, so those names must match members of PDFChartData.
            SplineSeries2D? splineSeries = new SplineSeries2D();
            splineSeries.ArgumentScaleType = DevExpress.Xpf.Charts.ScaleType.Numerical;
            splineSeries.DataSource = graphDataList;
            // GetDisplayName receives the negated flag, so the primary series gets its isYAxis
            // name and the Y1 series the other one.
            splineSeries.DisplayName = GetDisplayName(sectionName, !bIsY1Axis);
            splineSeries.LineStyle = new DevExpress.Xpf.Charts.LineStyle { Thickness = 3 };

            if (bIsY1Axis)
            {
                Color color = (Color)System.Windows.Media.ColorConverter.ConvertFromString("#6ab023");
                splineSeries.Brush = new SolidColorBrush(color);
                splineSeries.ArgumentDataMember = ItemSourceX;
                splineSeries.ValueDataMember = ItemSourceY1;
            }
            else
            {
                // Only exact, case-insensitive matches choose these brushes: red for the raw
                // signal sections, the Y1 series' hex colour for the two reference sections, and a
                // third fixed colour for everything else.
                if (string.Equals(sectionName, "RawSignalAndMeasurementVector", StringComparison.OrdinalIgnoreCase)
                    || string.Equals(sectionName, "RawSignalAndMeasurementVectorIgnore", StringComparison.OrdinalIgnoreCase))
                {
                    Color color = Colors.Red;
                    splineSeries.Brush = new SolidColorBrush(color);
                }
                else if (string.Equals(sectionName, "RampDataReference", StringComparison.OrdinalIgnoreCase)
                    || string.Equals(sectionName, "AbsorptionReference", StringComparison.OrdinalIgnoreCase))
                {
                    Color color = (Color)System.Windows.Media.ColorConverter.ConvertFromString("#6ab023");
                    splineSeries.Brush = new SolidColorBrush(color);
                }
                else
                {
                    Color color = (Color)System.Windows.Media.ColorConverter.ConvertFromString("#003868");
                    splineSeries.Brush = new SolidColorBrush(color);
                }

                splineSeries.ArgumentDataMember = ItemSourceX;
                splineSeries.ValueDataMember = ItemSourceY;
            }

            return splineSeries;
        }

        /// <summary>
        /// To check whether the graph signal quality value is to be shown in PDF.
        /// </summary>
        /// <param name="sectionName"></param>
        /// <param name="isZeroSignal"></param>
        /// <returns></returns>
        private bool CanShowSignalQuality(string sectionName, bool isZeroSignal)
        {
            // The switch is case-sensitive, so a section name that differs only in case shows no
            // quality line.
            bool bCanShow = false;

            switch (sectionName)
            {
                case "AbsorptionSignalMean":
                case "AbsorptionSignal":

                    // The absorption figure is hidden for a zero signal, while the ignore section
                    // shows its figure whatever the flag says.
                    if (!isZeroSignal)
                    {
                        bCanShow = true;
                    }

                    break;

                case "RawSignalAndMeasurementVectorIgnore":
                    bCanShow = true;
                    break;

                default:
                    bCanShow = false;
                    break;
            }

            return bCanShow;
        }

        private void AddChartImagesInPDF(PdfDocumentProcessor? pdfProcessor, string reportType, Dictionary<string, double>? displayChartProperty, bool isZeroSignal)
        {
            // Reads the same folder that CreateGraphImages writes; every file whose extension is
            // not exactly .png is treated as a chart and placed in the order GetFiles returns.
            string path = FilePathAdapter.TempTDLPath + @"\ChartImages";

            // Adding First Page
            PdfPage? pdfPage = pdfProcessor.AddNewPage(PdfPaperSize.A4);
            PdfGraphics? graphics = pdfProcessor.CreateGraphics();
            AddHeaderString(graphics, false);
            // Only the first page carries the graph heading; later pages get just the header.
            AddHeadingSection(graphics, resources.TitleGraph, 60, 70);

            // imageCount starts at 1: odd values fill the upper slot of a page, and even values
            // fill the lower slot, which also closes the page.
            int imageCount = 1;
            int chartImageCount = 0;

            // Layout in PDF page units: images sit at x 60, the upper one at y 130 and the lower
            // one at y 600, each drawn 690 wide and 390 tall, as RectangleF takes x, y, width,
            // height.
            int xCoordinateFirstCol = 60;
            int yCoordinateSecondRow = 600;
            int firstImageLoc = 130;
            int imageWidth = 390;
            int imageHeight = 690;
            // The lower slot's quality text sits at y 1000, with an underline 18 below it running
            // from x 200 to x 300.
            int footerDatesLineAdjustment = 18;
            int footerDateLineLength = 1000;
            int secondFooterDateLineLength = 200;
            int thirdFooterDateLineLength = 300;

            // Counts every file in the folder; after a lower slot is filled, a new page is opened
            // unless imageCount equals this count.
            chartImageCount = Directory.GetFiles(path).Count();

            foreach (string fileName in Directory.GetFiles(path))
            {
                if (Path.GetExtension(fileName) != ".png")
                {
                    using (Image image = Image.FromFile(fileName))
                    {
                        // The file name without its extension is the section name written by
                        // CreateGraphImages, and it drives both the noise lookup and the quality
                        // check.
                        string sectionName = Path.GetFileNameWithoutExtension(fileName);
                        // Sections without a key in the dictionary fall back to 0.
                        double metricNoise = displayChartProperty.Keys.Any(x => x.ToString() == sectionName) ? displayChartProperty[sectionName] : 0;

                        if (imageCount % 2 == 1)
                        {
                            // Upper slot: the quality text goes at y 530, 70 above the lower
                            // image, with its underline at y 548.
                            graphics.DrawImage(image, new RectangleF(xCoordinateFirstCol, firstImageLoc, imageHeight, imageWidth));

                            if (CanShowSignalQuality(sectionName, isZeroSignal))
                            {
                                string metricNoiseText = resources.PDFSignalQualityIndicator + metricNoise.ToString(DisplayFourDigitFormat, System.Globalization.CultureInfo.InvariantCulture);
                                graphics.DrawString(metricNoiseText, fontNormalBold, borderBrush, new PointF(xCoordinateFirstCol, yCoordinateSecondRow - 70));
                                graphics.DrawLine(System.Drawing.Pens.Black, secondFooterDateLineLength, (float)(yCoordinateSecondRow - 52), thirdFooterDateLineLength, (float)(yCoordinateSecondRow - 52));
                            }
                        }
                        else
                        {
                            graphics.DrawImage(image, new RectangleF(xCoordinateFirstCol, yCoordinateSecondRow, imageHeight, imageWidth));

                            if (CanShowSignalQuality(sectionName, isZeroSignal))
                            {
                                string metricNoiseText = resources.PDFSignalQualityIndicator + metricNoise.ToString(DisplayFourDigitFormat, System.Globalization.CultureInfo.InvariantCulture);
                                graphics.DrawString(metricNoiseText, fontNormalBold, borderBrush, new PointF(xCoordinateFirstCol, footerDateLineLength));
                                graphics.DrawLine(System.Drawing.Pens.Black, secondFooterDateLineLength, (footerDateLineLength + footerDatesLineAdjustment), thirdFooterDateLineLength, (footerDateLineLength + footerDatesLineAdjustment));
                            }

                            // The footer page number is the page's index in the document plus one.
                            AddFooterString(graphics, reportType, pdfPage.GetPageIndex() + 1);
                            // Drawing is committed to the page only here, so everything drawn for
                            // both slots goes onto the page together.
                            graphics.AddToPageForeground(pdfPage);

                            // With three images, for example: after the second image, 2 ≠ 3 opens
                            // page two; the third image fills its upper slot, and the check after
                            // the loop closes that page.
                            if (chartImageCount != imageCount)
                            {
                                pdfPage = pdfProcessor.AddNewPage(PdfPaperSize.A4);
                                graphics = pdfProcessor.CreateGraphics();
                                AddHeaderString(graphics, false);
                            }
                        }

                        imageCount++;
                    }
                }
            }

            // imageCount is one past the last image drawn, so an even value means the last image
            // filled an upper slot and its page still needs a footer and a commit.
            if (imageCount % 2 == 0)
            {
                AddFooterString(graphics, reportType, pdfPage.GetPageIndex() + 1);
                graphics.AddToPageForeground(pdfPage);
            }
        }

        private string GetGraphTitle(string sectionName)
        {
            // Maps exact section names to localized titles; any other name, including one that
            // only contains Diagram, gets an empty title.
            string graphTitle = string.Empty;
            switch (sectionName)
            {
                case "PPM_trend":
                    graphTitle = resources.GraphTitlePPMTrend;
                    break;

                case "Spectral_temp_trend":
                    graphTitle = resources.GraphTitleTemperatureTrend;
                    break;

                case "Transmission_trend":
                    graphTitle = resources.GraphTitleTransmissionTrend;
                    break;

                case "Ext_IN_trends":
                    graphTitle = resources.GraphTitleExternalIn;
                    break;

                case "Diagram":
                    graphTitle = resources.GraphTitleDiagram;
                    break;

                case "RampDataSignal":
                    graphTitle = resources.GraphTitleRampSignal;
                    break;

                case "RampDataReference":
                    graphTitle = resources.GraphTitleRampReference;
                    break;

                case "AbsorptionSignal":
                    graphTitle = resources.GraphTitleAbsorptionSignalSingle;
                    break;

                case "AbsorptionReference":
                    graphTitle = resources.GraphTitleAbsorptionReferenceSingle;
                    break;

                case "AbsorptionSignalMean":
                    graphTitle = resources.GraphTitleAbsorptionSignalMean;
                    break;

                case "RawSignalAndMeasurementVector":
                    graphTitle = resources.GraphTitleRawSignalMinusMeasurementVector;
                    break;

                case "RawSignalAndMeasurementVectorIgnore":
                    graphTitle = resources.GraphTitleRawSignalMinusMeasurementVectorIgnore;
                    break;
            }

            return graphTitle;
        }

        private string GetDisplayName(string sectionName, bool isYAxis)
        {
            // isYAxis is true for the primary series; the Y1 series gets the second choice, which
            // is empty for the raw data and absorption sections and for any unmapped section.
            string displayName = string.Empty;
            switch (sectionName)
            {
                case "PPM_trend":
                    displayName = isYAxis ? Gas1 : Gas2;
                    break;

                case "Ext_IN_trends":
                    displayName = isYAxis ? resources.GraphAxisTitleTemperature : resources.GraphAxisTitlePressure;
                    break;

                case "Rawdata(Ramp)":
                case "RawData(Absorption)":
                case "RampDataReference":
                case "RampDataSignal":
                    displayName = isYAxis ? resources.GraphAxisTitleAmplitude : string.Empty;
                    break;

                case "AbsorptionReference":
                case "AbsorptionSignal":
                case "AbsorptionSignalMean":
                case "RawSignalAndMeasurementVector":
                case "RawSignalAndMeasurementVectorIgnore":
                    displayName = isYAxis ? resources.GraphAxisTitleAbsorbance : string.Empty;
                    break;

                case "Diagram":
                    displayName = isYAxis ? resources.GraphAxisTitleMeasurement : resources.GraphAxisTitleSimulation;
                    break;
            }

            return displayName;
        }

        private string GetAxisTitle(string sectionName, bool isYAxis)
        {
            // The primary axis asks with isYAxis true and the secondary axis with false; for
            // PPM_trend this puts the two gas names on the two axes, while Diagram never asks for
            // a secondary title because its Y1 shares the primary axis.
            string title = string.Empty;
            switch (sectionName)
            {
                case "PPM_trend":
                    title = isYAxis ? Gas1 : Gas2;
                    break;

                case "Ext_IN_trends":
                    title = isYAxis ? resources.GraphAxisTitleTemperature : resources.GraphAxisTitlePressure;
                    break;

                case "Rawdata(Ramp)":
                case "RawData(Absorption)":
                case "RampDataReference":
                case "RampDataSignal":
                    title = isYAxis ? resources.GraphAxisTitleAmplitude : string.Empty;
                    break;

                case "AbsorptionReference":
                case "AbsorptionSignal":
                case "AbsorptionSignalMean":
                case "RawSignalAndMeasurementVector":
                case "RawSignalAndMeasurementVectorIgnore":
                case "Diagram":
                    title = isYAxis ? resources.GraphAxisTitleAbsorbance : string.Empty;
                    break;

                case "Transmission_trend":
                    title = isYAxis ? resources.TransmissionPercent : string.Empty;
                    break;

                case "Spectral_temp_trend":
                    if (isYAxis)
                    {
                        // Joins the temperature label and its unit with a dash.
                        title = resources.Temperature + " - " + resources.TemperatureDegree;
                    }
                    else
                    {
                        title = string.Empty;
                    }

                    break;
            }

            return title;
        }

    }
}
