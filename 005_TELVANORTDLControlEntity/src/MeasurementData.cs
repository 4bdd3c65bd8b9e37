namespace TELVANOR.TDLControl.Entity
{
    /// <summary>
    /// Class to store MeasurementData
    /// </summary>
    public class MeasurementData
    {
        /// <summary>
        /// Field to store Gas1Label
        /// </summary>
        private string gas1Label = string.Empty;

        /// <summary>
        /// Field to store Gas2Label
        /// </summary>
        private string gas2Label = string.Empty;

        /// <summary>
        /// Field to store Gas1Concentration
        /// </summary>
        private float gas1Concentration = 0.0f;

        /// <summary>
        /// Field to store Gas2Concentration
        /// </summary>
        private float gas2Concentration = 0.0f;

        /// <summary>
        /// Field to store TransmissionPercent
        /// </summary>
        private float transmissionPercent = 0.0f;

        /// <summary>
        /// Field to store SignalToNoiseRatio
        /// </summary>
        private float signalToNoiseRatio = 0.0f;

        /// <summary>
        /// Field to store NoiseLevel
        /// </summary>
        private float noiseLevel = 0.0f;

        /// <summary>
        /// string TemperatureLabel
        /// </summary>
        private string temperatureLabel = string.Empty;

        /// <summary>
        /// Field to store temperatureValue
        /// </summary>
        private float temperatureValue = 0.0f;

        /// <summary>
        /// string PressureLabel
        /// </summary>
        private string pressureLabel = string.Empty;

        /// <summary>
        /// Field to store pressureValue
        /// </summary>
        private float pressureValue = 0.0f;

        /// <summary>
        /// Gets or sets the Gas1 Label
        /// </summary>
        public string Gas1Label
        {
            get
            {
                // The field starts as an empty string, so a fresh instance returns empty rather
                // than null until a caller assigns null.
                return gas1Label;
            }
            set
            {
                gas1Label = value;
            }
        }

        /// <summary>
        /// Gets or sets the  Gas1 Concentration
        /// </summary>
        public float Gas1Concentration
        {
            get
            {
                return gas1Concentration;
            }
            set
            {
                // The value is stored as given, with no range check and no change notification, so
                // the view updates only when the whole object is read again.
                gas1Concentration = value;
            }
        }

        /// <summary>
        /// Gets or sets the  Gas2 Label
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
        /// Gets or sets the Gas2 Concentration
        /// </summary>
        public float Gas2Concentration
        {
            get
            {
                return gas2Concentration;
            }
            set
            {
                gas2Concentration = value;
            }
        }

        /// <summary>
        /// Gets or sets the Transmission Percent
        /// </summary>
        public float TransmissionPercent
        {
            get
            {
                return transmissionPercent;
            }
            set
            {
                // This is stored as given; nothing here limits it to 0 to 100.
                transmissionPercent = value;
            }
        }

        /// <summary>
        /// Gets or sets the SignalToNoiseRatio
        /// </summary>
        public float SignalToNoiseRatio
        {
            get
            {
                return signalToNoiseRatio;
            }
            set
            {
                signalToNoiseRatio = value;
            }
        }

        /// <summary>
        /// Gets or sets the NoiseLevel
        /// </summary>
        public float NoiseLevel
        {
            get
            {
                return noiseLevel;
            }
            set
            {
                noiseLevel = value;
            }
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
                temperatureLabel = value;
            }
        }

        /// <summary>
        /// Gets or sets the Temperature Value.
        /// </summary>
        public float TemperatureValue
        {
            // It defaults to 0.0f, so a zero value cannot be told apart from one that was never
            // set.
            get { return temperatureValue; }
            set { temperatureValue = value; }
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
            get { return pressureValue; }
            set { pressureValue = value; }
        }   
    }
}
