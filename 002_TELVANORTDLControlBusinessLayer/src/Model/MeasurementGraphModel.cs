/*
 * Forwards plot visibility flags, the coadded scan count and the analysis mode status collection
 * to one MeasurementGraphData entity that Create attaches. Unlike the other models, these
 * properties have no null checks, so each access needs that entity to be present; an instance
 * built through the protected constructor without it fails on first use.
 */
using CommunityToolkit.Mvvm.ComponentModel;
using System;
using System.Diagnostics.CodeAnalysis;
using TELVANOR.TDLControl.Entity;
using TELVANOR.TDLControl.Common.Chart;
using System.Collections.ObjectModel;
using TELVANOR.TDLControl.Common.AnalysisMode;

namespace TELVANOR.TDLControl.BusinessLayer.Model
{
    [CLSCompliant(false)]
    public class MeasurementGraphModel : ObservableObject, IDisposable
    {
        #region Fields

        private bool m_DisposedValue;

        #endregion

        #region Constructor, Destructor, Factory Methods

        /// <summary>
        /// Protected so instances come from Create, the path that guarantees MeasurementGraphData
        /// is set before any property is touched.
        /// </summary>
        protected MeasurementGraphModel()
        {
        }

        public static MeasurementGraphModel Create()
        {
            MeasurementGraphModel measurementGraphModel = new()
            {
                MeasurementGraphData = new MeasurementGraphData()
            };

            return measurementGraphModel;
        }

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
            // Do not change this code. Put cleanup code in 'Dispose(bool disposing)' method
            Dispose(disposing: true);
        }
        #endregion

        #region Properties

        /// <summary>
        /// Measurement Graph data
        /// </summary>
        public MeasurementGraphData MeasurementGraphData { get; internal set; }

        /// <summary>
        /// ShowMeasurementPlot
        /// </summary>
        public bool ShowMeasurementPlot
        {
            get
            {
                // Reads the entity directly; with no entity attached this throws
                // NullReferenceException.
                return MeasurementGraphData.ShowMeasurementPlot;
            }
            set
            {
                MeasurementGraphData.ShowMeasurementPlot = value;
            }
        }

        /// <summary>
        /// ShowSimulationPlot
        /// </summary>
        public bool ShowSimulationPlot
        {
            get
            {
                return MeasurementGraphData.ShowSimulationPlot;
            }
            set
            {
                MeasurementGraphData.ShowSimulationPlot = value;
            }
        }

        /// <summary>
        /// coadded scans
        /// </summary>
        public uint CoaddedScans
        {
            get
            {
                // The count is a uint, so negative values cannot be stored.
                return MeasurementGraphData.CoaddedScans;
            }
            set
            {
                MeasurementGraphData.CoaddedScans = value;
            }
        }

        /// <summary>
        /// Analysis mode with detailed error status
        /// </summary>
        public ObservableCollection<DisplayErrorMode> AnalysisModeWithDetailedStatus
        {
            get
            {
                // Hands out the collection the entity holds, so callers that add or remove items
                // change the entity's data.
                return MeasurementGraphData.AnalysisModeWithDetailedStatus;
            }
            set
            {
                // Replaces the collection on the entity; views bound to the earlier instance are
                // not told of the swap by this model.
                MeasurementGraphData.AnalysisModeWithDetailedStatus = value;
            }
        }

        #endregion
    }
}
