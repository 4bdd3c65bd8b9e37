/*
 * Backs status bar state, the alarm text, a final flag, progress and a title, by forwarding each
 * property to a StatusBarData entity that Create attaches.
 */
using System;
using TELVANOR.TDLControl.Entity;

namespace TELVANOR.TDLControl.BusinessLayer.Model
{
	/// <summary>
	/// Unlike the other models here, it does not derive from ObservableObject, so it has no
	/// change-notification members of its own.
	/// </summary>
	[CLSCompliant(false)]
	public class StatusBarModel : IDisposable
	{
        public StatusBarData StatusBarData { get; internal set; } = null!;

        public string AlarmValue
        {
            get => StatusBarData.AlarmValue;
            set => StatusBarData.AlarmValue = value;
        }

        public bool IsFinal
        {
            get => StatusBarData.IsFinal;
            set => StatusBarData.IsFinal = value;
        }

        /// <summary>
        /// No clamping happens here, so a value such as 150 or -5 reaches the entity unchanged.
        /// </summary>
        public double ProgressPercent
        {
            get => StatusBarData.ProgressPercent;
            set => StatusBarData.ProgressPercent = value;
        }

        public string TitleText
        {
            get => StatusBarData.TitleText;
            set => StatusBarData.TitleText = value;
        }

        private bool m_DisposedValue;

		protected StatusBarModel()
        {
        }

		public static StatusBarModel Create()
		{
			var Model = new StatusBarModel();
			Model.StatusBarData = new StatusBarData();
			return Model;
        }

		/// <summary>
		/// Only sets the flag; nothing is released, and repeated calls change nothing.
		/// </summary>
		protected virtual void Dispose(bool disposing)
        {
            if (!m_DisposedValue)
            {
                m_DisposedValue = true;
            }
        }

		public void Dispose()
        {
			this.Dispose(true);
		}
    }
}
