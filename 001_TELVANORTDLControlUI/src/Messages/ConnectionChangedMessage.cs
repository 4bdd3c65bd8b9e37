/*
 * Message carrying one device identifier string, stored exactly as passed in.
 */
namespace TELVANOR.TDLControl.UI.Messages
{
    public class ConnectionChangedMessage
    {
        public string DeviceId { get; set; }

        public ConnectionChangedMessage(string deviceId)
        {
            DeviceId = deviceId;
        }
    }
}
