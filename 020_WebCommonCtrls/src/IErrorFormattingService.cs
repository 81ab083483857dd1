/*
 * Declares message formatting for error codes, log entries and HTML email bodies of exceptions.
 */
using System;

namespace WebCommonCtrls {
	public interface IErrorFormattingService {
		string FormatErrorMessage(string errorMessage, int errorCode, string errorName, params object[] formatArgs);
		string CreateLogMessage(Exception error);
		string CreateEmailMessage(Exception error);
	}
}
