/*
 * Builds a service or troubleshooting PDF report from the TDL data in the temporary TDL folder and
 * saves the report there. GenerateReport first passes the gas names to the table and graph
 * builders. It then reads the property data, peak history, calibration history and chart data,
 * writes summary, table and graphs into one new document, and saves it. Any exception is turned
 * into a false result.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using DevExpress.Pdf;
using TELVANOR.TDLControl.Common.Chart;
using TELVANOR.TDLControl.Common.Localization;
using TELVANOR.TDLControl.Common.PDF.EventArgs;
using TELVANOR.TDLControl.Common.Utilities;

namespace TELVANOR.TDLControl.Common.PDF
{
    public class PDFReportService : IReportService
    {
        #region Private Data Member
        private string gas1 = string.Empty;
        private string gas2 = string.Empty;
        /// <summary>
        /// Read once per type, from the shared localization service.
        /// </summary>
        private static readonly LocalizedResources resources = LocalizationService.Instance.Resources;
        private static string PDFFileNamePrefix = "GPro500_";
        #endregion

        #region Properties
        /// <summary>
        /// The setter also pushes the name to the graph and table builders, so their output uses
        /// the same gas labels.
        /// </summary>
        private string Gas1
        {
            get => gas1;
            set
            {
                gas1 = value;
                PDFGraphSummary.Gas1 = gas1;
                PDFTableSummary.Gas1 = gas1;
            }
        }

        private string Gas2
        {
            get => gas2;
            set
            {
                gas2 = value;
                PDFGraphSummary.Gas2 = gas2;
                PDFTableSummary.Gas2 = gas2;
            }
        }

        private PDFGraphSummary pdfGraphSummary;
        /// <summary>
        /// Created on first use and then kept for every report this service instance builds.
        /// </summary>
        private PDFGraphSummary PDFGraphSummary => pdfGraphSummary ?? (pdfGraphSummary = new PDFGraphSummary());

        private PDFTableSummary pdfTableSummary;
        private PDFTableSummary PDFTableSummary => pdfTableSummary ?? (pdfTableSummary = new PDFTableSummary());
        #endregion

        #region Methods

        public bool GenerateServiceReport(QuestionnaireInfo questionnaireInfo, string gasName1, string gasName2)
        {
            return GenerateReport(questionnaireInfo, resources.PDFServiceReport, gasName1, gasName2);
        }

        public bool GenerateTroubleshootReport(QuestionnaireInfo questionnaireInfo, string gasName1, string gasName2)
        {
            return GenerateReport(questionnaireInfo, resources.PDFTroubleshootReport, gasName1, gasName2);
        }

        /// <summary>
        /// reportType is the localized report title passed on to every builder.
        /// </summary>
        private bool GenerateReport(QuestionnaireInfo questionnaireInfo, string reportType, string gasName1, string gasName2)
        {
            IList<PDFChartData> pdfChartData;
            GraphCollectionIgnoreArgs graphCollectionIgnoreArgs;

            try
            {
                // The gas names are set before any drawing, because the builders read them while
                // writing.
                Gas1 = gasName1;
                Gas2 = gasName2;

                using (PdfDocumentProcessor pdfProcessor = CreatePDFDocumentProcessor())
                {
                    string tdlPath = FilePathAdapter.TempTDLPath;
                    // Each reader uses the same temporary TDL path that the PDF is later saved to.
                    IList<DisplayPDFData> displayPDFDataCollection = ReadPDFFileData.GetTDLPropertyData(tdlPath, questionnaireInfo);
                    IList<PeakHistory> peakHistoryCollection = ReadPDFFileData.GetPeakHistory(tdlPath);
                    IList<CalibrationHistory.CalibrationHistoryTableData> calibrationHistoryCollection = ReadPDFFileData.GetCalibrationHistory(tdlPath);

                    // A missing key gives a null string, so TryParse fails and leaves 0; without
                    // StartIndex and SampleNumber, the span is therefore 0 and 0.
                    int.TryParse(displayPDFDataCollection.FirstOrDefault(x => x.Key.Equals("StartIndex", System.StringComparison.OrdinalIgnoreCase))?.Value, out int startIndex);
                    int.TryParse(displayPDFDataCollection.FirstOrDefault(x => x.Key.Equals("SampleNumber", System.StringComparison.OrdinalIgnoreCase))?.Value, out int indexLength);
                    // Serial number may be null; GetFilePath then leaves it out of the name.
                    string serialNumber = displayPDFDataCollection.FirstOrDefault(x => x.Key.Equals("SerialNumber", System.StringComparison.OrdinalIgnoreCase))?.Value;

                    graphCollectionIgnoreArgs = new GraphCollectionIgnoreArgs(startIndex, indexLength);
                    pdfChartData = ReadPDFFileData.GetTDLChartData(tdlPath, graphCollectionIgnoreArgs);

                    // The summary, the table and the graphs all write into the same processor, in
                    // this order.
                    PDFTableSummary.CreateSummary(pdfProcessor, displayPDFDataCollection, pdfChartData, reportType);
                    PDFTableSummary.CreateTable(pdfProcessor, displayPDFDataCollection, peakHistoryCollection, calibrationHistoryCollection, reportType);
                    // Graph drawing is marshalled to the WPF application's dispatcher thread, and
                    // this call blocks until it finishes; it needs Application.Current to exist.
                    System.Windows.Application.Current.Dispatcher.Invoke(() => PDFGraphSummary.CreateGraphs(pdfProcessor, pdfChartData, questionnaireInfo.IsZeroSignal, reportType, graphCollectionIgnoreArgs));

                    // The Service or Troubleshooting label comes from
                    // questionnaireInfo.IsServiceType, not from which public method was called.
                    string filePath = GetFilePath(serialNumber, questionnaireInfo.IsServiceType);
                    pdfProcessor.SaveDocument(filePath);
                }
                return true;
            }
            catch
            {
                return false;
            }
        }

        /// <summary>
        /// Example: serial "123" with a service report gives &lt;temp
        /// path&gt;\GPro500_123_Service_&lt;date&gt;.pdf, and with no serial &lt;temp
        /// path&gt;\GPro500_Service_&lt;date&gt;.pdf.
        /// </summary>
        private string GetFilePath(string serialNumber, bool isServiceReport)
        {
            string date = DateTimeUtility.GetDateString();
            string path = FilePathAdapter.TempTDLPath;
            string type = isServiceReport ? "Service" : "Troubleshooting";

            return !string.IsNullOrEmpty(serialNumber)
                ? path + "\\" + PDFFileNamePrefix + serialNumber + "_" + type + "_" + date + ".pdf"
                : path + "\\" + PDFFileNamePrefix + type + "_" + date + ".pdf";
        }

        private PdfDocumentProcessor CreatePDFDocumentProcessor()
        {
            PdfDocumentProcessor pdfProcessor = new PdfDocumentProcessor();
            // Starts a blank document that the builders then fill.
            pdfProcessor.CreateEmptyDocument();
            return pdfProcessor;
        }
        #endregion
    }
}
