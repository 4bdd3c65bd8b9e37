using TELVANOR.TDLControl.Common.Chart;
using System.Collections.ObjectModel;

namespace TELVANOR.TDLControl.Entity
{
    /// <summary>
    /// Class to store SignalAnalyzerPlot data
    /// </summary>
    public class SignalAnalyzerData
    { 
        /// <summary>
        /// bool variable to store Transmission Signal PlotState
        /// </summary>
        private bool showTransmissionSignalPlot = false;

        /// <summary>
        /// bool variable to store Transmission Reference PlotState
        /// </summary>
        private bool showTransmissionReferencePlot = false;

        /// <summary>
        /// ObservableCollection variable for TransmissionSignalDataPoints
        /// </summary>
        private ObservableCollection<DataPoint> transmissionSignalDataPoints = new ObservableCollection<DataPoint>();

        /// <summary>
        /// ObservableCollection variable for TransmissionReferenceDataPoints
        /// </summary>
        private ObservableCollection<DataPoint> transmissionReferenceDataPoints = new ObservableCollection<DataPoint>();

        /// <summary>
        /// bool variable to store Absorption PlotState
        /// </summary>
        private bool showAbsorptionSignalPlot = false;

        /// <summary>
        /// bool variable to store Absorption Reference PlotState
        /// </summary>
        private bool showAbsorptionReferencePlot = false;

        /// <summary>
        /// ObservableCollection Variable for AbsorptionSignalDataPoints
        /// </summary>
        private ObservableCollection<DataPoint> absorptionSignalDataPoints = new ObservableCollection<DataPoint>();

        /// <summary>
        /// ObservableCollection Variable for AbsorptionReferenceDataPoints
        /// </summary>
        private ObservableCollection<DataPoint> absorptionReferenceDataPoints = new ObservableCollection<DataPoint>();

        /// <summary>
        /// float variable to store refractive index
        /// </summary>
        private float refractiveIndex = 0.0f;

        /// <summary>
        /// double variable to store wave number per sample
        /// </summary>
        private double waveNumberPerSample = 0.0f;

        /// <summary>
        /// bool variable to store Etalon Composition Signal PlotState
        /// </summary>
        private bool showEtalonCompositionSignalPlot = false;

        /// <summary>
        /// bool variable to store Etalon Composition Reference PlotState
        /// </summary>
        private bool showEtalonCompositionReferencePlot = false;

        /// <summary>
        /// ObservableCollection for EtalonCompositionSignalDataPoints
        /// </summary>
        private ObservableCollection<DataPoint> etalonCompositionSignalDataPoints = new ObservableCollection<DataPoint>();

        /// <summary>
        /// ObservableCollection for EtalonCompositionReferenceDataPoints
        /// </summary>
        private ObservableCollection<DataPoint> etalonCompositionReferenceDataPoints = new ObservableCollection<DataPoint>();

        /// <summary>
        /// Gets or sets the Plot boolean value of Transmission Signal
        /// </summary>
        public bool ShowTransmissionSignalPlot
        {
            // This visibility flag is separate from the data collection. Hiding a plot keeps its
            // points.
            get
            {
                return showTransmissionSignalPlot;
            }
            set
            {
                showTransmissionSignalPlot = value;
            }
        }

        /// <summary>
        /// Gets or sets the Plot boolean value of Transmission Reference
        /// </summary>
        public bool ShowTransmissionReferencePlot
        {
            get
            {
                return showTransmissionReferencePlot;
            }
            set
            {
                showTransmissionReferencePlot = value;
            }
        }

        /// <summary>
        /// Gets or sets the collection of Transmission Signal Data points
        /// </summary>
        public ObservableCollection<DataPoint> TransmissionSignalDataPoints
        {
            get
            {
                return transmissionSignalDataPoints;
            }
            set
            {
                // Assigning a new collection replaces the reference. Views bound to the old
                // collection keep it unless they read the property again, because this class
                // raises no change notification.
                transmissionSignalDataPoints = value;
            }
        }

        /// <summary>
        /// Gets or sets the collection of Transmission Reference Data points
        /// </summary>
        public ObservableCollection<DataPoint> TransmissionReferenceDataPoints
        {
            get
            {
                return transmissionReferenceDataPoints;
            }
            set
            {
                // This follows the same rule as the signal series: the setter swaps the reference,
                // and a null value is stored as given.
                transmissionReferenceDataPoints = value;
            }
        }

        /// <summary>
        /// Gets or sets the Plot boolean value of Absorption Signal
        /// </summary>
        public bool ShowAbsorptionSignalPlot
        {
            get
            {
                return showAbsorptionSignalPlot;
            }
            set
            {
                showAbsorptionSignalPlot = value;
            }
        }

        /// <summary>
        /// Gets or sets the Plot boolean value of Absorption Reference
        /// </summary>
        public bool ShowAbsorptionReferencePlot
        {
            get
            {
                return showAbsorptionReferencePlot;
            }
            set
            {
                showAbsorptionReferencePlot = value;
            }
        }

        /// <summary>
        /// Gets or sets the collection of Absorption Signal Data points
        /// </summary>
        public ObservableCollection<DataPoint> AbsorptionSignalDataPoints
        {
            get
            {
                // The collection is created with the object, so it is never null unless null is
                // assigned.
                return absorptionSignalDataPoints;
            }
            set
            {
                absorptionSignalDataPoints = value;
            }
        }

        /// <summary>
        /// Gets or sets the collection of Absorption Reference Data points
        /// </summary>
        public ObservableCollection<DataPoint> AbsorptionReferenceDataPoints
        {
            get
            {
                return absorptionReferenceDataPoints;
            }
            set
            {
                absorptionReferenceDataPoints = value;
            }
        }

        /// <summary>
        /// Gets or sets the refractive Index.
        /// </summary>
        public float RefractiveIndex
        {
            get
            {
                return refractiveIndex;
            }
            set
            {
                // The value is stored as given and defaults to 0.0f. Nothing here guards against
                // divide-by-zero for callers that use it.
                refractiveIndex = value;
            }
        }

        /// <summary>
        /// Gets or sets the wave Number per Sample
        /// </summary>
        public double WaveNumberPerSample
        {
            get
            {
                // The field is a double but its initializer is a float literal. 0.0f widens
                // exactly to 0.0.
                return waveNumberPerSample;
            }
            set
            {
                waveNumberPerSample = value;
            }
        }

        /// <summary>
        /// Gets or sets the Plot boolean value of Etalon Composition Signal
        /// </summary>
        public bool ShowEtalonCompositionSignalPlot
        {
            get
            {
                return showEtalonCompositionSignalPlot;
            }
            set
            {
                showEtalonCompositionSignalPlot = value;
            }
        }

        /// <summary>
        /// Gets or sets the Plot boolean value of Etalon Composition Reference
        /// </summary>
        public bool ShowEtalonCompositionReferencePlot
        {
            get
            {
                return showEtalonCompositionReferencePlot;
            }
            set
            {
                showEtalonCompositionReferencePlot = value;
            }
        }

        /// <summary>
        /// Gets or sets the collection of Etalon Composition Signal Data points
        /// </summary>
        public ObservableCollection<DataPoint> EtalonCompositionSignalDataPoints
        {
            get
            {
                return etalonCompositionSignalDataPoints;
            }
            set
            {
                // Each signal and reference pair uses separate collections. Adding to one never
                // changes the other.
                etalonCompositionSignalDataPoints = value;
            }
        }

        /// <summary>
        /// Gets or sets the collection of Etalon Composition Reference Data points
        /// </summary>
        public ObservableCollection<DataPoint> EtalonCompositionReferenceDataPoints
        {
            get
            {
                return etalonCompositionReferenceDataPoints;
            }
            set
            {
                // Assigning a new collection replaces the reference only. The old one is not
                // cleared.
                etalonCompositionReferenceDataPoints = value;
            }
        }
    }    
}
