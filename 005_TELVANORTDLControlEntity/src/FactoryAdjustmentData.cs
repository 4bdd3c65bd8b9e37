using System;

namespace TELVANOR.TDLControl.Entity
{
    /// <summary>
    /// Factory and customer adjustment values plus the reference cell id.
    /// </summary>
    [Serializable]
    public class FactoryAdjustmentData : ICloneable
    {
        public float customerAdjustmentG1; public float customerAdjustmentG2; public float transmissionAdjustment; public int referenceCellId;
        public float CustomerAdjustmentG1 { get => customerAdjustmentG1; set => customerAdjustmentG1 = value; }
        public float CustomerAdjustmentG2 { get => customerAdjustmentG2; set => customerAdjustmentG2 = value; }
        public float TransmissionAdjustment { get => transmissionAdjustment; set => transmissionAdjustment = value; }
        public int ReferenceCellId { get => referenceCellId; set => referenceCellId = value; }

        /// <summary>
        /// Creates a new object that is a copy of the current instance.
        /// </summary>
        /// <returns>A new object that is a copy of this instance.</returns>
        public object Clone()
        {
            // A shallow copy is enough because every field is a value type.
            return MemberwiseClone();
        }
    }
}
