/*
 * Checks four settings read from the "Factory_settings" section. Each value must lie in the
 * inclusive band 0.95 to 1.05. A value outside the band adds one warning to the result, and
 * in-range values add nothing. The two customer adjustments map to the customer-adjustment
 * message, and the two analog inputs map to the repeat-calibration message.
 */
using System.Collections.Generic;

namespace TELVANOR.TDLControl.Common
{
    public class FactoryValidation : BasePropertyValidation
    {
        public override IList<PDFValidationResponse> GetSummaryDetails(IList<DisplayPDFData> displayPDFData)
        {
            // The array order sets the order in which warnings appear in the result.
            string[] propertiesToValidate = { "CustomerAdjustmentG1", "CustomerAdjustmentG2", "AnalogInTemperature", "AnalogInPressure" };
            IList<PDFValidationResponse> response = [];

            foreach (string propertyName in propertiesToValidate)
            {
                // GetPropertyValue comes from BasePropertyValidation and looks the value up by
                // section and property name.
                double propValue = GetPropertyValue(displayPDFData, "Factory_settings", propertyName);
                PDFValidationResponse errorSummary = null;
                switch (propertyName)
                {
                    case "CustomerAdjustmentG1":
                        // The band is inclusive at both ends: 0.95 and 1.05 pass, while 0.949 or
                        // 1.06 produce F0001A.
                        if (propValue < 0.95 || propValue > 1.05)
                        {
                            errorSummary = new("F0001A", Resources.PDFErrorCustomerAdjustment, isWarning: true);
                        }
                        break;
                    case "CustomerAdjustmentG2":
                        if (propValue < 0.95 || propValue > 1.05)
                        {
                            errorSummary = new("F0002A", Resources.PDFErrorCustomerAdjustment, isWarning: true);
                        }
                        break;
                    case "AnalogInTemperature":
                        if (propValue < 0.95 || propValue > 1.05)
                        {
                            errorSummary = new("F0003A", Resources.PDFErrorRepeatCalibration, isWarning: true);
                        }
                        break;
                    case "AnalogInPressure":
                        if (propValue < 0.95 || propValue > 1.05)
                        {
                            errorSummary = new("F0004A", Resources.PDFErrorRepeatCalibration, isWarning: true);
                        }
                        break;
                }
                // A null errorSummary means the value was in range, so nothing is added for that
                // property.
                if (errorSummary != null)
                {
                    response.Add(errorSummary);
                }
            }
            return response;
        }
    }
}
