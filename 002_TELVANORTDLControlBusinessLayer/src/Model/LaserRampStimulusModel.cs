/*
 * Wraps a LaserRampStimulusData entity that holds offset, amplitude, exponent, duty cycle and a
 * point series, and keeps an optional snapshot entity for comparison. Create attaches a new
 * entity; SetOriginalLaserRampStimulusData must follow it, since it clones the current entity.
 * Each scalar has a current property on the entity and an Original property on the snapshot. The
 * Original property reads the current value while no snapshot exists and drops writes in that
 * case. No setter raises PropertyChanged.
 */
using System;
using System.Collections.ObjectModel;
using System.Diagnostics.CodeAnalysis;
using CommunityToolkit.Mvvm.ComponentModel;
using TELVANOR.TDLControl.Common.Chart;
using TELVANOR.TDLControl.Entity;

namespace TELVANOR.TDLControl.BusinessLayer.Model
{
    [CLSCompliant(false)]
    public class LaserRampStimulusModel : ObservableObject, IDisposable
    {
        /// <summary>
        /// Set by the first Dispose(bool) call; only that method reads or writes it.
        /// </summary>
        private bool m_DisposedValue;

        /// <summary>
        /// The as cast turns a Clone result of another type into null, which sends every Original
        /// read back to the current values. Throws NullReferenceException if LaserRampStimulusData
        /// is null.
        /// </summary>
        public void SetOriginalLaserRampStimulusData()
        {
            OriginalLaserRampStimulusData = LaserRampStimulusData.Clone() as LaserRampStimulusData;
        }

        protected LaserRampStimulusModel()
        {
        }

        public static LaserRampStimulusModel Create()
        {
            var result = new LaserRampStimulusModel
            {
                LaserRampStimulusData = new LaserRampStimulusData()
            };

            return result;
        }

        /// <summary>
        /// Only marks the instance disposed; disposing is not read and nothing is released.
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
            //// Do not change this code. Put cleanup code in 'Dispose(bool disposing)' method
            Dispose(disposing: true);
        }

        /// <summary>
        /// The current values behind Offset, Amplitude, Exponent, DutyCycle and
        /// LaserRampDataPoints.
        /// </summary>
        public LaserRampStimulusData LaserRampStimulusData { get; internal set; }

        /// <summary>
        /// Null until SetOriginalLaserRampStimulusData runs.
        /// </summary>
        public LaserRampStimulusData OriginalLaserRampStimulusData { get; internal set; }

        public int Offset
        {
            get => LaserRampStimulusData.Offset;
            set => LaserRampStimulusData.Offset = value;
        }

        /// <summary>
        /// Example: before any snapshot, with Offset at 100, this returns 100 and ignores writes.
        /// After the snapshot, reads and writes go to the snapshot's Offset only, and the current
        /// Offset is left untouched.
        /// </summary>
        public int OriginalOffset
        {
            get => OriginalLaserRampStimulusData?.Offset ?? Offset;
            set
            {
                if (OriginalLaserRampStimulusData != null)
                {
                    OriginalLaserRampStimulusData.Offset = value;
                }
            }
        }

        public int Amplitude
        {
            get => LaserRampStimulusData.Amplitude;
            set => LaserRampStimulusData.Amplitude = value;
        }

        public int OriginalAmplitude
        {
            get => OriginalLaserRampStimulusData?.Amplitude ?? Amplitude;
            set
            {
                if (OriginalLaserRampStimulusData != null)
                {
                    OriginalLaserRampStimulusData.Amplitude = value;
                }
            }
        }

        public float Exponent
        {
            get => LaserRampStimulusData.Exponent;
            set => LaserRampStimulusData.Exponent = value;
        }

        public float OriginalExponent
        {
            get => OriginalLaserRampStimulusData?.Exponent ?? Exponent;
            set
            {
                if (OriginalLaserRampStimulusData != null)
                {
                    OriginalLaserRampStimulusData.Exponent = value;
                }
            }
        }

        public int DutyCycle
        {
            get => LaserRampStimulusData.DutyCycle;
            set => LaserRampStimulusData.DutyCycle = value;
        }

        public int OriginalDutyCycle
        {
            get => OriginalLaserRampStimulusData?.DutyCycle ?? DutyCycle;
            set
            {
                if (OriginalLaserRampStimulusData != null)
                {
                    OriginalLaserRampStimulusData.DutyCycle = value;
                }
            }
        }

        /// <summary>
        /// No Original twin. The setter replaces the collection object held by the entity, so a
        /// caller still holding the previous collection will not see changes made to the new one.
        /// </summary>
        public ObservableCollection<DataPoint> LaserRampDataPoints
        {
            get => LaserRampStimulusData.LaserRampDataPoints;
            set => LaserRampStimulusData.LaserRampDataPoints = value;
        }
    }
}
