/*
 * An empty message class: it carries no data, so only its type tells receivers anything.
 */
namespace TELVANOR.TDLControl.UI
{
    public class FlashSettingsChangedMessage
    {
        public FlashSettingsChangedMessage()
        {
        }
    }
}
