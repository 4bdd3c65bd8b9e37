/*
 * Message carrying one flag, HasAnalogOut, set by the constructor and still settable afterwards.
 */
namespace TELVANOR.TDLControl.UI.Messages
{
    public class ActivateAnalogOutMessage
    {
        public ActivateAnalogOutMessage(bool hasAnalogOut)
        {
            this.HasAnalogOut = hasAnalogOut;
        }

        public bool HasAnalogOut { get; set; }
    }
}
