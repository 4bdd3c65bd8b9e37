/*
 * Message carrying a new and a previous gas type as plain integers.
 */
namespace TELVANOR.TDLControl.UI.Messages
{
    public class GasTypeChangedMessage
    {
        public int GasType { get; set; }
        public int PreviousGasType { get; set; }

        /// <summary>
        /// The new value comes first and the previous one second.
        /// </summary>
        public GasTypeChangedMessage(int gasType, int previousGasType)
        {
            GasType = gasType;
            PreviousGasType = previousGasType;
        }
    }
}
