/*
 * Runs the reference-ramp check and then the signal-ramp check over the same chart points and
 * concatenates their results. That order is the order in which their rows appear in the summary
 * table.
 */
using System.Collections.Generic;
using System.Linq;

namespace TELVANOR.TDLControl.Common
{
    public static class PDFGraphValidation
    {
        public static IList<PDFValidationResponse> GetSummaryDetails(IList<Chart.PDFChartData> displayPDFData)
        {
            List<PDFValidationResponse> validations = [];
            List<BaseGraphValidation> errorList =
            [
                new RampDataReferenceValidation(),
                new RampDataSignalValidation()
            ];

            foreach (BaseGraphValidation errors in errorList)
            {
                // Each validator does its own section and X-window filtering, so the full point
                // list is passed to both.
                validations.AddRange(errors.GetSummaryDetails(displayPDFData));
            }
            return validations.ToList();
        }
    }
}
