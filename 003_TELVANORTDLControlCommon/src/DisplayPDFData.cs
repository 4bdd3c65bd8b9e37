using System;

namespace TELVANOR.TDLControl.Common
{
    /// <summary>
    /// One row of the report's property table: a key and value under a section, or a key with
    /// mean and standard deviation.
    /// </summary>
    public class DisplayPDFData
    {
        /// <summary>
        /// Report order of the sections; a section not listed goes after them.
        /// </summary>
        private static readonly string[] SectionOrder =
        {
            "QuestionnaireInfo", "Device_info", "Environment_info", "Measurement", "Diagnostic", "Data_logging",
            "Delay_settings", "Laser_settings", "Factory_settings", "External_IN_mapping", "External_OUT"
        };

        public string Section { get; set; }

        public string Key { get; set; }

        public string Value { get; set; }

        public bool IsMultiLine { get; set; }

        /// <summary>
        /// Heading text of the section; the section name unless another text was given.
        /// </summary>
        public string DisplaySection { get; set; }

        public int DisplayOrder
        {
            get
            {
                int index = Array.IndexOf(SectionOrder, Section);
                return index < 0 ? SectionOrder.Length : index;
            }
        }

        /// <summary>
        /// Starts at 1, so a row stands for one sample until it is merged into a mean.
        /// </summary>
        public int CalculatedMeanCount { get; set; } = 1;

        public string Mean { get; set; }

        public string StandardDeviation { get; set; }

        public bool IsStandardDeviation { get; set; }

        public DisplayPDFData(string section, string key, string value, bool isMultiLine = false, string displaySection = null)
        {
            Section = section;
            Key = key;
            Value = value;
            IsMultiLine = isMultiLine;
            DisplaySection = displaySection ?? section;
        }

        /// <summary>
        /// A mean row; Value holds the mean too, so checks read it like any other row.
        /// </summary>
        public DisplayPDFData(string section, string key, string mean, string standardDeviation, bool isShowStandardDeviation)
            : this(section, key, mean)
        {
            Mean = mean;
            StandardDeviation = standardDeviation;
            IsStandardDeviation = isShowStandardDeviation;
        }
    }
}
