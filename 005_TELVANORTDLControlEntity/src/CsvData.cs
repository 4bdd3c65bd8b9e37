/*
 * Carries one row of measurement and device-status values as settable properties, each tagged with
 * a PropertyDescription attribute giving a label string and the flag true. The first group uses
 * short lowercase identifiers such as scan_id as labels, while the group after the first-extension
 * marker uses readable labels with units in brackets. The class does no parsing or validation
 * itself: every numeric field starts at zero and both strings start empty, so a row with nothing
 * assigned still yields zeros rather than nulls.
 */
using TELVANOR.TDLControl.Common;

namespace TELVANOR.TDLControl.Entity
{
    public class CsvData
    {
        /// <summary>
        /// The scan id is the only int in the first group; every other measurement there is a
        /// float.
        /// </summary>
        private int scanId;
        private float gas2Concentration;
        private float spcFillState;
        private float spectralOffset;
        private float spectralRange;
        private float gas1Concentration;
        private float transmissionPercent;
        private float externalTemperature;
        private float externalPressure;
        private float signalToNoiseRatio;
        private float analysisMode;
        private float noiseLevel;
        /// <summary>
        /// The timestamp is kept as text, not as a parsed date; its format is whatever the
        /// assigning code supplies, and empty means not set.
        /// </summary>
        private string dateTime = string.Empty;

        //1st Ext.
        private float tMaxJunctionValue;
        private float nslReferenceValue;
        private float tMaxInternValue;
        private float tMaxExternValue;
        private float i420PValue;
        private float i420TValue;
        private float tTMValue;
        private float tLaserSetValue;
        private float tInternValue;
        private float uVDDValue;
        private float tNTCValue;
        private float pInternValue;
        private float dLIValue;
        private float u3V3Value;
        private float u5VValue;
        private float iPeltierValue;
        private float uPeltierValue;
        private float tJunctionValue;
        /// <summary>
        /// Operating hours and total current are unsigned integers, the gas matrix an unsigned
        /// 64-bit value and the path length a double, unlike the float fields around them; code
        /// that reads or writes these values generically must handle those four types.
        /// </summary>
        private uint operatingHoursValue;
        private ulong gasMatrixValue;
        private float snrReferenceValue;
        private uint iTotalValue;
        private double pathLengthValue;
        /// <summary>
        /// Initialised to empty so the string never starts as null.
        /// </summary>
        private string detailedStatusValue = string.Empty;

        /// <summary>
        /// Each label is the text the attribute attaches to the property; labels must stay as
        /// written, including spaces, units and case, for anything that matches on them.
        /// </summary>
        [PropertyDescription("scan_id", true)]
        public int ScanId { get => scanId; set => scanId = value; }

        [PropertyDescription("est1_gas2_ppm", true)]
        public float Gas2Concentration { get => gas2Concentration; set => gas2Concentration = value; }

        [PropertyDescription("sd_fill_state", true)]
        public float SpcFillState { get => spcFillState; set => spcFillState = value; }

        [PropertyDescription("nm_offset", true)]
        public float SpectralOffset { get => spectralOffset; set => spectralOffset = value; }

        [PropertyDescription("nm_range", true)]
        public float SpectralRange { get => spectralRange; set => spectralRange = value; }

        /// <summary>
        /// Gas1Concentration is labelled gas_ppm and Gas2Concentration est1_gas2_ppm, so the labels
        /// do not follow the numbering of the property names.
        /// </summary>
        [PropertyDescription("gas_ppm", true)]
        public float Gas1Concentration { get => gas1Concentration; set => gas1Concentration = value; }

        [PropertyDescription("transmission", true)]
        public float TransmissionPercent { get => transmissionPercent; set => transmissionPercent = value; }

        [PropertyDescription("temp_extern_C", true)]
        public float ExternalTemperature { get => externalTemperature; set => externalTemperature = value; }

        [PropertyDescription("mbar_extern", true)]
        public float ExternalPressure { get => externalPressure; set => externalPressure = value; }

        [PropertyDescription("sig2noise", true)]
        public float SignalToNoiseRatio { get => signalToNoiseRatio; set => signalToNoiseRatio = value; }

        /// <summary>
        /// AnalysisMode is stored as a float even though it is labelled as a mode, so any
        /// whole-number mode value arrives in float form.
        /// </summary>
        [PropertyDescription("AnalysisMode", true)]
        public float AnalysisMode { get => analysisMode; set => analysisMode = value; }

        [PropertyDescription("NoiseLevel_nsl", true)]
        public float NoiseLevel { get => noiseLevel; set => noiseLevel = value; }

        /// <summary>
        /// Because this property is named DateTime, inside this class the bare name DateTime refers
        /// to the property, so the System.DateTime type must be written in full here.
        /// </summary>
        [PropertyDescription("Time", true)]
        public string DateTime { get => dateTime; set => dateTime = value; }

        //1st Ext.

        [PropertyDescription("T-Max Junction [°C]", true)]
        public float TMaxJunctionValue { get => tMaxJunctionValue; set => tMaxJunctionValue = value; }

        [PropertyDescription("NSL Reference", true)]
        public float NSLReferenceValue { get => nslReferenceValue; set => nslReferenceValue = value; }

        [PropertyDescription("T-Max Intern [°C]", true)]
        public float TMaxInternValue { get => tMaxInternValue; set => tMaxInternValue = value; }

        [PropertyDescription("T-Max Extern [°C]", true)]
        public float TMaxExternValue { get => tMaxExternValue; set => tMaxExternValue = value; }

        [PropertyDescription("I_4_20_P [mA]", true)]
        public float I420PValue { get => i420PValue; set => i420PValue = value; }

        [PropertyDescription("I_4_20_T [mA]", true)]
        public float I420TValue { get => i420TValue; set => i420TValue = value; }

        [PropertyDescription("TTM [days]", true)]
        public float TTMValue { get => tTMValue; set => tTMValue = value; }

        [PropertyDescription("T-LaserSet [°C]", true)]
        public float TLaserSetValue { get => tLaserSetValue; set => tLaserSetValue = value; }

        [PropertyDescription("T-Intern [°C]", true)]
        public float TInternValue { get => tInternValue; set => tInternValue = value; }

        [PropertyDescription("U-VDD(24V)", true)]
        public float UVDDValue { get => uVDDValue; set => uVDDValue = value; }

        [PropertyDescription("T-NTC [°C]", true)]
        public float TNTCValue { get => tNTCValue; set => tNTCValue = value; }

        [PropertyDescription("P-Intern [mBar]", true)]
        public float PInternValue { get => pInternValue; set => pInternValue = value; }

        [PropertyDescription("DLI [days]", true)]
        public float DLIValue { get => dLIValue; set => dLIValue = value; }

        [PropertyDescription("U-3V3", true)]
        public float U3V3Value { get => u3V3Value; set => u3V3Value = value; }

        [PropertyDescription("U-5V", true)]
        public float U5VValue { get => u5VValue; set => u5VValue = value; }

        [PropertyDescription("I-Peltier [mA]", true)]
        public float IPeltierValue { get => iPeltierValue; set => iPeltierValue = value; }

        [PropertyDescription("U-Peltier [mV]", true)]
        public float UPeltierValue { get => uPeltierValue; set => uPeltierValue = value; }

        [PropertyDescription("T-Junction [°C]", true)]
        public float TJunctionValue { get => tJunctionValue; set => tJunctionValue = value; }

        [PropertyDescription("Operating Hours", true)]
        public uint OperatingHoursValue { get => operatingHoursValue; set => operatingHoursValue = value; }

        /// <summary>
        /// The label contains two spaces before the bracket and is kept exactly as given.
        /// </summary>
        [PropertyDescription("Gas-Matrix  [‰]", true)]
        public ulong GasMatrixValue { get => gasMatrixValue; set => gasMatrixValue = value; }

        [PropertyDescription("SNR Reference", true)]
        public float SNRReferenceValue { get => snrReferenceValue; set => snrReferenceValue = value; }

        [PropertyDescription("I-Total [mA]", true)]
        public uint ITotalValue { get => iTotalValue; set => iTotalValue = value; }

        /// <summary>
        /// The property is named PathLengthvalue with a lower-case v, unlike its neighbours; any
        /// code referring to it by name must use that exact spelling.
        /// </summary>
        [PropertyDescription("Pathlength [mm]", true)]
        public double PathLengthvalue { get => pathLengthValue; set => pathLengthValue = value; }

        [PropertyDescription("Detailed Status", true)]
        public string DetailedStatusValue { get => detailedStatusValue; set => detailedStatusValue = value; }
    }
}
