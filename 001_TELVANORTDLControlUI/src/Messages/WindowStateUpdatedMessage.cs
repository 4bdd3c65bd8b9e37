/*
 * Holds no fields; receivers act on the message type itself.
 */
namespace TELVANOR.TDLControl.UI.Messages
{
    public class WindowStateUpdatedMessage
    {
        public WindowStateUpdatedMessage()
        {
        }
    }
}
