/*
 * Hands a finished OperationLogger to NLog as one event on the FormsLogs logger. The whole log
 * text becomes the event message, and the operation id, name, result, duration, counts and error
 * become event properties. The level comes from LogPolicy.GetNLogLevel, and nothing is built when
 * that logger has the level disabled. The NLog calls sit in virtual methods that a subclass can
 * replace.
 */
namespace WebCommonCtrls
{
    using NLog;

    public class NLogTraceWriter
    {
        internal const string DefaultMessageLogger = "TraceLogger";
        internal const string DefaultOperationLogger = "FormsLogs";

        /// <summary>
        /// Fetched once when the type initializes and shared by every instance.
        /// </summary>
        private static Logger traceLogger = LogManager.GetLogger(DefaultMessageLogger);
        private static Logger opLoggerFull = LogManager.GetLogger(DefaultOperationLogger);

        protected virtual void WriteToNLog(Logger logger, LogEventInfo eventInfo)
        {
            logger.Log(eventInfo);
        }

        protected virtual bool IsLoggerEnabled(Logger logger, LogLevel level)
        {
            return logger.IsEnabled(level);
        }

        public void WriteOperationTrace(LogPolicy logPolicy, OperationLogger operationTrace)
        {
            LogLevel level = logPolicy.GetNLogLevel();

            // Checking first avoids generating the log content when NLog would discard it.
            if (this.IsLoggerEnabled(opLoggerFull, level))
            {
                LogEventInfo loginfo = GenerateOperationLogEventInfo(operationTrace, level);
                loginfo.LoggerName = opLoggerFull.Name;
                this.WriteToNLog(opLoggerFull, loginfo);
            }
        }

        // GenerateOperationLogEventInfo generates an object of LogEventInfo.
        // Pass this object to a logging library, such as NLog
        private LogEventInfo GenerateOperationLogEventInfo(OperationLogger operationTrace, LogLevel level)
        {
            // OpError holds the innermost exception's message, or null when there is no error.
            // Message is whatever GenerateLogContent returns, which is a fixed notice if the
            // logger was disposed.
            return new LogEventInfo()
            {
                Level = level,
                Properties =
                {
                    { "OpId", operationTrace.OperationId },
                    { "OpName", operationTrace.Name },
                    { "OpResult", operationTrace.Success },
                    { "OpDuration", operationTrace.GetDurationMessage() },
                    { "OpWarnings", operationTrace.TracedWarningCount },
                    { "OpErrors", operationTrace.TracedErrorCount },
                    { "OpError", operationTrace.OperationError?.GetBaseException().Message }
                },
                Exception = operationTrace.OperationError,
                Message = operationTrace.GenerateLogContent(),
            };
        }
    }
}
