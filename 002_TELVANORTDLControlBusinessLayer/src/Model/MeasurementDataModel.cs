/*
 * Exposes the fields of one MeasurementData entity as flat properties for gas labels and
 * concentrations, transmission, signal-to-noise ratio, noise level, temperature and pressure.
 * Create attaches a new entity, and every property reads and writes straight through to it. When
 * no entity is attached, getters return an empty string for labels and 0f for numbers, and setters
 * drop the value. The setters raise no change notification of their own, so callers that update
 * values must signal bound views themselves.
 */
using CommunityToolkit.Mvvm.ComponentModel;
using System;
using System.Diagnostics.CodeAnalysis;
using TELVANOR.TDLControl.Entity;

namespace TELVANOR.TDLControl.BusinessLayer.Model
{
    [CLSCompliant(false)]
    public class MeasurementDataModel : ObservableObject, IDisposable
    {
        #region Fields

        private bool m_DisposedValue;

        #endregion

        #region Constructor, Destructor, Factory Methods

        /// <summary>
        /// Protected so instances come from Create, which attaches MeasurementData; a derived class
        /// using this constructor starts with no entity and sees only fallback values.
        /// </summary>
        protected MeasurementDataModel()
        {
        }

        public static MeasurementDataModel Create()
        {
            // MeasurementData has an internal setter, which lets this initializer assign it while
            // outside assemblies can only read it.
            MeasurementDataModel measurementDataModel = new()
            {
                MeasurementData = new MeasurementData()
            };

            return measurementDataModel;
        }

        [ExcludeFromCodeCoverage]
        protected virtual void Dispose(bool disposing)
        {
            // Only the first call sets the flag; the disposing argument makes no difference.
            if (!m_DisposedValue)
            {
                m_DisposedValue = true;
            }
        }

        [ExcludeFromCodeCoverage]
        public void Dispose()
        {
            // Do not change this code. Put cleanup code in 'Dispose(bool disposing)' method
            Dispose(disposing: true);
        }

        #endregion

        #region Properties

        /// <summary>
        /// Measurement data
        /// </summary>
        public MeasurementData MeasurementData { get; internal set; }

        /// <summary>
        /// Gas 1 label
        /// </summary>
        public string Gas1Label
        {
            get
            {
                // An empty string instead of null keeps a bound label blank when no entity is
                // attached.
                if (MeasurementData == null)
                    return string.Empty;

                return MeasurementData.Gas1Label;
            }
            set
            {
                // Without an entity the label is discarded, not cached, so setting it before an
                // entity exists has no lasting effect.
                if (MeasurementData != null)
                    MeasurementData.Gas1Label = value;
            }
        }

        /// <summary>
        /// Gas 1 concentration
        /// </summary>
        public float Gas1Concentration
        {
            get
            {
                // Yields 0f when no entity is attached.
                if (MeasurementData == null)
                    return default;

                return MeasurementData.Gas1Concentration;
            }
            set
            {
                if (MeasurementData != null)
                    MeasurementData.Gas1Concentration = value;
            }
        }

        /// <summary>
        /// Gas 2 label
        /// </summary>
        public string Gas2Label
        {
            get
            {
                // Same fallback as Gas1Label: an empty string when no entity is attached.
                if (MeasurementData == null)
                    return string.Empty;

                return MeasurementData.Gas2Label;
            }
            set
            {
                if (MeasurementData != null)
                    MeasurementData.Gas2Label = value;
            }
        }

        /// <summary>
        /// Gas 2 concentration
        /// </summary>
        public float Gas2Concentration
        {
            get
            {
                // Yields 0f when no entity is attached, which a view cannot tell apart from a real
                // zero reading.
                if (MeasurementData == null)
                    return default;

                return MeasurementData.Gas2Concentration;
            }
            set
            {
                if (MeasurementData != null)
                    MeasurementData.Gas2Concentration = value;
            }
        }

        /// <summary>
        /// Transmission percent
        /// </summary>
        public float TransmissionPercent
        {
            get
            {
                // Yields 0f when no entity is attached.
                if (MeasurementData == null)
                    return default;

                return MeasurementData.TransmissionPercent;
            }
            set
            {
                if (MeasurementData != null)
                    MeasurementData.TransmissionPercent = value;
            }
        }

        /// <summary>
        /// SignalToNoiseRatio
        /// </summary>
        public float SignalToNoiseRatio
        {
            get
            {
                // Yields 0f when no entity is attached.
                if (MeasurementData == null)
                    return default;

                return MeasurementData.SignalToNoiseRatio;
            }
            set
            {
                if (MeasurementData != null)
                    MeasurementData.SignalToNoiseRatio = value;
            }
        }

        /// <summary>
        /// NoiseLevel
        /// </summary>
        public float NoiseLevel
        {
            get
            {
                // Yields 0f when no entity is attached.
                if (MeasurementData == null)
                    return default;

                return MeasurementData.NoiseLevel;
            }
            set
            {
                if (MeasurementData != null)
                    MeasurementData.NoiseLevel = value;
            }
        }

        /// <summary>
        /// Temperature label
        /// </summary>
        public string TemperatureLabel
        {
            get
            {
                // An empty string is returned when no entity is attached.
                if (MeasurementData == null)
                    return string.Empty;

                return MeasurementData.TemperatureLabel;
            }
            set
            {
                if (MeasurementData != null)
                    MeasurementData.TemperatureLabel = value;
            }
        }

        /// <summary>
        /// Temperature value 
        /// </summary>
        public float TemperatureValue
        {
            get
            {
                // Yields 0f when no entity is attached.
                if (MeasurementData == null)
                    return default;

                return MeasurementData.TemperatureValue;
            }
            set
            {
                if (MeasurementData != null)
                    MeasurementData.TemperatureValue = value;
            }
        }

        /// <summary>
        /// Pressure label
        /// </summary>
        public string PressureLabel
        {
            get
            {
                // An empty string is returned when no entity is attached.
                if (MeasurementData == null)
                    return string.Empty;

                return MeasurementData.PressureLabel;
            }
            set
            {
                if (MeasurementData != null)
                    MeasurementData.PressureLabel = value;
            }
        }

        /// <summary>
        /// Pressure value
        /// </summary>
        public float PressureValue
        {
            get
            {
                // Yields 0f when no entity is attached.
                if (MeasurementData == null)
                    return default;

                return MeasurementData.PressureValue;
            }
            set
            {
                // Writes are dropped while no entity is attached.
                if (MeasurementData != null)
                    MeasurementData.PressureValue = value;
            }
        }
        #endregion
    }
}
