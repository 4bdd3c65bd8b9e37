/*
 * Warns about ramp data in the "RampDataReference" chart section by checking two X windows. In the
 * window strictly between 50 and 150, any Y below 0.6 triggers the "A" warning. In the window
 * strictly between 800 and 900, any Y above 10.0 triggers the "B" warning. The result holds zero,
 * one or two warnings, with the high-window warning first. The section name is virtual, so a
 * subclass can run the same windows and thresholds on another section.
 */
using TELVANOR.TDLControl.Common.Chart;
using System.Collections.Generic;
using System.Collections.ObjectModel;

namespace TELVANOR.TDLControl.Common
{
    public class RampDataReferenceValidation : BaseGraphValidation
    {
        /// <summary>
        /// The window bounds are exclusive, because GetSectionValues compares with &gt; and &lt;.
        /// </summary>
        private const int highRampMinRange = 50;
        private const int highRampMaxRange = 150;
        private const int lowRampMinRange = 800;
        private const int lowRampMaxRange = 900;
        /// <summary>
        /// Example: a point at X = 100 with Y = 0.55 falls in the high window and is below 0.6, so
        /// RDR0001A is reported.
        /// </summary>
        private const double rampLessThanTolerance = 0.6;
        private const double rampLowTolerance = 10.0;
        /// <summary>
        /// GetHighRampSummary and GetLowRampSummary read this virtual property, so an override
        /// changes which section both helpers filter.
        /// </summary>
        protected virtual string SectionName { get; set; } = "RampDataReference";

        public override IList<PDFValidationResponse> GetSummaryDetails(IList<PDFChartData> displayPDFData)
        {
            // Both responses are built up front, but each is returned only if its window check
            // fires.
            PDFValidationResponse highRampErrorSummary = new("RDR0001A", Resources.PDFErrorCallSynerexAlnolor, isWarning: true);
            PDFValidationResponse lowRampErrorSummary = new("RDR0001B", Resources.PDFErrorCallSynerexAlnolor, isWarning: true);

            // The high-window collection is reused as the result, and the low-window hits are
            // appended to it.
            var errorCollections = GetHighRampSummary(displayPDFData, highRampErrorSummary);
            var lowRampVali = GetLowRampSummary(displayPDFData, lowRampErrorSummary);

            foreach (var low in lowRampVali)
            {
                errorCollections.Add(low);
            }
            return errorCollections;
        }
        /// <summary>
        /// The caller supplies the response object, so subclasses reuse the window logic with their
        /// own codes and messages.
        /// </summary>
        protected Collection<PDFValidationResponse> GetHighRampSummary(IList<PDFChartData> displayPDFData, PDFValidationResponse validationSummary) 
        {
            IList<PDFChartData> chartData = GetSectionValues(displayPDFData, SectionName, highRampMinRange, highRampMaxRange);
            Collection<PDFValidationResponse> response = [];
            // An empty window produces no warning, because the predicate is never reached.
            if (chartData is not null && chartData.Count > 0 && IsYValueLessThanTolerance(chartData, rampLessThanTolerance))
            {
                response.Add(validationSummary);
            }
            return response;
        }

        /// <summary>
        /// Example: a point at X = 850 with Y = 12.0 is above 10.0, so the supplied response is
        /// returned.
        /// </summary>
        protected Collection<PDFValidationResponse> GetLowRampSummary(IList<PDFChartData> displayPDFData, PDFValidationResponse validationSummary)
        {
            IList<PDFChartData> chartData = GetSectionValues(displayPDFData, SectionName, lowRampMinRange, lowRampMaxRange);
            Collection<PDFValidationResponse> response = [];
            // The helper's name aside, this fires when any Y in the window is strictly above 10.0.
            if (chartData is not null && chartData.Count > 0 && IsYValueWithinTolerance(chartData, rampLowTolerance))
            {
                response.Add(validationSummary);
            }
            return response;
        }
    }
}
