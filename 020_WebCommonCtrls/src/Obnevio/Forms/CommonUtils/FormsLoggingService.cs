/*
 * Every message and exception goes through _Log or _Handle, which write to two sinks in turn:
 * first the application logger, then a fresh OperationLogger that _WriteOperationLog creates,
 * dispatches and disposes for each record. Each write runs inside CommonUtility.IgnoreExceptions.
 * Current holds the shared instance and can be replaced.
 */
using System;
using WebCommonCtrls;

namespace Obnevio.Forms.CommonUtils
{
    /// <summary>
    /// The server's log. Each record goes to the application logger (the event source) and, as a
    /// one-record operation log, through OperationLogger to NLog, whose configuration picks the
    /// levels it keeps. An exception is written once: it is then marked as logged.
    /// </summary>
    public partial class FormsLoggingService
    {
        public static FormsLoggingService Current { get; set; } = new FormsLoggingService();

        public void LogInfo(string message, string source = null)
        {
            this._Log(LogPolicy.Information, message, source);
        }

        public void LogWarning(string message, string source = null)
        {
            this._Log(LogPolicy.Warning, message, source);
        }

        public void LogError(string message, string source = null)
        {
            this._Log(LogPolicy.GeneralError, message, source);
        }

        public void LogDebugInfo(string message, string source = null)
        {
            this._Log(LogPolicy.Debug, message, source);
        }

        internal void LogTrace(string message, string source)
        {
            this._Log(LogPolicy.Trace, message, source);
        }

        private void _Log(LogPolicy policy, string message, string source)
        {
            if (!string.IsNullOrEmpty(source))
            {
                // For example, source "Mail" and message "sent" give "[Mail] sent"; a null or
                // empty source leaves the message unchanged.
                message = "[" + source + "] " + message;
            }
            CommonUtility.IgnoreExceptions(() => ApplicationLoggerExtensions.Logger.Log(message, policy));
            _WriteOperationLog(logger => logger.Log(message, policy));
        }

        private bool _Handle(Exception error, LogPolicy policy)
        {
            if (error == null || error.HasBeenLogged())
            {
                return false;
            }
            CommonUtility.IgnoreExceptions(() => ApplicationLoggerExtensions.Logger.HandleEvent(error, policy));
            _WriteOperationLog(logger => logger.HandleEvent(error, policy));
            // Set only after both writers have been called. _Handle returns true here and false
            // for null or already-logged errors, which lets callers tell whether this call wrote
            // the record.
            error.Data[LogKey.AlreadyLogged] = true;
            return true;
        }

        private static void _WriteOperationLog(Action<OperationLogger> write)
        {
            CommonUtility.IgnoreExceptions(() =>
            {
                using (var logger = new OperationLogger())
                {
                    write(logger);
                    // Dispatched inside the using block, so the single record is sent before the
                    // logger is disposed.
                    logger.Dispatch(true, LogPolicy.Trace);
                }
            });
        }
    }
}
