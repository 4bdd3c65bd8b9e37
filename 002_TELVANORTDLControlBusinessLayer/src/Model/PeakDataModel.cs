/*
 * Wraps one PeakData entity, exposing its transition data collection and first peak value, with
 * Create attaching a new entity. Getters fall back to an empty collection or 0 when no entity is
 * attached, and setters then drop the value.
 */
using CommunityToolkit.Mvvm.ComponentModel;
using TELVANOR.TDLControl.Common.RangeObservableCollection;
using TELVANOR.TDLControl.Common;
using TELVANOR.TDLControl.Entity;
using System;
using System.Diagnostics.CodeAnalysis;

namespace TELVANOR.TDLControl.BusinessLayer.Model
{
    [CLSCompliant(false)]
    public class PeakDataModel : ObservableObject, IDisposable
    {
        #region Fields

        private bool m_DisposedValue;

        #endregion

        #region Constructor, Destructor, Factory Methods

        /// <summary>
        /// Protected so instances come from Create, which attaches PeakData.
        /// </summary>
        protected PeakDataModel()
        {
        }

        public static PeakDataModel Create()
        {
            PeakDataModel peakDataModel = new()
            {
                PeakData = new PeakData()
            };

            return peakDataModel;
        }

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
        /// Peak Data
        /// </summary>
        public PeakData PeakData { get; internal set; }

        /// <summary>
        /// Processed peak data collection
        /// </summary>
        public RangeObservableCollection<TransitionData> TransitionDataCollection
        {
            get
            {
                // A fresh empty collection is built on each call when no entity is attached, so
                // items added to it are not kept.
                if (PeakData == null)
                    return new RangeObservableCollection<TransitionData>();

                // Returns the entity's collection, so edits made through it change PeakData.
                return PeakData.TransitionDataCollection;
            }
            set
            {
                if (PeakData != null)
                    PeakData.TransitionDataCollection = value;
            }
        }

        /// <summary>
        /// First Peak Detection
        /// </summary>
        public int FirstPeak
        {
            get
            {
                // Yields 0 when no entity is attached.
                if (PeakData == null)
                    return default;

                return PeakData.FirstPeak;
            }
            set
            {
                // A write is ignored while no entity is attached.
                if (PeakData != null)
                    PeakData.FirstPeak = value;
            }
        }
        #endregion
    }
}
