/*
 * Describes one device parameter with its old and new value and an include flag, and classifies it
 * into an input-field kind from its description text. The constructor stores the enum, derives
 * Type from the name, then turns null values into empty strings. Type is fixed at construction, so
 * assigning ParameterName later changes Name but not Type.
 */
using TELVANOR.TDLControl.Common.Enums;
using TELVANOR.TDLControl.Common.Utilities;

namespace TELVANOR.TDLControl.Entity
{
    public class MtTdlParameterData
    {
        public MtTdlParameterData(EnumMtTdlParameterName parameterName, object oldValue = null, object newValue = null, bool include = false)
        {
            // ParameterName must be assigned before GetDataType runs, since that method switches
            // on Name, which is read from ParameterName.
            ParameterName = parameterName;
            Type = GetDataType();
            OldValue = oldValue;
            NewValue = newValue;
            Include = include;

            // Null old or new values become empty strings, so the constructor never leaves these
            // properties null; the property setters still accept null later.
            if (OldValue == null)
            {
                OldValue = string.Empty;
            }

            if (NewValue == null)
            {
                NewValue = string.Empty;
            }
        }

        public EnumMtTdlParameterName ParameterName { get; set; }
        public int Type { get; private set; }
        /// <summary>
        /// The empty-string initializers are overwritten by the constructor, which is the only
        /// constructor.
        /// </summary>
        public object OldValue { get; set; } = string.Empty; public object NewValue { get; set; } = string.Empty; public bool Include { get; set; }

        /// <summary>
        /// Name is recomputed from ParameterName on every read.
        /// </summary>
        public string Name => ParameterName.GetDescription();

        public int GetDataType()
        {
            var dataType = -1; //Default fallback value

            // Matching is on the exact description text, case and spaces included; for example a
            // name of "Exponent" gives 2, "Sample Nr" gives 1, "TEC-enable" gives 0, and any text
            // not listed falls to default and gives -1.
            switch (Name)
            {
                case "Pressure_Manual":
                case "Temperature_Manual":
                case "I0_detect":
                case "ana disable":
                case "anaout_hold":
                case "has_analog_out":
                case "RAGES-enable":
                case "LASER-enable":
                case "TEC-enable":
                case "SUM-enable":
                case "filter_view":
                case "CH2 mA inversion":
                case "CH1 mA inversion":

                    dataType = 0; //no text field
                    break;

                case "Offset [mV]":
                case "Duty Cycle":
                case "Amplitude [mV]":
                case "FirstPeakIdx":
                case "X-Offset":
                case "Sample Nr":
                case "Start Index":
                case "spc_int_s":
                case "meas_int_ms":
                case "unit_temperature":
                case "unit_pressure":
                case "unit_gas":
                case "hold_select":
                case "al_mask_ch_1":
                case "al_mask_ch_2":
                case "ana_out_src":

                    dataType = 1;//Number field
                    break;

                case "custom_sratio":
                case "custom_sratio2":
                case "Cal_T_4_20":
                case "Cal_P_4_20":
                case "mbar@4mA":
                case "mbar@20mA":
                case "temp@4mA":
                case "temp@20mA":
                case "Exponent":
                case "T-Laser Set":
                case "Temperatur [C]":
                case "Druck [mBar]":
                case "O-Laenge [cm]":
                case "O2-Ref [ppm]":
                case "perc_o@4mA":
                case "perc_o@20mA":
                case "perc_trs_o@4mA":
                case "perc_trs_o@20mA":
                case "ppm_o@4mA":
                case "ppm_o@20mA":
                case "mbar_o@4mA":
                case "mbar_o@20mA":
                case "fahr_o@4mA":
                case "fahr_o@20mA":
                case "psi_o@4mA":
                case "psi_o@20mA":
                case "cels_o@4mA":
                case "cels_o@20mA":
                case "days_o@4mA":
                case "days_o@20mA":
                case "hldval_ch1":
                case "hldval_ch2":
                case "TRS_weight":
                case "Gas2-Ref [ppm]":
                case "delay_ref [ns]":
                case "delay_sig [ns]":
                case "Out 1 offset mA":
                // This label starts with a space, so only a description with that leading space
                // matches it.
                case " Out 1 slope mA":
                case "Out 2 offset mA":
                case "Out 2 slope mA":

                    dataType = 2;//Float field
                    break;

                default:
                    dataType = -1;
                    break;
            }

            return dataType;
        }
    }
}
