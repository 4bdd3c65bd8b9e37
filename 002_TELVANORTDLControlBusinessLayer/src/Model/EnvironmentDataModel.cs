/*
 * Presents one EnvironmentData entity to bindings as flat properties for temperature, pressure,
 * path length and two gas simulation values, and keeps a second EnvironmentData as a baseline.
 * Create fills EnvironmentData, while OriginalEnvironmentData stays null until
 * SetOriginalEnvironmentData stores a Clone of the current entity; calling it once the values are
 * loaded fixes the baseline that later edits are compared with. Each plain property reads and
 * writes the current entity behind a null check. Each Original* property reads and writes the
 * baseline, falling back to the current entity when no baseline exists yet. None of these setters
 * raise change notifications themselves.
 */
using CommunityToolkit.Mvvm.ComponentModel;
using System;
using System.Diagnostics.CodeAnalysis;
using TELVANOR.TDLControl.Entity;

namespace TELVANOR.TDLControl.BusinessLayer.Model
{
    [CLSCompliant(false)]
    public class EnvironmentDataModel : ObservableObject, IDisposable
    {
        #region Fields

        /// <summary>
        /// Set by the first Dispose(bool) call, so later calls find it true and skip the body.
        /// </summary>
        private bool m_DisposedValue;

        #endregion

        #region Functions

        /// <summary>
        /// Function that sets the OriginalEnvironmentData from the current EnvironmentData
        /// </summary>
        public void SetOriginalEnvironmentData() => OriginalEnvironmentData = EnvironmentData.Clone() as EnvironmentData;        

        #endregion

        #region Constructor, Destructor, Factory Methods

        /// <summary>
        /// Protected so that outside code goes through Create, which attaches EnvironmentData; a
        /// derived class that calls this directly starts with both entities null and gets only the
        /// getters' fallback values.
        /// </summary>
        protected EnvironmentDataModel()
        {
        }

        public static EnvironmentDataModel Create()
        {
            // The initializer can assign EnvironmentData because its setter is internal;
            // OriginalEnvironmentData is left null, so every Original* getter mirrors the current
            // values until a snapshot is taken.
            EnvironmentDataModel environmentDataModel = new()
            {
                EnvironmentData = new EnvironmentData()
            };

            return environmentDataModel;
        }

        /// <summary>
        /// Only the first call changes anything, and the disposing argument does not alter what
        /// happens.
        /// </summary>
        [ExcludeFromCodeCoverage]
        protected virtual void Dispose(bool disposing)
        {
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
        /// Environment data
        /// </summary>
        public EnvironmentData EnvironmentData { get; internal set; }

        /// <summary>
        /// Environment data
        /// </summary>
        public EnvironmentData OriginalEnvironmentData { get; internal set; }

        #region Temperature properties
        /// <summary>
        /// <summary>
        /// Specifies whether the fixed temperature option is enabled
        /// </summary>
        /// </summary>
        public bool EnableFixedTemperature
        {
            // Reports false when no entity is attached, so a bound control shows the option as off
            // instead of throwing.
            get
            {
                if (EnvironmentData == null)
                    return false;

                return EnvironmentData.EnableFixedTemperature;
            }
            // A write made while no entity is attached is dropped, not kept anywhere.
            set
            {
                if (EnvironmentData != null)
                    EnvironmentData.EnableFixedTemperature = value;
            }
        }

        /// <summary>
        /// Temperature label
        /// </summary>
        public string TemperatureLabel
        {
            // An empty string rather than null keeps text bindings blank when no entity is
            // attached.
            get
            {
                if (EnvironmentData == null)
                    return string.Empty;

                return EnvironmentData.TemperatureLabel;
            }
            set
            {
                if (EnvironmentData != null)
                    EnvironmentData.TemperatureLabel = value;
            }
        }

        /// <summary>
        /// Temperature value
        /// </summary>
        public float TemperatureValue
        {
            // Yields 0f when no entity is attached.
            get
            {
                if (EnvironmentData == null)
                    return default;

                return EnvironmentData.TemperatureValue;
            }
            set
            {
                if (EnvironmentData != null)
                    EnvironmentData.TemperatureValue = value;
            }
        }

        /// <summary>
        /// Original Temperature value
        /// </summary>
        public float OriginalTemperatureValue
        {
            // With no snapshot the baseline is the current value: TemperatureValue 25.5 reads 25.5
            // here. After SetOriginalEnvironmentData, changing TemperatureValue to 30 still leaves
            // this at 25.5.
            get
            {
                if (OriginalEnvironmentData == null)
                    return TemperatureValue;

                return OriginalEnvironmentData.TemperatureValue;
            }
            set
            {
                // Without a snapshot the write lands on the current entity and so also changes
                // TemperatureValue; with a snapshot only the baseline moves.
                if (OriginalEnvironmentData != null)
                    OriginalEnvironmentData.TemperatureValue = value;
                else
                    TemperatureValue = value;
            }
        }
        #endregion

        #region Pressure properties
        /// <summary>
        /// <summary>
        /// Specifies whether the fixed pressure option is enabled
        /// </summary>
        /// </summary>
        public bool EnableFixedPressure
        {
            get
            {
                // Same null rule as the temperature option: no entity means the fixed pressure
                // option reads as off.
                if (EnvironmentData == null)
                    return false;

                return EnvironmentData.EnableFixedPressure;
            }
            set
            {
                if (EnvironmentData != null)
                    EnvironmentData.EnableFixedPressure = value;
            }
        }

        /// <summary>
        /// Pressure label
        /// </summary>
        public string PressureLabel
        {
            get
            {
                if (EnvironmentData == null)
                    return string.Empty;

                return EnvironmentData.PressureLabel;
            }
            set
            {
                if (EnvironmentData != null)
                    EnvironmentData.PressureLabel = value;
            }
        }

        /// <summary>
        /// Pressure value
        /// </summary>
        public float PressureValue
        {
            get
            {
                if (EnvironmentData == null)
                    return default;

                return EnvironmentData.PressureValue;
            }
            set
            {
                if (EnvironmentData != null)
                    EnvironmentData.PressureValue = value;
            }
        }

        /// <summary>
        /// Original Pressure value
        /// </summary>
        public float OriginalPressureValue
        {
            // Same fallback as OriginalTemperatureValue: PressureValue until a snapshot exists,
            // then the value captured in it.
            get
            {
                if (OriginalEnvironmentData == null)
                    return PressureValue;

                return OriginalEnvironmentData.PressureValue;
            }
            set
            {
                // Before a snapshot this writes through to PressureValue, so both properties
                // change together.
                if (OriginalEnvironmentData != null)
                    OriginalEnvironmentData.PressureValue = value;
                else
                    PressureValue = value;
            }
        }
        #endregion

        /// <summary>
        /// Path length
        /// </summary>
        public float PathLength
        {
            get
            {
                // Yields 0f when no entity is attached.
                if (EnvironmentData == null)
                    return default;

                return EnvironmentData.PathLength;
            }
            set
            {
                if (EnvironmentData != null)
                    EnvironmentData.PathLength = value;
            }
        }

        /// <summary>
        /// Original Path length
        /// </summary>
        public float OriginalPathLength
        {
            get
            {
                // Mirrors PathLength until SetOriginalEnvironmentData runs, then keeps the value
                // captured at that moment.
                if (OriginalEnvironmentData == null)
                    return PathLength;

                return OriginalEnvironmentData.PathLength;
            }
            set
            {
                // Without a snapshot the write goes to PathLength on the current entity.
                if (OriginalEnvironmentData != null)
                    OriginalEnvironmentData.PathLength = value;
                else
                    PathLength = value;
            }
        }

        /// <summary>
        /// Simulation 1 label
        /// </summary>
        public string Gas1Label
        {
            get
            {
                // An empty label is returned when no entity is attached.
                if (EnvironmentData == null)
                    return string.Empty;

                return EnvironmentData.Gas1Label;
            }
            set
            {
                if (EnvironmentData != null)
                    EnvironmentData.Gas1Label = value;
            }
        }

        /// <summary>
        /// Simulation value 1
        /// </summary>
        public float Gas1Simulation
        {
            get
            {
                if (EnvironmentData == null)
                    return default;

                return EnvironmentData.Gas1Simulation;
            }
            set
            {
                if (EnvironmentData != null)
                    EnvironmentData.Gas1Simulation = value;
            }
        }

        /// <summary>
        /// Original Gas 1 simulation value
        /// </summary>
        public float OriginalGas1Simulation
        {
            get
            {
                // Follows Gas1Simulation until a snapshot exists; for example, 12.0 before the
                // snapshot and an edit to 15.0 afterwards leaves this reading 12.0.
                if (OriginalEnvironmentData == null)
                    return Gas1Simulation;

                return OriginalEnvironmentData.Gas1Simulation;
            }
            set
            {
                // Before a snapshot this writes through to Gas1Simulation.
                if (OriginalEnvironmentData != null)
                    OriginalEnvironmentData.Gas1Simulation = value;
                else
                    Gas1Simulation = value;
            }
        }
        /// <summary>
        /// Simulation 2 label
        /// </summary>
        public string Gas2Label
        {
            get
            {
                if (EnvironmentData == null)
                    return string.Empty;

                return EnvironmentData.Gas2Label;
            }
            set
            {
                if (EnvironmentData != null)
                    EnvironmentData.Gas2Label = value;
            }
        }

        /// <summary>
        /// Original Gas 2 simulation value
        /// </summary>
        public float OriginalGas2Simulation
        {
            get
            {
                // Falls back to Gas2Simulation, declared below; member order within the class does
                // not affect the lookup.
                if (OriginalEnvironmentData == null)
                    return Gas2Simulation;

                return OriginalEnvironmentData.Gas2Simulation;
            }
            set
            {
                // Before a snapshot this writes through to Gas2Simulation on the current entity.
                if (OriginalEnvironmentData != null)
                    OriginalEnvironmentData.Gas2Simulation = value;
                else
                    Gas2Simulation = value;
            }
        }

        /// <summary>
        /// Simulation value 2
        /// </summary>
        public float Gas2Simulation
        {
            get
            {
                // Yields 0f when no entity is attached.
                if (EnvironmentData == null)
                    return default;

                return EnvironmentData.Gas2Simulation;
            }
            set
            {
                if (EnvironmentData != null)
                    EnvironmentData.Gas2Simulation = value;
            }
        }
        #endregion
    }
}
