/*
 * Holds no fields; receivers act on the type alone.
 */
namespace TELVANOR.TDLControl.UI.Messages
{
    public class PressureTypeChangingMessage
    {
        public PressureTypeChangingMessage()
        {
        }
    }
}
