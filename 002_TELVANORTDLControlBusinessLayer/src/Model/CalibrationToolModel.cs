/*
 * Wraps a CalibrationToolData entity so a view model can read and write calibration settings
 * through properties of its own. Create is the way to get an instance and supplies the entity;
 * every forwarding property then reads and writes that entity directly. Dispose only marks the
 * instance as disposed.
 */
using CommunityToolkit.Mvvm.ComponentModel;
using TELVANOR.TDLControl.Entity;
using System;
using System.Collections.ObjectModel;

namespace TELVANOR.TDLControl.BusinessLayer.Model
{
    /// <summary>
    /// MetaClass that binds the business logic to the CalibrationTool ViewModel
    /// </summary>
    [CLSCompliant(false)]
    public class CalibrationToolModel : IDisposable
    {
        #region Constructor
        protected CalibrationToolModel() { } //Protected constructor to prevent creating instance not from factory.
        /// <summary>
        /// Sets CalibrationToolData in the initializer; every forwarding property dereferences it,
        /// so an instance without it would throw on first access.
        /// </summary>
        public static CalibrationToolModel Create()
        {
            return new CalibrationToolModel()
            {
                CalibrationToolData = new CalibrationToolData()
            };
        }
        #endregion

        #region Dispose Pattern
        private bool m_DisposedValue;
        /// <summary>
        /// Sets the disposed flag once; nothing is released and later calls do nothing.
        /// </summary>
        protected virtual void Dispose(bool disposing)
        {
            if (!m_DisposedValue)
            {
                m_DisposedValue = true;
            }
        }
        [System.Diagnostics.CodeAnalysis.ExcludeFromCodeCoverage]
        public void Dispose()
        {
            // Do not change this code. Put cleanup code in 'Dispose(bool disposing)' method
            Dispose(disposing: true);
        }
        #endregion

        #region Properties
        /// <summary>
        /// Only this assembly can replace the entity; the forwarding members act on whichever
        /// instance is current.
        /// </summary>
        public CalibrationToolData CalibrationToolData { get; internal set; }
        #endregion

        #region Forwarding Members
        /// <summary>
        /// Setters write straight to the entity; this class is no ObservableObject and raises no
        /// change notification.
        /// </summary>
        public int AdjustCalSelector
        {
            get
            {
                return CalibrationToolData.AdjustCalSelector;
            }
            set
            {
                CalibrationToolData.AdjustCalSelector = value;
            }
        }

        public float GasPpm
        {
            get
            {
                return CalibrationToolData.GasPpm;
            }
            set
            {
                CalibrationToolData.GasPpm = value;
            }
        }

        public float CalPressure
        {
            get
            {
                return CalibrationToolData.CalPressure;
            }
            set
            {
                CalibrationToolData.CalPressure = value;
            }
        }

        public float CalTemperature
        {
            get
            {
                return CalibrationToolData.CalTemperature;
            }
            set
            {
                CalibrationToolData.CalTemperature = value;
            }
        }

        public float CalPathLength
        {
            get
            {
                return CalibrationToolData.CalPathLength;
            }
            set
            {
                CalibrationToolData.CalPathLength = value;
            }
        }

        /// <summary>
        /// The setter swaps the whole collection reference held by the entity rather than changing
        /// its items.
        /// </summary>
        public ObservableCollection<string> AvailableGases
        {
            get
            {
                return CalibrationToolData.AvailableGases;
            }
            set
            {
                CalibrationToolData.AvailableGases = value;
            }
        }

        public bool HoldOut
        {
            get
            {
                return CalibrationToolData.HoldOut;
            }
            set
            {
                CalibrationToolData.HoldOut = value;
            }
        }
        #endregion        
    }
}
