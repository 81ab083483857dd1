/*
 * Turns exceptions into text for reporting: a coded user-facing message, a plain-text log entry
 * and an HTML email body. The log and email builders both read the exception's Data dictionary,
 * drop the ToLog and AlreadyLogged keys, add the current request URL and end with a stack trace
 * from StackTracingService. Only the log builder maps LogKey entries to display names, through the
 * lazily filled hashtable. That table must be built before lookups return anything but an empty
 * string.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Web;

namespace WebCommonCtrls {
	public class ErrorFormattingService : IErrorFormattingService {
		private const string _AssemblyCode = "LFF";
		private const string _ErrorFormatString = "{0} [{1}{2}-{3}]";

		/// <summary>
		/// Maps LogKey values to display labels; it stays null until CreateLogMessage calls
		/// initialHashtable, then is reused by later calls on the same instance.
		/// </summary>
		private Hashtable hashtable;

		/// <summary>
		/// Fills placeholders only when arguments are given; if string.Format throws, the raw
		/// message is kept. Example: "File {0} missing", 12, "NotFound", "a.txt" yields "File a.txt
		/// missing [LFF12-NotFound]".
		/// </summary>
		public string FormatErrorMessage(string errorMessage, int errorCode, string errorName, params object[] formatArgs) {
			string formatted = errorMessage;
			if (formatArgs != null && formatArgs.Count() > 0) {
				try {
					formatted = string.Format(formatted, formatArgs);
				}
				catch {
				}
			}

			return _AppendErrorCode(formatted, errorCode, errorName);
		}

		// Create dictionary key
		private void initialHashtable() {
			if (hashtable == null) {
				hashtable = new Hashtable();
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

		private string keyDisplayNameDictionary(object key) {
			if (hashtable != null && hashtable.Contains(key))
				return hashtable[key].ToString();
			else
				return "";
		}

		public string CreateLogMessage(Exception error) {
			TimeZone currentTimeZone = TimeZone.CurrentTimeZone;
			Boolean businessProcessDetailAdded = false;
			StringBuilder sb = new StringBuilder();		
			StringBuilder message = new StringBuilder();
			StringBuilder moreDetails = new StringBuilder();
			StringBuilder ExtraMessage = new StringBuilder();

			// Builds " (zone name)" for appending to Date values; sb is then reused as scratch
			// space for each Date line below.
			sb.Append(" (");
			sb.Append(currentTimeZone.StandardName);
			sb.Append(")");

			initialHashtable();

			string timezoneName = sb.ToString();

			message.AppendLine(error.Message);

			IDictionary data = error.Data;

			if (data != null && data.Count > 0) {
				List<object> keys = new List<object>();
				foreach (var key in data.Keys) {
					if (_IncludeKeyInMessage(key)){
						keys.Add(key);
					}
				}
				if (keys.Count > 0) {
					message.AppendLine();
					message.AppendLine("Details:");
					message.AppendLine("URL: " + _GetUrl());

					// Routing follows the enumeration order of Data. Example: keys User, BpId,
					// Date, BpName give message lines User and BpName, then BpId and Date from
					// moreDetails after the loop.
					foreach (var key in keys) {
						object val = data[key];
						if (val != null) {
							//from the business process id on, details go to moreDetails (the business process name stays in message).
							if (hashtable.Contains(key)) {
								if (!businessProcessDetailAdded) {
									if (key.Equals(LogKey.BpId)){
										businessProcessDetailAdded = true;
										moreDetails.AppendLine(string.Format("{0}: {1}", keyDisplayNameDictionary(key), val));
									}
									else {
										if (key.Equals(LogKey.Date)){
											sb.Clear();
											sb.Append(val);
											sb.Append(timezoneName);
											message.AppendLine(string.Format("{0}: {1}", keyDisplayNameDictionary(key), sb.ToString()));
										}
										else{
											message.AppendLine(string.Format("{0}: {1}", keyDisplayNameDictionary(key), val));
										}
									}
								}
								else {
									if (key.Equals(LogKey.BpName)){
										message.AppendLine(string.Format("{0}: {1}", keyDisplayNameDictionary(key), val));
									}
									else {
										if (key.Equals(LogKey.Date)){
											sb.Clear();
											sb.Append(val);
											sb.Append(timezoneName);
											moreDetails.AppendLine(string.Format("{0}: {1}", keyDisplayNameDictionary(key), sb.ToString()));
										}
										else{
											moreDetails.AppendLine(string.Format("{0}: {1}", keyDisplayNameDictionary(key), val));
										}
									}
								}
							}
							else {
								// Keys without a display name go to the Other section. These are
								// non-LogKey keys and LogKey values absent from the hashtable. A
								// MoreDetails key contributes only its value.
								if (key.Equals("MoreDetails")) {
									ExtraMessage.AppendLine(val.ToString());
								}
								else {
									ExtraMessage.AppendLine(string.Format("{0}: {1}", key, val));
								}
							}
						}
					}
					if(moreDetails.Length > 0){
						message.Append(moreDetails);
					}
				}
			}

			if (ExtraMessage.Length > 0) {
				message.AppendLine();
				message.AppendLine("Other:");
				message.Append(ExtraMessage.ToString());
			}

			IStackTracingService stackTracer = new StackTracingService();

			message.AppendLine();
			message.AppendLine("Stack Trace:");
			message.AppendLine(stackTracer.GenerateTrace(error));
			return message.ToString();
		}

		/// <summary>
		/// Unlike the log message, keys print in their own string form rather than display names,
		/// in Data order. Every key and value is HTML-encoded and lines end with br tags.
		/// </summary>
		public string CreateEmailMessage(Exception error) {
			StringBuilder sb = new StringBuilder();
			sb.AppendLine(HttpUtility.HtmlEncode(error.Message));

			IDictionary data = error.Data;
			if (data != null && data.Count > 0) {
				List<object> keys = new List<object>();
				foreach (var key in data.Keys) {
					if (_IncludeKeyInMessage(key)) {
						keys.Add(key);
					}
				}
				if (keys.Count > 0) {
					sb.AppendLine("<br><br>");
					sb.AppendLine("Details:<br>");
					sb.AppendLine("URL: " + HttpUtility.HtmlEncode(_GetUrl()) + "<br>");

					foreach (var key in keys) {
						object val = data[key];
						if (val != null) {
							sb.AppendLine(string.Format("{0}: {1} <br>", HttpUtility.HtmlEncode(Convert.ToString(key)), HttpUtility.HtmlEncode(Convert.ToString(val))));
						}
					}
				}
			}

			IStackTracingService stackTracer = new StackTracingService();

			sb.AppendLine("<br>");
			sb.AppendLine("Stack Trace:<br>");
			sb.AppendLine(stackTracer.GenerateTraceForEmail(error));
			return sb.ToString();
		}

		private string _AppendErrorCode(string message, int errorCode, string errorName) {
			return string.Format(_ErrorFormatString, message, _AssemblyCode, errorCode, errorName);
		}

		private bool _IncludeKeyInMessage(object key) {
			// Keys of any other type are always kept; only LogKey values go through the exclusion
			// check.
			return !(key is LogKey) || _IncludeKeyInMessage((LogKey)key);
		}

		private bool _IncludeKeyInMessage(LogKey key) {
			if (key == LogKey.ToLog || key ==LogKey.AlreadyLogged)
				return false;
			else {
				return true;
			}
		}

		private string _GetUrl() {
			// Yields an empty string outside an HTTP request or when the raw URL is null.
			var request = HttpContext.Current == null ? null : HttpContext.Current.Request;
			var rawUrl = request == null ? "" : request.RawUrl;
			return rawUrl == null ? "" : rawUrl;
		}
	}
}
