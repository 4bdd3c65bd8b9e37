/*
 * Builds the data for a PDF report from a folder of tab-separated .txt exports: a table of
 * labelled values, chart point series, and peak and calibration history rows. The table and
 * history readers treat a file's first line as column names and its later lines as values. They
 * pick a handler by the name's last underscore-separated segment or its suffix. GetTDLPropertyData
 * sends each column through the Can* predicates to one helper, which inserts or updates a
 * DisplayPDFData keyed by section and key. It then adds mean and standard deviation rows and
 * questionnaire rows. GetTDLChartData keeps running per-suffix file counts across the folder
 * listing, so which Diagram, ramp and absorption files are charted depends on the order
 * Directory.GetFiles returns them.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Reflection;
using TELVANOR.TDLControl.Common.CalibrationHistory;
using TELVANOR.TDLControl.Common.Chart;
using TELVANOR.TDLControl.Common.Enums;
using TELVANOR.TDLControl.Common.Export;
using TELVANOR.TDLControl.Common.Localization;
using TELVANOR.TDLControl.Common.PDF.EventArgs;

namespace TELVANOR.TDLControl.Common.Utilities;

/// <summary>
/// Holds no state besides the character and string fields below. Each public method takes a folder
/// path and returns an empty list when the path is null, empty or not an existing directory.
/// </summary>
public static class ReadPDFFileData
{
    private static char delimiterTab = '\t';

    /// <summary>
    /// Joins a file section and a column name into one key, such as Measurement&amp;gas_ppm, for
    /// the mean and standard deviation list. CalculateMeanAndStandardDeviation splits on it again
    /// and skips keys that don't yield exactly two parts.
    /// </summary>
    private static char splitSymbol = '&';

    private static char delimiterComma = ',';

    /// <summary>
    /// Separates the parts of an export file name. The segment after the last underscore picks the
    /// handler, e.g. Select_Measurement.txt gives Measurement.
    /// </summary>
    private static char splitUnderscore = '_';

    private static char delimiterHyphen = '-';

    /// <summary>
    /// Joins the first scan id and a later one into a range in AppendFirstAndLastData, as in 100 to
    /// 109.
    /// </summary>
    private static string toString = " to ";

    /// <summary>
    /// Accepts .txt files for the property table and rejects the chart, trend, peak and calibration
    /// exports, which GetTDLChartData, GetPeakHistory and GetCalibrationHistory read instead. The
    /// extension test is an exact case-sensitive match, and the suffix tests are case-sensitive
    /// too, so Rawdata(Ramp) and RawData(Absorption) must be capitalised exactly as written.
    /// </summary>
    private static bool IsValidFileName(string fileName)
    {
        string text = Path.GetFileNameWithoutExtension(fileName);
        if (
            Path.GetExtension(fileName) == ".txt"
            && !text.EndsWith("FittParameter")
            && !text.EndsWith("Diagram")
            && !text.EndsWith("RawData(Absorption)")
            && !text.EndsWith("Rawdata(Ramp)")
            && !text.EndsWith("PPM_trend")
            && !text.EndsWith("Spectral_temp_trend")
            && !text.EndsWith("Ext_IN_trends")
            && !text.EndsWith("Transmission_trend")
            && !text.EndsWith("Peak")
            && !text.EndsWith("calibration_hist")
        )
        {
            return true;
        }
        return false;
    }

    /// <summary>
    /// Measurement columns whose values from all files are collected into one mean and standard
    /// deviation row instead of a single value. A new array is built on each access.
    /// </summary>
    private static string[] MeasurementColumnNames =>
        new string[9]
        {
            "sig2noise",
            "nsl",
            "trans_deviation",
            "transmission",
            "gas_ppm",
            "gas2_ppm",
            "Temperature_C",
            "Pressure_hPa",
            "Temperature_Spectral_C"
        };

    /// <summary>
    /// Diagnostic columns handled the same way. Matching is exact and case-sensitive against the
    /// mapped column name produced in CanCreateMeanAndSD.
    /// </summary>
    private static string[] DiagnosticsColumnNames =>
        new string[13]
        {
            "T1_Dallas",
            "U_Peltier",
            "I_Peltier",
            "U_5V",
            "U_3V3",
            "U_2V5",
            "T_LaserAct_read",
            "U_24V",
            "I_T_4_20",
            "I_P_4_20",
            "NSL_Reference",
            "SNR_Reference",
            "I-Total"
        };

    private static bool CanCreateMeanAndSD(string fileName, string columnName, bool isZyncVersion)
    {
        // The raw header name is mapped through CSVExportUtil.GetZyncColumnName first, so a column
        // qualifies when its mapped name, not its raw name, appears in the list for its section.
        string updatedColumnName = CSVExportUtil.GetZyncColumnName(columnName, true);

        if (fileName.Equals("Measurement", StringComparison.OrdinalIgnoreCase)
            && MeasurementColumnNames.Any((string x) => x.ToString() == updatedColumnName))
        {
            return true;
        }

        if (fileName.Equals("Diagnostic", StringComparison.OrdinalIgnoreCase)
            && DiagnosticsColumnNames.Any((string x) => x.ToString() == updatedColumnName))
        {
            return true;
        }

        return false;
    }

    /// <summary>
    /// Only the Measurement scand_id column is shown as a range from its first value to a later one
    /// instead of a single value.
    /// </summary>
    private static bool CanAppendFirstAndLastData(string fileName, string columnName)
    {
        if (fileName.Equals("Measurement", StringComparison.OrdinalIgnoreCase)
            && columnName == "scand_id")
        {
            return true;
        }
        return false;
    }

    /// <summary>
    /// Only the Measurement analysismode column collects every distinct value into a comma list.
    /// </summary>
    private static bool CanAppendUniqueData(string fileName, string columnName)
    {
        if (fileName.Equals("Measurement", StringComparison.OrdinalIgnoreCase)
            && columnName == "analysismode")
        {
            return true;
        }
        return false;
    }

    /// <summary>
    /// Diagnostic columns averaged by CalculateMean over ten values, with no standard deviation
    /// row.
    /// </summary>
    private static bool CanCalculateMean(string fileName, string columnName)
    {
        if (fileName.Equals("Diagnostic", StringComparison.OrdinalIgnoreCase)
            && (
                columnName == "Gas_Matrix"
                || columnName == "DLI"
                || columnName == "P-Intern_(mBar)"
                || columnName == "T2_Maxim"
                || columnName == "T_LaserSet_read"
                || columnName == "TTM"
                || columnName == "T_Ext_Maximum"
                || columnName == "T2_Maximum"
                || columnName == "T1_Maximum"
                || columnName == "rtdp_status"
                || columnName == "mpc_status"
            )
        )
        {
            return true;
        }

        return false;
    }

    /// <summary>
    /// Compared with the whole file name minus Select_, not with the last underscore segment,
    /// because Device_info itself contains an underscore and would reduce to info.
    /// </summary>
    private static bool CanHaveMultilineColumn(string fileName, string columnName)
    {
        if (fileName.Equals("Device_info", StringComparison.OrdinalIgnoreCase)
            && columnName == "AlarmState")
        {
            return true;
        }
        return false;
    }

    /// <summary>
    /// Keeps one entry per section and key, whose Value is a comma-separated list of distinct
    /// values. A value is appended only if no existing part matches it ignoring case. Example:
    /// starting from FAST, the value fast leaves it unchanged and then SLOW gives FAST,SLOW. Empty
    /// values are dropped, so no empty part is ever added.
    /// </summary>
    private static void AppendUniqueData(
        IList<DisplayPDFData> dataList,
        string fileNameEndsWith,
        string key,
        string value
    )
    {
        if (
            dataList == null
            || string.IsNullOrEmpty(fileNameEndsWith)
            || string.IsNullOrEmpty(key)
            || string.IsNullOrEmpty(value)
        )
        {
            return;
        }

        if (!dataList.Any((DisplayPDFData x) => x.Section == fileNameEndsWith && x.Key == key))
        {
            dataList.Add(new DisplayPDFData(fileNameEndsWith, key, value));
        }
        else
        {
            DisplayPDFData displayPDFData = dataList.FirstOrDefault(
                (DisplayPDFData x) => x.Section == fileNameEndsWith && x.Key == key
            );
            if (
                displayPDFData != null
                && !displayPDFData
                    .Value.Split(delimiterComma)
                    .Any((string x) => x.Equals(value, StringComparison.OrdinalIgnoreCase))
            )
            {
                displayPDFData.Value = displayPDFData.Value + delimiterComma + value;
            }
        }
    }

    /// <summary>
    /// Stores the first value for a section and key and flags it multi-line. Later values only set
    /// the flag again, so the stored text is always the first non-empty value seen.
    /// </summary>
    private static void AddMultiLineColumnData(
        IList<DisplayPDFData> dataList,
        string fileNameEndsWith,
        string key,
        string value
    )
    {
        if (
            dataList == null
            || string.IsNullOrEmpty(fileNameEndsWith)
            || string.IsNullOrEmpty(key)
            || string.IsNullOrEmpty(value)
        )
        {
            return;
        }

        if (!dataList.Any((DisplayPDFData x) => x.Section == fileNameEndsWith && x.Key == key))
        {
            dataList.Add(new DisplayPDFData(fileNameEndsWith, key, value, isMultiLine: true));
        }
        else
        {
            DisplayPDFData displayPDFData = dataList.FirstOrDefault(
                (DisplayPDFData x) => x.Section == fileNameEndsWith && x.Key == key
            );
            if (displayPDFData != null)
            {
                displayPDFData.IsMultiLine = true;
            }
        }
    }

    /// <summary>
    /// Keeps a running sum in Value as invariant-culture text and divides it once the entry's
    /// CalculatedMeanCount reaches calculatedMeanCount. The first value is stored as is, without
    /// touching the counter. Each later value adds to the sum and bumps the counter. Example with a
    /// target of 10: if the counter reaches 10 with a sum of 25, Value becomes 2.5.
    /// </summary>
    private static void CalculateMean(
        IList<DisplayPDFData> dataList,
        string fileNameEndsWith,
        string key,
        string value,
        int calculatedMeanCount
    )
    {
        if (dataList == null || string.IsNullOrEmpty(fileNameEndsWith) || string.IsNullOrEmpty(key))
        {
            return;
        }

        if (!dataList.Any((DisplayPDFData x) => x.Section == fileNameEndsWith && x.Key == key))
        {
            dataList.Add(new DisplayPDFData(fileNameEndsWith, key, value));
        }
        else
        {
            DisplayPDFData displayPDFData = dataList.FirstOrDefault(
                (DisplayPDFData x) => x.Section == fileNameEndsWith && x.Key == key
            );
            if (displayPDFData != null)
            {
                float currentValue = 0f;
                // The stored Value is text, so it is parsed back on every call. If either the
                // stored value or the new one fails to parse, the entry and its counter stay
                // unchanged.
                var isExistingValueParsed = float.TryParse(displayPDFData.Value, NumberStyles.Float | NumberStyles.AllowThousands, CultureInfo.InvariantCulture, out float existingValue);
                if (isExistingValueParsed && float.TryParse(value, NumberStyles.Float | NumberStyles.AllowThousands, CultureInfo.InvariantCulture, out currentValue))
                {
                    displayPDFData.CalculatedMeanCount++;
                    float sumData = existingValue + currentValue;
                    displayPDFData.Value = sumData.ToString(CultureInfo.InvariantCulture);
                    if (displayPDFData.CalculatedMeanCount == calculatedMeanCount && sumData != 0f)
                    {
                        displayPDFData.Value = (
                            sumData / displayPDFData.CalculatedMeanCount
                        ).ToString(CultureInfo.InvariantCulture);
                    }
                }
            }
        }
    }

    /// <summary>
    /// Averages the value at the same X position across several files. The first value for a
    /// section and X creates the point. Each later parsable value adds to Y and bumps
    /// CalculatedMeanCount, and when the counter equals calculatedMeanCount, Y is divided by that
    /// target. X must be positive, which holds for the 1-based line numbers GetTDLChartData passes.
    /// Example with a target of 5: a counter reaching 5 at a sum of 12.5 gives Y = 2.5.
    /// </summary>
    private static void CalculateMeanYAxis(
        IList<PDFChartData> dataList,
        string fileNameEndsWith,
        int key,
        string value,
        int calculatedMeanCount
    )
    {
        if (dataList == null || string.IsNullOrEmpty(fileNameEndsWith) || key <= 0)
        {
            return;
        }

        if (!dataList.Any((PDFChartData x) => x.Section == fileNameEndsWith && x.X == key))
        {
            dataList.Add(new PDFChartData(fileNameEndsWith, key, value));
        }
        else
        {
            PDFChartData pdfChartData = dataList.FirstOrDefault(
                (PDFChartData x) => x.Section == fileNameEndsWith && x.X == key
            );
            if (pdfChartData != null)
            {
                // The parsed number is the incoming value; the running sum is kept in Y. An
                // unparsable incoming value leaves the point and its counter unchanged.
                var isExistingValueParsed = double.TryParse(value, NumberStyles.Float | NumberStyles.AllowThousands, CultureInfo.InvariantCulture, out double existingValue);
                if (isExistingValueParsed)
                {
                    pdfChartData.CalculatedMeanCount++;
                    double num = pdfChartData.Y + existingValue;
                    pdfChartData.Y = num;
                    if (pdfChartData.CalculatedMeanCount == calculatedMeanCount && (num != 0.0))
                    {
                        pdfChartData.Y = num / calculatedMeanCount;
                    }
                }
            }
        }
    }

    /// <summary>
    /// Keeps the latest value per section and key, so when several files give the same column the
    /// last one processed wins. The stored value is replaced unless the new value equals one of its
    /// comma-separated parts ignoring case. Null and empty values are accepted here, unlike in the
    /// append helpers.
    /// </summary>
    private static void InsertOrUpdateLastData(
        IList<DisplayPDFData> dataList,
        string fileNameEndsWith,
        string key,
        string value
    )
    {
        if (dataList == null || string.IsNullOrEmpty(fileNameEndsWith) || string.IsNullOrEmpty(key))
        {
            return;
        }

        if (!dataList.Any((DisplayPDFData x) => x.Section == fileNameEndsWith && x.Key == key))
        {
            dataList.Add(new DisplayPDFData(fileNameEndsWith, key, value));
        }
        else
        {
            DisplayPDFData displayPDFData = dataList.FirstOrDefault(
                (DisplayPDFData x) => x.Section == fileNameEndsWith && x.Key == key
            );
            if (displayPDFData != null && !displayPDFData.Value.Split(delimiterComma).Any((string x) => x.Equals(value, StringComparison.OrdinalIgnoreCase)))
            {
                displayPDFData.Value = value;
            }
        }
    }

    /// <summary>
    /// Turns the first scan id seen into a range. The first value is stored, each later call bumps
    /// CalculatedMeanCount, and only the call that brings the counter to 10 appends " to " plus its
    /// value. Example: a first value of 100, and 109 on the call that makes the counter 10, give
    /// 100 to 109. Values on all other calls are ignored.
    /// </summary>
    private static void AppendFirstAndLastData(
        IList<DisplayPDFData> dataList,
        string fileNameEndsWith,
        string key,
        string value
    )
    {
        if (dataList == null
            || string.IsNullOrEmpty(fileNameEndsWith)
            || string.IsNullOrEmpty(key)
            || string.IsNullOrEmpty(value))
        {
            return;
        }

        if (!dataList.Any((DisplayPDFData x) => x.Section == fileNameEndsWith && x.Key == key))
        {
            dataList.Add(new DisplayPDFData(fileNameEndsWith, key, value));
        }
        else
        {
            DisplayPDFData displayPDFData = dataList.FirstOrDefault(
                (DisplayPDFData x) => x.Section == fileNameEndsWith && x.Key == key
            );
            if (displayPDFData != null)
            {
                displayPDFData.CalculatedMeanCount++;
                if (displayPDFData.CalculatedMeanCount == 10)
                {
                    displayPDFData.Value = displayPDFData.Value + toString + value;
                }
            }
        }
    }

    /// <summary>
    /// Groups the collected values by their combined section&amp;column key and returns one entry
    /// per key with the mean and the population standard deviation, both formatted to four
    /// decimals. Example for values 1, 2 and 3: the mean is 2, the squared differences sum to 2,
    /// and the deviation is the square root of 2/3, giving 2.0000 and 0.8165. A null or empty input
    /// yields an empty list.
    /// </summary>
    private static IList<DisplayPDFData> CalculateMeanAndStandardDeviation(
        List<KeyValuePair<string, float>> dataToCalculate
    )
    {
        IList<DisplayPDFData> calculationResult = new List<DisplayPDFData>();
        if (dataToCalculate is { Count: > 0 })
        {
            foreach (string dataKey in (from x in dataToCalculate
                                        select x.Key).Distinct().ToList())
            {
                // A column name that itself contains & splits into more than two parts, and that
                // key is skipped.
                string[] dataKeys = dataKey?.Split(splitSymbol);
                if (dataKeys.Count() == 2)
                {
                    IList<KeyValuePair<string, float>> listValues = (from x in dataToCalculate
                                                                     where x.Key == dataKey
                                                                     select x).ToList();
                    double mean = listValues.Average((KeyValuePair<string, float> x) => x.Value);
                    double sumOfSquaresOfDifferences = listValues.Sum((KeyValuePair<string, float> x) => Math.Pow(x.Value - mean, 2.0));
                    // Divides by the count, not by the count minus one, so a key with a single
                    // value gets a deviation of 0.0000.
                    double standardDeviation = Math.Sqrt(sumOfSquaresOfDifferences / listValues.Count);
                    calculationResult.Add(
                        new DisplayPDFData(
                            dataKeys.FirstOrDefault(),
                            dataKeys.LastOrDefault() ?? "",
                            mean.ToString("F4", CultureInfo.InvariantCulture),
                            standardDeviation.ToString("F4", CultureInfo.InvariantCulture),
                            isShowStandardDeviation: true
                        )
                    );
                }
            }
        }

        return calculationResult;
    }

    /// <summary>
    /// Turns the questionnaire answers into QuestionnaireInfo rows with localized labels, all
    /// sharing one header chosen by report type. A service report gets the service header and a
    /// purpose row. Otherwise a troubleshoot report gets the troubleshoot header and a problem row.
    /// Anything else gets an empty header and neither row. A null questionnaire gives an empty
    /// list. Rows with equal DisplayOrder keep this list order through the caller's stable sort.
    /// </summary>
    private static List<DisplayPDFData> GetQuestionnairePropertyData(
        QuestionnaireInfo? questionnaireInfo
    )
    {
        List<DisplayPDFData> pdfData = new List<DisplayPDFData>();
        if (questionnaireInfo is { })
        {
            var localizedResources = LocalizationService.Instance.Resources;
            string questionnaireHeader = string.Empty;
            // IsServiceType is nullable, so null counts as not a service report and falls through
            // to the troubleshoot check.
            if (questionnaireInfo.IsServiceType == true)
            {
                questionnaireHeader = localizedResources.PDFServiceQuestionnaireInfoHeader;
                pdfData.Add(
                    new DisplayPDFData(
                        "QuestionnaireInfo",
                        localizedResources.PDFPurposeOfReport,
                        questionnaireInfo.ServicePurposeDescription?.ToString(),
                        true,
                        questionnaireHeader
                    )
                );
            }
            else if (questionnaireInfo.IsTroubleshootType)
            {
                questionnaireHeader = localizedResources.PDFTroubleshootQuestionnaireInfoHeader;
                pdfData.Add(
                    new DisplayPDFData(
                        "QuestionnaireInfo",
                        localizedResources.PDFProblemDescription,
                        questionnaireInfo.TroubleshootMalfunctionDescription?.ToString(),
                        true,
                        questionnaireHeader
                    )
                );
            }

            pdfData.Add(
                new DisplayPDFData(
                    "QuestionnaireInfo",
                    localizedResources.PDFTestGas,
                    questionnaireInfo.ExpectedGasComposition,
                    true,
                    questionnaireHeader
                )
            );
            pdfData.Add(
                new DisplayPDFData(
                    "QuestionnaireInfo",
                    localizedResources.PDFZeroSignal,
                    questionnaireInfo.IsZeroSignal.ToString(),
                    false,
                    questionnaireHeader
                )
            );
            pdfData.Add(
                new DisplayPDFData(
                    "QuestionnaireInfo",
                    localizedResources.PDFMeasurementSetup,
                    questionnaireInfo.AnalyzerPlaceType.ToString(),
                    false,
                    questionnaireHeader
                )
            );
            pdfData.Add(
                new DisplayPDFData(
                    "QuestionnaireInfo",
                    localizedResources.PDFPowerSupply,
                    questionnaireInfo.GProPowerType.ToString(),
                    false,
                    questionnaireHeader
                )
            );
            // StartDateTime and EndDateTime are read through .Value, so both must be set for
            // troubleshoot reports; otherwise InvalidOperationException is thrown.
            if (questionnaireInfo.IsTroubleshootType)
            {
                pdfData.Add(
                    new DisplayPDFData(
                        "QuestionnaireInfo",
                        localizedResources.PDFProblemObserved,
                        string.Format(
                            "{0} {1} {2}",
                            DateTimeUtility.GetDateTimeString(questionnaireInfo.StartDateTime.Value),
                            delimiterHyphen,
                            DateTimeUtility.GetDateTimeString(questionnaireInfo.EndDateTime.Value)
                        ),
                        true,
                        questionnaireHeader
                    )
                );
            }

            // Puts the value with four decimals and the type name on either side of the hyphen,
            // e.g. a temperature of 21.5 gives 21.5000 - followed by the type name.
            pdfData.Add(
                new DisplayPDFData(
                    "QuestionnaireInfo",
                    localizedResources.PDFExpectedTemperature,
                    string.Format(
                        "{0} {1} {2}",
                        questionnaireInfo.TemperatureValue.ToString("F4", CultureInfo.InvariantCulture),
                        delimiterHyphen,
                        questionnaireInfo.TemperatureType.ToString()
                    ),
                    false,
                    questionnaireHeader
                )
            );
            pdfData.Add(
                new DisplayPDFData(
                    "QuestionnaireInfo",
                    localizedResources.PDFExpectedPressure,
                    string.Format(
                        "{0} {1} {2}",
                        questionnaireInfo.PressureValue.ToString("F4", CultureInfo.InvariantCulture),
                        delimiterHyphen,
                        questionnaireInfo.PressureType.ToString()
                    ),
                    false,
                    questionnaireHeader
                )
            );
            pdfData.Add(
                new DisplayPDFData(
                    "QuestionnaireInfo",
                    localizedResources.PDFAnalogInputsChecked,
                    questionnaireInfo.IsInputManuallyChecked.ToString(),
                    false,
                    questionnaireHeader
                )
            );
            pdfData.Add(
                new DisplayPDFData(
                    "QuestionnaireInfo",
                    localizedResources.PDFAnalogOutputsChecked,
                    questionnaireInfo.IsOutputManuallyChecked.ToString(),
                    false,
                    questionnaireHeader
                )
            );
            // The analog IO notes row is added only when finding text was entered.
            if (!string.IsNullOrEmpty(questionnaireInfo.YesReportFindingText))
            {
                pdfData.Add(
                    new DisplayPDFData(
                        "QuestionnaireInfo",
                        localizedResources.PDFAnalogIONotes,
                        questionnaireInfo.YesReportFindingText?.ToString(),
                        true,
                        questionnaireHeader
                    )
                );
            }
        }
        return pdfData;
    }

    /// <summary>
    /// Reads every file whose name ends in Peak. The first line supplies the column names, and each
    /// later line becomes one PeakHistory whose properties are matched to columns by exact property
    /// name. Columns with no matching property are ignored. Values are assigned as strings, so
    /// matched properties must be string-typed. A line becomes a row only when its field count
    /// equals the header's.
    /// </summary>
    public static IList<PeakHistory> GetPeakHistory(string folderPath)
    {
        IList<PeakHistory> peakHistoryList = new List<PeakHistory>();
        if (!string.IsNullOrEmpty(folderPath) && Directory.Exists(folderPath))
        {
            string[] files = Directory.GetFiles(folderPath);
            foreach (string filePath in files)
            {
                if (Path.GetFileNameWithoutExtension(filePath).EndsWith("Peak"))
                {
                    int currentLine = 1;
                    using StreamReader streamReader = new StreamReader(filePath);
                    string fileColumns = string.Empty;
                    string fileValues = string.Empty;
                    while (!streamReader.EndOfStream)
                    {
                        if (currentLine == 1)
                        {
                            fileColumns = streamReader.ReadLine();
                        }
                        else
                        {
                            fileValues = streamReader.ReadLine();
                        }

                        currentLine++;
                        string[] columns = fileColumns?.Split(delimiterTab);
                        string[] values = fileValues?.Split(delimiterTab);
                        int? columnLength = columns?.Length;
                        int? valueLength = values?.Length;
                        // The nullable lengths compare equal only when both arrays exist and have
                        // the same length, so a line with a missing or extra tab is skipped.
                        if (columnLength == valueLength)
                        {
                            PeakHistory peakHistory = new PeakHistory();
                            for (int i = 0; i < columns.Length; i++)
                            {
                                PropertyInfo propertyInfo =
                                    peakHistory.GetType().GetProperty(columns[i]);
                                propertyInfo?.SetValue(peakHistory, values[i]);
                            }

                            peakHistoryList.Add(peakHistory);
                        }
                    }
                }
            }
        }

        return peakHistoryList;
    }

    /// <summary>
    /// Reads files ending in calibration_hist the same way as GetPeakHistory. Columns are matched
    /// to CalibrationHistoryTableData properties by their PropertyDescriptionAttribute text instead
    /// of the property name. Values are converted to each property's type through SetPropertyData.
    /// </summary>
    public static IList<CalibrationHistoryTableData> GetCalibrationHistory(string folderPath)
    {
        IList<CalibrationHistoryTableData> calibrationHistoryList = new List<CalibrationHistoryTableData>();
        if (!string.IsNullOrEmpty(folderPath) && Directory.Exists(folderPath))
        {
            string[] files = Directory.GetFiles(folderPath);
            foreach (string filePath in files)
            {
                if (Path.GetFileNameWithoutExtension(filePath).EndsWith("calibration_hist"))
                {
                    int currentLine = 1;
                    using StreamReader streamReader = new StreamReader(filePath);
                    string fileColumns = string.Empty;
                    string fileValues = string.Empty;
                    while (!streamReader.EndOfStream)
                    {
                        if (currentLine == 1)
                        {
                            fileColumns = streamReader.ReadLine();
                        }
                        else
                        {
                            fileValues = streamReader.ReadLine();
                        }

                        currentLine++;
                        string[] columns = fileColumns?.Split(delimiterTab);
                        string[] values = fileValues?.Split(delimiterTab);
                        int? columnLength = columns?.Length;
                        int? valueLength = values?.Length;
                        if (columnLength == valueLength)
                        {
                            CalibrationHistoryTableData calibrationHistory = new CalibrationHistoryTableData();
                            for (int i = 0; i < columns.Length; i++)
                            {
                                PropertyInfo propertyInfo = GetPropertyByTag(calibrationHistory, columns[i]);
                                SetPropertyData(calibrationHistory, propertyInfo, values[i]);
                            }

                            calibrationHistoryList.Add(calibrationHistory);
                        }
                    }
                }
            }
        }

        return calibrationHistoryList;
    }

    /// <summary>
    /// Converts the text to the property's declared type. A nullable float is parsed with invariant
    /// culture, the nullable selector enum is parsed from its integer value, and anything else is
    /// set as the raw string. A failed parse leaves the property at its current value. A null
    /// property is ignored, so unmatched columns do nothing.
    /// </summary>
    private static void SetPropertyData(CalibrationHistoryTableData dataPeakHistory, PropertyInfo propertyInfo, string value)
    {
        if (propertyInfo != null)
        {
            if (propertyInfo.PropertyType == typeof(float?))
            {
                float floatValue = 0f;
                if (float.TryParse(value, NumberStyles.Float | NumberStyles.AllowThousands, CultureInfo.InvariantCulture, out floatValue))
                {
                    propertyInfo.SetValue(dataPeakHistory, floatValue);
                }
            }
            else if (propertyInfo.PropertyType == typeof(EnumAdjustCalSelector?))
            {
                int intValue = 0;
                if (int.TryParse(value, out intValue))
                {
                    // Enum.ToObject accepts any integer, so a number with no named member is
                    // stored as is.
                    EnumAdjustCalSelector enumValue = (EnumAdjustCalSelector)Enum.ToObject(typeof(EnumAdjustCalSelector), intValue);
                    propertyInfo.SetValue(dataPeakHistory, enumValue);
                }
            }
            else
            {
                propertyInfo.SetValue(dataPeakHistory, value);
            }
        }
    }

    /// <summary>
    /// Returns the first public property whose PropertyDescriptionAttribute Description equals the
    /// header text exactly, or null. It scans all properties on every call, which is once per
    /// column per row.
    /// </summary>
    private static PropertyInfo GetPropertyByTag(object obj, string tagValue)
    {
        foreach (PropertyInfo property in obj.GetType().GetProperties())
        {
            PropertyDescriptionAttribute? attribute = property?.GetCustomAttribute<PropertyDescriptionAttribute>();
            if (attribute != null && attribute.Description == tagValue)
            {
                return property;
            }
        }

        return null;
    }

    /// <summary>
    /// Builds the property table. For each accepted file, only the header and the last line are
    /// used, because every line is read and fileValue is overwritten each time. Each column goes to
    /// the first handler whose predicate matches, in this order: mean and deviation list, scan
    /// range, distinct list, ten-value mean, multi-line, latest value. The helpers update entries
    /// across files, so files sharing a section and column combine. Deviation rows and
    /// questionnaire rows are added after all files are read.
    /// </summary>
    public static IList<DisplayPDFData> GetTDLPropertyData(string folderPath, QuestionnaireInfo questionnaireInfo)
    {
        IList<DisplayPDFData> displayPDFDataList = new List<DisplayPDFData>();
        List<KeyValuePair<string, float>> measurementAndDiagnosticDataToCalculate = new List<KeyValuePair<string, float>>();
        if (!string.IsNullOrEmpty(folderPath) && Directory.Exists(folderPath))
        {
            string[] files = Directory.GetFiles(folderPath);
            foreach (string filePath in files)
            {
                if (IsValidFileName(filePath))
                {
                    // Splits on underscore before removing the extension, e.g.
                    // Select_Measurement.txt gives Measurement.txt and then Measurement. A path
                    // without an underscore keeps its whole file stem.
                    string fileEndsWith = Path.GetFileNameWithoutExtension(filePath.Split(splitUnderscore).Last());
                    int lineNumber = 1;
                    using StreamReader streamReader = new StreamReader(filePath);
                    string fileColumn = string.Empty;
                    string fileValue = string.Empty;
                    while (!streamReader.EndOfStream)
                    {
                        if (lineNumber == 1)
                        {
                            fileColumn = streamReader.ReadLine();
                        }
                        else
                        {
                            fileValue = streamReader.ReadLine();
                        }

                        lineNumber++;
                    }

                    string[] columns = fileColumn?.Split(delimiterTab);
                    string[] values = fileValue?.Split(delimiterTab);
                    if (columns is { } && values is { })
                    {
                        int? columnLength = columns?.Length;
                        int? valueLength = values?.Length;
                        if (columnLength == valueLength)
                        {
                            for (int columnValueIndex = 0; columnValueIndex < columns.Length; columnValueIndex++)
                            {
                                string column = columns[columnValueIndex];
                                string value = values[columnValueIndex];
                                float floatValue = 0f;
                                // Only values that parse and contain a decimal point are
                                // reformatted to four decimals, e.g. 12.5 becomes 12.5000 while 12
                                // stays 12. floatValue stays 0 when parsing fails, and that 0 is
                                // what the mean and deviation list receives.
                                if (float.TryParse(value, NumberStyles.Float | NumberStyles.AllowThousands, CultureInfo.InvariantCulture, out floatValue) && value.Contains("."))
                                {
                                    value = floatValue.ToString("F4", CultureInfo.InvariantCulture);
                                }

                                // Keeps the rest of the file name, e.g. Select_Device_info becomes
                                // Device_info. This is the section for multi-line and latest-value
                                // entries unless it is replaced below.
                                string fileNameWithoutExtension = Path.GetFileNameWithoutExtension(filePath).Replace("Select_", "");
                                if (CanCreateMeanAndSD(fileEndsWith, column,
                                        questionnaireInfo?.IsZyncVersion ?? false))
                                {
                                    measurementAndDiagnosticDataToCalculate.Add(
                                        new KeyValuePair<string, float>(string.Format("{0}{1}{2}", fileEndsWith, splitSymbol, column), floatValue)
                                    );
                                }
                                else if (CanAppendFirstAndLastData(fileEndsWith, column))
                                {
                                    AppendFirstAndLastData(displayPDFDataList, fileEndsWith, column, value);
                                }
                                else if (CanAppendUniqueData(fileEndsWith, column))
                                {
                                    AppendUniqueData(displayPDFDataList, fileEndsWith, column, value);
                                }
                                else if (CanCalculateMean(fileEndsWith, column))
                                {
                                    CalculateMean(displayPDFDataList, fileEndsWith, column, value, 10);
                                }
                                else if (CanHaveMultilineColumn(fileNameWithoutExtension, column))
                                {
                                    AddMultiLineColumnData(displayPDFDataList, fileNameWithoutExtension, column, value);
                                }
                                else
                                {
                                    // Remaining Measurement and Diagnostic columns use the short
                                    // section name, so they group with the aggregated rows from
                                    // the same files instead of under the full file name.
                                    if (fileEndsWith.Equals("Measurement", StringComparison.OrdinalIgnoreCase)
                                        || fileEndsWith.Equals("Diagnostic", StringComparison.OrdinalIgnoreCase))
                                    {
                                        fileNameWithoutExtension = fileEndsWith;
                                    }

                                    InsertOrUpdateLastData(displayPDFDataList, fileNameWithoutExtension, column, value);
                                }
                            }
                        }
                    }
                }
            }

            // Deviation rows are built only after every file has been read, because each key needs
            // the values from all of them.
            displayPDFDataList = displayPDFDataList.Concat(CalculateMeanAndStandardDeviation(measurementAndDiagnosticDataToCalculate)).ToList();
            // Within equal DisplayOrder, single-line entries sort before multi-line ones. The
            // final OrderBy is stable, so this tie order survives the questionnaire merge.
            displayPDFDataList = displayPDFDataList.OrderBy((DisplayPDFData x) => x.DisplayOrder)
                .ThenBy((DisplayPDFData x) => x.IsMultiLine).ToList();
            return displayPDFDataList.Concat(GetQuestionnairePropertyData(questionnaireInfo))
                .ToList().OrderBy((DisplayPDFData x) => x.DisplayOrder).ToList();
        }

        return displayPDFDataList;
    }

    /// <summary>
    /// Chooses which .txt files are charted. Trend files and RawData(Absorption) files are always
    /// charted. A Diagram or Rawdata(Ramp) file is charted only when the caller's running count for
    /// that suffix equals 10 or 5 at that moment. Because the counts grow as files are listed, this
    /// selects the 10th Diagram file and the 5th ramp file in listing order, and none of that kind
    /// if fewer exist.
    /// </summary>
    private static bool IsValidGraphFileName(string fileName, int diagramFileCount, int rawDataRampFileCount)
    {
        string item = Path.GetFileNameWithoutExtension(fileName);
        if (Path.GetExtension(fileName) == ".txt")
        {
            if (!item.EndsWith("Spectral_temp_trend")
                && !item.EndsWith("Transmission_trend")
                && !item.EndsWith("PPM_trend") 
                && !item.EndsWith("Ext_IN_trends"))
            {
                if (!item.EndsWith("Diagram") || diagramFileCount != 10)
                {
                    if (!item.EndsWith("Rawdata(Ramp)") || rawDataRampFileCount != 5)
                    {
                        return item.EndsWith("RawData(Absorption)");
                    }

                    return true;
                }

                return true;
            }

            return true;
        }

        return false;
    }

    /// <summary>
    /// Ramp and absorption files get two fixed Y column names and Diagram files get one, because
    /// all of their lines are data. Other files get null, so their first line is taken as the
    /// header.
    /// </summary>
    private static string[] GetColumnName(string fileName)
    {
        string[] array = null;
        if (HasMultipleYColumn(fileName))
        {
            array = new string[2] { "Y", "Y1" };
        }
        else if (HasSingleYColumn(fileName))
        {
            array = new string[1] { "Y" };
        }

        return array;
    }

    private static bool HasMultipleYColumn(string fileName)
    {
        if (!fileName.EndsWith("Rawdata(Ramp)") && !fileName.EndsWith("RawData(Absorption)"))
        {
            return false;
        }

        return true;
    }

    private static bool HasSingleYColumn(string fileName)
    {
        if (!fileName.EndsWith("Diagram"))
        {
            return false;
        }

        return true;
    }

    /// <summary>
    /// Only absorption files feed the per-line average across files.
    /// </summary>
    private static bool HasMeanCalculation(string fileName)
    {
        if (!fileName.EndsWith("RawData(Absorption)"))
        {
            return false;
        }

        return true;
    }

    /// <summary>
    /// Reads the charted files in listing order into one flat list of points tagged by Section.
    /// Trend files map header columns to PDFChartData properties, while ramp and Diagram files add
    /// signal, reference or diagram points per line. Every absorption file also adds its first
    /// field to a per-line average over five files. X is the 1-based line number, and blank lines
    /// still advance it.
    /// </summary>
    public static IList<PDFChartData> GetTDLChartData(string folderPath, GraphCollectionIgnoreArgs graphCollectionIgnoreArgs)
    {
        IList<PDFChartData> dataPoints = new List<PDFChartData>();
        if (string.IsNullOrEmpty(folderPath) || !Directory.Exists(folderPath))
        {
            return dataPoints;
        }

        // currentLine is reset for each file below. The counters are deliberately not reset,
        // because file selection depends on how many files of each kind came earlier.
        int currentLine = 1;
        int diagramFileCount = 0;
        int rawDataRampFileCount = 0;
        int rawDataAbsorptionFileCount = 0;
        
        foreach (string filePath in Directory.GetFiles(folderPath))
        {
            string item = Path.GetFileNameWithoutExtension(filePath);
            // The last underscore-separated segment, e.g. Select_Diagram gives Diagram. A file is
            // counted only when this segment equals a case label exactly.
            string partFileName = item.Split(splitUnderscore).Last();
            switch (partFileName)
            {
                case "Diagram":
                    diagramFileCount++;
                    break;
                case "RawData(Absorption)":
                    rawDataAbsorptionFileCount++;
                    break;
                case "Rawdata(Ramp)":
                    rawDataRampFileCount++;
                    break;
            }

            if (!IsValidGraphFileName(filePath, diagramFileCount, rawDataRampFileCount))
            {
                continue;
            }

            using StreamReader streamReader = new StreamReader(filePath);
            bool hasMeanCalculation = HasMeanCalculation(partFileName);
            currentLine = 1;
            string[] column = GetColumnName(item);
            while (!streamReader.EndOfStream)
            {
                string columns = streamReader.ReadLine();
                if (!string.IsNullOrWhiteSpace(columns))
                {
                    string[] values = columns?.Split(delimiterTab);
                    if (hasMeanCalculation)
                    {
                        CalculateMeanYAxis(dataPoints, "AbsorptionSignalMean", currentLine, values[0], 5);
                    }

                    if (currentLine == 1 && column == null)
                    {
                        column = values;
                    }
                    else if (column != null)
                    {
                        AddPDFChartDataCollection(dataPoints, currentLine, rawDataAbsorptionFileCount, item, partFileName, column, values);
                    }
                }

                currentLine++;
            }
        }

        return dataPoints;
    }

    /// <summary>
    /// Ramp and Diagram lines go to fixed sections, using the first one or two fields as Y.
    /// Absorption lines do the same only while rawDataAbsorptionFileCount is 5, i.e. while the
    /// fifth absorption file is being read. Ramp and absorption lines need at least two fields.
    /// Trend lines fill one point by setting the property named by each header column. Unparsable
    /// values and unknown columns are skipped.
    /// </summary>
    private static void AddPDFChartDataCollection(IList<PDFChartData> dataPoints, int lineNumber, int rawDataAbsorptionFileCount, string fileNameWithoutExtension,
        string partFileName, string[] columns, string[] values)
    {
        // Section drops Select_, so trend points group under the rest of the file name.
        PDFChartData pdfChartData = new PDFChartData();
        pdfChartData.Section = fileNameWithoutExtension.Replace("Select_", "");
        switch (partFileName)
        {
            case "RawData(Absorption)":
                if (rawDataAbsorptionFileCount == 5)
                {
                    dataPoints.Add(new PDFChartData("AbsorptionSignal", lineNumber, values[0]));
                    dataPoints.Add(new PDFChartData("AbsorptionReference", lineNumber, values[1]));
                }

                return;
            case "Rawdata(Ramp)":
                dataPoints.Add(new PDFChartData("RampDataSignal", lineNumber, values[0]));
                dataPoints.Add(new PDFChartData("RampDataReference", lineNumber, values[1]));
                return;
            case "Diagram":
                dataPoints.Add(new PDFChartData("Diagram", lineNumber, values[0]));
                return;
        }

        for (int columnIndex = 0; columnIndex < values.Length; columnIndex++)
        {
            if (double.TryParse(values[columnIndex], NumberStyles.Float | NumberStyles.AllowThousands, CultureInfo.InvariantCulture, out double convertedValue))
            {
                // Values are rounded to four decimals before being set, and any property named by
                // a column must accept a double.
                pdfChartData.GetType().GetProperty(columns[columnIndex])?.SetValue(pdfChartData, Math.Round(convertedValue, 4));
            }
        }

        dataPoints.Add(pdfChartData);
    }

    /// <summary>
    /// Adds one RawSignalAndMeasurementVector point per AbsorptionSignal point, at the same 1-based
    /// position. It holds the absorption value minus the Diagram value aligned to the window after
    /// startIndex, or 0 outside that window. Example with startIndex 100 and sampleNumber 50:
    /// positions 101 to 149 subtract Diagram values 0 to 48, and every other position gets 0. A
    /// Diagram index past the end counts as 0.
    /// </summary>
    private static void AddRawSignalAndMeasurementVector(IList<PDFChartData> dataPoint, int startIndex,
        int sampleNumber)
    {
        if ((dataPoint != null && dataPoint.Count != 0))
        {
            // Both queries are materialised with ToList before the loop, so adding points to
            // dataPoint inside the loop does not disturb enumeration.
            IList<double> measurementVectorData = (from x in dataPoint
                                                   where x.Section == "Diagram"
                                                   select x.Y).ToList();
            List<double> absorptionSignalData = (from x in dataPoint
                                                 where x.Section == "AbsorptionSignal"
                                                 select x.Y).ToList();
            int currentIndex = 1;
            foreach (double item in absorptionSignalData)
            {
                double measurementValue = 0.0;
                double rawSignalValue = 0.0;
                if (currentIndex > startIndex && currentIndex < sampleNumber + startIndex)
                {
                    int i = currentIndex - startIndex - 1;
                    measurementValue = ((i < measurementVectorData.Count) ? measurementVectorData[i] : 0.0);
                    rawSignalValue = item - measurementValue;
                }

                dataPoint.Add(new PDFChartData("RawSignalAndMeasurementVector", currentIndex, rawSignalValue));
                currentIndex++;
            }
        }
    }

    /// <summary>
    /// Copies each RawSignalAndMeasurementVector point into a RawSignalAndMeasurementVectorIgnore
    /// point at the same X. It zeroes the first 100 positions after startIndex, the last 100
    /// positions of the sampleNumber window, and everything outside the window. Example with
    /// startIndex 100 and sampleNumber 500: positions up to 200 and above 500 become 0, leaving 201
    /// to 500 unchanged. It adds nothing unless AddRawSignalAndMeasurementVector has run first.
    /// </summary>
    private static void AddRawSignalAndMeasurementVectorIgnoreHundredValues(IList<PDFChartData> dataPoint,
        int startIndex, int sampleNumber)
    {
        if ((dataPoint != null && dataPoint.Count != 0))
        {
            // Materialised before the loop, so the Ignore points added below are not visited
            // again.
            List<PDFChartData> rawSignalAndMeasurementVectorData = (from x in dataPoint
                                                                    where x.Section == "RawSignalAndMeasurementVector"
                                                                    select x).ToList();
            int IgnoreCount = 100;
            
            foreach (PDFChartData item in rawSignalAndMeasurementVectorData)
            {
                double rawSignalValue = item.Y;
                double currentIndex = item.X;
                if (currentIndex <= startIndex + IgnoreCount)
                {
                    rawSignalValue = 0.0;
                }

                if (currentIndex > startIndex + (sampleNumber - IgnoreCount))
                {
                    rawSignalValue = 0.0;
                }

                dataPoint.Add(new PDFChartData("RawSignalAndMeasurementVectorIgnore", currentIndex, rawSignalValue));
            }
        }
    }
}
