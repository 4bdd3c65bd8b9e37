using TELVANOR.TDLControl.Common;

namespace TELVANOR.TDLControl.UI
{
    /// <summary>
    /// Holds the application's managers; App creates it once and initialises the log manager.
    /// </summary>
    public class ServiceManager
    {
        private ILogManager logMgr;

        /// <summary>
        /// The log manager, created on first use.
        /// </summary>
        public ILogManager LogMgr => logMgr ??= new LogManager();
    }
}
