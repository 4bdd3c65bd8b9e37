using TELVANOR.TDLControl.Common.Exceptions;
using System;

namespace TELVANOR.TDLControl.Common
{
    public sealed class FatalFault
    {
        /// <summary>
        /// Public entry point; it forwards to the private constructor, which records the exception
        /// and its chain of inner exceptions.
        /// </summary>
        public FatalFault(TdlControlFatalException serverException)
          : this((Exception)serverException)
        {
            SanityChecks.Requires<TdlControlFatalException>(serverException != null, "serverException is null");
        }

        public FatalFault()
        {
        }

        /// <summary>Initializes a new instance of the FatalFault class.</summary>
        /// <param name="serverException">The exception.</param>
        private FatalFault(Exception serverException)
        {
            // The if below still guards the assignment, so a null exception leaves every property
            // unset.
            SanityChecks.Requires<TdlControlFatalException>(serverException != null, "serverException is null");

            if (serverException != null)
            {
                AssignExceptionData(serverException);
            }
        }

        /// <summary>Gets or sets the call stack of the exception as sent from the server.</summary>
        public string CallStack { get; internal set; }

        /// <summary>
        /// Gets or sets the fault that caused the current fault to be thrown.
        /// </summary>
        public FatalFault InnerFault { get; internal set; }

        /// <summary>Gets or sets the message as sent from the server.</summary>
        public string Message { get; internal set; }

        /// <summary>
        /// Gets or sets the full name of the exception subclass thrown by the server.
        /// </summary>
        public string OriginalExceptionType { get; internal set; }

        /// <summary>
        /// Returns an instance of TdlControlFatalException, based on the fault data of this instance.
        /// </summary>
        /// <returns>An instance of the TdlControlFatalException class.</returns>
        public TdlControlFatalException RecreateException()
        {
            // Only the innermost fault is kept in the new exception; the outer messages and the
            // type of the exception first thrown are lost.
            return new TdlControlFatalException(FormatInnermostFault());
        }

        public override string ToString()
        {
            return FormatInnermostFault();
        }

        /// <summary>Assign the relevant values from the exception.</summary>
        /// <param name="exception">The exception to assign the values from.</param>
        private void AssignExceptionData(Exception exception)
        {
            OriginalExceptionType = exception.GetType().FullName;
            Message = exception.Message;
            CallStack = exception.StackTrace;

            if (exception.InnerException != null)
            {
                // Wraps each inner exception in turn, so the chain of faults has one link per
                // level of InnerException.
                InnerFault = new FatalFault(exception.InnerException);
            }
        }

        /// <summary>
        /// Recursively traverses the InnerFault links, returning the formatted Message and Stacktrace of the innermost instance.
        /// </summary>
        /// <returns>The formatted Message and Stacktrace of the innermost instance.</returns>
        private string FormatInnermostFault()
        {
            // Walks down to the deepest fault, the one with no InnerFault, so the report names the
            // root cause and not the outermost wrapper.
            if (InnerFault != null)
            {
                return InnerFault.FormatInnermostFault();
            }

            // Layout: type line, blank line, message line, blank line, then the stack trace
            // appended right after "Server stacktrace:" with no separator.
            return
              new System.Text.StringBuilder()
                .Append("Fatal exception on application server: ")
                .Append(OriginalExceptionType)
                .Append("\r\n\r\n")
                .Append("Server exception message: ")
                .Append(Message)
                .Append("\r\n\r\n")
                .Append("Server stacktrace:")
                .Append(CallStack)
                .ToString();
        }
    }
}
