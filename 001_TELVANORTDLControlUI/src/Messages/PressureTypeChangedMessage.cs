/*
 * Message carrying a new and a previous pressure type as plain integers.
 */
namespace TELVANOR.TDLControl.UI.Messages
{
    public class PressureTypeChangedMessage
    {
        public int PressureType { get; set; }
        public int PreviousPressureType { get; set; }

        /// <summary>
        /// Argument order is the new pressure type, then the previous one.
        /// </summary>
        public PressureTypeChangedMessage(int pressureType, int previousPressureType)
        {
            PressureType = pressureType;
            PreviousPressureType = previousPressureType;
        }
    }
}
