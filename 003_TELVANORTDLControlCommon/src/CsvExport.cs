/*
 * Turns objects and arrays into delimited text and writes it to files. Column names come from
 * reflection: public non-array properties for class-like types, or public fields for value types
 * that reach the field path. GetString builds one header line and one value line from these names.
 * The public ExportToCsv overloads then either overwrite a file or append to one; most of them
 * first create a missing folder. The array methods lay out several arrays side by side by index.
 * Exceptions during a write are rethrown, while the GetCsvString methods catch them and return an
 * empty string.
 */
using System;
using System.Collections.Generic;
using System.Reflection;
using System.Text;
using System.IO;
using System.Linq;
using TELVANOR.TDLControl.Common.Export;
using TELVANOR.TDLControl.Common.Utilities;
using OxyPlot;

namespace TELVANOR.TDLControl.Common
{
    public class CsvExport<T>
    {
        #region Properties

        /// <summary>
        /// Class types from the assembly with this name, matched case-insensitively, are skipped by
        /// the property path in the three reflection helpers.
        /// </summary>
        const string assemblyName = "mtAnalyzerCom";

        #endregion Properties

        #region Private methods

        /// <summary>
        /// Returns the member names that become columns, or null when item is null or no path
        /// applies. IsAnsiClass holds for any type declared without a Unicode or Auto string
        /// format, so such a struct also takes the property path. The field path is reached by
        /// value types that fail that test or that come from the excluded assembly. canIncludeArray
        /// matters only on the field path.
        /// </summary>
        private String[] GetAllProperty(object item, bool canIncludeArray)
        {
            if (item != null)
            {
                Type type = item.GetType();

                if (type.IsClass || type.IsAnsiClass || type == typeof(DataPoint))
                {
                    if (!type.Assembly.GetName().Name.Equals(assemblyName, StringComparison.OrdinalIgnoreCase))
                    {
                        return type.GetProperties().Where((x) => !x.PropertyType.IsArray).Select(property => property.Name).ToArray();
                    }
                }
                if (type.IsValueType && !type.IsPrimitive)
                {
                    if (canIncludeArray)
                    {
                        return type.GetFields().Select(field => field.Name).ToArray();
                    }
                    return type.GetFields().Where((x) => !x.FieldType.IsArray).Select(field => field.Name).ToArray();
                }
            }
            return null;
        }

        /// <summary>
        /// Reads one named member with the same type test as GetAllProperty, so the name must have
        /// come from that method for the same item. A member holding null becomes an empty string.
        /// null is returned only when item is null or no path applies.
        /// </summary>
        private String GetPropertyValue(object item, String columnName)
        {
            if (item != null)
            {
                Type type = item.GetType();

                if (type.IsClass || type.IsAnsiClass || type == typeof(DataPoint))
                {
                    if (!type.Assembly.GetName().Name.Equals(assemblyName, StringComparison.OrdinalIgnoreCase))
                    {
                        var property = type.GetProperty(columnName);
                        var value = property.GetValue(item);

                        if (value == null)
                            return string.Empty;

                        return value.ToString();
                    }
                }
                if (type.IsValueType && !type.IsPrimitive)
                {
                    var field = type.GetField(columnName);
                    var value = field.GetValue(item);

                    if (value == null)
                        return string.Empty;

                    return value.ToString();
                }
            }
            return null;
        }
        /// <summary>
        /// Asks the GetPropertyDescription extension for the member's description, turning null
        /// into an empty string. GetString then falls back to the raw member name when the result
        /// is empty.
        /// </summary>
        private String GetPropertyDescription(object item, String columnName)
        {
            if (item != null)
            {
                Type type = item.GetType();

                if (type.IsClass || type.IsAnsiClass || type == typeof(DataPoint))
                {
                    if (!type.Assembly.GetName().Name.Equals(assemblyName, StringComparison.OrdinalIgnoreCase))
                    {
                        var property = type.GetProperty(columnName);
                        var value = property.GetPropertyDescription();

                        if (value == null)
                            return string.Empty;

                        return value.ToString();
                    }
                }
                if (type.IsValueType && !type.IsPrimitive)
                {
                    var field = type.GetField(columnName);
                    var value = field.GetPropertyDescription();

                    if (value == null)
                        return string.Empty;

                    return value.ToString();
                }
            }
            return null;
        }

        /// <summary>
        /// Builds the row text for one item, with columns sorted by member name. The header and
        /// value strings grow in parallel; only the last column omits the trailing delimiter. With
        /// members B=2 and A=1 and delimiter ";", the result is "A;B", a line break, then "1;2"
        /// when canAppendHeader is true, or just "1;2" otherwise. The value line gets no line
        /// break, and the callers add one. When canAppendDelimiter is false, columns are joined
        /// with nothing between them.
        /// </summary>
        private String GetString(object item, String delimiter, bool canAppendHeader = false, bool canAppendDelimiter = true, bool canIncludeArray = false)
        {
            StringBuilder stringBuilder = new StringBuilder();
            if (item != null)
            {
                if (!canAppendDelimiter)
                {
                    delimiter = string.Empty;
                }
                String[] properties = GetAllProperty(item, canIncludeArray);
                String headerWithDelimiter = string.Empty;
                String valueWithDelimiter = string.Empty;
                int propertyCounter = 0;
                var propertyList = properties.OrderBy(x => x.ToString()).ToArray();
                foreach (var property in propertyList)
                {
                    propertyCounter++;
                    var propertyValue = GetPropertyValue(item, property);
                    var propertyDescription = GetPropertyDescription(item, property);

                    if (string.IsNullOrEmpty(propertyDescription))
                    {
                        propertyDescription = property;
                    }
                    // Once the last column is reached, the header goes out as its own line, if
                    // requested, followed by the value line.
                    if (propertyCounter < properties.Length)
                    {
                        headerWithDelimiter = headerWithDelimiter + propertyDescription + delimiter;

                        if (propertyValue != null)
                        {
                            valueWithDelimiter = valueWithDelimiter + propertyValue.ToString() + delimiter;
                        }
                        else
                        {
                            valueWithDelimiter += delimiter;
                        }
                    }
                    else
                    {
                        if (canAppendHeader)
                        {
                            headerWithDelimiter += propertyDescription;
                            stringBuilder.AppendLine(headerWithDelimiter);
                        }
                        if (propertyValue != null)
                        {
                            stringBuilder.Append(valueWithDelimiter + propertyValue.ToString());
                        }
                        else
                        {
                            stringBuilder.Append(valueWithDelimiter);
                        }
                        continue;
                    }
                }
            }

            return stringBuilder.ToString();
        }

        #endregion Private methods

        #region Public methods

        /// <summary>
        /// Overwrites the file and writes a header only before the first item, so all rows share
        /// one header. Unlike the other overloads, it does not create the folder, which must
        /// already exist. Exceptions are rethrown, and true is returned once the text is written.
        /// </summary>
        public bool ExportToCsv(IList<T> myExportData, string filePath, string delimiter)
        {
            bool isSuccess = true;
            if (myExportData != null && myExportData.Count > 0 && !string.IsNullOrEmpty(filePath))
            {
                using (StreamWriter writer = new StreamWriter(filePath))
                {
                    try
                    {
                        StringBuilder stringBuilder = new StringBuilder();
                        int counter = 0;
                        foreach (var item in myExportData)
                        {
                            stringBuilder.AppendLine(GetString(item, delimiter, counter == 0));
                            counter++;
                        }
                        writer.Write(stringBuilder);
                    }
                    catch (Exception exception)
                    {
                        throw;
                    }
                    finally
                    {
                        if (writer != null)
                        {
                            writer.Close();
                        }
                    }
                }
                return isSuccess;
            }
            return false;
        }

        /// <summary>
        /// Appends one header line and one value line to the file. Columns follow the reflection
        /// order of myExportData and then each object in otherExportData, with no sorting. Objects
        /// that give no member names are skipped. Each header name passes through
        /// CSVExportUtil.GetZyncColumnName with isZyncVersion. Because every call appends both
        /// lines, repeated calls repeat the header. It returns false when myExportData itself gives
        /// no names.
        /// </summary>
        public bool ExportToCsv(T myExportData, String filePath, String delimiter, bool isZyncVersion, params object[] otherExportData)
        {
            if (myExportData == null || string.IsNullOrEmpty(filePath))
            {
                return false;
            }
           
            // Create directory if it does not exist.
            string directoryName = Path.GetDirectoryName(filePath);

            if (!Directory.Exists(directoryName) && !string.IsNullOrEmpty(directoryName))
            {
                Directory.CreateDirectory(directoryName);
            }

            List<String> exportValues = new List<String>();
            List<String> exportHeaders = new List<String>();

            String[] headerGenericType = GetAllProperty(myExportData, false);

            if (headerGenericType != null)
            {
                foreach (var item in headerGenericType)
                {
                    exportValues.Add(GetPropertyValue(myExportData, item));
                }

                exportHeaders.AddRange(headerGenericType);

                foreach (var item in otherExportData)
                {
                    var header = GetAllProperty(item, false);
                    if (header != null)
                    {
                        exportHeaders.AddRange(header);
                        foreach (var item1 in header)
                        {
                            exportValues.Add(GetPropertyValue(item, item1));
                        }
                    }
                }

                if (exportHeaders.Count == exportValues.Count)
                {
                    String headerWithDelimiter = string.Empty;
                    String valueWithDelimiter = string.Empty;
                    // Every column, including the last, is followed by the delimiter, so both
                    // lines end with a delimiter.
                    for (int counter = 0; counter < exportValues.Count; counter++)
                    {
                        headerWithDelimiter = headerWithDelimiter + CSVExportUtil.GetZyncColumnName(exportHeaders[counter], isZyncVersion) + delimiter;
                        valueWithDelimiter = valueWithDelimiter + exportValues[counter] + delimiter;
                    }

                    using(StreamWriter writer = new StreamWriter(filePath, true))
                    {
                        try
                        {
                            StringBuilder stringBuilder = new StringBuilder();
                            stringBuilder.AppendLine(headerWithDelimiter);
                            stringBuilder.AppendLine(valueWithDelimiter);
                            writer.Write(stringBuilder);
                        }
                        catch (Exception exception)
                        {
                            throw;
                        }
                        finally
                        {
                            if (writer != null)
                            {
                                writer.Close();
                            }
                        }
                    }

                    return true;
                }
            }
            return false;
        }

        /// <summary>
        /// Appends one item as a row. The header is written only if the file did not exist before
        /// this call, so the first write to a new path gets "A;B" above "1;2", and later writes add
        /// only value lines.
        /// </summary>
        public bool ExportToCsv(T myExportData, string filePath, string delimiter)
        {
            if (myExportData == null || string.IsNullOrEmpty(filePath))
            {
                return false;
            }

            // Create directory if it does not exist.
            string directoryName = Path.GetDirectoryName(filePath);

            if (!Directory.Exists(directoryName) && !string.IsNullOrEmpty(directoryName))
            {
                Directory.CreateDirectory(directoryName);
            }

            // This must be read before the StreamWriter opens the file, because opening in append
            // mode creates it.
            bool isHeaderIncluded = !File.Exists(filePath);

            using (StreamWriter writer = new StreamWriter(filePath, true))
            {
                try
                {
                    StringBuilder stringBuilder = new StringBuilder();
                    stringBuilder.AppendLine(GetString(myExportData, delimiter, isHeaderIncluded));
                    writer.Write(stringBuilder);
                }
                catch (Exception exception)
                {
                    throw;
                }
                finally
                {
                    if (writer != null)
                    {
                        writer.Close();
                    }
                }
            }

            return true;
        }

        /// <summary>
        /// Appends the text followed by a line break. Only null is rejected, so an empty string
        /// adds a blank line.
        /// </summary>
        public bool ExportToCsv(string myExportData, string filePath)
        {
            if (myExportData == null || string.IsNullOrEmpty(filePath))
            {
                return false;
            }

            // Create directory if it does not exist.
            string directoryName = Path.GetDirectoryName(filePath);

            if (!Directory.Exists(directoryName) && !string.IsNullOrEmpty(directoryName))
            {
                Directory.CreateDirectory(directoryName);
            }

            using (StreamWriter writer = new StreamWriter(filePath, true))
            {
                try
                {
                    StringBuilder stringBuilder = new StringBuilder();
                    stringBuilder.AppendLine(myExportData);
                    writer.Write(stringBuilder);
                }
                catch (Exception exception)
                {
                    throw;
                }
                finally
                {
                    if (writer != null)
                    {
                        writer.Close();
                    }
                }
            }

            return true;
        }

        /// <summary>
        /// Builds rows with no header. If both lists have the same count, each row is column 1's
        /// item, the delimiter, then column 2's item at the same index. Otherwise column 2 is
        /// ignored entirely, including when it is null. Any exception turns the whole result into
        /// an empty string.
        /// </summary>
        public string GetCsvString(string delimiter, IList<T> myExportDataColumn1, IList<T> myExportDataColumn2 = null, bool canIncludeArray = false)
        {
            if (myExportDataColumn1 != null && myExportDataColumn1.Count > 0)
            {
                try
                {
                    StringBuilder stringBuilder = new StringBuilder();

                    for (int counter = 0; counter < myExportDataColumn1.Count; counter++)
                    {
                        if (myExportDataColumn1.Count == myExportDataColumn2?.Count)
                        {
                            stringBuilder.Append(GetString(myExportDataColumn1[counter], delimiter, false,true, canIncludeArray));
                            stringBuilder.Append(delimiter);
                            stringBuilder.AppendLine(GetString(myExportDataColumn2[counter], delimiter, false, true, canIncludeArray));
                        }
                        else
                        {
                            stringBuilder.AppendLine(GetString(myExportDataColumn1[counter], delimiter, false, true, canIncludeArray));
                        }
                    }

                    return stringBuilder.ToString();
                }
                catch (Exception exception)
                {
                    return string.Empty;
                }
            }

            return string.Empty;
        }

        /// <summary>
        /// The row count comes from the first array, and each value is followed by the delimiter.
        /// For arrays [1,2] and [3,4] with ";" and appendByRow set, the result is "1;3;", a line
        /// break, then "2;4;". Without appendByRow, everything stays on one line. A later array
        /// that is shorter makes GetValue throw, which returns an empty string. Extra elements in
        /// longer later arrays are left out.
        /// </summary>
        public string GetCsvString(string delimiter, bool appendByRow, params Array[] arrayLists)
        {
            if (arrayLists != null && arrayLists.Length > 0)
            {
                try
                {
                    StringBuilder stringBuilder = new StringBuilder();

                    for (int counter = 0; counter < arrayLists.First().Length; counter++)
                    {
                        foreach (Array arrayValue in arrayLists)
                        {
                            stringBuilder.Append(arrayValue.GetValue(counter) + delimiter);
                        }

                        if (appendByRow)
                            stringBuilder.AppendLine();
                    }

                    return stringBuilder.ToString();
                }
                catch (Exception exception)
                {
                    return string.Empty;
                }
            }

            return string.Empty;
        }

        /// <summary>
        /// Appends to the file through the string overload, so calling it twice on one path adds
        /// the rows twice.
        /// </summary>
        public bool ExportCSVByArray(string csvFileName, string delimiter, bool appendByRow, params Array[] arrayLists)
        {
            if (arrayLists != null && arrayLists.Length > 0)
            {
                string csvString = GetCsvString(delimiter, appendByRow, arrayLists);
                return ExportToCsv(csvString, csvFileName);
            }

            return false;
        }

        /// <summary>
        /// Appends one item at a time; only the first write to a new file adds a header. Returns
        /// false when there is nothing to write or a write reports failure.
        /// </summary>
        public bool ExportToCSVByItem(IList<T> data, string filePath, string delimiter)
        {
            // Because &= does not stop early, every item is still written after one reports
            // failure. An empty or null list returns false.
            bool isSuccess = data != null && data.Count > 0;
            if (isSuccess)
            {
                foreach (var item in data)
                {
                    isSuccess &= ExportToCsv(item, filePath, delimiter);
                }
            }
            return isSuccess;
        }

        /// <summary>
        /// Writes one row per index. With enableColumnTrimming every column is cut to the shortest
        /// one, so series of unequal length still export instead of giving an empty result.
        /// </summary>
        public bool ExportCSVByArrayWithHeading(string csvFileName, string headerText, string delimiter, bool enableColumnTrimming, params Array[] arrayLists)
        {
            if (arrayLists != null && arrayLists.Length > 0)
            {
                if (enableColumnTrimming)
                {
                    // For arrays of lengths 5 and 3, both become 3 long. Each column is copied
                    // into a new array of the same element type, so the caller's arrays are
                    // unchanged.
                    int rowCount = arrayLists.Min(x => x.Length);
                    arrayLists = arrayLists.Select(x =>
                    {
                        Array column = Array.CreateInstance(x.GetType().GetElementType(), rowCount);
                        Array.Copy(x, column, rowCount);
                        return column;
                    }).ToArray();
                }
                // headerText goes in unchanged, so it must already contain its delimiters. Without
                // trimming, a shorter later array empties GetCsvString and only the header line is
                // written.
                string csvString = headerText + Environment.NewLine + GetCsvString(delimiter, true, arrayLists);
                return ExportToCsv(csvString, csvFileName);
            }

            return false;
        }

        #endregion Public methods
    }
}
