/*
 * Carries a spectral range as center, range, start and stop values by forwarding each one to a
 * SpectralRangeData entity that Create attaches.
 */
using CommunityToolkit.Mvvm.ComponentModel;
using System;
using System.Diagnostics.CodeAnalysis;
using TELVANOR.TDLControl.Entity;

namespace TELVANOR.TDLControl.BusinessLayer.Model
{
	[CLSCompliant(false)]
	public class SpectralRangeModel : ObservableObject, IDisposable
	{
		public SpectralRangeData SpectralRangeData { get;  internal set; } = null!; 

		/// <summary>
		/// This class computes none of the four values from the others and checks no order between
		/// Start and Stop; each setter writes only its own value.
		/// </summary>
		public float Center
		{
			get => this.SpectralRangeData.Center;
			set => this.SpectralRangeData.Center = value;
		}
		public float Range
		{
			get => this.SpectralRangeData.Range;
			set => this.SpectralRangeData.Range = value;
		}
		public float Start
		{
			get => this.SpectralRangeData.Start;
			set => this.SpectralRangeData.Start = value;
		}
		public float Stop
		{
			get => this.SpectralRangeData.Stop;
			set => this.SpectralRangeData.Stop = value;
		}

		private bool m_DisposedValue;

		/// <summary>
		/// Protected so that callers use Create, which guarantees the entity exists before these
		/// unchecked forwards run.
		/// </summary>
		protected SpectralRangeModel()
        {
        }

		public static SpectralRangeModel Create()
		{
			var Model = new SpectralRangeModel();
			Model.SpectralRangeData = new SpectralRangeData();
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
