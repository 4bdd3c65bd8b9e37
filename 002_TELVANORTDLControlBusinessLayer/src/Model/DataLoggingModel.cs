/*
 * Exposes the SPC interval and fill state of a DataLogging entity to a view model by forwarding to
 * that entity. Create supplies the entity, and Dispose only sets a flag. Although the class
 * derives from ObservableObject, its forwarding setters write straight to the entity and raise no
 * PropertyChanged themselves.
 */
using CommunityToolkit.Mvvm.ComponentModel;
using TELVANOR.TDLControl.Entity;
using System;

namespace TELVANOR.TDLControl.BusinessLayer.Model
{
    /// <summary>
    /// MetaClass that binds the business logic to the DataLogging ViewModel
    /// </summary>
    [CLSCompliant(false)]
    public class DataLoggingModel : ObservableObject, IDisposable
    {
        #region Constructor
        protected DataLoggingModel() { } //Protected constructor to prevent creating instance not from factory.
        /// <summary>
        /// Sets DataLoggingData before any forwarding property can read it; without it every
        /// property would throw.
        /// </summary>
        public static DataLoggingModel Create()
        {
            return new DataLoggingModel()
            {
                DataLoggingData = new DataLogging()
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
        [System.Diagnostics.CodeAnalysis.ExcludeFromCodeCoverage]
        public void Dispose()
        {
            // Do not change this code. Put cleanup code in 'Dispose(bool disposing)' method
            Dispose(disposing: true);
        }
        #endregion

        #region Properties
        public DataLogging DataLoggingData { get; internal set; }
        #endregion

        #region Forwarding Members
        public int SpcInterval
        {
            get
            {
                return DataLoggingData.SpcInterval;
            }
            set
            {
                DataLoggingData.SpcInterval = value;
            }
        }

        public float SpcFillState
        {
            get
            {
                return DataLoggingData.SpcFillState;
            }
            set
            {
                DataLoggingData.SpcFillState = value;
            }
        }
        #endregion
    }
}
