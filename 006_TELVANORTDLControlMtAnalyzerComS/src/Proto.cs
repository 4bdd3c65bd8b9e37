/*
 * Shared protocol vocabulary for the analyzer layer: sensor type and channel codes, a device info
 * record with flag bitmasks, value structs for diagnostic registers, spectra, calibration history
 * and results, and constants for parameter value types. The event-argument classes import it with
 * using static, so nested types such as TRegisters and the static m_similarity_tolerance are used
 * without qualification. Proto holds no instance state; only its nested types and static members
 * carry meaning.
 */
using System;

namespace mtAnalyzerCom
{
    public class Proto
    {
        public Proto() { }

        /// <summary>
        /// The codes are int so that NOT_AVAILABLE can be -1. Single gases use 0x01 to 0x0f with
        /// 0x06 unused, 0x40 and 0x80 are single flag bits, and every dual type from 0x81 to 0x88
        /// has the 0x80 bit set.
        /// </summary>
        public enum SensorTypes : int
        {
            // Single sensor types
            SENSOR_SINGLE_unknown = 0x00,
            SENSOR_SINGLE_O2_ppm = 0x01,
            SENSOR_SINGLE_CO_ppm = 0x02,
            SENSOR_SINGLE_H2O_ppm = 0x03,

            SENSOR_SINGLE_CO2_ppm = 0x04,
            SENSOR_SINGLE_CO2_percent = 0x05,
            SENSOR_SINGLE_CO_percent = 0x07,

            SENSOR_SINGLE_H2S_ppm = 0x08,
            SENSOR_SINGLE_H2S_percent = 0x09,
            SENSOR_SINGLE_HCL_ppm = 0x0a,
            SENSOR_SINGLE_HCL_percent = 0x0b,

            SENSOR_SINGLE_CH4_ppm = 0x0c,
            SENSOR_SINGLE_CH4_percent = 0x0d,

            SENSOR_SINGLE_NH3_ppm = 0x0e,
            SENSOR_SINGLE_NH3_percent = 0x0f,

            // Single sensor flags
            SENSOR_G1_IS_CALGAS = 0x40,

            // Dual sensor
            SENSOR_DUAL_CHANNEL = 0x80,
            /// <summary>
            /// This alias shares the value 0x80 with SENSOR_DUAL_CHANNEL, so ToString on that value
            /// may return either name.
            /// </summary>
            ST_ELECTRO_LOW_CONCN_DUAL_CHANNEL = SENSOR_DUAL_CHANNEL,
            SENSOR_DUAL_CO_CO2 = 0x81,
            SENSOR_DUAL_HCN_NH3 = 0x82,
            SENSOR_DUAL_NH3_H2O = 0x83,
            SENSOR_DUAL_HCL_H2O = 0x84,
            SENSOR_DUAL_CH4_CO = 0x85,
            SENSOR_DUAL_CH4_H2O = 0x86,
            SENSOR_DUAL_H2S_CO2 = 0x87,
            dualelectro = 0x88,

            // Not available (disconnected), electrochemical and special types; all below the dual range
            NOT_AVAILABLE = -1,
            ST_ELECTRO_LOW_CONCN = 0x10,
            GAS_NONE = 0x3E,
            BIOGAS_PORT = 0x3F
        };

        public enum SensorChannels
        {
            SENSOR_CHANNEL_G1 = 1,
            SENSOR_CHANNEL_G2 = 2,
            // Calibration channels: Gas and cMeas1 act on the first gas, Set_Relative and cMeas2 on the second
            Gas = 3,
            Set_Relative = 4,
            cMeas1 = 5,
            cMeas2 = 6
        }

        /// <summary>
        /// A mutable record for one device. Nothing in this class derives the bool properties from
        /// u32Flags; they are set independently of the raw bits.
        /// </summary>
        public class TFIO_InfoPacket
        {
            public uint u32IpAddr;
            public bool IsConnected { get; set; }
            /// <summary>
            /// A raw bitfield tested with the INFO_FLAG_ masks below, as (u32Flags &amp; mask) !=
            /// 0. For example, 0x15 has CONNECTED, SUPPORT_RW_ACCESS and SUPPORT_AFT set.
            /// </summary>
            public uint u32Flags;
            public bool Supports_AFT { get; set; }
            public bool EGAS_InProgress { get; set; }
            public bool Supports_FITT2D { get; set; }

            public bool Supports_AnaOutCal { get; set; }
            public bool Supports_PW_Protection { get; set; }
            public bool HasWriteAccess { get; set; }

            public SensorTypes SensorType { get; set; }
            public string MacAddress;

            public string DeviceName;
            public string Version;
            public DateTime LastContact;

            public SensorChannels eActiveChannel;

            // Bitmasks for u32Flags
            public const uint INFO_FLAG_CONNECTED = 0x00000001;
            public const uint INFO_FLAG_SENSOR_TYPE = 0x00000002;
            public const uint INFO_FLAG_SUPPORT_RW_ACCESS = 0x00000004;
            public const uint INFO_FLAG_HAS_WRITE_ACCESS = 0x00000008;
            public const uint INFO_FLAG_SUPPORT_AFT = 0x00000010;
            public const uint INFO_FLAG_AFT_IN_PROGRESS = 0x00000020;
            public const uint INFO_FLAG_SUPPORT_FITT2D = 0x00000040;
            public const uint INFO_FLAG_ANA_OUT_CAL = 0x00000080;
        }

        /// <summary>
        /// The relative tolerance used by Diagramm2EventArgs: spectra count as similar when the
        /// ratio of the simulated to the measured maximum lies within 1 ± 0.15. It is static and
        /// writable, so a change affects only event args created afterwards.
        /// </summary>
        public static double m_similarity_tolerance = 0.15;

        /// <summary>
        /// A value type, so each DiagnosticEventArgs holds its own copy of the whole register set.
        /// </summary>
        public struct TRegisters
        {
            public uint rtdp_status, mpc_status, als_status, adc_dac_shift, uptime;
            public ulong Dallas_ID;
            public float T1_Dallas, U_Peltier, I_Peltier, U_5V, U_3V3, DLI, U_2V5, T_LaserAct_read, U_24V, T2_Maxim, T_LaserSet_read, TTM, I_T_4_20, I_P_4_20, T_Ext_Maximum, T2_Maximum, T_7793, T1_Maximum;
        }

        public struct TSpecRange
        {
            public float intercept, slope;
        }

        public struct TPeakData
        {
            public string name;
            public float pos_nm, amplitude;
        }

        public struct TCalHistElement
        {
            public string date, time;
            public float timestamp;
            public byte cal_selector, adj_cal_selector;
            public float slope, transmission, pressure_mBar, temperature_C, pathlength_mm, gas_reading_ppm, cal_ref_ppm;
            public float abs_scale_neu;
            /// <summary>
            /// Holds an EnumUnitAbsorption value as a raw byte; cast it to the enum to read it.
            /// </summary>
            public byte units_absorption;
        }

        /// <summary>
        /// Unit of TCalHistElement.abs_scale_neu.
        /// </summary>
        public enum EnumUnitAbsorption : byte
        {
            none = 0,
            ppm_m = 1,
            percent_m = 2
        }

        /// <summary>
        /// Value types of the TDL parameters as int codes (0 bool, 1 integer, 2 float), matching
        /// MtTdlParameterData.Type.
        /// </summary>
        public static class ParameterTypes
        {
            public const int BOOLEAN_TYPE = 0, INT_TYPE = 1, FLOAT_TYPE = 2;
        }

        public static class EnumTDLParamValueTypes
        {
            /// <summary>
            /// These use the same numeric codes as ParameterTypes (0, 1, 2), so the two sets of
            /// constants compare equal code for code.
            /// </summary>
            public const int TDL_ValueType_BOOL = 0, TDL_ValueType_LONG = 1, TDL_ValueType_FLOAT = 2;
        }

        /// <summary>
        /// A value type holding one result. FittedParameter is an array, so copies of the struct
        /// still share the same array instance.
        /// </summary>
        public struct TResultParam
        {
            public string gasname;
            public uint scand_id, analysismode;
            public float dc_guess, sd_fill_state, sig2noise, nsl, trans_deviation, transmission, gas_ppm, gas2_ppm;
            public float[] FittedParameter;
            public float Temperature_C;
            public float Pressure_hPa;
            public float Temperature_Spectral_C;
        }

    }
}
