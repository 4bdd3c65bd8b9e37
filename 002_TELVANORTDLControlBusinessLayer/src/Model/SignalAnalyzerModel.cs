/*
 * Exposes a SignalAnalyzerData entity as a model for plotting. It covers three plot families
 * (transmission, absorption and etalon composition), each with a signal and a reference point
 * series and a show flag for each, plus two scalar values. Create attaches a new entity so the
 * properties work at once. Every property forwards to the entity, none raises PropertyChanged, and
 * no snapshot is kept. Dispose only marks the instance.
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
    public class SignalAnalyzerModel : ObservableObject, IDisposable
    {
        /// <summary>
        /// Set by the first Dispose(bool) call; only that method reads or writes it.
        /// </summary>
        private bool m_DisposedValue;

        protected SignalAnalyzerModel()
        {
        }

        public static SignalAnalyzerModel Create()
        {
            var result = new SignalAnalyzerModel
            {
                SignalAnalyzerData = new SignalAnalyzerData()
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
        /// The one entity behind every property; the internal setter lets code in this assembly
        /// replace it.
        /// </summary>
        public SignalAnalyzerData SignalAnalyzerData { get; internal set; }

        /// <summary>
        /// Show flags and point series are separate values, so turning a flag off leaves its points
        /// in the entity.
        /// </summary>
        public bool ShowTransmissionSignalPlot
        {
            get => SignalAnalyzerData.ShowTransmissionSignalPlot;
            set => SignalAnalyzerData.ShowTransmissionSignalPlot = value;
        }

        public bool ShowTransmissionReferencePlot
        {
            get => SignalAnalyzerData.ShowTransmissionReferencePlot;
            set => SignalAnalyzerData.ShowTransmissionReferencePlot = value;
        }

        /// <summary>
        /// The setter swaps the collection reference in the entity, so anything holding the
        /// previous ObservableCollection keeps it, and changes made to the new one do not appear
        /// there.
        /// </summary>
        public ObservableCollection<DataPoint> TransmissionSignalDataPoints
        {
            get => SignalAnalyzerData.TransmissionSignalDataPoints;
            set => SignalAnalyzerData.TransmissionSignalDataPoints = value;
        }

        public ObservableCollection<DataPoint> TransmissionReferenceDataPoints
        {
            get => SignalAnalyzerData.TransmissionReferenceDataPoints;
            set => SignalAnalyzerData.TransmissionReferenceDataPoints = value;
        }

        public bool ShowAbsorptionSignalPlot
        {
            get => SignalAnalyzerData.ShowAbsorptionSignalPlot;
            set => SignalAnalyzerData.ShowAbsorptionSignalPlot = value;
        }

        public bool ShowAbsorptionReferencePlot
        {
            get => SignalAnalyzerData.ShowAbsorptionReferencePlot;
            set => SignalAnalyzerData.ShowAbsorptionReferencePlot = value;
        }

        public ObservableCollection<DataPoint> AbsorptionSignalDataPoints
        {
            get => SignalAnalyzerData.AbsorptionSignalDataPoints;
            set => SignalAnalyzerData.AbsorptionSignalDataPoints = value;
        }

        public ObservableCollection<DataPoint> AbsorptionReferenceDataPoints
        {
            get => SignalAnalyzerData.AbsorptionReferenceDataPoints;
            set => SignalAnalyzerData.AbsorptionReferenceDataPoints = value;
        }

        /// <summary>
        /// RefractiveIndex is a float and WaveNumberPerSample a double; both are stored as given,
        /// without range checks.
        /// </summary>
        public float RefractiveIndex
        {
            get => SignalAnalyzerData.RefractiveIndex;
            set => SignalAnalyzerData.RefractiveIndex = value;
        }

        public double WaveNumberPerSample
        {
            get => SignalAnalyzerData.WaveNumberPerSample;
            set => SignalAnalyzerData.WaveNumberPerSample = value;
        }

        /// <summary>
        /// The etalon composition flags and series follow the same split between flag and points as
        /// the transmission and absorption ones.
        /// </summary>
        public bool ShowEtalonCompositionSignalPlot
        {
            get => SignalAnalyzerData.ShowEtalonCompositionSignalPlot;
            set => SignalAnalyzerData.ShowEtalonCompositionSignalPlot = value;
        }

        public bool ShowEtalonCompositionReferencePlot
        {
            get => SignalAnalyzerData.ShowEtalonCompositionReferencePlot;
            set => SignalAnalyzerData.ShowEtalonCompositionReferencePlot = value;
        }

        public ObservableCollection<DataPoint> EtalonCompositionSignalDataPoints
        {
            get => SignalAnalyzerData.EtalonCompositionSignalDataPoints;
            set => SignalAnalyzerData.EtalonCompositionSignalDataPoints = value;
        }

        public ObservableCollection<DataPoint> EtalonCompositionReferenceDataPoints
        {
            get => SignalAnalyzerData.EtalonCompositionReferenceDataPoints;
            set => SignalAnalyzerData.EtalonCompositionReferenceDataPoints = value;
        }
    }
}
