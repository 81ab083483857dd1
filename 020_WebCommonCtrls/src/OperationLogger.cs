/*
 * Records the log of one operation into a text writer, by default a size-capped
 * InternalStringWriter, and stamps each entry with elapsed time, level and thread. Callers log
 * messages, exceptions and trace events while the logger tracks the lowest level seen, the error
 * counts and the result set through SetResult. Dispatch works out a final level from these,
 * appends a truncation summary and a result line, and, if the level qualifies, hands the logger to
 * NLogTraceWriter, which reads the text back through GenerateLogContent. Every write is ignored
 * once the logger is disposed, and Dispose closes the writer only when the logger owns it.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Diagnostics.CodeAnalysis;
using System.IO;
using System.Linq;
using System.Text;
using System.Text.RegularExpressions;
using System.Threading;

namespace WebCommonCtrls
{
    public class OperationLogger : IApplicationLogger, IDisposable
    {
        public int TracedWarningCount { get; set; }
        public int TracedErrorCount { get; set; }
        /// <summary>
        /// Holds the lowest LogPolicy value passed to Log, HandleEvent or HandleTraceEvent so far;
        /// GetCurrentTraceLevel uses it as a floor.
        /// </summary>
        public LogPolicy? EventLevel { get; set; }
        public string Name { get; set; }
        public string OperationId { get; set; }
        public bool? Success { get; set; }
        public Exception OperationError { get; set; }
        public string OperationMessage { get; set; }
        /// <summary>
        /// True only when a name was given; it controls the started text on the first line and the
        /// final result line.
        /// </summary>
        public bool IsInContext { get; private set; }
        public bool IsFlushed { get { return flushed; } }
        public bool IsDetached { get { return detached; } }

        
        /// <summary>
        /// Returned by GenerateLogContent in place of the log once the logger is disposed.
        /// </summary>
        public const string FailedToGenerateLogContentMessage = "OperationLogger is already disposed";
        private readonly TextWriter innerLogger;
        private readonly Stopwatch stopwatch;
        private bool disposed;
        private bool flushed;
        private ILogMessageFormattingService logMessageFormattingService = new LogMessageFormattingService();
        /// <summary>
        /// Whether this logger owns the writer and disposes it; Detach clears it after handing the
        /// text over.
        /// </summary>
        private bool closeLoggerOnDispose;
        private bool detached;
        /// <summary>
        /// Characters withheld per level name by DoIfNotLineLimited, reported in the summary
        /// written by Dispatch.
        /// </summary>
        internal Dictionary<string, int> linesSkippedByType = new Dictionary<string, int>();

        /// <summary>
        /// Every shorthand constructor owns its writer. A null writer makes the main constructor
        /// create an InternalStringWriter with the default limit.
        /// </summary>
        public OperationLogger() : this(null, true, null, Guid.Empty)
        {
        }
        public OperationLogger(string name) : this(null, true, name, Guid.Empty)
        {
        }
        public OperationLogger(string name, Guid operationId)
            : this(null, true, name, operationId)
        {
        }
        public OperationLogger(string name, int maxLogSize)
            : this(new InternalStringWriter(maxLogSize), true, name, Guid.Empty)
        {
        }
        /// <summary>
        /// A logger that records only entries at or below the threshold; None records nothing.
        /// </summary>
        public OperationLogger(string name, LogPolicy threshold)
            : this(null, true, name, Guid.Empty)
        {
            Threshold = threshold;
        }

        public LogPolicy Threshold { get; set; } = LogPolicy.Trace;

        [SuppressMessage("Microsoft.Performance", "CA1806:DoNotIgnoreMethodResults", MessageId = "System.Boolean.TryParse(System.String,System.Boolean@)")]
        public OperationLogger(TextWriter writer, bool closeLoggerOnDispose, string name, Guid operationId)
        {
            // An empty GUID means no id was given, so the logger gets a fresh one.
            if (operationId == Guid.Empty)
            {
                operationId = Guid.NewGuid();
            }

            if (writer == null)
            {
                // Continuing since logging shouldn't kill execution.
                writer = new InternalStringWriter();
            }

            innerLogger = writer;

            stopwatch = Stopwatch.StartNew();//use an internal ms timer 
            this.closeLoggerOnDispose = closeLoggerOnDispose;
            IsInContext = !String.IsNullOrEmpty(name);
            Name = name ?? "Trace";
            OperationId = operationId.ToString();

            // The first line records the UTC start time in round-trip (o) format, followed by the
            // name only when one was given.
            WriteLine("--- " + DateTime.UtcNow.ToString("o") + (IsInContext ? " " + Name + " started." : ""));
        }

        public string GetDurationMessage()
        {
            return ConvertTimeSpanToShortString(this.stopwatch.Elapsed);
        }
        /// <summary>
        /// Prints at most precision units, from days down to seconds. Once a larger unit has been
        /// printed, each zero unit after it still uses up a slot. Milliseconds are appended with no
        /// separator when nothing was printed, when asked for, or when a slot remains. Examples: 1h
        /// 0m 5s gives 1h, because the zero minutes take the second slot; 5.25s gives 5s250ms;
        /// 300ms gives 300ms.
        /// </summary>
        private string ConvertTimeSpanToShortString(TimeSpan span, int precision = 2,
            bool alwaysIncludeMilliseconds = false)
        {
            var sb = new StringBuilder();

            //cast to decimal for days since TotalDays can result in imprecisions.
            var dayCount = decimal.ToInt32(Math.Floor((decimal)span.TotalDays));
            var precisionUsed = 0;

            if (dayCount >= 1)
            {
                sb.AppendFormat("{0}{1}", dayCount, "d");
                precisionUsed++;
            }

            if (span.Hours > 0 && precisionUsed < precision)
            {
                sb.AppendFormat("{0}{1}", span.Hours, "h");
                precisionUsed++;
            }
            else if (precisionUsed > 0)
            {
                precisionUsed++;
            }

            if (span.Minutes > 0 && precisionUsed < precision)
            {
                sb.AppendFormat("{0}{1}", span.Minutes, "m");
                precisionUsed++;
            }
            else if (precisionUsed > 0)
            {
                precisionUsed++;
            }

            if (span.Seconds > 0 && precisionUsed < precision)
            {
                sb.AppendFormat("{0}{1}", span.Seconds, "s");
                precisionUsed++;
            }
            else if (precisionUsed > 0)
            {
                precisionUsed++;
            }

            if (sb.Length == 0 | alwaysIncludeMilliseconds || precisionUsed < precision)
            {
                if (span.Milliseconds > 0)
                {
                    sb.AppendFormat("{0}{1}", span.Milliseconds, "ms");
                }
                else
                {
                    sb.AppendFormat("{0}{1}", 0, "ms");
                }
            }

            return (sb.ToString()).Trim();
        }

        /// <summary>
        /// Produces Name-Id, or Thread-Id for an unnamed thread, for example Thread-7.
        /// </summary>
        private string GetThreadIdentifier()
        {
            string prefix = Thread.CurrentThread.Name;
            if (String.IsNullOrEmpty(prefix))
            {
                prefix = "Thread";
            }

            int threadId = Thread.CurrentThread.ManagedThreadId;
            return string.Format("{0}-{1}", prefix, threadId);
        }

        /// <summary>
        /// GeneralError and Information get short tags; every other level prints its enum name in
        /// upper case.
        /// </summary>
        private string GetLogPolicyString(LogPolicy logPolicy)
        {
            switch (logPolicy)
            {
                case LogPolicy.GeneralError:
                    return "ERROR";
                case LogPolicy.Information:
                    return "INFO";
                default:
                    return logPolicy.ToString().ToUpperInvariant();
            }
        }

        /// <summary>
        /// An error is stored as the operation error and also written to the log at GeneralError,
        /// which raises the error count. A null message keeps any earlier one.
        /// </summary>
        public void SetResult(bool success, Exception error, string resultMessage = null)
        {
            Success = success;
            if (resultMessage != null)
            {
                this.OperationMessage = resultMessage;
            }

            if (error != null)
            {
                OperationError = error;
                this.WriteError(error, LogPolicy.GeneralError);
            }
        }

        /// <summary>
        /// With an error, the text is the stored message followed by the error's message. With no
        /// error and no stored message, it is the default success or failure text, and an unset
        /// Success counts as success. Example: Name Save with Success false gives Save operation
        /// Failed.
        /// </summary>
        private string GetResultMessage()
        {
            string result = String.Empty;
            if (this.OperationError != null)
            {
                result = this.OperationError.Message;
            }
            else if (String.IsNullOrEmpty(this.OperationMessage))
            {
                if (Success ?? true)
                {
                    result = Name + " operation successful.";
                }
                else
                {
                    result = Name + " operation Failed.";
                }
            }

            return (this.OperationMessage + " " + result).Trim();
        }

        private string FormatMessage(string message, params object[] formatArgs)
        {
            // message is replaced only when string.Format returns, so if Format throws, the
            // unformatted text remains.
            if (formatArgs != null
                && formatArgs.Count() > 0)
            {
                CommonUtility.IgnoreExceptions(
                    () => message = string.Format(message, formatArgs));
            }

            return message;
        }


        [DebuggerStepThrough]
        private void WriteLine(string message)
        {
            // After Dispose, every write is dropped.
            if (this.disposed)
            {
                return;
            }
            // Blank messages are skipped, but they still mark the log as unflushed.
            if (!string.IsNullOrWhiteSpace(message))
                this.innerLogger.WriteLine(message);
            this.flushed = false;
        }

        private TValue DictionaryGet<TKey, TValue>(IDictionary<TKey, TValue> dictionary, TKey key)
        {
            TValue value;
            return dictionary.TryGetValue(key, out value) ? value : default(TValue);
        }
        /// <summary>
        /// This functions checks if the stringWriter length is within our set boundaries for the given level.
        /// It takes the desired, action from the parameter and where the builder length
        /// is added to the string to check against our length limits
        /// </summary>
        private void DoIfNotLineLimited(Action logAction, int numberOfNewCharacters, LogPolicy level)
        {
            // Only an InternalStringWriter is checked, against the cap for the entry's level.
            // Example: with 9500 characters buffered, a 600-character Trace entry exceeds the
            // Trace cap of 10000 and is skipped, adding 600 under Trace, while the same entry at
            // GeneralError is written.
            var internalWriter = innerLogger as InternalStringWriter;

            if (null != internalWriter)
            {
                if (internalWriter.Builder.Length + numberOfNewCharacters 
                    < getLogLimitByLogLevel(level))
                {
                    logAction.Invoke();
                    return;
                }
                // Skipped lengths accumulate per level name; DictionaryGet supplies zero for a
                // level not yet recorded.
                this.linesSkippedByType[level.ToString()] = DictionaryGet(linesSkippedByType, level.ToString()) + numberOfNewCharacters;
                return;
            }
            logAction.Invoke();
        }

        [DebuggerStepThrough]
        private void WriteError(Exception error, LogPolicy logLevel)
        {
            if (this.disposed)
            {
                return;
            }

            var errorMessage = logMessageFormattingService.CreateLogMessage(error);
            // Collapses two or more consecutive CRLF pairs into a single one.
            errorMessage = Regex.Replace(errorMessage, @"(\r\n){2,}", "\r\n");

            // Levels below Warning count as errors even when the entry is then skipped for length.
            if (logLevel < LogPolicy.Warning)
            {
                TracedErrorCount++;
            }
            DoIfNotLineLimited(() =>
            {
                WriteNotice(logLevel, errorMessage);
            }, errorMessage.Length
            , logLevel
            );
        }

        public void Flush()
        {
            // Flushes at most once between writes, because WriteLine clears the flag again.
            if (!this.flushed && !disposed)
            {
                flushed = true;
                innerLogger.Flush();
            }
        }

        public string Detach()
        {
            // Returns the text written so far and disposes the writer when the logger owns it.
            // Afterwards Dispatch returns at once, and Dispose no longer closes the writer.
            flushed = true;
            detached = true;
            // For a StringWriter this is the buffered text; other writers return their default
            // ToString.
            string logText = innerLogger.ToString();
            //Dispose
            if (closeLoggerOnDispose)
            {
                innerLogger.Dispose();
            }
            closeLoggerOnDispose = false;
            return logText;
        }

        /// <summary>
        /// Method to get the relative log limit by log level
        /// </summary>
        internal int getLogLimitByLogLevel(LogPolicy level)
        {
            // Caps run from 10000 for Trace up to 40000 for GeneralError and any unlisted level,
            // the same as the InternalStringWriter default.
            switch (level)
            {
                case LogPolicy.Trace:
                    return 10000;
                case LogPolicy.Debug:
                    return 20000;
                case LogPolicy.Information:
                    return 30000;
                case LogPolicy.Warning:
                    return 35000;
                case LogPolicy.GeneralError:
                default:
                    return 40000;
            }
        }

        public LogPolicy GetCurrentTraceLevel()
        {
            // Starts from GeneralError when an error was stored or counted, and from Information
            // otherwise. Warnings and a failed result can then adjust it, depending on how the
            // levels compare. Finally EventLevel replaces the result when it compares lower.
            var level = (OperationError != null || TracedErrorCount > 0) ? LogPolicy.GeneralError : LogPolicy.Information;

            if (Success.HasValue)
            {
                if (!Success.Value && level == LogPolicy.Warning)
                {
                    level = LogPolicy.GeneralError;
                }
            }

            if (TracedWarningCount > 0 && level > LogPolicy.Warning)
            {
                level = LogPolicy.Warning;
            }
            else if (Success.HasValue)
            {
                if (!Success.Value && level > LogPolicy.GeneralError)
                {
                    level = LogPolicy.Warning;
                }
            }

            if (EventLevel.HasValue && level > EventLevel.GetValueOrDefault() && EventLevel.HasValue)
                level = EventLevel.Value;

            return level;
        }

        public void Dispatch(bool detachLogger, LogPolicy minimumPolicy)
        {
            // Once the logger is detached or disposed, dispatching does nothing.
            if (detached || disposed)
            {
                return;
            }

            LogPolicy policy = this.GetCurrentTraceLevel();
            // Sends the log only when the computed level is at or below minimumPolicy; otherwise
            // nothing changes and a later call can still send it.
            if (policy <= minimumPolicy)
            {
                stopwatch.Stop();
                InternalStringWriter internalStringWriter = innerLogger as InternalStringWriter;
                if (internalStringWriter != null)
                {
                    // Turn off enforce max log size which is used so the disk is not hammered
                    internalStringWriter.EnforceLength = false;

                    // Determine if exceeded limit and how much
                    var truncated = internalStringWriter.CharsTruncated;
                    // Example summary: Log limit reached.LogPolicy.Trace Chars truncated: 600.
                    // Remaining Chars truncated: 3.
                    if (truncated > 0 || (this.linesSkippedByType.Keys.Count > 0))
                    {
                        string lineSkippedString = "Log limit reached.";

                        foreach (var key in linesSkippedByType)
                        {
                            lineSkippedString += $"LogPolicy.{key.Key} Chars truncated: {key.Value}.";
                        }

                        lineSkippedString += $" Remaining Chars truncated: {truncated}.";

                        // Write warning to log
                        this.WriteLine(lineSkippedString);
                    }
                }

                // Only a named operation gets a result line, written at the final level.
                if (IsInContext)
                {
                    WriteNotice(policy, GetResultMessage());
                }

                // The flush runs before NLogTraceWriter reads the text back through
                // GenerateLogContent.
                this.Flush();
                new NLogTraceWriter().WriteOperationTrace(policy, this);
                // With detachLogger true, later Dispatch calls return at once, so the log is sent
                // only once.
                this.detached = detachLogger;
            }
            
        }

        [DebuggerStepThrough]
        private void WriteNotice(LogPolicy logPolicy, string message)
        {
            WriteLine("[+" + GetDurationMessage() + "]" +
                "[" + GetLogPolicyString(logPolicy) + "]" +
                "[" + GetThreadIdentifier() + "] " + (message ?? "<null>"));
        }

        private void SetLogLevel(LogPolicy policy)
        {
            // EventLevel changes only when it is unset or when policy compares below it, so it
            // always holds the lowest level seen.
            this.EventLevel = (this.EventLevel.HasValue && policy >= (LogPolicy)this.EventLevel) ? this.EventLevel : policy;
        }

        public void Dispose()
        {
            // Disposes the writer only on the first call and only when the logger owns it. The
            // logger is marked disposed either way, which turns writes and Dispatch into no-ops.
            if (!this.disposed && this.closeLoggerOnDispose)
            {
                this.innerLogger.Dispose();
            }
            this.disposed = true;
            GC.SuppressFinalize(this);
        }

        [SuppressMessage("Microsoft.Design", "CA1031:DoNotCatchGeneralExceptionTypes")]
        public string GenerateLogContent()
        {
            if (this.disposed)
            {
                return FailedToGenerateLogContentMessage;
            }
            try
            {
                // A StreamWriter is flushed and its stream rewound so the whole log is read, which
                // leaves the position at the end. A stream that cannot seek throws here, and the
                // exception message is returned instead of the log.
                StreamWriter streamWriter = this.innerLogger as StreamWriter;
                if (streamWriter != null)
                {
                    streamWriter.Flush();
                    streamWriter.BaseStream.Position = 0;
                    return new StreamReader(streamWriter.BaseStream).ReadToEnd();
                }
                // Other writers rely on ToString, which for a StringWriter is the buffered text.
                return this.innerLogger.ToString();
            }
            catch (Exception e)
            {
                return e.Message;
            }
        }

        public bool HandleEvent(Exception error, LogPolicy policy, bool isAdminError = false)
        {
            // Records the level first, then writes the exception subject to the per-level cap; the
            // method always returns true.
            if (policy > Threshold)
            {
                return true;
            }
            SetLogLevel(policy);
            WriteError(error, policy);

            return true;
        }

        public bool HandleTraceEvent(TraceEvent traceEvent)
        {
            if (LogPolicy.Trace > Threshold)
            {
                return true;
            }
            this.SetLogLevel(LogPolicy.Trace);
            // Trace events go straight to the writer without the per-level cap check.
            WriteNotice(LogPolicy.Trace, traceEvent.CreateLogMessage());
            return true;
        }

        public void Log(string message, LogPolicy policy, params object[] formatArgs)
        {
            if (policy > Threshold)
            {
                return;
            }
            SetLogLevel(policy);

            message = FormatMessage(message, formatArgs);
            WriteNotice(policy, message);
        }
    }
}
