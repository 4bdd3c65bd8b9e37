/*
 * Wraps a FactoryCalibrationData entity as a model and can also hold a second entity, taken by
 * SetOriginalFactoryCalibrationModelData, to compare against. Create must run first so the current
 * entity exists; the snapshot call then stores whatever Clone returns. Each calibration value has
 * a current property that forwards to the current entity and an Original property that reads the
 * snapshot, falling back to the current value while no snapshot exists. Setters write the entity
 * directly and raise no PropertyChanged, even though the class derives from ObservableObject.
 */
using System;
using CommunityToolkit.Mvvm.ComponentModel;
using TELVANOR.TDLControl.Entity;

namespace TELVANOR.TDLControl.BusinessLayer.Model
{
    [CLSCompliant(false)]
    public class FactoryCalibrationModel : ObservableObject
    {
        /// <summary>
        /// Set by the first Dispose(bool) call; only that method reads or writes it.
        /// </summary>
        private bool m_DisposedValue;

        /// <summary>
        /// The result of Clone is cast with as, so a Clone that returns another type leaves the
        /// snapshot null, and every Original property then falls back to the current value. Throws
        /// NullReferenceException if FactoryCalibrationData is still null.
        /// </summary>
        public void SetOriginalFactoryCalibrationModelData()
        {
            OriginalFactoryCalibrationData = FactoryCalibrationData.Clone() as FactoryCalibrationData;
        }

        /// <summary>
        /// Protected, so Create is the way to get an instance with its entity already attached.
        /// </summary>
        protected FactoryCalibrationModel()
        {
        }

        public static FactoryCalibrationModel Create()
        {
            var result = new FactoryCalibrationModel
            {
                FactoryCalibrationData = new FactoryCalibrationData()
            };

            return result;
        }

        /// <summary>
        /// Only flips m_DisposedValue once; disposing is not read and nothing is released.
        /// </summary>
        protected virtual void Dispose(bool disposing)
        {
            if (!m_DisposedValue)
            {
                m_DisposedValue = true;
            }
        }

        public void Dispose()
        {
            //// Do not change this code. Put cleanup code in 'Dispose(bool disposing)' method
            Dispose(disposing: true);
        }

        /// <summary>
        /// The current values; the internal setter lets code in this assembly replace the whole
        /// entity.
        /// </summary>
        public FactoryCalibrationData FactoryCalibrationData { get; internal set; }

        /// <summary>
        /// Null until the snapshot call runs; every Original getter and setter tests it before
        /// touching it.
        /// </summary>
        public FactoryCalibrationData OriginalFactoryCalibrationData { get; internal set; }

        public float AnalogInTemperature
        {
            get => FactoryCalibrationData.AnalogInTemperature;
            set => FactoryCalibrationData.AnalogInTemperature = value;
        }

        /// <summary>
        /// Example: with no snapshot and AnalogInTemperature at 25, this returns 25. Once a
        /// snapshot exists, it returns the snapshot's field, whatever the current value is. A write
        /// while no snapshot exists is dropped, and the current value stays as it was.
        /// </summary>
        public float OriginalAnalogInTemperature
        {
            get => OriginalFactoryCalibrationData?.AnalogInTemperature ?? AnalogInTemperature;
            set
            {
                if (OriginalFactoryCalibrationData != null)
                {
                    OriginalFactoryCalibrationData.AnalogInTemperature = value;
                }
            }
        }

        public float AnalogInPressure
        {
            get => FactoryCalibrationData.AnalogInPressure;
            set => FactoryCalibrationData.AnalogInPressure = value;
        }

        public float OriginalAnalogInPressure
        {
            get => OriginalFactoryCalibrationData?.AnalogInPressure ?? AnalogInPressure;
            set
            {
                if (OriginalFactoryCalibrationData != null)
                {
                    OriginalFactoryCalibrationData.AnalogInPressure = value;
                }
            }
        }

        /// <summary>
        /// Offset and slope for each output each have an Original twin below that follows the same
        /// fallback and drop-when-null rules.
        /// </summary>
        public float Out1Offset
        {
            get => FactoryCalibrationData.Out1Offset;
            set => FactoryCalibrationData.Out1Offset = value;
        }

        public float OriginalOut1Offset
        {
            get => OriginalFactoryCalibrationData?.Out1Offset ?? Out1Offset;
            set
            {
                if (OriginalFactoryCalibrationData != null)
                {
                    OriginalFactoryCalibrationData.Out1Offset = value;
                }
            }
        }

        public float Out1Slope
        {
            get => FactoryCalibrationData.Out1Slope;
            set => FactoryCalibrationData.Out1Slope = value;
        }

        public float OriginalOut1Slope
        {
            get => OriginalFactoryCalibrationData?.Out1Slope ?? Out1Slope;
            set
            {
                if (OriginalFactoryCalibrationData != null)
                {
                    OriginalFactoryCalibrationData.Out1Slope = value;
                }
            }
        }

        public float Out2Offset
        {
            get => FactoryCalibrationData.Out2Offset;
            set => FactoryCalibrationData.Out2Offset = value;
        }

        public float OriginalOut2Offset
        {
            get => OriginalFactoryCalibrationData?.Out2Offset ?? Out2Offset;
            set
            {
                if (OriginalFactoryCalibrationData != null)
                {
                    OriginalFactoryCalibrationData.Out2Offset = value;
                }
            }
        }

        public float Out2Slope
        {
            get => FactoryCalibrationData.Out2Slope;
            set => FactoryCalibrationData.Out2Slope = value;
        }

        public float OriginalOut2Slope
        {
            get => OriginalFactoryCalibrationData?.Out2Slope ?? Out2Slope;
            set
            {
                if (OriginalFactoryCalibrationData != null)
                {
                    OriginalFactoryCalibrationData.Out2Slope = value;
                }
            }
        }

        /// <summary>
        /// Has no Original counterpart, so the snapshot's copy of this field is not exposed by the
        /// model.
        /// </summary>
        public int EGasCalStatus
        {
            get => FactoryCalibrationData.EGasCalStatus;
            set => FactoryCalibrationData.EGasCalStatus = value;
        }
    }
}
