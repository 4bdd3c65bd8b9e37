/*
 * Forwards pressure and temperature readings and their lower and upper limits from an
 * ExternalInMappingData entity, and keeps a second entity as a snapshot of the limits.
 * SetOriginalExternalInMappingData stores the result of cloning the live entity. The Original*
 * limit properties then read and write that snapshot while the plain properties keep acting on the
 * live entity. Before a snapshot exists, each Original* property reads and writes the live limit
 * instead, so both names share one value.
 */
using TELVANOR.TDLControl.Entity;
using System;

namespace TELVANOR.TDLControl.BusinessLayer.Model
{
    /// <summary>
    /// MetaClass that binds the business logic to the ExternalInMapping ViewModel
    /// </summary>
    [CLSCompliant(false)]
    public class ExternalInMappingModel : IDisposable
    {
        #region Constructor
        /// <summary>
        /// Needs ExternalInMappingData set, as Create does, or it throws; calling again replaces
        /// the snapshot with a fresh clone of the current live data. The as cast yields null if
        /// Clone returns another type, leaving the Original* properties on the live values.
        /// </summary>
        public void SetOriginalExternalInMappingData()
        {
            OriginalExternalInMappingData = ExternalInMappingData.Clone() as ExternalInMappingData;
        }

        protected ExternalInMappingModel() { } //Protected constructor to prevent creating instance not from factory.
        /// <summary>
        /// Supplies ExternalInMappingData only; the snapshot stays null until
        /// SetOriginalExternalInMappingData is called.
        /// </summary>
        public static ExternalInMappingModel Create()
        {
            return new ExternalInMappingModel()
            {
                ExternalInMappingData = new ExternalInMappingData()
            };
        }
        #endregion

        #region Dispose Pattern
        private bool m_DisposedValue;
        /// <summary>
        /// Marks the instance disposed once; nothing is released.
        /// </summary>
        protected virtual void Dispose(bool disposing)
        {
            if (!m_DisposedValue)
            {
                m_DisposedValue = true;
            }
        }
        // Do not change this code. Put cleanup code in 'Dispose(bool disposing)' method
        public void Dispose()
        {
            Dispose(disposing: true);
        }
        #endregion

        #region Properties
        /// <summary>
        /// Live values that the plain forwarding properties act on.
        /// </summary>
        public ExternalInMappingData ExternalInMappingData { get; internal set; }

        /// <summary>
        /// Null until SetOriginalExternalInMappingData runs, and null again if Clone does not
        /// return an ExternalInMappingData.
        /// </summary>
        public ExternalInMappingData OriginalExternalInMappingData { get; internal set; }
        #endregion

        #region Forwarding Members
        public float PressureReading
        {
            get
            {
                return ExternalInMappingData.PressureReading;
            }
            set
            {
                ExternalInMappingData.PressureReading = value;
            }
        }

        public float PressureLowerLimit
        {
            get
            {
                return ExternalInMappingData.PressureLowerLimit;
            }
            set
            {
                ExternalInMappingData.PressureLowerLimit = value;
            }
        }

        /// <summary>
        /// Example: with no snapshot, setting this to 2 also makes PressureLowerLimit read 2; after
        /// the snapshot, it changes only the snapshot and PressureLowerLimit keeps its value.
        /// </summary>
        public float OriginalPressureLowerLimit
        {
            get
            {
                return OriginalExternalInMappingData != null ? OriginalExternalInMappingData.PressureLowerLimit : this.PressureLowerLimit;
            }

            set
            {
                if (OriginalExternalInMappingData != null)
                {
                    OriginalExternalInMappingData.PressureLowerLimit = value;

                }
                else
                {
                    PressureLowerLimit = value;
                }
            }
        }

        public float PressureUpperLimit
        {
            get
            {
                return ExternalInMappingData.PressureUpperLimit;
            }
            set
            {
                ExternalInMappingData.PressureUpperLimit = value;
            }
        }

        public float OriginalPressureUpperLimit
        {
            get
            {
                return OriginalExternalInMappingData != null ? OriginalExternalInMappingData.PressureUpperLimit : this.PressureUpperLimit;
            }

            set
            {
                if (OriginalExternalInMappingData != null)
                {
                    OriginalExternalInMappingData.PressureUpperLimit = value;
                }
                else
                {
                    PressureUpperLimit = value;
                }
            }
        }

        /// <summary>
        /// Readings have no Original counterpart and always act on the live entity.
        /// </summary>
        public float TemperatureReading
        {
            get
            {
                return ExternalInMappingData.TemperatureReading;
            }
            set
            {
                ExternalInMappingData.TemperatureReading = value;
            }
        }

        public float TemperatureLowerLimit
        {
            get
            {
                return ExternalInMappingData.TemperatureLowerLimit;
            }
            set
            {
                ExternalInMappingData.TemperatureLowerLimit = value;
            }
        }

        public float OriginalTemperatureLowerLimit
        {
            get
            {
                return OriginalExternalInMappingData != null ? OriginalExternalInMappingData.TemperatureLowerLimit : this.TemperatureLowerLimit;
            }

            set
            {
                if (OriginalExternalInMappingData != null)
                {
                    OriginalExternalInMappingData.TemperatureLowerLimit = value;
                }
                else
                {
                    TemperatureLowerLimit = value;
                }
            }
        }

        public float TemperatureUpperLimit
        {
            get
            {
                return ExternalInMappingData.TemperatureUpperLimit;
            }
            set
            {
                ExternalInMappingData.TemperatureUpperLimit = value;
            }
        }

        public float OriginalTemperatureUpperLimit
        {
            get
            {
                return OriginalExternalInMappingData != null ? OriginalExternalInMappingData.TemperatureUpperLimit : this.TemperatureUpperLimit;
            }

            set
            {
                if (OriginalExternalInMappingData != null)
                {
                    OriginalExternalInMappingData.TemperatureUpperLimit = value;
                }
                else
                {
                    TemperatureUpperLimit = value;
                }
            }
        }
        #endregion
    }
}
