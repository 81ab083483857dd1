/*
 * Declares the CSV, audit-trail and page-timeout events of the CymeTixLogger event source, and the
 * routing that turns a message, exception or trace event into one of them. The public entry points
 * Log, HandleEvent and HandleTraceEvent first check that the source is enabled. Log and
 * HandleEvent then go through private helpers that format the text or build it from the exception,
 * swallowing any exception raised while formatting or writing. All three paths meet in
 * _WriteEventByLogPolicy, which truncates the message, clamps the event ID and picks an output by
 * LogPolicy. For the error and warning policies it first looks for a specific event method in
 * StoredMethodInfos under an offset ID and invokes it by reflection. If none is found, it falls
 * back to the general error, admin error or warning events.
 */
using System.Diagnostics.Tracing;
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Reflection;
using WebCommonCtrls;

namespace WebCommonCtrls
{
    public sealed partial class CymeTixLogger : EventSource, IApplicationLogger
    {
        #region Events

        #region EventId 198-218
        #region Nuget/Puppeteer
        /// <summary>
        /// The page-timeout event has only admin-channel variants: an error at 19800 here and a
        /// warning at 39800 below, with no operational pair at 9800 or 29800 in this file. Message
        /// = "{0}" makes the rendered event text exactly the string passed in, so all detail must
        /// already be in that string.
        /// </summary>
        [Event(19800,
            Message = "{0}",
            Level = EventLevel.Error,
            Channel = EventChannel.Admin)]
        public void PuppeteerNewPageTimeoutErrorAdmin(string message)
        {
            // The ID passed to WriteEvent must equal the ID in the Event attribute above;
            // otherwise EventSource does not write the event as declared.
            this.WriteEvent(19800, message);
        }
        [Event(39800,
            Message = "{0}",
            Level = EventLevel.Warning,
            Channel = EventChannel.Admin)]
        public void PuppeteerNewPageTimeoutWarningAdmin(string message)
        {
            this.WriteEvent(39800, message);
        }
        #endregion
        #region CSV Printout
        /// <summary>
        /// Each CSV and audit-trail condition below comes as four events sharing one base ID:
        /// operational error at the base (9801), admin error at base + 10000 (19801), operational
        /// warning at base + 20000 (29801) and admin warning at base + 30000 (39801).
        /// </summary>
        [Event(9801,
            Message = "{0}",
            Level = EventLevel.Error,
            Channel = EventChannel.Operational)]
        public void CSVWrongFormat(string message)
        {
            this.WriteEvent(9801, message);
        }

        [Event(29801,
            Message = "{0}",
            Level = EventLevel.Warning,
            Channel = EventChannel.Operational)]
        public void CSVWrongFormatWarning(string message)
        {
            this.WriteEvent(29801, message);
        }

        [Event(19801,
            Message = "{0}",
            Level = EventLevel.Error,
            Channel = EventChannel.Admin)]
        public void CSVWrongFormatErrorAdmin(string message)
        {
            this.WriteEvent(19801, message);
        }

        [Event(39801,
            Message = "{0}",
            Level = EventLevel.Warning,
            Channel = EventChannel.Admin)]
        public void CSVWrongFormatWarningAdmin(string message)
        {
            this.WriteEvent(39801, message);
        }

        [Event(9802,
            Message = "{0}",
            Level = EventLevel.Error,
            Channel = EventChannel.Operational)]
        public void ParseCSVFailed(string message)
        {
            this.WriteEvent(9802, message);
        }

        [Event(29802,
            Message = "{0}",
            Level = EventLevel.Warning,
            Channel = EventChannel.Operational)]
        public void ParseCSVFailedWarning(string message)
        {
            this.WriteEvent(29802, message);
        }

        [Event(19802,
            Message = "{0}",
            Level = EventLevel.Error,
            Channel = EventChannel.Admin)]
        public void ParseCSVFailedErrorAdmin(string message)
        {
            this.WriteEvent(19802, message);
        }

        [Event(39802,
            Message = "{0}",
            Level = EventLevel.Warning,
            Channel = EventChannel.Admin)]
        public void ParseCSVFailedWarningAdmin(string message)
        {
            this.WriteEvent(39802, message);
        }
        #endregion
        #region Audit Trail
        #region Service
        /// <summary>
        /// Audit-trail events run from base 9900 to 9908 with the same four offsets. The reflective
        /// lookup in _WriteEventByLogPolicy can reach one of them only if the base ID plus the
        /// addition constant lands on its ID and StoredMethodInfos holds that key.
        /// </summary>
        [Event(9900,
            Message = "{0}",
            Level = EventLevel.Error,
            Channel = EventChannel.Operational)]
        public void AuditTrailConnectionFailed(string message)
        {
            this.WriteEvent(9900, message);
        }

        [Event(29900,
            Message = "{0}",
            Level = EventLevel.Warning,
            Channel = EventChannel.Operational)]
        public void AuditTrailConnectionFailedWarning(string message)
        {
            this.WriteEvent(29900, message);
        }

        [Event(19900,
            Message = "{0}",
            Level = EventLevel.Error,
            Channel = EventChannel.Admin)]
        public void AuditTrailConnectionFailedErrorAdmin(string message)
        {
            this.WriteEvent(19900, message);
        }

        [Event(39900,
            Message = "{0}",
            Level = EventLevel.Warning,
            Channel = EventChannel.Admin)]
        public void AuditTrailConnectionFailedWarningAdmin(string message)
        {
            this.WriteEvent(39900, message);
        }

        [Event(9901,
            Message = "{0}",
            Level = EventLevel.Error,
            Channel = EventChannel.Operational)]
        public void AuditTrailRegistrationFailed(string message)
        {
            this.WriteEvent(9901, message);
        }

        [Event(29901,
            Message = "{0}",
            Level = EventLevel.Warning,
            Channel = EventChannel.Operational)]
        public void AuditTrailRegistrationFailedWarning(string message)
        {
            this.WriteEvent(29901, message);
        }

        [Event(19901,
            Message = "{0}",
            Level = EventLevel.Error,
            Channel = EventChannel.Admin)]
        public void AuditTrailRegistrationFailedErrorAdmin(string message)
        {
            this.WriteEvent(19901, message);
        }

        [Event(39901,
            Message = "{0}",
            Level = EventLevel.Warning,
            Channel = EventChannel.Admin)]
        public void AuditTrailRegistrationFailedWarningAdmin(string message)
        {
            this.WriteEvent(39901, message);
        }

        [Event(9902,
            Message = "{0}",
            Level = EventLevel.Error,
            Channel = EventChannel.Operational)]
        public void AuditTrailNotConfigured(string message)
        {
            this.WriteEvent(9902, message);
        }

        [Event(29902,
            Message = "{0}",
            Level = EventLevel.Warning,
            Channel = EventChannel.Operational)]
        public void AuditTrailNotConfiguredWarning(string message)
        {
            this.WriteEvent(29902, message);
        }

        [Event(19902,
            Message = "{0}",
            Level = EventLevel.Error,
            Channel = EventChannel.Admin)]
        public void AuditTrailNotConfiguredErrorAdmin(string message)
        {
            this.WriteEvent(19902, message);
        }

        [Event(39902,
            Message = "{0}",
            Level = EventLevel.Warning,
            Channel = EventChannel.Admin)]
        public void AuditTrailNotConfiguredWarningAdmin(string message)
        {
            this.WriteEvent(39902, message);
        }

        [Event(9903,
            Message = "{0}",
            Level = EventLevel.Error,
            Channel = EventChannel.Operational)]
        public void AuditTrailNotRegistered(string message)
        {
            this.WriteEvent(9903, message);
        }

        [Event(29903,
            Message = "{0}",
            Level = EventLevel.Warning,
            Channel = EventChannel.Operational)]
        public void AuditTrailNotRegisteredWarning(string message)
        {
            this.WriteEvent(29903, message);
        }

        [Event(19903,
            Message = "{0}",
            Level = EventLevel.Error,
            Channel = EventChannel.Admin)]
        public void AuditTrailNotRegisteredErrorAdmin(string message)
        {
            this.WriteEvent(19903, message);
        }

        [Event(39903,
            Message = "{0}",
            Level = EventLevel.Warning,
            Channel = EventChannel.Admin)]
        public void AuditTrailNotRegisteredWarningAdmin(string message)
        {
            this.WriteEvent(39903, message);
        }

        [Event(9904,
            Message = "{0}",
            Level = EventLevel.Error,
            Channel = EventChannel.Operational)]
        public void AuditTrailUnableToRecordEvent(string message)
        {
            this.WriteEvent(9904, message);
        }

        [Event(29904,
            Message = "{0}",
            Level = EventLevel.Warning,
            Channel = EventChannel.Operational)]
        public void AuditTrailUnableToRecordEventWarning(string message)
        {
            this.WriteEvent(29904, message);
        }

        [Event(19904,
            Message = "{0}",
            Level = EventLevel.Error,
            Channel = EventChannel.Admin)]
        public void AuditTrailUnableToRecordEventErrorAdmin(string message)
        {
            this.WriteEvent(19904, message);
        }

        [Event(39904,
            Message = "{0}",
            Level = EventLevel.Warning,
            Channel = EventChannel.Admin)]
        public void AuditTrailUnableToRecordEventWarningAdmin(string message)
        {
            this.WriteEvent(39904, message);
        }

        [Event(9905,
            Message = "{0}",
            Level = EventLevel.Error,
            Channel = EventChannel.Operational)]
        public void AuditTrailInvalidServerName(string message)
        {
            this.WriteEvent(9905, message);
        }

        [Event(29905,
            Message = "{0}",
            Level = EventLevel.Warning,
            Channel = EventChannel.Operational)]
        public void AuditTrailInvalidServerNameWarning(string message)
        {
            this.WriteEvent(29905, message);
        }

        [Event(19905,
            Message = "{0}",
            Level = EventLevel.Error,
            Channel = EventChannel.Admin)]
        public void AuditTrailInvalidServerNameErrorAdmin(string message)
        {
            this.WriteEvent(19905, message);
        }

        [Event(39905,
            Message = "{0}",
            Level = EventLevel.Warning,
            Channel = EventChannel.Admin)]
        public void AuditTrailInvalidServerNameWarningAdmin(string message)
        {
            this.WriteEvent(39905, message);
        }

        /// <summary>
        /// EventSource takes the event name from the method name, so renaming any of these methods
        /// changes the name listeners see, even though the ID stays the same.
        /// </summary>
        [Event(9906,
            Message = "{0}",
            Level = EventLevel.Error,
            Channel = EventChannel.Operational)]
        public void AuditTrailTmeoutSendEventToATHub(string message)
        {
            this.WriteEvent(9906, message);
        }

        [Event(29906,
            Message = "{0}",
            Level = EventLevel.Warning,
            Channel = EventChannel.Operational)]
        public void AuditTrailTmeoutSendEventToATHubWarning(string message)
        {
            this.WriteEvent(29906, message);
        }

        [Event(19906,
            Message = "{0}",
            Level = EventLevel.Error,
            Channel = EventChannel.Admin)]
        public void AuditTrailTmeoutSendEventToATHubErrorAdmin(string message)
        {
            this.WriteEvent(19906, message);
        }

        [Event(39906,
            Message = "{0}",
            Level = EventLevel.Warning,
            Channel = EventChannel.Admin)]
        public void AuditTrailTmeoutSendEventToATHubWarningAdmin(string message)
        {
            this.WriteEvent(39906, message);
        }

        [Event(9907,
            Message = "{0}",
            Level = EventLevel.Error,
            Channel = EventChannel.Operational)]
        public void AuditTrailUnexpectedError(string message)
        {
            this.WriteEvent(9907, message);
        }

        [Event(29907,
            Message = "{0}",
            Level = EventLevel.Warning,
            Channel = EventChannel.Operational)]
        public void AuditTrailUnexpectedErrorWarning(string message)
        {
            this.WriteEvent(29907, message);
        }

        [Event(19907,
            Message = "{0}",
            Level = EventLevel.Error,
            Channel = EventChannel.Admin)]
        public void AuditTrailUnexpectedErrorErrorAdmin(string message)
        {
            this.WriteEvent(19907, message);
        }

        [Event(39907,
            Message = "{0}",
            Level = EventLevel.Warning,
            Channel = EventChannel.Admin)]
        public void AuditTrailUnexpectedErrorWarningAdmin(string message)
        {
            this.WriteEvent(39907, message);
        }

        /// <summary>
        /// Validation errors are the highest base ID in this file. Together with 9900-9907 they
        /// form the 9900 block that the admin and warning offsets mirror in 19900, 29900 and 39900.
        /// </summary>
        [Event(9908,
            Message = "{0}",
            Level = EventLevel.Error,
            Channel = EventChannel.Operational)]
        public void AuditTrailValidationError(string message)
        {
            this.WriteEvent(9908, message);
        }

        [Event(29908,
            Message = "{0}",
            Level = EventLevel.Warning,
            Channel = EventChannel.Operational)]
        public void AuditTrailValidationErrorWarning(string message)
        {
            this.WriteEvent(29908, message);
        }

        [Event(19908,
            Message = "{0}",
            Level = EventLevel.Error,
            Channel = EventChannel.Admin)]
        public void AuditTrailValidationErrorErrorAdmin(string message)
        {
            this.WriteEvent(19908, message);
        }

        [Event(39908,
            Message = "{0}",
            Level = EventLevel.Warning,
            Channel = EventChannel.Admin)]
        public void AuditTrailValidationErrorWarningAdmin(string message)
        {
            this.WriteEvent(39908, message);
        }
        #endregion
        #endregion
        #endregion
        #endregion
        #region Private methods
        /// <summary>
        /// Marked NonEvent so that EventSource does not take this helper for an event definition
        /// when building its manifest.
        /// </summary>
        [NonEvent]
        private void _WriteMessageToEventLog(
            string message,
            object[] formatArgs,
            LogPolicy policy)
        {
            // Formatting runs only when arguments are supplied, so a message that contains literal
            // braces and comes with no arguments is logged unchanged rather than rejected by
            // string.Format.
            if (formatArgs != null
                && formatArgs.Length > 0)
            {
                // A template that does not fit its arguments, such as "{2}" with one argument,
                // raises FormatException. It is swallowed and the unformatted template is logged
                // instead.
                try
                {
                    message = string.Format(message, formatArgs);
                }
                catch (FormatException)
                {
                }
            }

            // Any exception from writing, including one from a reflective invoke, is discarded, so
            // a failed write never propagates out of this helper.
            try
            {
                this._WriteEventByLogPolicy(policy, message);
            }
            catch (Exception)
            {
            }
        }

        [NonEvent]
        private void _WriteExceptionToEventLog(
            Exception error,
            LogPolicy eventType,
            bool isAdminError)
        {
            try
            {
                // The text comes from the shared formatting service. The event ID comes from the
                // exception's Data under LogKey.Error, falling back to DEFAULT_EVENT_ID when that
                // entry is null.
                string errorMessage = _LogMessageFormattingService.CreateLogMessage(error);
                // The Data value is unboxed straight to int, so a value of any other type, such as
                // a long, throws InvalidCastException. The catch below absorbs it, nothing is
                // written, and the exception stays unmarked.
                int eventId = error.Data[LogKey.Error] != null
                            ? (int)error.Data[LogKey.Error]
                            : DEFAULT_EVENT_ID;

                this._WriteEventByLogPolicy(eventType, errorMessage, eventId, isAdminError);
                // Set only after the write returns, so an exception whose write threw is not
                // marked as logged and can be handled again.
                error.Data[LogKey.AlreadyLogged] = true;
            }
            catch (Exception)
            {
            }
        }
        /// <summary>
        /// Static and shared by every instance; in this file it is used only to build the text for
        /// exceptions.
        /// </summary>
        static private ILogMessageFormattingService _LogMessageFormattingService
            = new LogMessageFormattingService();

        /// <summary>
        /// Keyed by the adjusted event ID. _WriteEventByLogPolicy reads it to find the specific
        /// event method for an error or warning, and this file only reads it.
        /// </summary>
        private static Dictionary<int, MethodInfo> StoredMethodInfos = null;
        private static object CymeTixLoggerLocker = new object();
        #endregion

        #region Method to write log out
        [NonEvent]
        private void _WriteEventByLogPolicy(
            LogPolicy policy,
            string message,
            int? eventId = null,
            bool isAdminError = false)
        {
            // Messages longer than MAX_MESSAGE_SIZE are cut to their first MAX_MESSAGE_SIZE
            // characters, and the tail is dropped.
            if (message.Length > MAX_MESSAGE_SIZE)
            {
                message = message.Substring(0, MAX_MESSAGE_SIZE);
            }

            // IDs at or above MAX_EVENT_ID are replaced by DEFAULT_EVENT_ID before any offset is
            // added. Only the upper bound is checked, and a null ID stays null so that each branch
            // can apply its own default.
            if (eventId != null && eventId >= MAX_EVENT_ID)
            {
                eventId = DEFAULT_EVENT_ID;
            }

            switch (policy)
            {

                // The lookup key is eventId + ERRORADMINADDITION for admin errors and eventId +
                // ERRORADDITION otherwise. For example, for an admin error with ID 9904, that sum
                // must equal 19904 for AuditTrailUnableToRecordEventErrorAdmin to be called.
                case LogPolicy.GeneralError:
                    {
                        bool eventFunctionInvoked = false;
                        if (eventId != null)
                        {
                            if (StoredMethodInfos.ContainsKey((int)(eventId + (isAdminError ? ERRORADMINADDITION : ERRORADDITION))))
                            {
                                object[] paramsForErrorMethod = { message };
                                // Invoked by reflection with the message as its single argument,
                                // so every stored method must take exactly one string parameter.
                                StoredMethodInfos[(int)(eventId + (isAdminError ? ERRORADMINADDITION : ERRORADDITION))].Invoke(this, paramsForErrorMethod);
                                eventFunctionInvoked = true;
                            }
                        }
                        // With no ID, or no matching method, the generic AdminError or
                        // GeneralError event is written instead. It carries the given ID, or
                        // DEFAULT_EVENT_ID when none was given.
                        if (!eventFunctionInvoked)
                        {
                            if (isAdminError)
                                AdminError(message, eventId == null ? DEFAULT_EVENT_ID : (int)eventId);
                            else
                                GeneralError(message, eventId == null ? DEFAULT_EVENT_ID : (int)eventId);
                        }
                        break;
                    }
                // Information ignores both the ID and the admin flag.
                case LogPolicy.Information:
                    {
                        GeneralInformation(message);
                        break;
                    }
                case LogPolicy.Debug:
                    {
                        // Debug keeps the caller's ID after the clamp above, which is how trace
                        // events keep their event code.
                        TraceMessage(message, eventId == null ? DEFAULT_EVENT_ID : (int)eventId);
                        break;
                    }
                case LogPolicy.Warning:
                    {
                        bool eventFunctionInvoked = false;
                        if (eventId != null)
                        {
                            // Admin warnings add both ERRORADMINADDITION and WARNINGADDITION. With
                            // the layout above, base 9901 reaches 39901 for an admin warning and
                            // 29901 for a plain one, provided the sums match those IDs.
                            if (StoredMethodInfos.ContainsKey((int)(eventId + (isAdminError ? (ERRORADMINADDITION + WARNINGADDITION) : WARNINGADDITION))))
                            {
                                object[] paramsForErrorMethod = { message };
                                StoredMethodInfos[(int)(eventId + (isAdminError ? (ERRORADMINADDITION + WARNINGADDITION) : WARNINGADDITION))].Invoke(this, paramsForErrorMethod);
                                eventFunctionInvoked = true;
                            }
                        }
                        if (!eventFunctionInvoked)
                        {
                            // The fallback warning takes neither an ID nor the admin flag, so both
                            // are lost when no specific method matches.
                            GeneralWarning(message);
                        }
                        break;
                    }
                // Any other policy value is written as information.
                default:
                    {
                        GeneralInformation(message);
                        break;
                    }

            }
        }
        #endregion

        #region Public methods
        [NonEvent]
        public void Log(
            string message,
            LogPolicy policy,
            params object[] formatArgs)
        {
            // Returning here, before formatting, avoids the cost of string.Format when no listener
            // has enabled the source.
            if (!this.IsEnabled())
            {
                return;
            }

            this._WriteMessageToEventLog(message, formatArgs, policy);
        }

        /// <summary>
        /// Handles the logging of an exception. <see cref="IApplicationLogger.HandleEvent(Exception, LogPolicy)"/>
        /// for more information.
        /// </summary>
        /// <param name="error"></param>
        /// <param name="policy"></param>
        [NonEvent]
        public bool HandleEvent(
            Exception error,
            LogPolicy policy,
            bool isAdminError = false)
        {
            // False means nothing was attempted, either because the source is disabled or because
            // the exception already counts as logged. True does not confirm the write, since
            // failures inside the helper are swallowed.
            if (!this.IsEnabled() || error.HasBeenLogged())
            {
                return false;
            }

            this._WriteExceptionToEventLog(error, policy, isAdminError);
            return true;
        }
        #endregion
        #region IApplicationLogger Interface


        /// <summary>
        /// Handles the logging of a trace event. <see cref="IApplicationLogger.HandleTraceEvent(TraceEvent)"/>
        /// for more information.
        /// </summary>
        /// <param name="traceEvent"></param>
        [NonEvent]
        public bool HandleTraceEvent(TraceEvent traceEvent)
        {
            // LogAlways = 5
            if (!this.IsEnabled(EventLevel.LogAlways, (EventKeywords)(-1)))
            {
                // Reached only when no session has enabled the source at all: LogAlways with every
                // keyword bit set (-1) matches any enabled level and keyword.
                return false;
            }

            string formatedMessage = traceEvent.CreateLogMessage();

            // Trace events always take the Debug policy, so EventCode reaches TraceMessage after
            // the MAX_EVENT_ID clamp and is never offset or looked up in StoredMethodInfos.
            this._WriteEventByLogPolicy(
                    policy: LogPolicy.Debug,
                    message: formatedMessage,
                    eventId: (int)traceEvent.EventCode);

            // True once the write returns. This method has no catch, so an exception from the
            // write reaches the caller.
            return true;
        }
        #endregion
    }
}
