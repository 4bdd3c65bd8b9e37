/*
 * Holds editable scan parameters in a ScanParameterData entity and can keep a cloned snapshot of
 * them. Create attaches the working entity, and SetOriginalScanParameterData stores the clone.
 * Each Original property reads the snapshot when one exists and the working value otherwise. Its
 * setter writes to the snapshot when one exists and to the working value otherwise, so before the
 * first snapshot an Original property and its working property act as one. TSetTRef and
 * TLaserActRead have no Original counterpart.
 */
using CommunityToolkit.Mvvm.ComponentModel;
using System;
using System.Diagnostics.CodeAnalysis;
using TELVANOR.TDLControl.Entity;

namespace TELVANOR.TDLControl.BusinessLayer.Model
{
	[CLSCompliant(false)]
	public class ScanParameterModel : ObservableObject, IDisposable
	{
        /// <summary>
        /// Create always sets this, and none of the working properties check it for null.
        /// </summary>
        public ScanParameterData ScanParameterData { get; internal set; } = null!;

        /// <summary>
        /// This stays null until SetOriginalScanParameterData runs. It is also null when Clone
        /// returns something other than a ScanParameterData.
        /// </summary>
        public ScanParameterData? OriginalScanParameterData { get; internal set; }

        public float TLaserSet
        {
            get => this.ScanParameterData.TLaserSet;
            set => this.ScanParameterData.TLaserSet = value;
        }
        public float OriginalTLaserSet
        {
            get => null != this.OriginalScanParameterData ? this.OriginalScanParameterData.TLaserSet : this.TLaserSet;
            // With no snapshot, a write here is not dropped: setting OriginalTLaserSet to 25.5
            // also makes TLaserSet read 25.5. After a snapshot exists, the same write changes only
            // the snapshot.
            set { if(null != this.OriginalScanParameterData) { this.OriginalScanParameterData.TLaserSet = value; } else { this.TLaserSet = value; } }
        }
        /// <summary>
        /// There is no Original property for this value or for TLaserActRead, so these two cannot
        /// be read back from the snapshot through this model.
        /// </summary>
        public float TSetTRef
        {
            get => this.ScanParameterData.TSetTRef;
            set => this.ScanParameterData.TSetTRef = value;
        }
        public float TLaserActRead
        {
            get => this.ScanParameterData.TLaserActRead;
            set => this.ScanParameterData.TLaserActRead = value;
        }
        public bool EnableI0Detect
        {
            get => this.ScanParameterData.EnableI0Detect;
            set => this.ScanParameterData.EnableI0Detect = value;
        }
        public bool OriginalEnableI0Detect
        {
            get => null != this.OriginalScanParameterData ? this.OriginalScanParameterData.EnableI0Detect : this.EnableI0Detect;
            // The Enable switches below follow the same pattern. Before a snapshot,
            // OriginalEnableLaser = false turns EnableLaser off as well; after a snapshot, it only
            // changes the snapshot.
            set { if(null != this.OriginalScanParameterData) { this.OriginalScanParameterData.EnableI0Detect = value; } else { this.EnableI0Detect = value; } }
        }
        public bool EnableTMeas
        {
            get => this.ScanParameterData.EnableTMeas;
            set => this.ScanParameterData.EnableTMeas = value;
        }
        public bool OriginalEnableTMeas
        {
            get => null != this.OriginalScanParameterData ? this.OriginalScanParameterData.EnableTMeas : this.EnableTMeas;
            set { if(null != this.OriginalScanParameterData) { this.OriginalScanParameterData.EnableTMeas = value; } else { this.EnableTMeas = value; } }
        }
        public bool EnableTec
        {
            get => this.ScanParameterData.EnableTec;
            set => this.ScanParameterData.EnableTec = value;
        }
        public bool OriginalEnableTec
        {
            get => null != this.OriginalScanParameterData ? this.OriginalScanParameterData.EnableTec : this.EnableTec;
            set { if(null != this.OriginalScanParameterData) { this.OriginalScanParameterData.EnableTec = value; } else { this.EnableTec = value; } }
        }
        public bool EnableLaser
        {
            get => this.ScanParameterData.EnableLaser;
            set => this.ScanParameterData.EnableLaser = value;
        }
        public bool OriginalEnableLaser
        {
            get => null != this.OriginalScanParameterData ? this.OriginalScanParameterData.EnableLaser : this.EnableLaser;
            set { if(null != this.OriginalScanParameterData) { this.OriginalScanParameterData.EnableLaser = value; } else { this.EnableLaser = value; } }
        }
        public bool EnableAverage
        {
            get => this.ScanParameterData.EnableAverage;
            set => this.ScanParameterData.EnableAverage = value;
        }
        public bool OriginalEnableAverage
        {
            get => null != this.OriginalScanParameterData ? this.OriginalScanParameterData.EnableAverage : this.EnableAverage;
            set { if(null != this.OriginalScanParameterData) { this.OriginalScanParameterData.EnableAverage = value; } else { this.EnableAverage = value; } }
        }
        public bool EnableFilterView
        {
            get => this.ScanParameterData.EnableFilterView;
            set => this.ScanParameterData.EnableFilterView = value;
        }
        public bool OriginalEnableFilterView
        {
            get => null != this.OriginalScanParameterData ? this.OriginalScanParameterData.EnableFilterView : this.EnableFilterView;
            set { if(null != this.OriginalScanParameterData) { this.OriginalScanParameterData.EnableFilterView = value; } else { this.EnableFilterView = value; } }
        }
        public int StartIndex
        {
            get => this.ScanParameterData.StartIndex;
            set => this.ScanParameterData.StartIndex = value;
        }
        public int OriginalStartIndex
        {
            get => null != this.OriginalScanParameterData ? this.OriginalScanParameterData.StartIndex : this.StartIndex;
            // Example: with no snapshot and StartIndex at 10, this reads 10. After
            // SetOriginalScanParameterData runs, setting OriginalStartIndex to 20 writes only to
            // the snapshot and leaves StartIndex at 10.
            set { if(null != this.OriginalScanParameterData) { this.OriginalScanParameterData.StartIndex = value; } else { this.StartIndex = value; } }
        }
        /// <summary>
        /// StartIndex, SampleCount, MeasIntMs and XOffset are stored independently. This class
        /// checks no range and no relation between them, so zero or negative values pass through
        /// unchanged.
        /// </summary>
        public int SampleCount
        {
            get => this.ScanParameterData.SampleCount;
            set => this.ScanParameterData.SampleCount = value;
        }
        public int OriginalSampleCount
        {
            get => null != this.OriginalScanParameterData ? this.OriginalScanParameterData.SampleCount : this.SampleCount;
            set { if(null != this.OriginalScanParameterData) { this.OriginalScanParameterData.SampleCount = value; } else { this.SampleCount = value; } }
        }
        public int MeasIntMs
        {
            get => this.ScanParameterData.MeasIntMs;
            set => this.ScanParameterData.MeasIntMs = value;
        }
        public int OriginalMeasIntMs
        {
            get => null != this.OriginalScanParameterData ? this.OriginalScanParameterData.MeasIntMs : this.MeasIntMs;
            set { if(null != this.OriginalScanParameterData) { this.OriginalScanParameterData.MeasIntMs = value; } else { this.MeasIntMs = value; } }
        }
        public int XOffset
        {
            get => this.ScanParameterData.XOffset;
            set => this.ScanParameterData.XOffset = value;
        }
        public int OriginalXOffset
        {
            get => null != this.OriginalScanParameterData ? this.OriginalScanParameterData.XOffset : this.XOffset;
            set { if(null != this.OriginalScanParameterData) { this.OriginalScanParameterData.XOffset = value; } else { this.XOffset = value; } }
        }

        private bool m_DisposedValue;

        /// <summary>
        /// Call this once the working values are loaded. Each call replaces the earlier snapshot,
        /// and from then on every Original read and write goes to the object Clone returned.
        /// </summary>
        public void SetOriginalScanParameterData()
        {
            this.OriginalScanParameterData = this.ScanParameterData.Clone() as ScanParameterData;
        }

        protected ScanParameterModel()
        {
        }

		/// <summary>
		/// This attaches only the working entity; no snapshot exists until
		/// SetOriginalScanParameterData is called.
		/// </summary>
		public static ScanParameterModel Create()
		{
			var Model = new ScanParameterModel();
			Model.ScanParameterData = new ScanParameterData();
			return Model;
        }

		/// <summary>
		/// Disposal only sets the flag; the snapshot and working entity stay attached.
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
