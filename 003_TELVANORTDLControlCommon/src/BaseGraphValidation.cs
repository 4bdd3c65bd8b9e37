/*
 * Base class for checks on chart points. Derived classes implement GetSummaryDetails by first
 * narrowing the points to one section and an X window with GetSectionValues, then testing the Y or
 * Y1 values of that subset with one of the threshold predicates. The localized resources are
 * fetched from the LocalizationService singleton on first use and reused after that. Every helper
 * treats null or empty input, or an exception thrown while enumerating, as "nothing found": it
 * returns an empty list or false.
 */
using TELVANOR.TDLControl.Common.Chart;
using TELVANOR.TDLControl.Common.Localization;
using System.Collections.Generic;
using System.Linq;

namespace TELVANOR.TDLControl.Common
{
    public abstract class BaseGraphValidation
    {
        /// <summary>
        /// Stays null until Resources is first read, so constructing a validator never touches the
        /// localization service.
        /// </summary>
        private LocalizedResources _resources;
        public abstract IList<PDFValidationResponse> GetSummaryDetails(IList<PDFChartData> displayPDFData);

        protected LocalizedResources Resources
        {
            get
            {
                // Fetches the resources once and reuses them on later reads.
                _resources ??= LocalizationService.Instance.Resources;
                return _resources;
            }
        }
        /// <summary>
        /// Both bounds are exclusive. With minRange 50 and maxRange 150, points at X = 50 and X =
        /// 150 are dropped, while X = 51 and X = 149 are kept. The section match is an exact,
        /// case-sensitive string comparison.
        /// </summary>
        protected IList<PDFChartData> GetSectionValues(IList<PDFChartData> displayPDFData, string sectionName, int minRange, int maxRange)
        {
            IList<PDFChartData> properties = [];
            if (displayPDFData != null && displayPDFData.Count > 0)
            {
                try
                {
                    // ToList runs the filter inside the try block, so an exception from the query
                    // is caught here and the caller gets the empty list.
                    var chartData = displayPDFData.Where(x => x.Section == sectionName && x.X > minRange && x.X < maxRange).ToList();
                    return chartData;
                }
                catch
                {
                    return properties;
                }
            }
            return properties;
        }

        /// <summary>
        /// Returns true as soon as any Y is strictly greater than the tolerance. A Y equal to the
        /// tolerance does not count.
        /// </summary>
        protected bool IsYValueWithinTolerance(IList<PDFChartData> displayPDFData, double tolerance)
        {
            if (displayPDFData != null && displayPDFData.Count > 0)
            {
                try
                {
                    return displayPDFData.Any(x => x.Y > tolerance);
                }
                catch
                {
                    return false;
                }
            }
            return false;
        }

        /// <summary>
        /// Returns true when at least one Y is strictly below the tolerance. For example, Y values
        /// {0.7, 0.59} with tolerance 0.6 give true.
        /// </summary>
        protected bool IsYValueLessThanTolerance(IList<PDFChartData> displayPDFData, double tolerance)
        {
            if (displayPDFData != null && displayPDFData.Count > 0)
            {
                try
                {
                    return displayPDFData.Any(x => x.Y < tolerance);
                }
                catch
                {
                    return false;
                }
            }
            return false;
        }

        /// <summary>
        /// Uses the same test as IsYValueWithinTolerance: any Y strictly above the tolerance.
        /// </summary>
        protected bool IsYValueBeyondTolerance(IList<PDFChartData> displayPDFData, double tolerance)
        {
            if (displayPDFData != null && displayPDFData.Count > 0)
            {
                try
                {
                    return displayPDFData.Any(x => x.Y > tolerance);
                }
                catch
                {
                    return false;
                }
            }
            return false;
        }

        /// <summary>
        /// Does the same check against Y1 instead of Y: true when any Y1 exceeds the tolerance.
        /// </summary>
        protected bool IsY1ValueWithinTolerance(IList<PDFChartData> displayPDFData, double tolerance)
        {
            if (displayPDFData != null && displayPDFData.Count > 0)
            {
                try
                {
                    return displayPDFData.Any(x => x.Y1 > tolerance);
                }
                catch
                {
                    return false;
                }
            }
            return false;
        }

        /// <summary>
        /// Uses the same test as IsY1ValueWithinTolerance, also on Y1.
        /// </summary>
        protected bool IsY1ValueBeyondTolerance(IList<PDFChartData> displayPDFData, double tolerance)
        {
            if (displayPDFData != null && displayPDFData.Count > 0)
            {
                try
                {
                    return displayPDFData.Any(x => x.Y1 > tolerance);
                }
                catch
                {
                    return false;
                }
            }
            return false;
        }
    }
}
