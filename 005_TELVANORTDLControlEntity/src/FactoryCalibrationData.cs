using System;

namespace TELVANOR.TDLControl.Entity
{
    /// <summary>
    /// Factory calibration values for the analog inputs and outputs.
    /// </summary>
    [Serializable]
    public class FactoryCalibrationData : ICloneable
    {
        /// <summary>
        /// These fields are public as well as being wrapped by the properties below, so they can be
        /// changed without going through the properties.
        /// </summary>
        public float analogInTemperature; public float analogInPressure; public float out1Offset; public float out1Slope; public float out2Offset; public float out2Slope;
        private int eGasCalStatus;
        public float AnalogInTemperature { get => analogInTemperature; set => analogInTemperature = value; }
        public float AnalogInPressure { get => analogInPressure; set => analogInPressure = value; }
        public float Out1Offset { get => out1Offset; set => out1Offset = value; }
        public float Out1Slope { get => out1Slope; set => out1Slope = value; }
        public float Out2Offset { get => out2Offset; set => out2Offset = value; }
        public float Out2Slope { get => out2Slope; set => out2Slope = value; }
        public int EGasCalStatus { get => eGasCalStatus; set => eGasCalStatus = value; }

        /// <summary>
        /// Creates a new object that is a copy of the current instance.
        /// </summary>
        /// <returns>A new object that is a copy of this instance.</returns>
        public object Clone()
        {
            // A shallow copy is enough because every field is a value type.
            return MemberwiseClone();
        }
    }
}
