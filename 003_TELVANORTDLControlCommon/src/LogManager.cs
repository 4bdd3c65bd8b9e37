using System;
using System.Diagnostics;
using System.IO;
using System.Runtime.CompilerServices;
using log4net;
using log4net.Appender;
using log4net.Config;
using log4net.Core;
using log4net.Layout;
using log4net.Repository.Hierarchy;
using TELVANOR.TDLControl.Common;

namespace TELVANOR.TDLControl.Common
{
    [CLSCompliant(false)]
    public class LogManager : ILogManager
    {
        #region public attributes

        public String FilePath { get; set; }

        public enum LogTypes { TextLog, EventLog }

        public LogTypes Logtype { get; set; }

        #endregion

        #region public methods

        public void Initialize(String myFilePath)
        {

            try
            {
                Logger = log4net.LogManager.GetLogger(SourceName);
                FilePath = myFilePath;
                Configure();

                if (EventLog == null)
                {
                    if (!EventLog.SourceExists(SourceName)) EventLog.CreateEventSource(SourceName, CONST_TDL_LOG);

                    EventLog = new EventLog();
                    EventLog.Log = CONST_TDL_LOG;
                }

                // On some systems, this value is smaller by default, which produces log crashes.
                // Thus on initialization we are setting it to 10MB (Should be a sufficient value).
                if (EventLog.MaximumKilobytes < CONST_10_MB) EventLog.MaximumKilobytes = CONST_10_MB;

                EventLog.Source = SourceName;
            }
            catch (Exception err)
            {
                Console.WriteLine(@"Creating Event Logging error! " + err.Message);
            }

   
        }

        #endregion

        #region properties

        public ILog Logger { get; private set; }

        private string SourceName { get; set; } = "TDL";

        internal EventLog EventLog { get; set; }

        #endregion

        #region public methods

        public void WriteDebug(String sMessage)
        {
            try
            {
                Logger.Debug(sMessage);
            }
            catch (Exception err)
            {
                Console.WriteLine(@"LogMgr Debug! " + err.Message);
            }
        }

        public void WriteInformation(String sMessage, Boolean bDebugOnly = true)
        {
            try
            {
                if (Logtype == LogTypes.TextLog)
                {
                    if (bDebugOnly)
                        Logger.Info(@"INFO - " + sMessage);
                    else
                        Logger.Error(@"INFO - " + sMessage);
                }
                else
                {
                    EventLog.WriteEntry(sMessage, EventLogEntryType.Information);
                }
            }
            catch (Exception err)
            {
                Console.WriteLine(@"LogMgr Information! " + err.Message);
            }
        }

        public void WriteWarning(String sMessage)
        {
            try
            {
                if (Logtype == LogTypes.TextLog)
                {
                    Logger.Warn(sMessage);
                }
                else
                {
                    EventLog.WriteEntry(sMessage, EventLogEntryType.Warning);
                }
            }
            catch (Exception err)
            {
                Console.WriteLine(@"LogMgr Warning! " + err.Message);
            }
        }

        public void WriteError(String sMessage)
        {
            try
            {
                if (Logtype == LogTypes.TextLog)
                {
                    Logger.Error(sMessage);
                }
                else
                {
                    EventLog.WriteEntry(sMessage, EventLogEntryType.Error);
                }
            }

            catch (Exception err)
            {
                Console.WriteLine(@"LogMgr Error! " + err.Message);
            }
        }

        public void WriteErrorInDebugMode(String sMessage)
        {
#if DEBUG
            try
            {
                if (Logtype == LogTypes.TextLog)
                    Logger.Error(@"Error - " + sMessage);
                else
                    EventLog.WriteEntry(sMessage, EventLogEntryType.Error);
            }

            catch (Exception err)
            {
                Console.WriteLine(@"LogMgr Error in Debug Mode! " + err.Message);
            }
#endif
        }

        public void WriteError(String sMessage, Exception exception)
        {
            var outputMessage = @"ERROR - " + BuildErrorMessage(sMessage, exception);
            WriteError(outputMessage);
        }

        private string BuildErrorMessage(String sMessage, Exception exception)
        {
            var outputMessage = sMessage;
            outputMessage += Environment.NewLine;
            outputMessage += $"Mem Usage: {StorageSpaceConverter.ConvertToMB(Environment.WorkingSet)} Mb";

            if (exception != null)
            {
                var innerException = exception;
                outputMessage += Environment.NewLine;
                outputMessage += innerException.Message;
                while (innerException.InnerException != null)
                {
                    innerException = innerException.InnerException;
                    outputMessage += Environment.NewLine;
                    outputMessage += innerException.Message;
                }
                outputMessage += Environment.NewLine;
                outputMessage += exception.StackTrace;
            }

            return outputMessage;
        }

        #endregion

        #region private methods



        private void Configure()
        {
            var hierarchy = (Hierarchy)log4net.LogManager.GetRepository();

            var fileAppender = new RollingFileAppender
            {
                File = FilePath,
                AppendToFile = true,
                RollingStyle = RollingFileAppender.RollingMode.Size,
                MaxSizeRollBackups = CONST_MAX_SIZE_ROLL_BACKUPS,
                MaximumFileSize = CONST_TEN_MB,
                StaticLogFileName = true,
                LockingModel = new FileAppender.MinimalLock()
            };

            var fileLayout = new PatternLayout
            {
                ConversionPattern = new string('=', 75) + "%newline%date [%thread] %message%newline"
            };

            fileLayout.ActivateOptions();
            fileAppender.Layout = fileLayout;
            fileAppender.ActivateOptions();

            // Add the file appender to the root and configure it 
            hierarchy.Root.AddAppender(fileAppender);

            // Create and add a console appender
            var consoleAppender = new ConsoleAppender();
            var consoleLayout = new PatternLayout
            {
                ConversionPattern = "%newline%date [%thread] %message%newline"
            };
            consoleLayout.ActivateOptions();
            consoleAppender.Layout = consoleLayout;

            hierarchy.Root.AddAppender(consoleAppender);

            // Output ERROR messages and higher
            hierarchy.Root.Level = Level.Error;

            // Mark repository as configured and notify that is has changed.
            hierarchy.Configured = true;
        }

        #endregion

        #region constant

        private const String CONST_TDL_LOG = "TDLLog";
        private const Int32 CONST_10_MB = 10240;
        private const String CONST_TEN_MB = "10MB";
        private const Int32 CONST_MAX_SIZE_ROLL_BACKUPS = 10;

        #endregion

    }
}
