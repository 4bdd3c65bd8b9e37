/*
 * Holds one chart point for a named section, with a second Y series. A string constructor parses
 * the Y values using invariant culture.
 */
using System.Globalization;

namespace TELVANOR.TDLControl.Common.Chart
{
    public class PDFChartData
    {
        public string Section { get; set; }

        public double X { get; set; }

        public double Y { get; set; }

        public double Y1 { get; set; }

        /// <summary>
        /// The initializer runs for every constructor, so the count starts at 1.
        /// </summary>
        public int CalculatedMeanCount { get; set; } = 1;

        public PDFChartData()
        {

        }

        public PDFChartData(string section, double x, double y, double y1 = 0)
        {
            Section = section;
            X = x;
            Y = y;
            Y1 = y1;
        }

        public PDFChartData(string section, double x, string y, string y1 = "")
        {
            Section = section;
            X = x;
            double db1;
            // With invariant culture and AllowThousands, "1,234.5" becomes 1234.5. A null or
            // unparsable string leaves Y at 0.
            if(double.TryParse(y, NumberStyles.Float | NumberStyles.AllowThousands, CultureInfo.InvariantCulture, out db1))
            {
                Y = db1;
            }

            double db2;
            // When y1 is omitted, parsing fails and Y1 stays 0.
            if (double.TryParse(y1, NumberStyles.Float | NumberStyles.AllowThousands, CultureInfo.InvariantCulture, out db2))
            {
                Y1 = db2;
            }
        }
    }
}
