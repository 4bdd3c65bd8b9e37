/*
 * Holds a flat set of device settings and readings as settable properties with no logic,
 * validation or events. Most int and float values start at -1, the bool flags at false and
 * MacAddress at an empty string. SensorType comes from mtAnalyzerCom.Proto through the static
 * using.
 */
using System;
using static mtAnalyzerCom.Proto;

namespace TELVANOR.TDLControl.Common
{
    /// <summary>
    /// Any code may set any property in any order; nothing checks ranges or ties one property to
    /// another.
    /// </summary>
    public class DeviceMetaData
    {
        public int TemperatureType { get; set; } = -1;

        public int PressureType { get; set; } = -1;

        public int GasType { get; set; } = -1;

        public int StartIndex { get; set; } = -1;

        public int SampleCount { get; set; } = -1;

        public float TemperatureValue { get; set; } = -1.0f;

        public float PressureValue { get; set; } = -1.0f;

        public float PathLength { get; set; } = -1.0f;

        public float Gas1Simulation { get; set; } = -1.0f;

        public float Gas2Simulation { get; set; } = -1.0f;

        public bool EnableFixedTemperature { get; set; }

        public bool EnableFixedPressure { get; set; }

        public bool EnableI0Detect { get; set; }

        public bool EnableTMeas { get; set; }

        public bool EnableTec { get; set; }

        public bool EnableLaser { get; set; }

        public bool EnableAverage { get; set; }

        public bool EnableFilterView { get; set; }

        public float TLaserSet { get; set; } = -1.0f;

        public float TSetTRef { get; set; } = -1.0f;

        public int MeasIntMs { get; set; } = -1;

        public int XOffset { get; set; } = -1;

        public int AnalogOutSrc { get; set; } = -1;

        public int HoldValueSelector { get; set; } = -1;

        public bool HoldAnalogOut { get; set; }

        public int AnalogOutErrorChannel1 { get; set; } = -1;

        public int AnalogOutErrorChannel2 { get; set; } = -1;

        public bool Channel1MaInversion { get; set; }

        public bool Channel2MaInversion { get; set; }

        public int Offset { get; set; } = -1;

        public int Amplitude { get; set; } = -1;

        public float Exponent { get; set; } = -1.0f;

        public int DutyCycle { get; set; } = -1;

        /// <summary>
        /// Starts as an empty string, not null.
        /// </summary>
        public string MacAddress { get; set; } = String.Empty;

        /// <summary>
        /// Starts at 0, unlike SPCFillState and most other numbers here, which start at -1.
        /// </summary>
        public int SpcInterval { get; set; }

        public float SPCFillState { get; set; } = -1.0f;

        public float DelaySignal { get; set; } = -1.0f;

        public float DelayReference { get; set; } = -1.0f;

        public float CustomerAdjustmentG1 { get; set; } = -1.0f;

        public float CustomerAdjustmentG2 { get; set; } = -1.0f;

        public float TransmissionAdjustment { get; set; } = -1.0f;

        public float AnalogInTemperature { get; set; } = -1.0f;

        public float AnalogInPressure { get; set; } = -1.0f;

        public float Out1Offset { get; set; } = -1.0f;

        public float Out1Slope { get; set; } = -1.0f;

        public float Out2Offset { get; set; } = -1.0f;

        public float Out2Slope { get; set; } = -1.0f;

        public bool HasAnalogOut { get; set; }

        public float Center { get; set; } = -1.0f;

        public float Range { get; set; } = -1.0f;

        public float Start { get; set; } = -1.0f;

        public float Stop { get; set; } = -1.0f;

        /// <summary>
        /// ReferenceCellId and EGasCalStatus also start at 0, so a 0 in them cannot be told apart
        /// from a value never set.
        /// </summary>
        public int ReferenceCellId { get; set; }

        /// <summary>
        /// The attribute declares only this member as not CLS compliant; the property starts at the
        /// default value of SensorTypes.
        /// </summary>
        [CLSCompliant(false)]
        public SensorTypes SensorType { get; set; }

        public int EGasCalStatus { get; set; }

        public bool SupportsAnalogOutCalibration { get; set; }
    }
}
