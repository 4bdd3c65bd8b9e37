using CommunityToolkit.Mvvm.ComponentModel;
using System;
using System.Diagnostics.CodeAnalysis;
using TELVANOR.TDLControl.Entity;

namespace TELVANOR.TDLControl.BusinessLayer.Model
{
    /// <summary>
    /// Wraps a TitleBarData entity with the connection state and the title shown in the title bar.
    /// </summary>
    [CLSCompliant(false)]
    public class TitleBarModel : ObservableObject, IDisposable
    {
        #region Fields

        private bool m_DisposedValue;

        #endregion

        #region Constructor, Destructor, Factory Methods

        /// <summary>
        /// Protected so that instances come from Create, which always attaches a TitleBarData.
        /// </summary>
        protected TitleBarModel()
        {
        }

        public static TitleBarModel Create()
        {
            TitleBarModel titleBarModel = new()
            {
                TitleBarData = new TitleBarData()
            };

            return titleBarModel;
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
        /// Title Bar Data
        /// </summary>
        public TitleBarData TitleBarData { get; internal set; }

        /// <summary>
        /// Title Bar Connection State
        /// </summary>
        public bool ConnectionState
        {
            get
            {
                // Reads as disconnected while there is no entity.
                if (TitleBarData == null)
                    return false;

                return TitleBarData.ConnectionState;
            }
            set
            {
                if (TitleBarData != null)
                    TitleBarData.ConnectionState = value;
            }
        }

        /// <summary>
        /// Title bar connected title.
        /// Returns the base title. If connected returns <em>Connected - base title</em>. Where the base title may include the DUT name, and ipaddress
        /// </summary>
        public string? ConnectedTitle
        {
            get
            {
                // Returns null, not an empty string, with no entity, so bindings must accept a
                // null title.
                if (TitleBarData == null)
                    return null;

                return TitleBarData.ConnectedTitle;
            }
            set
            {
                if (TitleBarData != null)
                    TitleBarData.ConnectedTitle = value;
            }
        }
        #endregion

    }
}
