/*
 * Checks two values from the "Measurement" section. "nsl" warns only when it is above 30.0.
 * "transmission" has an allowed band of greater than 0.5 up to and including 0.95, with a separate
 * warning code for each side. The result holds zero to two warnings, with nsl first.
 */
using System.Collections.Generic;

namespace TELVANOR.TDLControl.Common
{
    public class MeasurementValidation : BasePropertyValidation
    {
        public override IList<PDFValidationResponse> GetSummaryDetails(IList<DisplayPDFData> displayPDFData)
        {
            string[] propertiesToValidate = ["nsl", "transmission"]; 
            IList<PDFValidationResponse> response = [];

            foreach (string propertyName in propertiesToValidate)
            {
                double propValue = GetPropertyValue(displayPDFData, "Measurement", propertyName);
                PDFValidationResponse errorSummary = null;
                switch (propertyName)
                {
                    case "nsl":
                        // The test is strict, so an nsl of exactly 30.0 produces no warning.
                        if (propValue > 30.0)
                        {
                            errorSummary = new("M0001A", Resources.PDFErrorNSL, isWarning: true);
                        }
                        break;
                    case "transmission":
                        // A transmission of exactly 0.5 gives the low warning M0002A.
                        if (propValue <= 0.5)
                        {
                            errorSummary = new("M0002A", Resources.PDFErrorTransmissionLessThan, isWarning: true);
                        }
                        else if (propValue > 0.95)
                        {
                            // 0.95 itself passes, and 0.951 gives M0002B.
                            errorSummary = new("M0002B", Resources.PDFErrorTransmissionGreaterThan, isWarning: true);
                        }
                        break;
                }
                if (errorSummary != null)
                {
                    response.Add(errorSummary);
                }
            }
            return response;
        }
    }
}
