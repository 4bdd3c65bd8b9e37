/*
 * Turns spectrometer measurement events and chart points into derived spectra and sample indices.
 * Peak wavelengths map to sample indices, optionally shifted by a start index for raw-data plots.
 * A linear baseline fit turns raw points into transmission, and transmission becomes absorption as
 * the negative log of its magnitude. The absorption spectrum then goes through a forward FFT to
 * give a magnitude curve, with its x-axis scaled by the wavenumber step from
 * GetWaveNumberPerSample. All methods are static and share no state.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using UnitsNet;
using System.Numerics;
using mtAnalyzerCom;
using TELVANOR.TDLControl.Common.Chart;
using System.Collections.ObjectModel;
using MathNet.Numerics;
using MathNet.Numerics.IntegralTransforms;

namespace TELVANOR.TDLControl.BusinessLayer
{
    /// <summary>
    /// This class has simple utilities for different business logics
    /// </summary>
    [CLSCompliant(false)]
    public static class CommonUtils
    {
        /// <summary>
        /// Returns, per peak in PeakData order, the index of the sample whose wavelength (intercept
        /// + index × slope) is closest to pos_nm; an empty Measurement gives an empty array.
        /// Example: intercept 1500, slope 0.5, peak 1501.2 gives wavelengths 1500, 1500.5, 1501,
        /// 1501.5 and index 2, as 1501 is 0.2 away and 1501.5 is 0.3.
        /// </summary>
        public static int[] GetPeakPositionsForMeasurementGraph(Diagramm2EventArgs diagramm2EventArgs)
        {
            var startWaveLengthNm = diagramm2EventArgs.SpectralRange.intercept;
            var measurementSampleCount = diagramm2EventArgs.Measurement.Length;
            if (measurementSampleCount <= 0)
            {
                return Array.Empty<int>();
            }

            var wavelengthsPerSampleIndexArray = new float[measurementSampleCount];
            for (int index = 0; index < measurementSampleCount; index++)
            {
                var wavelengthNm = startWaveLengthNm + index * diagramm2EventArgs.SpectralRange.slope;
                wavelengthsPerSampleIndexArray[index] = wavelengthNm;
            }

            var peakCount = diagramm2EventArgs.PeakData.Length;
            var peaksPositions = new int[peakCount];
            for (int peakIndex = 0; peakIndex < peakCount; peakIndex++)
            {
                // OrderBy is stable and IndexOf returns the first match, so ties or repeated
                // wavelengths (slope 0) give the lowest index.
                var peakWavelengthPerSampleIndex = wavelengthsPerSampleIndexArray.OrderBy(n => Math.Abs(n - diagramm2EventArgs.PeakData[peakIndex].pos_nm)).First();
                peaksPositions[peakIndex] = Array.IndexOf(wavelengthsPerSampleIndexArray, peakWavelengthPerSampleIndex);
            }

            return peaksPositions;
        }

        /// <summary>
        /// Shifts each measurement-graph index by startIndex to address the raw-data array: index 2
        /// with startIndex 100 becomes 102.
        /// </summary>
        public static int[] GetPeakPositionsForRawDataGraph(Diagramm2EventArgs diagramm2EventArgs, int startIndex)
        {
            var peakPositions = GetPeakPositionsForMeasurementGraph(diagramm2EventArgs);

            var peakCount = peakPositions.Length;
            if (peakCount <= 0)
            {
                return Array.Empty<int>();
            }

            for (int peakIndex = 0; peakIndex < peakCount; peakIndex++)
            {
                peakPositions[peakIndex] = peakPositions[peakIndex] + startIndex;
            }

            return peakPositions;
        }

        /// <summary>
        /// Converts start and end wavelengths to wavenumbers (1 / wavelength in cm) and divides
        /// their difference by the sample count. Example: start 1000 nm, slope 1, 100 samples gives
        /// end 1100 nm, wavenumbers 10000 and about 9090.9, so about 9.09 per sample. Null input
        /// gives 0; an empty Measurement gives 0/0, which is NaN.
        /// </summary>
        public static double GetWaveNumberPerSample(Diagramm2EventArgs diagramm2EventArgs)
        {
            if (diagramm2EventArgs != null && diagramm2EventArgs.Measurement != null)
            {
                var startWaveLengthNm = diagramm2EventArgs.SpectralRange.intercept;
                var startWaveNumberPerCm = Length.FromNanometers(startWaveLengthNm).Centimeters;
                var measurementSampleCount = diagramm2EventArgs.Measurement.Length;
                var endWaveLengthNm = startWaveLengthNm + measurementSampleCount * diagramm2EventArgs.SpectralRange.slope;
                var endWaveNumberPerCm = Length.FromNanometers(endWaveLengthNm).Centimeters;
                var startWaveNumberPerLambda = 1.0 / startWaveNumberPerCm;
                var endWaveNumberPerLambda = 1.0 / endWaveNumberPerCm;
                var waveNumberPerSample = (startWaveNumberPerLambda - endWaveNumberPerLambda) / measurementSampleCount;
                return waveNumberPerSample;
            }
            return 0.0d;
        }

        /// <summary>
        /// Fits a least-squares line intercept + slope × argument and divides each value by that
        /// line at its argument. Example: (0, 10), (1, 11), (2, 14) fit 9.667 + 2x, so the middle
        /// point becomes 11 / 11.667 ≈ 0.943. Output arguments are the loop index.
        /// </summary>
        public static ObservableCollection<DataPoint>? GetTransmissionDataPoints(
            ObservableCollection<DataPoint>? rawDataDataPoints)
        {
            if (rawDataDataPoints == null)
            {
                return null;
            }
            var rawDataArgumentsList = new List<double>();
            var rawDataValuesList = new List<double>();
            foreach (var dataPoint in rawDataDataPoints)
            {
                rawDataArgumentsList.Add(dataPoint.Argument);
                rawDataValuesList.Add(dataPoint.Value);
            }
            var (intercept, slope) = Fit.Line(rawDataArgumentsList.ToArray(), rawDataValuesList.ToArray());
            var transmissionDataPoints = new ObservableCollection<DataPoint>();
            for (int index = 0; index < rawDataValuesList.Count; index++)
            {
                var transmissionPointValue = rawDataValuesList[index] / (intercept + slope * rawDataArgumentsList[index]);
                var dataPoint =
                    new DataPoint(index, transmissionPointValue);
                transmissionDataPoints.Add(dataPoint);
            }
            return transmissionDataPoints;
        }

        /// <summary>
        /// Computes −ln|T| per point: T = 0.5 gives about 0.693, T = 1 gives 0, T = 0 gives
        /// positive infinity; arguments become the loop index.
        /// </summary>
        public static ObservableCollection<DataPoint>? GetAbsorptionDataPoints(
            ObservableCollection<DataPoint>? transmissionDataPoints)
        {
            if (transmissionDataPoints == null)
            {
                return null;
            }
            var absorptionDataPoints = new ObservableCollection<DataPoint>();
            for (int index = 0; index < transmissionDataPoints.Count; index++)
            {
                var absorptionPointValue = -1 * Math.Log(Math.Abs(transmissionDataPoints[index].Value));
                var dataPoint =
                    new DataPoint(index, absorptionPointValue);
                absorptionDataPoints.Add(dataPoint);
            }

            return absorptionDataPoints;
        }

        /// <summary>
        /// Both collections are read by the same index, so transmission needs at least as many
        /// points as absorption.
        /// </summary>
        public static ObservableCollection<DataPoint>? GetEtalonCompositionDataPoints(
            ObservableCollection<DataPoint>? transmissionDataPoints,
            ObservableCollection<DataPoint>? absorptionDataPoints,
            double waveNumberPerSample,
            int sampleCount,
            float refractiveIndex)
        {
            if (transmissionDataPoints == null
            || absorptionDataPoints == null)
            {
                return null;
            }
            var rawDoubleUnitsList = new List<double>();

            var complexNumbersArray = new Complex[absorptionDataPoints.Count];
            var graphDataPoints = new ObservableCollection<DataPoint>();
            for (int index = 0; index < absorptionDataPoints.Count; index++)
            {
                // Maps argument k to k / (Δν × N × 2n). Example: k 10, Δν 9.09, N 100, n 1.5 gives
                // 10 / 2727 ≈ 0.0037.
                var rawDoubleUnits = absorptionDataPoints[index].Argument / (waveNumberPerSample * sampleCount * refractiveIndex * 2);
                rawDoubleUnitsList.Add(rawDoubleUnits);
                // A negative transmission puts the absorption value on the imaginary axis; its
                // magnitude is unchanged.
                if (transmissionDataPoints[index].Value >= 0)
                {
                    complexNumbersArray[index] = new Complex(absorptionDataPoints[index].Value, 0);
                }
                else
                {
                    complexNumbersArray[index] = new Complex(0, absorptionDataPoints[index].Value);
                }
            }
            // Transforms the array in place, so it must run before the loop reads the bins back.
            Fourier.Forward(complexNumbersArray);
            // Only the first Count / 2 bins are output, integer division, so 9 points give 4.
            for (int rawDoubleUnitsIndex = 0; rawDoubleUnitsIndex < rawDoubleUnitsList.Count / 2; rawDoubleUnitsIndex++)
            {
                var dataPoint =
                    new DataPoint(rawDoubleUnitsList[rawDoubleUnitsIndex], complexNumbersArray[rawDoubleUnitsIndex].Magnitude);
                graphDataPoints.Add(dataPoint);
            }
            return graphDataPoints;
        }
    }
}
