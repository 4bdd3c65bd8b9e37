/*
 * Holds one calibration history entry as plain properties, each tagged with a PropertyDescription
 * key string and a mandatory flag. Two hidden entries also carry a visibility flag.
 */
using TELVANOR.TDLControl.Common.Enums;

namespace TELVANOR.TDLControl.Common.CalibrationHistory
{
    public class CalibrationHistoryTableData
    {
        /// <summary>
        /// Date and time are kept as separate strings, so this class does no date parsing or
        /// checking.
        /// </summary>
        [PropertyDescription("date", isMandatory: true)]
        public string Date { get; set; }

        [PropertyDescription("time", isMandatory: true)]
        public string Time { get; set; }

        [PropertyDescription("timestamp", isMandatory: false)]
        public float? TimeStamp { get; set; }

        [PropertyDescription("cal_selector", isMandatory: true)]
        public string CalSelector { get; set; }

        /// <summary>
        /// Nullable enum whose defined values are not contiguous: 0, 3, 4, 5 and 21.
        /// </summary>
        [PropertyDescription("adj_cal_selector", isMandatory: false)]
        public EnumAdjustCalSelector? AdjCalSelector { get; set; }

        /// <summary>
        /// Even mandatory numeric fields are nullable floats, so this type does not itself enforce
        /// the mandatory flag.
        /// </summary>
        [PropertyDescription("slope", isMandatory: true)]
        public float? Slope { get; set; }

        [PropertyDescription("transmission", isMandatory: true)]
        public float? Transmission { get; set; }

        [PropertyDescription("pressure_mBar", isMandatory: true)]
        public float? PressureMBar { get; set; }

        [PropertyDescription("temperature_C", isMandatory: true)]
        public float? TemperatureC { get; set; }

        /// <summary>
        /// The key names carry units, such as mm here, that the property names drop.
        /// </summary>
        [PropertyDescription("pathlength_mm", isMandatory: true)]
        public float? Pathlength { get; set; }

        [PropertyDescription("gas_reading_ppm", isMandatory: true)]
        public float? GasPPM { get; set; }

        [PropertyDescription("cal_ref_ppm", isMandatory: true)]
        public float? RefPPM { get; set; }

        /// <summary>
        /// Marked isVisible false, unlike every entry above.
        /// </summary>
        [PropertyDescription("abs_scale_neu", isVisible: false, isMandatory: false)]
        public float? AbsAbsolute { get; set; }

        [PropertyDescription("units_absorption", isVisible: false, isMandatory: false)]
        public string UnitsAbsorption { get; set; }
    }
}
