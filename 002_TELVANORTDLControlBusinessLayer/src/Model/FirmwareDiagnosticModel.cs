/*
 * Presents firmware diagnostic readings by forwarding each property to a FirmwareDiagnosticData
 * entity that Create attaches. Most readings are nullable, so the entity can report a missing
 * value as null rather than as zero. The model does no calculation, conversion or range check;
 * each value is stored and returned exactly as the entity holds it. Only the firmware-age flag
 * checks for a missing entity.
 */
using CommunityToolkit.Mvvm.ComponentModel;
using System;
using System.Diagnostics.CodeAnalysis;
using TELVANOR.TDLControl.Entity;

namespace TELVANOR.TDLControl.BusinessLayer.Model
{
	[CLSCompliant(false)]
	public class FirmwareDiagnosticModel : ObservableObject, IDisposable
	{
		/// <summary>
		/// Create always sets this. Only IsOlderFirmWare's getter checks it for null; every other
		/// accessor dereferences it directly.
		/// </summary>
		public FirmwareDiagnosticData FirmwareDiagnosticData { get; internal set; } = null!;

		public bool IsOlderFirmWare
		{
			// The getter reads false when no entity is attached. The setter has no such check, so
			// in that state it throws NullReferenceException.
			get => null != this.FirmwareDiagnosticData ? this.FirmwareDiagnosticData.IsOlderFirmWare : false;
			set => this.FirmwareDiagnosticData.IsOlderFirmWare = value;
		}
		public string DetailedStatusValue
		{
			// Unlike the numeric readings, this status text is a non-nullable string.
			get => this.FirmwareDiagnosticData.DetailedStatusValue;
			set => this.FirmwareDiagnosticData.DetailedStatusValue = value;
		}
		public double? PathLengthValue
		{
			// Maps to the entity's PathLengthvalue member, which is spelled with a lower-case v.
			get => this.FirmwareDiagnosticData.PathLengthvalue;
			set => this.FirmwareDiagnosticData.PathLengthvalue = value;
		}
		public float? NSLReferenceValue
		{
			get => this.FirmwareDiagnosticData.NSLReferenceValue;
			set => this.FirmwareDiagnosticData.NSLReferenceValue = value;
		}
		public float? SNRReferenceValue
		{
			get => this.FirmwareDiagnosticData.SNRReferenceValue;
			set => this.FirmwareDiagnosticData.SNRReferenceValue = value;
		}
		/// <summary>
		/// OperatingHoursValue, ITotalValue and GasMatrixValue are uint? while most other readings
		/// are float?, so these three carry only non-negative whole numbers or null.
		/// </summary>
		public uint? OperatingHoursValue
		{
			get => this.FirmwareDiagnosticData.OperatingHoursValue;
			set => this.FirmwareDiagnosticData.OperatingHoursValue = value;
		}
		public float? TNTCValue
		{
			get => this.FirmwareDiagnosticData.TNTCValue;
			set => this.FirmwareDiagnosticData.TNTCValue = value;
		}
		public float? TLaserSetValue
		{
			get => this.FirmwareDiagnosticData.TLaserSetValue;
			set => this.FirmwareDiagnosticData.TLaserSetValue = value;
		}
		public float? TJunctionValue
		{
			get => this.FirmwareDiagnosticData.TJunctionValue;
			set => this.FirmwareDiagnosticData.TJunctionValue = value;
		}
		public float? TInternValue
		{
			get => this.FirmwareDiagnosticData.TInternValue;
			set => this.FirmwareDiagnosticData.TInternValue = value;
		}
		public float? PInternValue
		{
			get => this.FirmwareDiagnosticData.PInternValue;
			set => this.FirmwareDiagnosticData.PInternValue = value;
		}
		public float? I420PValue
		{
			get => this.FirmwareDiagnosticData.I420PValue;
			set => this.FirmwareDiagnosticData.I420PValue = value;
		}
		public float? I420TValue
		{
			get => this.FirmwareDiagnosticData.I420TValue;
			set => this.FirmwareDiagnosticData.I420TValue = value;
		}
		public uint? ITotalValue
		{
			get => this.FirmwareDiagnosticData.ITotalValue;
			set => this.FirmwareDiagnosticData.ITotalValue = value;
		}
		public uint? GasMatrixValue
		{
			get => this.FirmwareDiagnosticData.GasMatrixValue;
			set => this.FirmwareDiagnosticData.GasMatrixValue = value;
		}
		public float? UVDDValue
		{
			get => this.FirmwareDiagnosticData.UVDDValue;
			set => this.FirmwareDiagnosticData.UVDDValue = value;
		}
		public float? U5VValue
		{
			get => this.FirmwareDiagnosticData.U5VValue;
			set => this.FirmwareDiagnosticData.U5VValue = value;
		}
		public float? U3V3Value
		{
			get => this.FirmwareDiagnosticData.U3V3Value;
			set => this.FirmwareDiagnosticData.U3V3Value = value;
		}
		public float? UPeltierValue
		{
			get => this.FirmwareDiagnosticData.UPeltierValue;
			set => this.FirmwareDiagnosticData.UPeltierValue = value;
		}
		public float? IPeltierValue
		{
			get => this.FirmwareDiagnosticData.IPeltierValue;
			set => this.FirmwareDiagnosticData.IPeltierValue = value;
		}
		public float? DLIValue
		{
			get => this.FirmwareDiagnosticData.DLIValue;
			set => this.FirmwareDiagnosticData.DLIValue = value;
		}
		public float? TTMValue
		{
			get => this.FirmwareDiagnosticData.TTMValue;
			set => this.FirmwareDiagnosticData.TTMValue = value;
		}
		public float? TMaxExternValue
		{
			get => this.FirmwareDiagnosticData.TMaxExternValue;
			set => this.FirmwareDiagnosticData.TMaxExternValue = value;
		}
		public float? TMaxInternValue
		{
			get => this.FirmwareDiagnosticData.TMaxInternValue;
			set => this.FirmwareDiagnosticData.TMaxInternValue = value;
		}
		public float? TMaxJunctionValue
		{
			get => this.FirmwareDiagnosticData.TMaxJunctionValue;
			set => this.FirmwareDiagnosticData.TMaxJunctionValue = value;
		}

		private bool m_DisposedValue;

		/// <summary>
		/// Protected so that an instance exists only through Create, which attaches the entity
		/// before any reading is touched.
		/// </summary>
		protected FirmwareDiagnosticModel()
        {
        }

		public static FirmwareDiagnosticModel Create()
		{
			var Model = new FirmwareDiagnosticModel();
			Model.FirmwareDiagnosticData = new FirmwareDiagnosticData();
			return Model;
        }

		/// <summary>
		/// Disposal only sets the flag; there is nothing to release, and repeated calls are
		/// harmless.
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
