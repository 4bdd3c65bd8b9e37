using System;
using log4net;
namespace TELVANOR.TDLControl.Common
{
    /// <summary>
    /// Interface for log manager.
    /// </summary>
    public interface ILogManager
    {
        /// <summary>
        /// Gets the log4Net logger.
        /// </summary>
        ILog Logger { get; }

        /// <summary>
        /// Initializes the log manager.
        /// </summary>
        /// <param name="myFileName">Name of the file.</param>
        void Initialize(string myFileName);

        /// <summary>
        /// Writes the debug message.
        /// </summary>
        /// <param name="sMessage">The s message.</param>
        void WriteDebug(string sMessage);

        /// <summary>
        /// Writes the information message.
        /// </summary>
        /// <param name="sMessage">The s message.</param>
        /// <param name="bDebugOnly">if set to <c>true</c> [b debug only].</param>
        void WriteInformation(string sMessage, bool bDebugOnly = true);

        /// <summary>
        /// Writes the warning message.
        /// </summary>
        /// <param name="sMessage">The s message.</param>
        void WriteWarning(string sMessage);

        /// <summary>
        /// Writes the error message.
        /// </summary>
        /// <param name="sMessage">The s message.</param>
        void WriteError(string sMessage);

        /// <summary>
        /// Writes the error message.
        /// </summary>
        /// <param name="sMessage">The s message.</param>
        void WriteError(string sMessage, Exception exception);

        /// <summary>
        /// Writes the error message.
        /// </summary>
        /// <param name="sMessage">The s message.</param>
        void WriteErrorInDebugMode(string sMessage);
    }
}
