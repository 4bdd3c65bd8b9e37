/*
 * Edits factory adjustment values held in a FactoryAdjustmentData entity and can keep a cloned
 * snapshot beside them. Create attaches the working entity, and SetOriginalFactoryAdjustmentData
 * stores the clone. Each Original property reads the snapshot once it exists and otherwise mirrors
 * the working value. The original reference cell id is an exception: it lives in a plain field of
 * this class.
 */
using CommunityToolkit.Mvvm.ComponentModel;
using System;
using TELVANOR.TDLControl.Entity;

namespace TELVANOR.TDLControl.BusinessLayer.Model
{
	/// <summary>
	/// The class does not implement IDisposable, so its Dispose methods run only when called
	/// directly, not from a using block.
	/// </summary>
	[CLSCompliant(false)]
	public class FactoryAdjustmentModel : ObservableObject
	{
        public FactoryAdjustmentData FactoryAdjustmentData { get;  internal set; } = null!;

        /// <summary>
        /// This stays null until SetOriginalFactoryAdjustmentData runs. It is also null if Clone
        /// returns something other than a FactoryAdjustmentData.
        /// </summary>
        public FactoryAdjustmentData? OriginalFactoryAdjustmentData { get; internal set; }

        public float CustomerAdjustmentG1
        {
            get => this.FactoryAdjustmentData.CustomerAdjustmentG1;
            set => this.FactoryAdjustmentData.CustomerAdjustmentG1 = value;
        }
        public float OriginalCustomerAdjustmentG1
        {
            // With no snapshot, the getter mirrors the working value and the setter is ignored: if
            // CustomerAdjustmentG1 is 1.5, this reads 1.5, and setting it to 2.0 still leaves both
            // reading 1.5.
            get => null != this.OriginalFactoryAdjustmentData ? this.OriginalFactoryAdjustmentData.CustomerAdjustmentG1 : this.CustomerAdjustmentG1;
            set { if(null != this.OriginalFactoryAdjustmentData) { this.OriginalFactoryAdjustmentData.CustomerAdjustmentG1 = value; } }
        }
        public float CustomerAdjustmentG2
        {
            get => this.FactoryAdjustmentData.CustomerAdjustmentG2;
            set => this.FactoryAdjustmentData.CustomerAdjustmentG2 = value;
        }
        public float OriginalCustomerAdjustmentG2
        {
            get => null != this.OriginalFactoryAdjustmentData ? this.OriginalFactoryAdjustmentData.CustomerAdjustmentG2 : this.CustomerAdjustmentG2;
            set { if (null != this.OriginalFactoryAdjustmentData) { this.OriginalFactoryAdjustmentData.CustomerAdjustmentG2 = value; } }
        }
        public float TransmissionAdjustment
        {
            get => this.FactoryAdjustmentData.TransmissionAdjustment;
            set => this.FactoryAdjustmentData.TransmissionAdjustment = value;
        }
        public float OriginalTransmissionAdjustment
        {
            get => null != this.OriginalFactoryAdjustmentData ? this.OriginalFactoryAdjustmentData.TransmissionAdjustment : this.TransmissionAdjustment;
            set { if (null != this.OriginalFactoryAdjustmentData) { this.OriginalFactoryAdjustmentData.TransmissionAdjustment = value; } }
        }

        /// <summary>
        /// Starts at 0 and changes only through its setter; the snapshot method never touches it.
        /// </summary>
        private int originalReferenceCellId = 0;
        public int OriginalReferenceCellId
        {
            get => this.originalReferenceCellId; 
            set
            {
                this.originalReferenceCellId = value;
            }
        }
        public int ReferenceCellId
        {
            get => this.FactoryAdjustmentData.ReferenceCellId; 
            set => this.FactoryAdjustmentData.ReferenceCellId = value;
        }

        private bool m_DisposedValue;

        /// <summary>
        /// Each call replaces any earlier snapshot with whatever Clone returns for the working
        /// entity at that moment.
        /// </summary>
        public void SetOriginalFactoryAdjustmentData()
        {
            this.OriginalFactoryAdjustmentData = this.FactoryAdjustmentData.Clone() as FactoryAdjustmentData;
        }

        protected FactoryAdjustmentModel()
        {
        }

        public static FactoryAdjustmentModel Create()
        {
            var Model = new FactoryAdjustmentModel();
            Model.FactoryAdjustmentData = new FactoryAdjustmentData();
            return Model;
        }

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
