/*
 * Holds data-logging settings: an interval starting at -1 rather than 0, and a fill state starting
 * at zero.
 */
namespace TELVANOR.TDLControl.Entity
{
    public class DataLogging
    {
        private int spcInterval = -1;
        private float spcFillState;

        public int SpcInterval { get => spcInterval; set => spcInterval = value; }
        public float SpcFillState { get => spcFillState; set => spcFillState = value; }
    }
}
