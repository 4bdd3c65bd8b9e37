/*
 * Converts temperatures between Celsius and Fahrenheit. The units are passed as
 * EnumTemperatureType integers, and conversions go through Celsius. A helper rebuilds a plotted
 * trend series in a new unit.
 */
using TELVANOR.TDLControl.Common.Enums;
using TELVANOR.TDLControl.Common.RangeObservableCollection;
using OxyPlot;
using System.Collections.Generic;
using UnitsNet;

namespace TELVANOR.TDLControl.Common.Utilities
{
    public static class TemperatureConverter
    {
        /// <summary>
        /// Only Fahrenheit triggers a conversion; any other unit code is treated as Celsius and the
        /// value is returned unchanged.
        /// </summary>
        public static float ConvertFromCelsius(float valueToConvert, int unitToConvertTo) =>
            unitToConvertTo == (int)EnumTemperatureType.Fahrenheit
                ? (float)Temperature.FromDegreesCelsius(valueToConvert).DegreesFahrenheit
                : valueToConvert;

        /// <summary>
        /// As above, only the Fahrenheit code converts; other codes pass the value through
        /// unchanged.
        /// </summary>
        public static float ConvertToCelsius(float valueToConvert, int unitToConvertFrom) =>
            unitToConvertFrom == (int)EnumTemperatureType.Fahrenheit
                ? (float)UnitsNet.Temperature.FromDegreesFahrenheit(valueToConvert).DegreesCelsius
                : valueToConvert;

        public static float ConvertUnits(float valueToConvert, int unitToConvertFrom, int unitToConvertTo)
        {
            if (unitToConvertFrom == unitToConvertTo)
            {
                return valueToConvert;
            }

            // Goes through Celsius: 212 from Fahrenheit becomes 100 Celsius, and then stays 100 if
            // the target is Celsius; 100 Celsius to Fahrenheit gives 212.
            return ConvertFromCelsius(ConvertToCelsius(valueToConvert, unitToConvertFrom), unitToConvertTo);
        }

        [System.CLSCompliant(false)]
        public static RangeObservableCollection<DataPoint> ConvertTemperatureTrendDataPoints(RangeObservableCollection<DataPoint> temperatureTrendDataPoints, int previousTemperatureType, int temperatureType)
        {
            List<DataPoint> updatedDataPoints = new List<DataPoint>();

            foreach (var dataPoint in temperatureTrendDataPoints)
            {
                // Y is narrowed to float before conversion, so precision beyond float is lost; X
                // is kept unchanged.
                float updatedValue = ConvertUnits((float)dataPoint.Y, previousTemperatureType, temperatureType);
                DataPoint newDataPoint = new DataPoint(dataPoint.X, updatedValue);
                updatedDataPoints.Add(newDataPoint);
            }

            // The result is a new collection filled with one AddRange, so the caller's collection
            // is left untouched and listeners on the new one see a single Reset.
            temperatureTrendDataPoints = new RangeObservableCollection<DataPoint>();
            temperatureTrendDataPoints.AddRange(updatedDataPoints);

            return temperatureTrendDataPoints;
        }
    }
}
