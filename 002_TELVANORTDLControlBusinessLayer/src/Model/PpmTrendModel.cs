/*
 * Exposes one PpmTrendData entity as flat properties for the two gas trend visibility flags,
 * labels and data point series, with Create attaching a new entity. Every property reads and
 * writes through to that entity behind a null check: flags fall back to false, labels to an empty
 * string and series to a new empty collection, while setters drop values when no entity is
 * attached. These setters raise no change notification of their own.
 */
using CommunityToolkit.Mvvm.ComponentModel;
using System;
using System.Diagnostics.CodeAnalysis;
using TELVANOR.TDLControl.Common.Chart;
using System.Collections.ObjectModel;
using TELVANOR.TDLControl.Entity;

namespace TELVANOR.TDLControl.BusinessLayer.Model
{
    [CLSCompliant(false)]
    public class PpmTrendModel : ObservableObject, IDisposable
    {
        #region Fields

        private bool m_DisposedValue;

        #endregion

        #region Constructor, Destructor, Factory Methods

        /// <summary>
        /// Protected so instances come from Create, which attaches PpmTrendData.
        /// </summary>
        protected PpmTrendModel()
        {
        }

        public static PpmTrendModel Create()
        {
            // The internal setter on PpmTrendData lets this initializer assign it while outside
            // assemblies can only read it.
            PpmTrendModel ppmTrendModel = new()
            {
                PpmTrendData = new PpmTrendData()
            };

            return ppmTrendModel;
        }

        [ExcludeFromCodeCoverage]
        protected virtual void Dispose(bool disposing)
        {
            // Only the first call sets the flag; the disposing argument does not change the
            // result.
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
        /// Ppm Trend data
        /// </summary>
        public PpmTrendData PpmTrendData { get; internal set; }

        /// <summary>
        /// ShowGas1Trend
        /// </summary>
        public bool ShowGas1Trend
        {
            get
            {
                // Reports false when no entity is attached, so the gas 1 trend reads as hidden.
                if (PpmTrendData == null)
                    return false;

                return PpmTrendData.ShowGas1Trend;
            }
            set
            {
                if (PpmTrendData != null)
                    PpmTrendData.ShowGas1Trend = value;
            }
        }

        /// <summary>
        /// ShowGas2Trend
        /// </summary>
        public bool ShowGas2Trend
        {
            get
            {
                // Reports false when no entity is attached, so the gas 2 trend reads as hidden.
                if (PpmTrendData == null)
                    return false;

                return PpmTrendData.ShowGas2Trend;
            }
            set
            {
                if (PpmTrendData != null)
                    PpmTrendData.ShowGas2Trend = value;
            }
        }

        /// <summary>
        /// Trend label
        /// </summary>
        public string TrendLabel
        {
            get
            {
                // An empty string keeps a bound title blank when no entity is attached.
                if (PpmTrendData == null)
                    return string.Empty;

                return PpmTrendData.TrendLabel;
            }
            set
            {
                if (PpmTrendData != null)
                    PpmTrendData.TrendLabel = value;
            }
        }

        /// <summary>
        /// Gas 1 label
        /// </summary>
        public string Gas1Label
        {
            get
            {
                // An empty string is returned when no entity is attached.
                if (PpmTrendData == null)
                    return string.Empty;

                return PpmTrendData.Gas1Label;
            }
            set
            {
                if (PpmTrendData != null)
                    PpmTrendData.Gas1Label = value;
            }
        }

        /// <summary>
        /// Gas 2 label
        /// </summary>
        public string Gas2Label
        {
            get
            {
                // An empty string is returned when no entity is attached.
                if (PpmTrendData == null)
                    return string.Empty;

                return PpmTrendData.Gas2Label;
            }
            set
            {
                if (PpmTrendData != null)
                    PpmTrendData.Gas2Label = value;
            }
        }

        /// <summary>
        /// Gas 1 PPM Trend
        /// </summary>
        public ObservableCollection<DataPoint> Gas1PpmTrendDataPoints
        {
            get
            {
                // A new empty collection is built on every call when no entity is attached, so
                // points added to it are not kept and two reads return different instances.
                if (PpmTrendData == null)
                    return new ObservableCollection<DataPoint>();

                return PpmTrendData.Gas1PpmTrendDataPoints;
            }
            set
            {
                // Replaces the series on the entity; views bound to the earlier collection are not
                // told of the swap by this model.
                if (PpmTrendData != null)
                    PpmTrendData.Gas1PpmTrendDataPoints = value;
            }
        }

        /// <summary>
        /// Gas 2 PPM Trend
        /// </summary>
        public ObservableCollection<DataPoint> Gas2PpmTrendDataPoints
        {
            get
            {
                // Same rule as the gas 1 series: a throwaway empty collection when no entity is
                // attached, otherwise the entity's own collection.
                if (PpmTrendData == null)
                    return new ObservableCollection<DataPoint>();

                return PpmTrendData.Gas2PpmTrendDataPoints;
            }
            set
            {
                // A write is dropped while no entity is attached.
                if (PpmTrendData != null)
                    PpmTrendData.Gas2PpmTrendDataPoints = value;
            }
        }
        #endregion

    }
}
