using System;

namespace TELVANOR.TDLControl.Entity
{
    /// <summary>
    /// Class to store the environment values Data
    /// </summary>
    [Serializable]
    public class EnvironmentData : ICloneable
    {
        /// <summary>
        /// string TemperatureLabel
        /// </summary>
        private string temperatureLabel = string.Empty;

        /// <summary>
        /// string PressureLabel
        /// </summary>
        private string pressureLabel = string.Empty;

        /// <summary>
        /// string Gas1Label
        /// </summary>
        private string gas1Label = string.Empty;

        /// <summary>
        /// string Gas2Label
        /// </summary>
        private string gas2Label = string.Empty;

        /// <summary>
        /// bool variable to store enableFixedTemperature
        /// </summary>
        private bool enableFixedTemperature = false;

        /// <summary>
        /// float variable to store temperatureValue
        /// </summary>
        private float temperatureValue = 0.0f;

        /// <summary>
        /// bool variable to store enableFixedPressure
        /// </summary>
        private bool enableFixedPressure = false;

        /// <summary>
        /// float variable to store pressureValue
        /// </summary>
        private float pressureValue = 0.0f;

        /// <summary>
        /// float variable to store pathLength
        /// </summary>
        private float pathLength = 0.0f;

        /// <summary>
        /// float variable to store gas1Simulation
        /// </summary>
        private float gas1Simulation = 0.0f;

        /// <summary>
        /// float variable to store gas2Simulation
        /// </summary>
        private float gas2Simulation = 0.0f;

        /// <summary>
        /// Gets or sets the Temperature Fixed State.
        /// </summary>
        public bool EnableFixedTemperature
        {
            get
            {
                return enableFixedTemperature;
            }
            // The setter does not check or clear TemperatureValue, so the value is kept whichever
            // state this flag is in.
            set { enableFixedTemperature = value; }
        }

        /// <summary>
        /// Gets or sets the Temperature label.
        /// </summary>
        public string TemperatureLabel
        {
            get
            {
                return temperatureLabel;
            }
            set
            {
                // Any string is accepted, including null, so readers of the label should not
                // assume it is non-empty.
                temperatureLabel = value;
            }
        }

        /// <summary>
        /// Gets or sets the Temperature Value.
        /// </summary>
        public float TemperatureValue
        {
            get
            {
                return temperatureValue;
            }
            set
            {
                temperatureValue = value;
            }
        }

        /// <summary>
        /// Gets or sets the Pressure Fixed State.
        /// </summary>
        public bool EnableFixedPressure
        {
            get
            {
                return enableFixedPressure;
            }
            // Like the temperature flag, this only stores the state and leaves PressureValue as it
            // is.
            set { enableFixedPressure = value; }
        }        

        /// <summary>
        /// Gets or sets the Pressure label.
        /// </summary>
        public string PressureLabel
        {
            get
            {
                return pressureLabel;
            }
            set
            {
                pressureLabel = value;
            }
        }

        /// <summary>
        /// Gets or sets the Pressure Value.
        /// </summary>
        public float PressureValue
        {
            get
            {
                return pressureValue;
            }
            set
            {
                pressureValue = value;
            }
        }

        /// <summary>
        /// Gets or sets the PathLength 
        /// </summary>
        public float PathLength
        {
            get { return pathLength; }
            set { pathLength = value; }
        }

        /// <summary>
        /// Gets or sets the Gas1 label.
        /// </summary>
        public string Gas1Label
        {
            get
            {
                return gas1Label;
            }
            set
            {
                gas1Label = value;
            }
        }

        /// <summary>
        /// Gets or sets the Gas1 Simulation.
        /// </summary>
        public float Gas1Simulation
        {
            get
            {
                return gas1Simulation;
            }
            set
            {
                gas1Simulation = value;
            }
        }

        /// <summary>
        /// Gets or sets the Gas2 label.
        /// </summary>
        public string Gas2Label
        {
            get
            {
                return gas2Label;
            }
            set
            {
                gas2Label = value;
            }
        }

        /// <summary>
        /// Gets or sets the Gas2 Simulation.
        /// </summary>
        public float Gas2Simulation
        {
            get
            {
                return gas2Simulation;
            }
            set
            {
                gas2Simulation = value;
            }
        }

        /// <summary>
        /// This method returns the cloned object of  EnvironmentData class
        /// </summary>
        /// <returns></returns>
        public object Clone()
        {
            // MemberwiseClone makes a shallow copy. Every field here is a value type or an
            // immutable string, so changing the copy never changes the original. A field of a
            // mutable reference type added later would be shared between the two.
            return MemberwiseClone();
        }
    }
}
