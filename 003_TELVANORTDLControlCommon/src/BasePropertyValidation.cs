using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using TELVANOR.TDLControl.Common.Localization;

namespace TELVANOR.TDLControl.Common
{
    /// <summary>
    /// Base class for checks on the report's property rows.
    /// </summary>
    public abstract class BasePropertyValidation
    {
        private LocalizedResources _resources;
        public abstract IList<PDFValidationResponse> GetSummaryDetails(IList<DisplayPDFData> displayPDFData);

        protected LocalizedResources Resources
        {
            get
            {
                _resources ??= LocalizationService.Instance.Resources;
                return _resources;
            }
        }

        /// <summary>
        /// The value of the row with this section and key; 0 when the row is missing or its value
        /// is not a number.
        /// </summary>
        protected double GetPropertyValue(IList<DisplayPDFData> displayPDFData, string section, string key)
        {
            string value = displayPDFData?.FirstOrDefault(x => x.Section == section && x.Key == key)?.Value;
            return double.TryParse(value, NumberStyles.Float, CultureInfo.InvariantCulture, out double result) ? result : 0;
        }
    }
}
