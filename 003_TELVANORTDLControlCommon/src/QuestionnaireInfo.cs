/*
 * Plain settable holder for questionnaire answers: service or troubleshoot type with description
 * text, optional start and end times, a zero-signal flag, temperature and pressure values with
 * their type enums, analyzer place, power type, manual input and output checks, and report finding
 * text. It has no logic, so values change only when a caller sets them.
 */
using TELVANOR.TDLControl.Common.Enums;
using System;

namespace TELVANOR.TDLControl.Common
{
    public class QuestionnaireInfo
    {
        public bool IsServiceType
        {
            get;
            set;
        }
        /// <summary>
        /// Troubleshoot defaults to true while IsServiceType defaults to false. Nothing here ties
        /// the two flags together, so both can be true at once.
        /// </summary>
        public bool IsTroubleshootType { get; set; } = true;
        public string TroubleshootMalfunctionDescription
        {
            get;
            set;
        }
        public string ServicePurposeDescription
        {
            get;
            set;
        }
        public DateTime? StartDateTime
        {
            get;

            set;
        }
        public DateTime? EndDateTime
        {
            get;

            set;
        }
        public bool IsZeroSignal
        {
            get;
            set;
        }
        public float TemperatureValue
        {
            get;
            set;
        }
        public float PressureValue
        {
            get;
            set;
        }
        /// <summary>
        /// Starts empty rather than null, like YesReportFindingText, so reading it needs no null
        /// check unless a caller assigns null.
        /// </summary>
        public string ExpectedGasComposition { get; set; } = string.Empty;
        public EnumTemperatureType TemperatureType
        {
            get;
            set;
        }
        public EnumAnalyzerPlaceType AnalyzerPlaceType
        {
            get;
            set;
        }
        public EnumGProPowerType GProPowerType
        {
            get;
            set;
        }
        public EnumPressureType PressureType
        {
            get;
            set;
        }
        public bool IsInputManuallyChecked
        {
            get;
            set;
        }
        public bool IsOutputManuallyChecked
        {
            get;
            set;
        }
        public string YesReportFindingText { get; set; } = string.Empty;
        public bool IsZyncVersion { get; set; }
    }
}
