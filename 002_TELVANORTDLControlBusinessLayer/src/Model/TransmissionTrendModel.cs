/*
 * Exposes the transmission trend points for a chart through a TransmissionTrendData entity that
 * Create attaches.
 */
using CommunityToolkit.Mvvm.ComponentModel;
using System;
using System.Collections.ObjectModel;
using System.Diagnostics.CodeAnalysis;
using TELVANOR.TDLControl.Common.Chart;
using TELVANOR.TDLControl.Entity;

namespace TELVANOR.TDLControl.BusinessLayer.Model
{
	[CLSCompliant(false)]
	public class TransmissionTrendModel : ObservableObject, IDisposable
	{
		public TransmissionTrendData TransmissionTrendData { get; internal set; } = null!;

		public ObservableCollection<DataPoint> TransmissionTrendDataPoints
		{
			// With no entity attached, the getter returns null despite the non-nullable type,
			// whereas the calibration history model returns an empty collection in that case.
			// Iterating the result in this state therefore throws.
			get => null != this.TransmissionTrendData ? this.TransmissionTrendData.TransmissionTrendDataPoints : null!;
			// With no entity attached, the assigned collection is dropped and not stored anywhere.
			set { if(null != this.TransmissionTrendData) { this.TransmissionTrendData.TransmissionTrendDataPoints = value; } }
		}

		private bool m_DisposedValue;

		protected TransmissionTrendModel()
        {
        }

		public static TransmissionTrendModel Create()
		{
			var Model = new TransmissionTrendModel();
			Model.TransmissionTrendData = new TransmissionTrendData();
			return Model;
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
			this.Dispose(true);
		}
    }
}
