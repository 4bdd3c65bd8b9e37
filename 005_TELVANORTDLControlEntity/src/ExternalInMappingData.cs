/*
 * Holds the external input readings with lower and upper limits for pressure and temperature, plus
 * a separate holder for their trend chart points and visibility flags. The mapping class can be
 * cloned; the graph class has no copy method, so sharing an instance shares its collections.
 */
using TELVANOR.TDLControl.Common.Chart;
using System;
using System.Collections.ObjectModel;

namespace TELVANOR.TDLControl.Entity
{
    [Serializable]
    public class ExternalInMappingData : ICloneable
    {
        private float pressureReading;

        /// <summary>
        /// No check keeps lower at or below upper; any pair of floats is accepted.
        /// </summary>
        private float pressureLowerLimit;
        private float pressureUpperLimit;

        private float temperatureReading;

        private float temperatureLowerLimit;
        private float temperatureUpperLimit;

        public float PressureReading { get => pressureReading; set => pressureReading = value; }

        public float PressureLowerLimit { get => pressureLowerLimit; set => pressureLowerLimit = value; }
        public float PressureUpperLimit { get => pressureUpperLimit; set => pressureUpperLimit = value; }

        public float TemperatureReading { get => temperatureReading; set => temperatureReading = value; }

        public float TemperatureLowerLimit { get => temperatureLowerLimit; set => temperatureLowerLimit = value; }
        public float TemperatureUpperLimit { get => temperatureUpperLimit; set => temperatureUpperLimit = value; }

        /// <summary>
        /// Creates a new object that is a copy of the current instance.
        /// </summary>
        /// <returns>A new object that is a copy of this instance.</returns>
        public object Clone()
        {
            // MemberwiseClone gives a shallow copy, which here is fully independent because every
            // field is a float; a reference-type field added later would be shared between copies.
            return MemberwiseClone();
        }
    }

    public class ExternalInGraphData
    {
        /// <summary>
        /// Both point collections start empty and non-null; replacing one through its setter leaves
        /// change subscribers on the old collection.
        /// </summary>
        private ObservableCollection<DataPoint> temperatureTrendDataPoints = new();
        private ObservableCollection<DataPoint> pressureTrendDataPoints = new();

        private bool showTemperatureTrend;
        private bool showPressureTrend;

        public bool ShowTemperatureTrend { get => showTemperatureTrend; set => showTemperatureTrend = value; }
        public bool ShowPressureTrend { get => showPressureTrend; set => showPressureTrend = value; }

        public ObservableCollection<DataPoint> TemperatureTrendDataPoints { get => temperatureTrendDataPoints; set => temperatureTrendDataPoints = value; }
        public ObservableCollection<DataPoint> PressureTrendDataPoints { get => pressureTrendDataPoints; set => pressureTrendDataPoints = value; }
    }
}
