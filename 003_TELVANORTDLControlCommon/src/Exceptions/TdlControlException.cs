/*
 * Base type for the application's own exceptions; its constructors only pass the message, an inner
 * exception or serialization data on to System.Exception.
 */
using System;
using System.Runtime.Serialization;

namespace TELVANOR.TDLControl.Common.Exceptions
{
    /// <summary>
    /// Root of the application's own exceptions.
    /// </summary>
    [Serializable]
    public class TdlControlException : Exception
    {
        public TdlControlException(string message)
            : base(message) { }

        public TdlControlException(string message, Exception innerException)
            : base(message, innerException) { }

        /// <summary>
        /// Derived serializable exceptions, such as TdlControlFatalException, chain to this
        /// constructor.
        /// </summary>
        protected TdlControlException(SerializationInfo info, StreamingContext context)
            : base(info, context) { }
    }
}
