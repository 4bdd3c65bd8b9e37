/*
 * Forwards the trend-display switches and the temperature and pressure trend point collections of
 * an ExternalInGraphData entity to a view model. Create supplies the entity that every property
 * reads and writes, and no state is kept here besides the disposed flag. The setters write through
 * without raising PropertyChanged from this ObservableObject.
 */
using CommunityToolkit.Mvvm.ComponentModel;
using TELVANOR.TDLControl.Common.Chart;
using TELVANOR.TDLControl.Entity;
using System;
using System.Collections.ObjectModel;

namespace TELVANOR.TDLControl.BusinessLayer.Model
{
    /// <summary>
    /// MetaClass that binds the business logic to the ExternalInGraph ViewModel
    /// </summary>
    [CLSCompliant(false)]
    public class ExternalInGraphModel : ObservableObject, IDisposable
    {
        #region Constructor
        protected ExternalInGraphModel() { } //Protected constructor to prevent creating instance not from factory.
        /// <summary>
        /// Supplies ExternalInGraphData so the forwarding properties never dereference null.
        /// </summary>
        public static ExternalInGraphModel Create()
        {
            return new ExternalInGraphModel()
            {
                ExternalInGraphData = new ExternalInGraphData()
            };
        }
        #endregion

        #region Dispose Pattern
        private bool m_DisposedValue;
        [System.Diagnostics.CodeAnalysis.ExcludeFromCodeCoverage]
        protected virtual void Dispose(bool disposing)
        {
            if (!m_DisposedValue)
            {
                m_DisposedValue = true;
            }
        }

        // Do not change this code. Put cleanup code in 'Dispose(bool disposing)' method
        [System.Diagnostics.CodeAnalysis.ExcludeFromCodeCoverage]
        public void Dispose()
        {
            Dispose(disposing: true);
        }
        #endregion

        #region Properties
        /// <summary>
        /// Replaceable only within this assembly; forwarding members follow the current instance.
        /// </summary>
        public ExternalInGraphData ExternalInGraphData { get; internal set; }
        #endregion

        #region Forwarding Members
        public bool ShowTemperatureTrend
        {
            get
            {
                return ExternalInGraphData.ShowTemperatureTrend;
            }
            set
            {
                ExternalInGraphData.ShowTemperatureTrend = value;
            }
        }

        public bool ShowPressureTrend
        {
            get
            {
                return ExternalInGraphData.ShowPressureTrend;
            }
            set
            {
                ExternalInGraphData.ShowPressureTrend = value;
            }
        }

        /// <summary>
        /// May be null; the setter replaces the collection reference held by the entity, so code
        /// holding the previous collection keeps seeing the old items.
        /// </summary>
        public ObservableCollection<DataPoint>? TemperatureTrendDataPoints
        {
            get
            {
                return ExternalInGraphData.TemperatureTrendDataPoints;
            }
            set
            {
                ExternalInGraphData.TemperatureTrendDataPoints = value;
            }
        }

        public ObservableCollection<DataPoint>? PressureTrendDataPoints
        {
            get
            {
                return ExternalInGraphData.PressureTrendDataPoints;
            }
            set
            {
                ExternalInGraphData.PressureTrendDataPoints = value;
            }
        }
        #endregion
    }
}
