using System;
using System.Runtime.Serialization;

namespace TELVANOR.TDLControl.Common.Exceptions
{
    /// <summary>
    /// A fault the application cannot carry on from, such as a broken precondition.
    /// </summary>
    [Serializable]
    public class TdlControlFatalException : TdlControlException
    {
        public TdlControlFatalException(string message)
            : base(message) { }

        protected TdlControlFatalException(SerializationInfo info, StreamingContext context)
            : base(info, context) { }
    }
}
