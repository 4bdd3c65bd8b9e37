using System;

namespace TELVANOR.TDLControl.Common.Exceptions
{
    /// <summary>
    /// Precondition checks.
    /// </summary>
    public static class SanityChecks
    {
        /// <summary>
        /// Throws a TException carrying the message when the condition is false.
        /// </summary>
        public static void Requires<TException>(bool condition, string message) where TException : Exception
        {
            if (!condition)
            {
                throw (TException)Activator.CreateInstance(typeof(TException), message);
            }
        }
    }
}
