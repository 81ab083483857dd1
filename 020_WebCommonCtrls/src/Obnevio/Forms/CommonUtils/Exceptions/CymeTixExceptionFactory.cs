/*
 * Builds every CymeTixException the server raises. Each public method funnels into _Create, which
 * picks a message template, has the formatting service fill it, and wraps it with the code and the
 * optional inner exception. The "to log" variants pass the result through _ToLog. The
 * process-bound variants then attach the bp id and instance id through the ExceptionExtensions
 * setters, so all of that context lives in the exception's Data. Current holds the instance other
 * code calls, and its setter can replace it.
 */
using System;
using System.Linq;
using WebCommonCtrls;

namespace Obnevio.Forms.CommonUtils.Exceptions
{
    /// <summary>
    /// Creates the server's exceptions. The message is the resource text named after the code, or
    /// the code's name followed by the arguments where there is none, formatted with the
    /// arguments and ended by the code: "message [LFF123-Name]". An exception "to log" is marked
    /// with LogKey.ToLog; the loggers record it.
    /// </summary>
    public class CymeTixExceptionFactory : ICymeTixExceptionFactory
    {
        /// <summary>
        /// Settable, so another ICymeTixExceptionFactory can take the place of this one for every
        /// caller that goes through Current.
        /// </summary>
        public static ICymeTixExceptionFactory Current { get; set; } = new CymeTixExceptionFactory();

        private readonly ILogMessageFormattingService _FormattingService = new LogMessageFormattingService();

        public CymeTixException NewException(FormsErrorCode errorCode, params object[] formatArgs)
        {
            return this._Create(null, errorCode, formatArgs);
        }

        public CymeTixException NewException(Exception innerException, FormsErrorCode errorCode, params object[] formatArgs)
        {
            return this._Create(innerException, errorCode, formatArgs);
        }

        /// <summary>An error of the business process bpId.</summary>
        public CymeTixException NewException(int? bpId, FormsErrorCode errorCode, params object[] formatArgs)
        {
            // A null bpId is stored as 0, the same value GetBpId returns when no id was set.
            return this._Create(null, errorCode, formatArgs).SetBpId(bpId.GetValueOrDefault());
        }

        public CymeTixException NewExceptionToLog(FormsErrorCode errorCode, params object[] formatArgs)
        {
            return _ToLog(this._Create(null, errorCode, formatArgs));
        }

        public CymeTixException NewExceptionToLog(Exception innerException, FormsErrorCode errorCode = FormsErrorCode.GenericError, params object[] formatArgs)
        {
            // When the caller gives no arguments, the inner exception's message becomes the only
            // argument, or null when there is no inner exception. The code's {0} placeholder, or
            // the fallback "Name: {0}", then shows it.
            if (formatArgs == null || formatArgs.Length == 0)
            {
                formatArgs = new object[] { innerException?.Message };
            }
            return _ToLog(this._Create(innerException, errorCode, formatArgs));
        }

        /// <summary>
        /// Wraps the exception; its message goes into the new message when includeInnerMessage is set.
        /// </summary>
        public CymeTixException NewExceptionToLog(Exception innerException, FormsErrorCode errorCode, bool includeInnerMessage)
        {
            // With includeInnerMessage false the argument list is empty, so a fallback template is
            // the bare code name.
            object[] formatArgs = includeInnerMessage ? new object[] { innerException?.Message } : new object[0];
            return _ToLog(this._Create(innerException, errorCode, formatArgs));
        }

        /// <summary>An error of the business process bpId, to log.</summary>
        public CymeTixException NewExceptionToLog(int? bpId, FormsErrorCode errorCode, params object[] formatArgs)
        {
            return this.NewExceptionToLog(errorCode, formatArgs).SetBpId(bpId.GetValueOrDefault());
        }

        /// <summary>An error of the process instance instanceId of the business process bpId, to log.</summary>
        public CymeTixException NewExceptionToLog(int? instanceId, int? bpId, FormsErrorCode errorCode, params object[] formatArgs)
        {
            // Builds through the plain to-log overload, so the exception is marked ToLog before
            // both ids are added; null ids become 0.
            return this.NewExceptionToLog(errorCode, formatArgs).SetInstanceId(instanceId.GetValueOrDefault()).SetBpId(bpId.GetValueOrDefault());
        }

        public CymeTixException NewExceptionToLog(int? instanceId, int? bpId, Exception innerException, FormsErrorCode errorCode, params object[] formatArgs)
        {
            return this.NewExceptionToLog(innerException, errorCode, formatArgs).SetInstanceId(instanceId.GetValueOrDefault()).SetBpId(bpId.GetValueOrDefault());
        }

        public CymeTixException UnexpectedError(string message)
        {
            return _ToLog(this._Create(null, FormsErrorCode.GenericError, new object[] { message }));
        }

        public CymeTixException BadArgument(string argument)
        {
            return this._Create(null, FormsErrorCode.BadArgument, new object[] { argument });
        }

        public CymeTixException NewInvalidNumException(string value)
        {
            return this._Create(null, FormsErrorCode.NumError, new object[] { value });
        }

        public CymeTixException NewInvalidLogicalValueException(string value)
        {
            return this._Create(null, FormsErrorCode.InvalidLogicalValueException, new object[] { value });
        }

        public CymeTixException NewInvalidParameterValueException()
        {
            // With null arguments, a fallback template is just the code's name, with no
            // placeholders.
            return this._Create(null, FormsErrorCode.InvalidParameterValueException, null);
        }

        public CymeTixException NewDivByZeroException(double dividend)
        {
            return this._Create(null, FormsErrorCode.DivByZeroException, new object[] { dividend });
        }

        public CymeTixException NewArgCountException(string functionName)
        {
            return this._Create(null, FormsErrorCode.TooFewArgsException, new object[] { functionName });
        }

        private static CymeTixException _ToLog(CymeTixException exception)
        {
            // Marks the same instance in place and hands it back, so the call can be chained or
            // thrown.
            exception.Data[LogKey.ToLog] = true;
            return exception;
        }

        private CymeTixException _Create(Exception innerException, FormsErrorCode errorCode, object[] formatArgs)
        {
            string name = errorCode.ToString();
            string text = null;
            // text stays null unless the lookup assigns it, so a code with no resource entry, or
            // an empty one, falls back below.
            CommonUtility.IgnoreExceptions(() => text = FormsResource.Properties.Resources.ResourceManager.GetString(name));
            if (string.IsNullOrEmpty(text))
            {
                text = name;
                if (formatArgs != null && formatArgs.Length > 0)
                {
                    // Builds one placeholder per argument, so every argument appears even without
                    // a resource text; for example, three arguments to BadArgument give
                    // "BadArgument: {0}, {1}, {2}".
                    text += ": " + string.Join(", ", Enumerable.Range(0, formatArgs.Length).Select(i => "{" + i + "}"));
                }
            }
            // The formatting service receives the template, the code's number and name, and the
            // arguments, and its result becomes the exception's message.
            string message = this._FormattingService.FormatErrorMessage(text, (int)errorCode, name, formatArgs);
            return new CymeTixException(errorCode, message, innerException);
        }
    }
}
