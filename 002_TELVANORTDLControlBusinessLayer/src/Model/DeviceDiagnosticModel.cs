/*
 * Exposes a device's serial, article, order and shaft numbers plus production state text by
 * forwarding each property to a DeviceDiagnosticData entity that Create attaches; the model keeps
 * no values of its own.
 */
using CommunityToolkit.Mvvm.ComponentModel;
using System;
using System.Diagnostics.CodeAnalysis;
using TELVANOR.TDLControl.Entity;

namespace TELVANOR.TDLControl.BusinessLayer.Model
{
	[CLSCompliant(false)]
	public class DeviceDiagnosticModel : ObservableObject, IDisposable
	{
		/// <summary>
		/// Create always sets this; the properties below have no null check, so they throw
		/// NullReferenceException if code in this assembly clears it.
		/// </summary>
		public DeviceDiagnosticData DeviceDiagnosticData { get; internal set; } = null!;

		/// <summary>
		/// Each setter writes straight into the entity, and this class itself raises no
		/// PropertyChanged event for the change.
		/// </summary>
		public string SerialNumberValue
		{
			get => this.DeviceDiagnosticData.SerialNumberValue;
			set => this.DeviceDiagnosticData.SerialNumberValue = value;
		}
		public string ArticleNumberValue
		{
			get => this.DeviceDiagnosticData.ArticleNumberValue;
			set => this.DeviceDiagnosticData.ArticleNumberValue = value;
		}
		public string OrderNumberValue
		{
			get => this.DeviceDiagnosticData.OrderNumberValue;
			set => this.DeviceDiagnosticData.OrderNumberValue = value;
		}
		public string SerialShaftValue
		{
			get => this.DeviceDiagnosticData.SerialShaftValue;
			set => this.DeviceDiagnosticData.SerialShaftValue = value;
		}
		public string ProductionStateLabel
		{
			get => this.DeviceDiagnosticData.ProductionStateLabel;
			set => this.DeviceDiagnosticData.ProductionStateLabel = value;
		}
		public string ProductionStateValue
		{
			get => this.DeviceDiagnosticData.ProductionStateValue;
			set => this.DeviceDiagnosticData.ProductionStateValue = value;
		}

		private bool m_DisposedValue;

		protected DeviceDiagnosticModel()
        {
        }

		public static DeviceDiagnosticModel Create()
		{
			var Model = new DeviceDiagnosticModel();
			Model.DeviceDiagnosticData = new DeviceDiagnosticData();
			return Model;
        }

		/// <summary>
		/// Disposal only marks the instance; there is nothing to release, and later calls do
		/// nothing.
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
