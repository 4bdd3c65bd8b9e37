/*
 * Keeps three on/off display switches for the raw data tab graph, filter view and the probe and
 * reference plots, each forwarded to a RawDataTabGraphData entity that Create attaches.
 */
using CommunityToolkit.Mvvm.ComponentModel;
using System;
using System.Diagnostics.CodeAnalysis;
using TELVANOR.TDLControl.Entity;

namespace TELVANOR.TDLControl.BusinessLayer.Model
{
	[CLSCompliant(false)]
	public class RawDataTabGraphModel : ObservableObject, IDisposable
	{
		public RawDataTabGraphData RawDataTabGraphData { get; internal set; } = null!;

		/// <summary>
		/// The three switches are independent in this class; setting one leaves the others as they
		/// are.
		/// </summary>
		public bool EnableFilterView
		{
			get => this.RawDataTabGraphData.EnableFilterView;
			set => this.RawDataTabGraphData.EnableFilterView = value;
		}
		public bool ShowRawDataProbePlot
		{
			get => this.RawDataTabGraphData.ShowRawDataProbePlot;
			set => this.RawDataTabGraphData.ShowRawDataProbePlot = value;
		}
		public bool ShowRawDataReferencePlot
		{
			get => this.RawDataTabGraphData.ShowRawDataReferencePlot;
			set => this.RawDataTabGraphData.ShowRawDataReferencePlot = value;
		}

		private bool m_DisposedValue;

		/// <summary>
		/// Protected so the only way to get an instance is Create, which makes sure the entity
		/// exists before any switch is read.
		/// </summary>
		protected RawDataTabGraphModel()
		{
		}

		public static RawDataTabGraphModel Create()
		{
			var Model = new RawDataTabGraphModel();
			Model.RawDataTabGraphData = new RawDataTabGraphData();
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
