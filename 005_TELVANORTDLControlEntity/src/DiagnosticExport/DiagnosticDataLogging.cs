namespace TELVANOR.TDLControl.Entity.DiagnosticExport
{
    /// <summary>
    /// Class to store the data logging settings for the diagnostic export.
    /// </summary>
    public class DiagnosticDataLogging
    {
        /// <summary>
        /// Both values are set only through this constructor. The class has no parameterless
        /// constructor, so a serializer needing one cannot create it.
        /// </summary>
        public DiagnosticDataLogging(int spcinterval, float spcfillstate)
        {
            SPCInterval = spcinterval;
            SPCFillState = spcfillstate;
        }

        public int SPCInterval { get; set; }

        public float SPCFillState { get; set; }        
    }
}
