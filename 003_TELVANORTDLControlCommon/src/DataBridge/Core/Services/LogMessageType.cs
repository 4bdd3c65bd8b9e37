/*
 * Severity levels for log messages, from Debug up to Error.
 */
namespace DataBridge.Core.Services
{
    public enum LogMessageType
    {
        Debug,
        Information,
        Warning,
        Error
    }
}
