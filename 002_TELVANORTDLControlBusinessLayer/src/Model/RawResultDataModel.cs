/*
 * Wraps a RawResultData entity holding device identity text, two delay values and two capability
 * flags, with an optional snapshot entity taken by SetOriginalRawResultData after Create. The
 * delay values each have an Original property. It reads the snapshot when one exists and otherwise
 * falls back to the current value. Unlike the other snapshot models here, writing an Original
 * property while no snapshot exists changes the current value instead of being dropped. No setter
 * raises PropertyChanged.
 */
using System;
using System.Diagnostics.CodeAnalysis;
using CommunityToolkit.Mvvm.ComponentModel;
using TELVANOR.TDLControl.Entity;

namespace TELVANOR.TDLControl.BusinessLayer.Model
{
    [CLSCompliant(false)]
    public class RawResultDataModel : ObservableObject, IDisposable
    {
        /// <summary>
        /// Set by the first Dispose(bool) call; only that method reads or writes it.
        /// </summary>
        private bool m_DisposedValue;

        /// <summary>
        /// A Clone result of another type becomes null through the as cast, which leaves both
        /// Original delay properties working on the current values.
        /// </summary>
        public void SetOriginalRawResultData()
        {
            OriginalRawResultData = RawResultData.Clone() as RawResultData;
        }

        protected RawResultDataModel()
        {
        }

        public static RawResultDataModel Create()
        {
            var result = new RawResultDataModel
            {
                RawResultData = new RawResultData()
            };

            return result;
        }

        /// <summary>
        /// Only marks the instance disposed; nothing is released.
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

        public RawResultData RawResultData { get; internal set; }

        /// <summary>
        /// Null until SetOriginalRawResultData runs.
        /// </summary>
        public RawResultData OriginalRawResultData { get; internal set; }

        /// <summary>
        /// The identity strings and the capability flags have no Original twins, so only the two
        /// delay values take part in snapshot comparison.
        /// </summary>
        public string MacAddress
        {
            get => RawResultData.MacAddress;
            set => RawResultData.MacAddress = value;
        }

        public string SensorType
        {
            get => RawResultData.SensorType;
            set => RawResultData.SensorType = value;
        }

        public string Gas1Name
        {
            get => RawResultData.Gas1Name;
            set => RawResultData.Gas1Name = value;
        }

        public string Gas2Name
        {
            get => RawResultData.Gas2Name;
            set => RawResultData.Gas2Name = value;
        }

        public float DelaySignal
        {
            get => RawResultData.DelaySignal;
            set => RawResultData.DelaySignal = value;
        }

        /// <summary>
        /// Example: with no snapshot, setting this to 2.5 sets DelaySignal to 2.5, and the getter's
        /// fallback then returns 2.5. With a snapshot, only the snapshot changes.
        /// </summary>
        public float OriginalDelaySignal
        {
            get => OriginalRawResultData?.DelaySignal ?? DelaySignal;
            set
            {
                if (OriginalRawResultData != null)
                {
                    OriginalRawResultData.DelaySignal = value;
                }
                else
                {
                    DelaySignal = value;
                }
            }
        }

        public float DelayReference
        {
            get => RawResultData.DelayReference;
            set => RawResultData.DelayReference = value;
        }

        /// <summary>
        /// Follows the same write-through-when-null rule as OriginalDelaySignal, for
        /// DelayReference.
        /// </summary>
        public float OriginalDelayReference
        {
            get => OriginalRawResultData?.DelayReference ?? DelayReference;
            set
            {
                if (OriginalRawResultData != null)
                {
                    OriginalRawResultData.DelayReference = value;
                }
                else
                {
                    DelayReference = value;
                }
            }
        }

        public bool HasAnalogOut
        {
            get => RawResultData.HasAnalogOut;
            set => RawResultData.HasAnalogOut = value;
        }

        public bool SupportsAnalogOutCalibration
        {
            get => RawResultData.SupportsAnalogOutCalibration;
            set => RawResultData.SupportsAnalogOutCalibration = value;
        }
    }
}
