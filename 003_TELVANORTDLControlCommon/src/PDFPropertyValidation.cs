/*
 * Builds the rows of the report's summary table by running each property check over the same rows
 * and appending each check's responses in the order the checks are listed.
 */
using System.Collections.Generic;

namespace TELVANOR.TDLControl.Common
{
    public static class PDFPropertyValidation
    {
        /// <summary>
        /// Runs the factory checks, then the measurement checks, and merges their results.
        /// </summary>
        public static IList<PDFValidationResponse> GetSummaryDetails(IList<DisplayPDFData> displayPDFData)
        {
            // A new list on every call, so a caller may keep or change the result.
            List<PDFValidationResponse> validations = [];
            List<BasePropertyValidation> errorList =
            [
                new FactoryValidation(),
                new MeasurementValidation()
            ];

            foreach (BasePropertyValidation errors in errorList)
            {
                validations.AddRange(errors.GetSummaryDetails(displayPDFData));
            }
            return validations;
        }
    }
}
