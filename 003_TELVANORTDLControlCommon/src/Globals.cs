/*
 * Holds process-wide lock objects: one general LockObj and one per event kind. Code elsewhere can
 * serialize work by locking the same shared instance. All are static readonly, so they are never
 * replaced.
 */
namespace TELVANOR.TDLControl.Common
{
    public static class Globals
    {
        public static readonly object LockObj = new object();
        public static readonly object LockObjEnvironment2Event = new object();
        public static readonly object LockObjDiagramm2Event = new object();
        public static readonly object LockObjRawdataEvent = new object();
        public static readonly object LockObjRaiseConnectEvent = new object();
        public static readonly object LockObjRaiseDiagnosticEvent = new object();
        public static readonly object LockObjRaiseProgressEvent = new object();
        public static readonly object LockObjRaiseConfigurationIdEvent = new object();
    }
}
