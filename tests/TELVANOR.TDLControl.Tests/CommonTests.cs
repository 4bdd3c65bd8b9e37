/*
 * Checks the shared helpers end to end through files in a private temporary folder. CSV exports
 * are written there and read back through ReadPDFFileData, and property files are parsed under two
 * cultures. Validation and the unit converters run on fixed values, and the localization resources
 * are compared with the built-in defaults. The folder is made in the constructor and removed with
 * all its contents in Dispose. The readers are given only the folder and find their inputs by file
 * name, such as Select_Peak.txt or calibration_hist.txt.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using OxyPlot;
using TELVANOR.TDLControl.Common;
using TELVANOR.TDLControl.Common.Enums;
using TELVANOR.TDLControl.Common.Localization;
using TELVANOR.TDLControl.Common.PDF.EventArgs;
using TELVANOR.TDLControl.Common.RangeObservableCollection;
using TELVANOR.TDLControl.Common.Utilities;
using Xunit;
using static mtAnalyzerCom.Proto;

namespace TELVANOR.TDLControl.Tests
{
    public class CommonTests : IDisposable
    {
        /// <summary>
        /// A new Guid for each instance gives every test its own folder, because xUnit builds a new
        /// class instance for each test, so no test sees files another one left.
        /// </summary>
        private readonly string folder = Path.Combine(Path.GetTempPath(), "CommonTests" + Guid.NewGuid().ToString("N"));

        public CommonTests()
        {
            Directory.CreateDirectory(folder);
        }

        public void Dispose()
        {
            // Deletes recursively, because the tests leave exported and hand-written files in the
            // folder.
            Directory.Delete(folder, true);
        }

        private void Write(string fileName, params string[] lines)
        {
            // Writes each string as one line; the property tests put the tab-separated keys on the
            // first line and their values on the second.
            File.WriteAllLines(Path.Combine(folder, fileName), lines);
        }

        [Fact]
        public void ExportedPeakRowsReadBackAsPeakHistory()
        {
            var rows = new List<TransitionData>
            {
                new TransitionData { DisplayName = "P1", Name = "O2", Scan_Pos = 120 },
                new TransitionData { DisplayName = "P2", Name = "H2O", Scan_Pos = 340 },
            };
            var export = new CsvExport<TransitionData>();

            // The empty list is refused with false before the real export to the same path, which
            // must succeed so that the reader below finds the two rows.
            Assert.False(export.ExportToCSVByItem(new List<TransitionData>(), Path.Combine(folder, "Select_Peak.txt"), "\t"));
            Assert.True(export.ExportToCSVByItem(rows, Path.Combine(folder, "Select_Peak.txt"), "\t"));

            // GetPeakHistory is given only the folder and finds the file by name; each row must
            // come back with its three exported fields.
            var peaks = ReadPDFFileData.GetPeakHistory(folder);
            Assert.Equal(new[] { "P1 O2 120", "P2 H2O 340" }, peaks.Select(p => $"{p.DisplayName} {p.Name} {p.Scan_Pos}"));
        }

        [Fact]
        public void TrendArraysWithHeadingAreCutToTheShortestAndReadBackAsChartData()
        {
            // With column trimming the arrays are cut to the shortest one, so the two-value third
            // array leaves the rows (1,10,5) and (2,20,6) and drops x = 3.
            Assert.True(new CsvExport<DataPoint>().ExportCSVByArrayWithHeading(Path.Combine(folder, "Select_PPM_trend.txt"), "X\tY\tY1\t", "\t",
                enableColumnTrimming: true, new double[] { 1, 2, 3 }, new double[] { 10, 20, 30 }, new double[] { 5, 6 }));

            var points = ReadPDFFileData.GetTDLChartData(folder, new GraphCollectionIgnoreArgs(0, 0));

            Assert.Equal(new[] { (1d, 10d, 5d), (2d, 20d, 6d) }, points.Select(p => (p.X, p.Y, p.Y1)));
            // The expected section is the file name between "Select_" and ".txt".
            Assert.All(points, p => Assert.Equal("PPM_trend", p.Section));
        }

        [Fact]
        public void CalibrationHistoryExportedFromTheDeviceReadsBackWithItsAbsorptionColumns()
        {
            var history = new[]
            {
                new TCalHistElement { date = "2024-01-02", time = "10:00:00", slope = 1.5f, abs_scale_neu = 0.25f, units_absorption = 1 },
            };
            new CsvExport<TCalHistElement>().ExportToCsv(history, Path.Combine(folder, "calibration_hist.txt"), "\t");

            var row = Assert.Single(ReadPDFFileData.GetCalibrationHistory(folder));
            // The reader maps the protocol fields slope and abs_scale_neu to Slope and
            // AbsAbsolute, and the integer units_absorption comes back as the text "1".
            Assert.Equal(("2024-01-02", 1.5f, 0.25f, "1"), (row.Date, row.Slope, row.AbsAbsolute, row.UnitsAbsorption));
        }

        [Theory]
        [InlineData("en-US")]
        [InlineData("de-DE")] // a comma decimal separator on the PC
        public void PropertyFilesGiveRowsOrderedBySectionWithMeanAndDeviation(string culture)
        {
            // Both files name the Measurement section, so together they count as two measurements:
            // nsl 10.0 and 30.0 are averaged, and the text value is expected as Auto, as written
            // in the first file.
            Write("Select_1_Measurement.txt", "nsl\tanalysismode", "10.0\tAuto");
            Write("Select_2_Measurement.txt", "nsl\tanalysismode", "30.0\tauto");
            Write("Select_Device_info.txt", "SerialNumber", "G500-1");

            // The culture is switched only around the read and restored in finally, so a failing
            // read cannot leave de-DE set for later tests. Under de-DE the period in "10.0" must
            // still parse as a decimal point, and the output must still use a period.
            var pcCulture = CultureInfo.CurrentCulture;
            CultureInfo.CurrentCulture = new CultureInfo(culture);
            IList<DisplayPDFData> rows;
            try
            {
                rows = ReadPDFFileData.GetTDLPropertyData(folder, null);
            }
            finally
            {
                CultureInfo.CurrentCulture = pcCulture;
            }

            // Rows sort by section and then by key, so Device_info comes before Measurement and
            // analysismode before nsl; the mean of 10 and 30 is printed with four decimals as
            // 20.0000.
            Assert.Equal(new[] { "Device_info:SerialNumber=G500-1", "Measurement:analysismode=Auto", "Measurement:nsl=20.0000" },
                rows.Select(r => $"{r.Section}:{r.Key}={r.Value}"));
            // The expected deviation is the population one: sqrt(((10-20)² + (30-20)²) / 2) = 10.
            // Dividing by n-1 instead would give about 14.1421.
            Assert.Equal(("20.0000", "10.0000", true), (rows[2].Mean, rows[2].StandardDeviation, rows[2].IsStandardDeviation));
        }

        /// <summary>
        /// Only values within the limits can run here: a flagged value reads its message from
        /// LocalizationService.Instance, which asks the WPF Application. A row that is missing or
        /// not read as a number counts as 0 and would be flagged.
        /// </summary>
        [Fact]
        public void PropertyValidationPassesFactoryAndMeanRowsWithinTheirLimits()
        {
            var rows = new List<DisplayPDFData>
            {
                new DisplayPDFData("Factory_settings", "CustomerAdjustmentG1", "0.9500"),
                new DisplayPDFData("Factory_settings", "CustomerAdjustmentG2", "1.0500"),
                new DisplayPDFData("Factory_settings", "AnalogInTemperature", "1"),
                new DisplayPDFData("Factory_settings", "AnalogInPressure", "1.0000"),
                new DisplayPDFData("Measurement", "nsl", "30.0000", "1.0000", isShowStandardDeviation: true),
                new DisplayPDFData("Measurement", "transmission", "0.9500", "0.0100", isShowStandardDeviation: true),
            };

            // An empty summary means no row was flagged.
            Assert.Empty(PDFPropertyValidation.GetSummaryDetails(rows));
        }

        [Fact]
        public void ExternalInTrendsConvertToTheUnitTheDeviceCodeNames()
        {
            // One point set feeds both converters; the temperature check reads the first point and
            // the pressure check reads the second.
            var points = new RangeObservableCollection<DataPoint>();
            points.AddRange(new[] { new DataPoint(1, 100), new DataPoint(2, 1013.25) });

            var fahrenheit = TemperatureConverter.ConvertTemperatureTrendDataPoints(points, (int)EnumTemperatureType.Celsius, (int)EnumTemperatureType.Fahrenheit);
            var psi = PressureConverter.ConvertPressureTrendDataPoints(points, (int)EnumPressureType.MBar, (int)EnumPressureType.PSI);

            // 100 °C gives 100 × 9/5 + 32 = 212 °F, and 1013.25 mbar at about 0.0145038 psi per
            // mbar gives 14.696 psi. Rounding to three places keeps float error out of the
            // comparison.
            Assert.Equal((212, 14.696), (Math.Round(fahrenheit[0].Y, 3), Math.Round(psi[1].Y, 3)));
        }

        [Fact]
        public void EnglishFileHoldsEveryDefaultTextAndAMissingKeyFallsBackToIt()
        {
            var defaults = new LocalizedResources();
            var english = new LocalizationService();
            english.CurrentCulture = new CultureInfo("en");
            // Every public property of the defaults must equal the English service's value, so a
            // text added to LocalizedResources fails here until the English resources give the
            // same value.
            Assert.All(typeof(LocalizedResources).GetProperties(), p => Assert.Equal(p.GetValue(defaults), p.GetValue(english.Resources)));

            // The German file goes under LocalizationService.PrivateFolder, not the temporary test
            // folder, and is deleted in finally so that later runs do not pick it up.
            string german = Path.Combine(LocalizationService.PrivateFolder, "Localization", "LocalizationFiles", "Resources.de.xml");
            File.WriteAllText(german, "<Resources><Resource Id=\"ApplicationName\">TDL Steuerung</Resource></Resources>");
            try
            {
                var service = new LocalizationService();
                service.CurrentCulture = new CultureInfo("de");
                // The file holds only ApplicationName, so Absorption must fall back to the default
                // text.
                Assert.Equal(("TDL Steuerung", defaults.Absorption), (service.Resources.ApplicationName, service.Resources.Absorption));
            }
            finally
            {
                File.Delete(german);
            }
        }
    }
}
