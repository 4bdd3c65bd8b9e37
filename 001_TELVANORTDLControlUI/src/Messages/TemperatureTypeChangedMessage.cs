/*
 * Message carrying a new and a previous temperature type as plain integers.
 */
namespace TELVANOR.TDLControl.UI.Messages
{
    public class TemperatureTypeChangedMessage
    {
        public int TemperatureType { get; set; }
        public int PreviousTemperatureType { get; set; }

        /// <summary>
        /// The constructor takes the new temperature type first and the previous one second,
        /// matching the property order.
        /// </summary>
        public TemperatureTypeChangedMessage(int temperatureType, int previousTemperatureType)
        {
            TemperatureType = temperatureType;
            PreviousTemperatureType = previousTemperatureType;
        }
    }
}
