namespace TELVANOR.TDLControl.Entity
{
    /// <summary>
    /// Class to store Firmware Diagnostic data
    /// </summary>
    public class FirmwareDiagnosticData
    {
        /// <summary>
        /// bool variable for firm ware version
        /// </summary>
        private bool isOlderFirmware = false;

        /// <summary>
        /// string variable for detailed status.
        /// </summary>
        private string detailedStatusValue = string.Empty;

        /// <summary>
        /// double variable for path length.
        /// </summary>
        private double? pathLengthValue = null;

        /// <summary>
        /// float NSLReference variable.
        /// </summary>
        private float? nslReferenceValue = null;

        /// <summary>
        /// float SNRReference variable.
        /// </summary>
        private float? snrReferenceValue = null;

        /// <summary>
        /// uint operatingHoursDisplay variable.
        /// </summary>
        private uint? operatingHoursValue = null;

        /// <summary>
        /// float variable to store tntc.
        /// </summary>
        private float? tNTCValue = null;

        /// <summary>
        /// float variable to store tlaser.
        /// </summary>
        private float? tLaserSetValue = null;

        /// <summary>
        /// float variable to store tjunction.
        /// </summary>
        private float? tJunctionValue = null;

        /// <summary>
        /// float variable to store tintern.
        /// </summary>
        private float? tInternValue = null;

        /// <summary>
        /// float variable to store pintern.
        /// </summary>
        private float? pInternValue = null;

        /// <summary>
        /// float variable to store i420p.
        /// </summary>
        private float? i420PValue = null;

        /// <summary>
        /// float variable to store i420t.
        /// </summary>
        private float? i420TValue = null;

        /// <summary>
        /// int variable to store itotal.
        /// </summary>
        private uint? iTotalValue = null;

        /// <summary>
        /// int variable to store gasmatrixfield.
        /// </summary>
        private uint? gasMatrixValue = null;

        /// <summary>
        /// float variable to store uVDD.
        /// </summary>
        private float? uVDDValue = null;

        /// <summary>
        /// float variable to store u5v.
        /// </summary>
        private float? u5VValue = null;

        /// <summary>
        /// float variable to store u3v3.
        /// </summary>
        private float? u3V3Value = null;

        /// <summary>
        /// float variable to store upeltier.
        /// </summary>
        private float? uPeltierValue = null;

        /// <summary>
        /// float variable to store ipeltier.
        /// </summary>
        private float? iPeltierValue = null;

        /// <summary>
        /// float Variable to store DLIValue.
        /// </summary>
        private float? dLIValue = null;

        /// <summary>
        /// float Variable to store TTMValue.
        /// </summary>
        private float? tTMValue = null;

        /// <summary>
        /// float Variable to store TMaxExternValue.
        /// </summary>
        private float? tMaxExternValue = null;

        /// <summary>
        /// float Variable to store TMaxInternValue.
        /// </summary>
        private float? tMaxInternValue = null;

        /// <summary>
        /// float Variable to store TMaxJunctionValue.
        /// </summary>
        private float? tMaxJunctionValue = null;

        /// <summary>
        /// Gets or sets the is Older firmware version.
        /// </summary>
        public bool IsOlderFirmWare
        {
            // This is a plain flag with no link to the nullable readings. Setting it does not
            // clear or fill any of them.
            get { return isOlderFirmware; }
            set { isOlderFirmware = value; }
        }

        /// <summary>
        /// Gets or sets the Detailed Status.
        /// </summary>
        public string DetailedStatusValue
        {
            get { return detailedStatusValue; }
            set { detailedStatusValue = value; }
        }

        /// <summary>
        /// Gets or sets the PathLength value.
        /// </summary>
        public double? PathLengthvalue
        {
            get
            {
                // Null means no path length has been assigned. It starts as null, unlike the 0.0f
                // defaults in the other entities.
                return pathLengthValue;
            }
            set
            {
                pathLengthValue = value;
            }
        }

        /// <summary>
        /// Gets or sets the NSLReference value.
        /// </summary>
        public float? NSLReferenceValue
        {
            get { return nslReferenceValue; }
            // All nullable readings in this class start as null. Callers should check HasValue
            // before using .Value, which throws when the value is null.
            set { nslReferenceValue = value; }
        }        

        /// <summary>
        /// Gets or sets the SNRReference value.
        /// </summary>
        public float? SNRReferenceValue
        {
            get { return snrReferenceValue; }
            set { snrReferenceValue = value; }
        }

        /// <summary>
        /// Gets or sets the Operating-Hours value.
        /// </summary>
        public uint? OperatingHoursValue
        {
            get { return operatingHoursValue; }
            // The value is stored as an unsigned int, so it cannot hold a negative count.
            set { operatingHoursValue = value; }
        }         

        /// <summary>
        /// Gets or sets the Tntc fired value.
        /// </summary>
        public float? TNTCValue
        {
            get { return tNTCValue; }
            // Null stays distinct from 0, so a reading of zero degrees is not confused with a
            // missing one.
            set { tNTCValue = value; }
        }       

        /// <summary>
        /// Gets or sets the TLaserSet value
        /// </summary>
        public float? TLaserSetValue
        {
            get { return tLaserSetValue; }
            set { tLaserSetValue = value; }
        }
        
        /// <summary>
        /// Gets or sets the Tjunction value
        /// </summary>
        public float? TJunctionValue
        {
            get { return tJunctionValue; }
            set { tJunctionValue = value; }
        }

        /// <summary>
        /// Gets or sets the Tintern value.
        /// </summary>
        public float? TInternValue
        {
            get { return tInternValue; }
            set { tInternValue = value; }
        }

        /// <summary>
        /// Gets or sets the Pintern value.
        /// </summary>
        public float? PInternValue
        {
            get { return pInternValue; }
            set { pInternValue = value; }
        }

        /// <summary>
        /// Gets or sets the I420_ value.
        /// </summary>
        public float? I420PValue
        {
            get { return i420PValue; }
            set { i420PValue = value; }
        }

        /// <summary>
        /// Gets or sets the I420_T.
        /// </summary>
        public float? I420TValue
        {
            get { return i420TValue; }
            set { i420TValue = value; }
        }

        /// <summary>
        /// Gets or sets the ITotalValue.
        /// </summary>
        public uint? ITotalValue
        {
            get { return iTotalValue; }
            // The value is a nullable unsigned int, unlike the float? readings around it.
            set { iTotalValue = value; }
        }
        
        /// <summary>
        /// Gets or sets the GasMatrix Value
        /// </summary>
        public uint? GasMatrixValue
        {
            get { return gasMatrixValue; }
            // The value is stored exactly as assigned, with no masking or decoding.
            set { gasMatrixValue = value; }
        }
                        
        /// <summary>
        /// Gets or sets the UVDDValue value.
        /// </summary>
        public float? UVDDValue
        {
            get { return uVDDValue; }
            // The value is stored exactly as assigned, with no range check. Null means not set.
            set { uVDDValue = value; }
        }
      
        /// <summary>
        /// Gets or sets the U5Value value.
        /// </summary>
        public float? U5VValue
        {
            get { return u5VValue; }
            set { u5VValue = value; }
        }                
       
        /// <summary>
        /// Gets or sets the U3V3Value value
        /// </summary>
        public float? U3V3Value
        {
            get { return u3V3Value; }
            set { u3V3Value = value; }
        }
      
        /// <summary>
        /// Gets or sets the UPeltierValue.
        /// </summary>
        public float? UPeltierValue
        {
            get { return uPeltierValue; }
            set { uPeltierValue = value; }
        }        

        /// <summary>
        /// Gets or sets the IPeltierValue.
        /// </summary>
        public float? IPeltierValue
        {
            get { return iPeltierValue; }
            set { iPeltierValue = value; }
        }

        /// <summary>
        /// Gets or sets the DLIValue.
        /// </summary>
        public float? DLIValue
        {
            get { return dLIValue; }
            set { dLIValue = value; }
        }
        
        /// <summary>
        /// Gets or sets the TTMValue.
        /// </summary>
        public float? TTMValue
        {
            get { return tTMValue; }
            set { tTMValue = value; }
        }

        /// <summary>
        /// Gets or sets the TMaxExternValue.
        /// </summary>
        public float? TMaxExternValue
        {
            get { return tMaxExternValue; }
            set { tMaxExternValue = value; }
        }

        /// <summary>
        /// Gets or sets the TMaxInternValue.
        /// </summary>
        public float? TMaxInternValue
        {
            get { return tMaxInternValue; }
            set { tMaxInternValue = value; }
        }

        /// <summary>
        /// Gets or sets the TMaxJunctionValue.
        /// </summary>
        public float? TMaxJunctionValue
        {
            get { return tMaxJunctionValue; }
            // The value is stored as given. Nothing here compares it with the matching current
            // reading.
            set { tMaxJunctionValue = value; }
        }       
    }
}
