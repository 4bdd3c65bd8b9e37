using TELVANOR.TDLControl.Common.Enums;
using TELVANOR.TDLControl.Common.RangeObservableCollection;
using OxyPlot;
using System.Collections.Generic;
using UnitsNet;

namespace TELVANOR.TDLControl.Common.Utilities
{
    /// <summary>
    /// The device measures in mbar (= hPa); psi is the only other unit shown.
    /// </summary>
    public static class PressureConverter
    {
        /// <summary>
        /// Example: 1013.25 mbar gives 14.696 psi; any unit code but psi returns the value unchanged.
        /// </summary>
        public static float ConvertFromMilliBars(float valueToConvert, int unitToConvertTo) =>
            unitToConvertTo == (int)EnumPressureType.PSI
                ? (float)Pressure.FromMillibars(valueToConvert).PoundsForcePerSquareInch
                : valueToConvert;

        public static float ConvertToMilliBars(float valueToConvert, int unitToConvertFrom) =>
            unitToConvertFrom == (int)EnumPressureType.PSI
                ? (float)Pressure.FromPoundsForcePerSquareInch(valueToConvert).Millibars
                : valueToConvert;

        /// <summary>
        /// Returns a new collection with every Y converted from the previous unit to the current one.
        /// </summary>
        public static RangeObservableCollection<DataPoint> ConvertPressureTrendDataPoints(RangeObservableCollection<DataPoint> pressureTrendDataPoints, int previousPressureType, int pressureType)
        {
            List<DataPoint> updatedDataPoints = new List<DataPoint>();
            foreach (var dataPoint in pressureTrendDataPoints)
            {
                float updatedValue = previousPressureType == pressureType
                    ? (float)dataPoint.Y
                    : ConvertFromMilliBars(ConvertToMilliBars((float)dataPoint.Y, previousPressureType), pressureType);
                updatedDataPoints.Add(new DataPoint(dataPoint.X, updatedValue));
            }

            var convertedDataPoints = new RangeObservableCollection<DataPoint>();
            convertedDataPoints.AddRange(updatedDataPoints);
            return convertedDataPoints;
        }
    }
}
