using TELVANOR.TDLControl.Common.RangeObservableCollection;
using OxyPlot;
using System;
using System.Collections.Generic;
using UnitsNet;

namespace TELVANOR.TDLControl.Common.Utilities
{
    /// <summary>
    /// The device measures gas in ppm. The gas type is the index of its unit in
    /// Constants.GasUnits: 0 %, 1 ppm, 2 ppb, 3 dew point in °C (water vapour, which needs the
    /// process pressure).
    /// </summary>
    public static class ConcentrationConverter
    {
        private const int Percent = 0;
        private const int Ppb = 2;
        private const int DewpointCelsius = 3;

        // Magnus formula over water: saturation pressure in hPa = 6.112 * exp(17.62 * T / (243.12 + T)).
        private const double MagnusPressure = 6.112;
        private const double MagnusA = 17.62;
        private const double MagnusB = 243.12;

        /// <summary>
        /// Example: 5000 ppm gives 0.5 % or 5,000,000 ppb; any other unit code returns ppm.
        /// </summary>
        public static float ConvertFromPpm(float ppm, float pressure_hPa, int gasType)
        {
            switch (gasType)
            {
                case Percent:
                    return (float)Ratio.FromPartsPerMillion(ppm).Percent;
                case Ppb:
                    return (float)Ratio.FromPartsPerMillion(ppm).PartsPerBillion;
                case DewpointCelsius:
                    double magnusLog = Math.Log(ppm * 1e-6 * pressure_hPa / MagnusPressure);
                    return (float)(MagnusB * magnusLog / (MagnusA - magnusLog));
                default:
                    return ppm;
            }
        }

        private static float ConvertToPpm(float value, float pressure_hPa, int gasType)
        {
            switch (gasType)
            {
                case Percent:
                    return (float)Ratio.FromPercent(value).PartsPerMillion;
                case Ppb:
                    return (float)Ratio.FromPartsPerBillion(value).PartsPerMillion;
                case DewpointCelsius:
                    double saturationPressure = MagnusPressure * Math.Exp(MagnusA * value / (MagnusB + value));
                    return (float)(saturationPressure / pressure_hPa * 1e6);
                default:
                    return value;
            }
        }

        /// <summary>
        /// Returns a new collection with every Y converted from the previous gas unit to the current one.
        /// </summary>
        public static RangeObservableCollection<DataPoint> ConvertGasPpmTrendDataPoints(RangeObservableCollection<DataPoint> gasPpmTrendDataPoints, float pressure_hPa, int previousGasType, int gasType)
        {
            List<DataPoint> updatedDataPoints = new List<DataPoint>();
            foreach (var dataPoint in gasPpmTrendDataPoints)
            {
                float updatedValue = previousGasType == gasType
                    ? (float)dataPoint.Y
                    : ConvertFromPpm(ConvertToPpm((float)dataPoint.Y, pressure_hPa, previousGasType), pressure_hPa, gasType);
                updatedDataPoints.Add(new DataPoint(dataPoint.X, updatedValue));
            }

            var convertedDataPoints = new RangeObservableCollection<DataPoint>();
            convertedDataPoints.AddRange(updatedDataPoints);
            return convertedDataPoints;
        }
    }
}
