/*
 * Holds laser ramp settings of offset, amplitude, exponent and duty cycle together with the ramp
 * curve points, and can produce an independent deep copy of itself, collection included.
 */
using TELVANOR.TDLControl.Common;
using TELVANOR.TDLControl.Common.Chart;
using System;
using System.Collections.ObjectModel;
using System.IO;
using System.Runtime.Serialization;

namespace TELVANOR.TDLControl.Entity
{
    [Serializable]
    public class LaserRampStimulusData : ICloneable
    {
        private int offset;
        private int amplitude;
        private float exponent;
        private int dutyCycle;

        private ObservableCollection<DataPoint> laserRampDataPoints = new();

        public int Offset { get => offset; set => offset = value; }
        public int Amplitude { get => amplitude; set => amplitude = value; }
        public float Exponent { get => exponent; set => exponent = value; }
        public int DutyCycle { get => dutyCycle; set => dutyCycle = value; }
        public ObservableCollection<DataPoint> LaserRampDataPoints { get => laserRampDataPoints; set => laserRampDataPoints = value; }

        /// <summary>
        /// Creates a new object that is a copy of the current instance.
        /// </summary>
        /// <returns>A new object that is a copy of this instance.</returns>
        public object Clone()
        {
            // Clone round-trips the object through DataContractSerializer in memory, so the copy
            // gets its own collection and points; every DataPoint must be serializable by that
            // serializer or the call throws.
            using (MemoryStream ms = new())
            {
                DataContractSerializer serializer = new(typeof(LaserRampStimulusData));
                serializer.WriteObject(ms, this);
                // Rewinds the stream after writing, since reading from the end position would find
                // no data.
                ms.Position = 0;

                return serializer.ReadObject(ms);
            }
        }
    }
}
