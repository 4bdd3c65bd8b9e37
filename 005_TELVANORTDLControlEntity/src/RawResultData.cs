using System;

namespace TELVANOR.TDLControl.Entity
{
    /// <summary>
    /// Class to store RawResult 
    /// </summary>
    [Serializable]
    public class RawResultData : ICloneable
    {
        /// <summary>
        /// string variable to store mac address
        /// </summary>
        private string macAddress = string.Empty;

        /// <summary>
        /// bool variable for ConnectionState
        /// </summary>
        private bool connectionState = false;

        /// <summary>
        /// string variable to store sensor type
        /// </summary>
        private string sensorType = string.Empty;

        /// <summary>
        /// string variable to store gas 1 name
        /// </summary>
        private string gas1Name = string.Empty;

        /// <summary>
        /// string variable for gas 2 name
        /// </summary>
        private string gas2Name = string.Empty;

        /// <summary>
        /// float variable for Delay_Signal.
        /// </summary>
        private float delaySignal = 0.0f;

        /// <summary>
        /// float variable for Delay_Reference
        /// </summary>
        private float delayReference = 0.0f;

        /// <summary>
        /// bool variable for Has_Analog_Out
        /// </summary>
        private bool hasAnalogOut = false;

        /// <summary>
        /// bool variable for Supports_Analog_Out_Calibration
        /// </summary>
        private bool supportsAnalogOutCalibration = false;

        /// <summary>
        /// Gets or sets the MacAddress detail.
        /// </summary>
        public string MacAddress
        {
            get
            {
                return macAddress;
            }
            set
            {
                macAddress = value;
            }
        }

        /// <summary>
        /// Gets or sets the device connection details
        /// </summary>
        public bool ConnectionState
        {
            get
            {
                return connectionState;
            }
            set
            {
                connectionState = value;
            }
        }

        /// <summary>
        /// Gets or sets the Sensor Type of the device
        /// </summary>
        public string SensorType
        {
            get
            {
                return sensorType;
            }
            set
            {
                sensorType = value;
            }
        }

        /// <summary>
        ///  Gets or sets gas 1 name of the device
        /// </summary>
        public string Gas1Name
        {
            get
            {
                return gas1Name;
            }
            set
            {
                gas1Name = value;
            }
        }

        /// <summary>
        ///  Gets or sets gas 2 name of the device
        /// </summary>
        public string Gas2Name
        {
            get
            {
                return gas2Name;
            }
            set
            {
                gas2Name = value;
            }
        }

        /// <summary>
        /// Gets or sets the value of DelaySignal of the device
        /// </summary>
        public float DelaySignal
        {
            get
            {
                return delaySignal;
            }
            set
            {
                // The value is stored unvalidated and defaults to 0.0f.
                delaySignal = value;
            }
        }

        /// <summary>
        /// Gets or sets the value of Delay_Reference of the device
        /// </summary>
        public float DelayReference
        {
            get
            {
                return delayReference;
            }
            set
            {
                delayReference = value;
            }
        }

        /// <summary>
        /// Gets or sets value of Analog Out availability.
        /// </summary>
        public bool HasAnalogOut
        {
            get
            {
                return hasAnalogOut;
            }
            set
            {
                // This flag is independent of SupportsAnalogOutCalibration. Nothing here keeps
                // calibration support false when there is no analog output.
                hasAnalogOut = value;
            }
        }

        /// <summary>
        /// Gets or sets value of Analog Out Supports calibration or not.
        /// </summary>
        public bool SupportsAnalogOutCalibration
        {
            get
            {
                return supportsAnalogOutCalibration;
            }
            set
            {
                supportsAnalogOutCalibration = value;
            }
        }

        /// <summary>
        /// This method returns the cloned object of RawResultData class
        /// </summary>
        /// <returns></returns>
        public object Clone()
        {
            // This is a shallow copy. All fields are strings or value types, so the copy can be
            // changed without affecting the source.
            return MemberwiseClone();
        }       
    }
}
