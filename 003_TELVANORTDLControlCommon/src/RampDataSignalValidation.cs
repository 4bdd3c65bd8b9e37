/*
 * Runs the inherited ramp checks on the "RampDataSignal" section. It uses the same X windows and Y
 * thresholds as the reference check, but reports codes RDS0001A and RDS0001B with their own
 * messages.
 */
using TELVANOR.TDLControl.Common.Chart;
using System.Collections.Generic;

namespace TELVANOR.TDLControl.Common
{
    public class RampDataSignalValidation : RampDataReferenceValidation
    {
        /// <summary>
        /// The inherited helpers read SectionName virtually, so they filter this section instead of
        /// "RampDataReference".
        /// </summary>
        protected override string SectionName { get; set; } = "RampDataSignal";
        public override IList<PDFValidationResponse> GetSummaryDetails(IList<PDFChartData> displayPDFData)
        {
            // The high window (Y below 0.6) reports RDS0001A, and the low window (Y above 10.0)
            // reports RDS0001B.
            PDFValidationResponse highRampErrorSummary = new("RDS0001A", Resources.PDFErrorRampHighGreaterThan, isWarning: true);
            PDFValidationResponse lowRampErrorSummary = new("RDS0001B", Resources.PDFErrorRampHighLessThan, isWarning: true);

            var errorCollections = GetHighRampSummary(displayPDFData, highRampErrorSummary);
            var lowRampVali = GetLowRampSummary(displayPDFData, lowRampErrorSummary);
            foreach (var low in lowRampVali)
            {
                errorCollections.Add(low);
            }
            return errorCollections;
        }
    }
}
