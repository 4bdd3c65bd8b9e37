/*
 * Exposes the current spectral temperature and its trend points for charting by forwarding both to
 * a RawResultGraphData entity that Create attaches.
 */
using CommunityToolkit.Mvvm.ComponentModel;
using System;
using System.Collections.ObjectModel;
using System.Diagnostics.CodeAnalysis;
using TELVANOR.TDLControl.Entity;
using TELVANOR.TDLControl.Common.Chart;

namespace TELVANOR.TDLControl.BusinessLayer.Model
{
	[CLSCompliant(false)]
	public class RawResultGraphModel : ObservableObject, IDisposable
	{
		public RawResultGraphData RawResultGraphData { get; internal set; } = null!;

		public float SpectralTemperatureCurrentValue
		{
			// Like the trend collection below, this forwards with no null check, so it depends on
			// the entity that Create attaches.
			get => this.RawResultGraphData.SpectralTemperatureCurrentValue;
			set => this.RawResultGraphData.SpectralTemperatureCurrentValue = value;
		}
		public ObservableCollection<DataPoint> SpectralTemperatureTrendDataPoints
		{
			get => this.RawResultGraphData.SpectralTemperatureTrendDataPoints;
			set => this.RawResultGraphData.SpectralTemperatureTrendDataPoints = value;
		}

		private bool m_DisposedValue;

		protected RawResultGraphModel()
        {
        }

		/// <summary>
		/// The entity must be attached here; both properties dereference it on every access.
		/// </summary>
		public static RawResultGraphModel Create()
		{
			var Model = new RawResultGraphModel();
			Model.RawResultGraphData = new RawResultGraphData();
			return Model;
        }

		/// <summary>
		/// Disposal only sets the flag; it neither clears nor detaches the trend collection.
		/// </summary>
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
