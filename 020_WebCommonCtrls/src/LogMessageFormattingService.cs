/*
 * Builds the text written to logs for errors. FormatErrorMessage fills placeholders in a message
 * and appends a bracketed code tag. CreateLogMessage turns an exception into a multi-line report
 * with these parts: its message; a Details section built from the exception's Data entries, using
 * display names from a lazily filled table; an Other section for entries without a display name;
 * and a stack trace from StackTracingService. The display-name table is instance state filled on
 * the first CreateLogMessage call, and FormatErrorMessage does not use it.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Web;

namespace WebCommonCtrls
{
    public class LogMessageFormattingService : ILogMessageFormattingService
    {
        #region Constants

        private const string _AssemblyCode = "LFF";

        /// <summary>
        /// The format for the appended error code: 'message [LFF123-Name]'
        /// </summary>
        private const string _ErrorFormatString = "{0} [{1}{2}-{3}]";

        /// <summary>
        /// Maps LogKey values to display names. It stays null until initialHashtable runs, and
        /// keyDisplayNameDictionary returns an empty string for any key missing from it.
        /// </summary>
        private Hashtable hashtable;

        #endregion

        #region Public members

        public string FormatErrorMessage(
           string errorMessage,
           int errorCode,
           string errorName,
           params object[] formatArgs)
        {
            string message = errorMessage;

            // Formatting runs only when arguments are given, so a message with literal braces
            // passes through unchanged when there are no arguments. For example, "Save failed for
            // {0}" with code 12, name "Save" and argument "form1" yields "Save failed for form1
            // [LFF12-Save]".
            if (formatArgs != null
                && formatArgs.Count() > 0)
            {
                CommonUtility.IgnoreExceptions(() =>
                {
                    // message is reassigned only if string.Format completes, so a failed format
                    // never replaces it with partial output.
                    message = string.Format(message, formatArgs);
                });

            }

            return this._AppendErrorCode(message, errorCode, errorName);
        }

        private void initialHashtable()
        {
            if (this.hashtable == null)
            {
                this.hashtable = new Hashtable();
                hashtable[LogKey.User] = "User";
                hashtable[LogKey.IP] = "IP";
                hashtable[LogKey.Browser] = "Browser";
                hashtable[LogKey.Date] = "Date";
                hashtable[LogKey.ToLog] = "To Log";
                hashtable[LogKey.Error] = "Error";
                hashtable[LogKey.BpId] = "Business Process ID";
                hashtable[LogKey.HttpStatusCode] = "HTTP Status Code";
                hashtable[LogKey.InstanceId] = "Instance ID";
                hashtable[LogKey.BpName] = "Business Process Name";
            }
        }

        private string keyDisplayNameDictionary(object key)
        {
            if (hashtable != null && hashtable.Contains(key))
            {
                return hashtable[key].ToString();
            }
            return "";
        }

        public string CreateLogMessage(Exception error)
        {
            // Every Date value is followed by the local standard time zone name in parentheses,
            // built once here as postfixString.
            TimeZone zone = TimeZone.CurrentTimeZone;
            bool businessProcessDetailAdded = false;
            StringBuilder postfix = new StringBuilder();
            StringBuilder dateString = new StringBuilder();
            StringBuilder console = new StringBuilder();
            StringBuilder moreDetials = new StringBuilder();
            postfix = postfix.Append(" (");
            postfix = postfix.Append(zone.StandardName);
            postfix = postfix.Append(")");
            // The table must be filled before the loop below checks hashtable.Contains; otherwise
            // every entry would fall into the Other section.
            this.initialHashtable();
            String postfixString = postfix.ToString();
            StringBuilder message = new StringBuilder();
            message.AppendLine(error.Message);

            IDictionary errorDataDictionary = error.Data;

            if (errorDataDictionary != null
                    && errorDataDictionary.Count > 0)
            {
                // Entries keyed AlreadyLogged or Submission are dropped before anything is
                // written. If no keys remain, neither the Details heading nor the URL line
                // appears.
                List<object> keysToLog = new List<object>();
                foreach (object key in errorDataDictionary.Keys)
                {
                    if (this._IncludeKeyInMessage(key))
                    {
                        keysToLog.Add(key);
                    }
                }

                if (keysToLog.Count > 0)
                {
                    message.AppendLine();
                    message.AppendLine("Details:");
                    message.AppendLine(string.Format(@"URL: {0}", this._GetUrl()));
                    foreach (object key in keysToLog)
                    {

                        object value = errorDataDictionary[key];

                        // Entries with null values are skipped, although the Details heading and
                        // URL line are already written by this point.
                        if (value != null)
                        {
                            if (this.hashtable.Contains(key))
                            {

                                // The order of the Data keys decides placement. Keys enumerated
                                // before BpId go straight into message. BpId, and every named key
                                // after it except BpName, go into moreDetials, which is appended
                                // after the loop. For example, keys Date, BpId, User, BpName give
                                // the lines Date, Business Process Name, Business Process ID,
                                // User, with Date carrying the zone postfix.
                                if (businessProcessDetailAdded == false)
                                {
                                    if (key.Equals(LogKey.BpId))
                                    {
                                        businessProcessDetailAdded = true;
                                        moreDetials.AppendLine(string.Format("{0}: {1}", keyDisplayNameDictionary(key), value));
                                    }
                                    else if (key.Equals(LogKey.Date))
                                    {
                                        dateString.Clear();
                                        dateString.Append(value);
                                        dateString.Append(postfixString);
                                        message.AppendLine(string.Format("{0}: {1}", keyDisplayNameDictionary(key), dateString.ToString()));
                                    }
                                    else
                                    {
                                        message.AppendLine(string.Format("{0}: {1}", keyDisplayNameDictionary(key), value));
                                    }

                                }
                                else
                                {
                                    if (key.Equals(LogKey.BpName))
                                    {
                                        message.AppendLine(string.Format("{0}: {1}", keyDisplayNameDictionary(key), value));
                                    }
                                    else if (key.Equals(LogKey.Date))
                                    {
                                        dateString.Clear();
                                        dateString.Append(value);
                                        dateString.Append(postfixString);
                                        moreDetials.AppendLine(string.Format("{0}: {1}", keyDisplayNameDictionary(key), dateString.ToString()));

                                    }
                                    else
                                    {
                                        moreDetials.AppendLine(string.Format("{0}: {1}", keyDisplayNameDictionary(key), value));
                                    }
                                }
                            }
                            else
                            {
                                // Entries with no display name go to the Other section. A string
                                // key "MoreDetails" contributes its value alone; any other key is
                                // written as "key: value".
                                if (key.Equals("MoreDetails"))
                                    console.AppendLine(value.ToString());
                                else
                                {
                                    console.AppendLine(string.Format("{0}: {1}", key, value));
                                }
                            }
                        }
                    }
                    if (moreDetials.Length > 0)
                    {
                        message.Append(moreDetials);
                    }
                }
            }
            // console is only filled inside the Details branch, so Other appears only when Details
            // was also written.
            if (console.Length > 0)
            {
                message.AppendLine();
                message.AppendLine("Other:");
                message.Append(console.ToString());
            }

            // The stack trace section is added on every call, even when Data is empty.
            IStackTracingService stackTracingService = new StackTracingService();

            message.AppendLine();
            message.AppendLine("Stack Trace:");
            message.AppendLine(stackTracingService.GenerateTrace(error));

            return message.ToString();
        }

        #endregion

        #region Private methods

        private string _AppendErrorCode(
            string message,
            int errorCode,
            string errorName)
        {
            // Produces "message [LFF<code>-<name>]"; for example, code 7 and name "Load" give
            // "text [LFF7-Load]".
            return string.Format(
                    LogMessageFormattingService._ErrorFormatString,
                    message,
                    LogMessageFormattingService._AssemblyCode,
                    errorCode,
                    errorName);
        }

        private bool _IncludeKeyInMessage(object key)
        {
            // Keys that are not LogKey values, such as string keys, are always included; LogKey
            // values are filtered by the overload below.
            return !(key is LogKey)
                || _IncludeKeyInMessage((LogKey)key);
        }

        private bool _IncludeKeyInMessage(LogKey key)
        {
            switch (key)
            {
                case LogKey.AlreadyLogged:
                case LogKey.Submission:
                    {
                        return false;
                    }

                default:
                    {
                        return true;
                    }
            }
        }

        private string _GetUrl()
        {
            // RawUrl is read only when a current HTTP context exists and has a handler assigned.
            // Outside a request, or before a handler is set, the URL is empty.
            HttpRequest request = (HttpContext.Current == null)
                                    ? null
                                    : (HttpContext.Current.Handler == null)
                                        ? null
                                        : HttpContext.Current.Request;
            string url = request != null
                            ? request.RawUrl
                            : "";
            // A null RawUrl also becomes an empty string, so callers always get a non-null value.
            return url ?? "";
        }

        #endregion
    }

}
