/*
 * Holds raw data graph settings, the co-added scan count plus the analysis mode and detailed
 * status enums, by forwarding each property to a RawDataGraphData entity that Create attaches.
 */
using CommunityToolkit.Mvvm.ComponentModel;
using System;
using System.Diagnostics.CodeAnalysis;
using TELVANOR.TDLControl.Entity;
using TELVANOR.TDLControl.Common.Enums;

namespace TELVANOR.TDLControl.BusinessLayer.Model
{
	[CLSCompliant(false)]
	public class RawDataGraphModel : ObservableObject, IDisposable
	{
		public RawDataGraphData RawDataGraphData { get; internal set; } = null!;

		/// <summary>
		/// Being uint, the count cannot be negative; this class enforces no upper limit.
		/// </summary>
		public uint CoaddedScans
		{
			get => this.RawDataGraphData.CoaddedScans;
			set => this.RawDataGraphData.CoaddedScans = value;
		}
		/// <summary>
		/// Enum values pass through unchecked, so an integer cast to an undeclared member is stored
		/// as given.
		/// </summary>
		public EnumAnalysisMode AnalysisMode
		{
			get => this.RawDataGraphData.AnalysisMode;
			set => this.RawDataGraphData.AnalysisMode = value;
		}
		public EnumDetailedStatus DetailedStatus
		{
			get => this.RawDataGraphData.DetailedStatus;
			set => this.RawDataGraphData.DetailedStatus = value;
		}

		private bool m_DisposedValue;

		protected RawDataGraphModel()
        {
        }

		public static RawDataGraphModel Create()
		{
			var Model = new RawDataGraphModel();
			Model.RawDataGraphData = new RawDataGraphData();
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
